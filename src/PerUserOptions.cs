using System;
using System.Text;
using System.Collections.Specialized;
using System.IO.IsolatedStorage;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
    /// <summary>
    /// The Per-User Option handling class.
    /// </summary>
    public class PerUserOptions
    {
        #region Member Variables
        private string configFile;
        NameValueCollection values;
        #endregion Member Variables
        #region Constructors
        /// <summary>
        /// Initializes an instance of <see cref="PerUserOptions"/>.
        /// </summary>
        public PerUserOptions()
        {
            // Only the file name of the application config file is kept, without its directory.
            // For example, a path ending in App.exe.config gives "App.exe.config", and that name
            // is used inside the user's isolated store.
            configFile = Path.GetFileName(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            values = new NameValueCollection();
        }
        #endregion Constructors
        #region Methods
        /// <summary>
        /// Load the user options from a user-specific location.
        /// </summary>
        public void LoadConfigurationData()
        {
            // Open the IsolatedStorage for the current user and assembly.
            IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForAssembly();
            IsolatedStorageFileStream isoStream = null;
            try
            {
                // FileMode.Open throws FileNotFoundException when the user has never saved
                // options. That is caught below and leaves Values empty, so every option shows its
                // default.
                isoStream = new IsolatedStorageFileStream(configFile, FileMode.Open, FileAccess.ReadWrite, isoStore);

                // Load the options from the the Isolated Storage file.
                this.FillCollection(isoStream);
            }
            catch (FileNotFoundException)
            {
                // If it's not found, that's ok. We go with the defaults if we can't find it.
            }
            finally
            {
                // Closed also when the file cannot be read as options.
                if (isoStream != null)
                    isoStream.Close();
            }
        }

        /// <summary>
        /// Gets a <see cref="NameValueCollection"/> of <see cref="string"/> values.
        /// These are the user specific values.
        /// </summary>
        public NameValueCollection Values
        {
            // This is the same live collection that BulkloadOptions.UpdateUserOptions edits and
            // Flush writes out.
            get { return values; }
        }
        /// <summary>
        /// Persists the user options to the <see cref="IsolatedStorageFileStream"/>.
        /// Only call this method if the values have changed.
        /// </summary>
        public void Flush()
        {
            IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForAssembly();
            IsolatedStorageFileStream isoStream = null;
            // FileMode.Create truncates an existing file, so the file holds exactly the current
            // keys and no stale entries.
            isoStream = new IsolatedStorageFileStream(configFile, FileMode.Create, FileAccess.Write, isoStore);
            XmlTextWriter writer = new XmlTextWriter(isoStream, Encoding.ASCII);
            try
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("configuration");
                writer.WriteStartElement("appSettings");
                // Flush writes the same configuration/appSettings/add layout with key and value
                // attributes that FillCollection reads back.
                foreach (string scanKey in values.AllKeys)
                {
                    writer.WriteStartElement("add");
                    writer.WriteAttributeString("key", scanKey);
                    writer.WriteAttributeString("value", values[scanKey]);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
            }
            finally
            {
                // Closed also when a write fails, so the file is not left open.
                writer.Close();
                isoStream.Close();
            }
        }
        #endregion Methods
        #region Private Methods
        private IsolatedStorageFileStream CreateIsoStream(IsolatedStorageFile isoStore)
        {
            IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(configFile, FileMode.Create, FileAccess.ReadWrite, isoStore);

            XmlTextWriter writer = new XmlTextWriter(isoStream, System.Text.Encoding.ASCII);
            writer.WriteStartDocument();
            writer.WriteStartElement("configuration");
            writer.WriteStartElement("appSettings");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();

            // Reset the stream to the beginning of the file.
            isoStream.Position = 0;

            return isoStream;
        }
        private void FillCollection(Stream stm)
        {
            // Populate the XML Document from the stream.
            XmlDocument xd = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while the file loads.
            xd.XmlResolver = null;
            xd.Load(stm);

            XPathNavigator nav = xd.CreateNavigator();
            nav.MoveToRoot();

            // 
            // Setup an XPath iterator over the appSettings entries.
            //
            XPathNodeIterator iter = nav.Select("configuration/appSettings/add");

            // Duplicate keys in the file are joined with commas by Add. For example, "True" twice
            // becomes "True,True", which the options dialog treats as not "True".
            while (iter.MoveNext())
            {
                XPathNavigator child = iter.Current;
                string key, value;

                // GetAttribute returns an empty string for a missing attribute, and the options
                // dialog treats an empty value as unset.
                key = child.GetAttribute("key", child.NamespaceURI);
                value = child.GetAttribute("value", child.NamespaceURI);

                // Add the option to the collection.
                values.Add(key, value);
            }
        }
        #endregion Private Methods
    }
}
