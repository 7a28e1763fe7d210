/*
 * Unit tests for three small helpers that run without the form. BulkloadFileInfo derives type,
 * folder, name and file status from a path. ImportErrorWriter collects error XML for a named file.
 * PerUserOptions stores values that a new instance reads back.
 */
using System;
using System.IO;
using System.Xml;
using Xunit;

namespace Belnelia.Enterprise.BPC_BulkLoader.Tests
{
    public class BulkloadFileInfoTests
    {
        [Theory]
        [InlineData("a.xls", BulkloadFileType.Workbook, false)]
        [InlineData("a.XLSM", BulkloadFileType.Workbook, true)]
        [InlineData("a.xlsx", BulkloadFileType.Xml, false)]
        [InlineData("a.xml", BulkloadFileType.Xml, false)]
        [InlineData("noextension", BulkloadFileType.Xml, false)]
        public void TypeComesFromTheExtension(string name, BulkloadFileType type, bool is2013)
        {
            // Type is decided by extension without regard to case. .xls and .xlsm are workbooks,
            // and only .xlsm counts as 2013; anything else, including .xlsx and no extension, is
            // Xml. FullPath holds the folder only.
            BulkloadFileInfo info = new BulkloadFileInfo(Path.Combine("folder", name));
            Assert.Equal(type, info.Type);
            Assert.Equal(is2013, info.Is2013Workbook);
            Assert.Equal("folder", info.FullPath);
            Assert.Equal(name, info.Name);
        }

        [Fact]
        public void StatusFollowsExistenceAndReadOnlyAttribute()
        {
            // GetTempFileName creates an empty writable file, so the first status is Writeable.
            string path = Path.GetTempFileName();
            try
            {
                BulkloadFileInfo info = new BulkloadFileInfo(path);
                Assert.Equal(BulkloadFileStatus.Writeable, info.Status);
                File.SetAttributes(path, FileAttributes.ReadOnly);
                // The same info object reports the new status, so Status is read from the file
                // system on each access rather than fixed when the object is built.
                Assert.Equal(BulkloadFileStatus.ReadOnly, info.Status);
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
                Assert.Equal(BulkloadFileStatus.DoesNotExist, info.Status);
            }
            finally
            {
                // The read-only flag is cleared before deleting, since File.Delete fails on a
                // read-only file.
                if (File.Exists(path)) { File.SetAttributes(path, FileAttributes.Normal); File.Delete(path); }
            }
        }

        [Fact]
        public void EmptyCommentStillCountsAsComments()
        {
            BulkloadFileInfo info = new BulkloadFileInfo("a.xml");
            Assert.False(info.HasComments);
            // The initial null gives false, and an empty string already gives true.
            info.Comments = "";
            Assert.True(info.HasComments);
        }
    }

    public class ImportErrorWriterTests
    {
        [Fact]
        public void ErrorStringReturnsWhatWasWritten()
        {
            ImportErrorWriter writer = new ImportErrorWriter("book.xls");
            writer.XmlWriter.WriteStartElement("Errors");
            writer.XmlWriter.WriteElementString("Error", "bad item");
            writer.XmlWriter.WriteEndElement();
            XmlDocument doc = new XmlDocument();
            // ErrorString holds the XML written so far. It must parse as a document, so the test
            // writes a single root element.
            doc.LoadXml(writer.ErrorString);
            Assert.Equal("bad item", doc.DocumentElement["Error"].InnerText);
            Assert.Equal("book.xls", writer.FileName);
        }
    }

    public class PerUserOptionsTests
    {
        [Fact]
        public void FlushedValuesAreReadBack()
        {
            PerUserOptions options = new PerUserOptions();
            options.Values.Add("TestKey", "TestValue");
            // Flush stores the values; a fresh instance sees them only after
            // LoadConfigurationData.
            options.Flush();
            PerUserOptions again = new PerUserOptions();
            again.LoadConfigurationData();
            Assert.Equal("TestValue", again.Values["TestKey"]);
            // Removes the test key and flushes again, so the stored options lose the entry the
            // test added.
            again.Values.Remove("TestKey");
            again.Flush();
        }
    }
}
