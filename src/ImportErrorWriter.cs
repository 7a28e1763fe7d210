using System;
using System.IO;
using System.Xml;
using System.Text;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
    public class ImportErrorWriter
    {
        private readonly string fileName;

        private MemoryStream errorWriterStream;
        private XmlTextWriter errorWriter;

        public ImportErrorWriter(string fileName)
        {
            this.fileName = fileName;
            this.errorWriterStream = new MemoryStream();
            // A null encoding makes XmlTextWriter write UTF-8, which is the encoding ErrorString
            // decodes with.
            this.errorWriter = new XmlTextWriter( this.errorWriterStream, null );

            this.errorWriter.Formatting = Formatting.Indented;
            this.errorWriter.Indentation = 4;
        }

        public string ErrorString
        {
            get
            {
                // Flush first so buffered XML reaches the stream; otherwise the returned text
                // could be cut short.
                errorWriter.Flush();
                
                //First convert MemoryStream to Byte[] and then to Stream, as we need to send the complete file buffer(MemoryStream object is allocated with more buffer than what it is using
                //This causes issues while creating the XMLDocument or reading it with StreamReader.
                XmlTextReader reader = new XmlTextReader( new StreamReader( new MemoryStream( errorWriterStream.ToArray() ), Encoding.UTF8 ) );
                // GetRemainder hands back everything the reader has not yet consumed, and no Read
                // call comes before it, so this returns the whole flushed XML text.
                String data = reader.GetRemainder().ReadToEnd();
                reader.Close();
                return data;
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        /// <summary>
        /// Callers write their error elements through this writer, and ErrorString returns whatever
        /// they have written.
        /// </summary>
        public XmlWriter XmlWriter
        {
            get
            {
                return errorWriter;
            }
        }
    }
}
