// Stand-in for the maker's workspace layer (namespace Belnelia.Enterprise.Workspace): a small
// working store on this machine, not a server. A workspace alias names a folder through the alias
// file WorkspaceAliases.xml in the common workspace directory (the BULKLOAD_WORKSPACES environment
// variable, see the README); the folder's workspace.xml names the components and holds the
// committed items. Connection loads it, WorkspaceShell is the working copy the program edits, and
// each repository's Update writes it back inside TransactedConnection.TransactedOperation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Belnelia.BPC.Security;
using Belnelia.BPC.Version;
using Belnelia.Enterprise.Repository;
using Microsoft.Win32;

namespace Belnelia.Enterprise.Workspace
{
    public interface IWorkspace
    {
        /// <summary>The controllers of the components, by component name, in workspace order.</summary>
        IDictionary ComponentNameList { get; }

        /// <summary>The controller of the given type, or null.</summary>
        object Find(Type componentType);

        bool IsWorkspaceReadOnly { get; }
    }

    public interface IWorkspaceVersionInformation
    {
        string Name { get; }
    }

    /// <summary>A workspace as it was published: its alias and the version it was at.</summary>
    public class WorkspaceVersionInformation : IWorkspaceVersionInformation
    {
        public WorkspaceVersionInformation(string name, string version)
        {
            Name = name;
            Version = version;
        }

        public string Name { get; private set; }

        public string Version { get; private set; }
    }

    public enum ConfigurationType
    {
        UserConfiguration,
        Local,
    }

    public enum WorkspaceConnectionType
    {
        AnyData,
        ReadOnly,
        PromptUser,
        LocalDb,
        SqlServer,
    }

    public interface IAliasDefinition
    {
        string Name { get; }
    }

    public class AliasDefinition : IAliasDefinition
    {
        public AliasDefinition(string name, string path)
        {
            Name = name;
            Path = path;
        }

        public string Name { get; private set; }

        /// <summary>The full path of the workspace folder.</summary>
        public string Path { get; private set; }
    }

    /// <summary>Per-user settings and the folder where workspaces are configured.</summary>
    public class ConfigurationBase
    {
        public const string DirectoryVariable = "BULKLOAD_WORKSPACES";
        private const string UserKey = @"Software\Belnelia\Bulkload";

        /// <summary>The folder the user last took a file from, kept in the user's registry.</summary>
        public static string LastFolderForUser
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(UserKey, false))
                {
                    return key == null ? null : key.GetValue("LastFolder") as string;
                }
            }
            set
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(UserKey))
                {
                    key.SetValue("LastFolder", value ?? "");
                }
            }
        }

        /// <summary>
        /// The folder holding WorkspaceAliases.xml: the BULKLOAD_WORKSPACES environment variable,
        /// else Belnelia/Workspaces in the user's application data.
        /// </summary>
        public string WorkspaceCommonDirectory()
        {
            string folder = Environment.GetEnvironmentVariable(DirectoryVariable);
            if (string.IsNullOrEmpty(folder))
            {
                folder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Belnelia", "Workspaces");
            }
            return folder;
        }
    }

    /// <summary>
    /// The alias file WorkspaceAliases.xml: the aliases with their folders, the default alias and
    /// the connection mode. Both configuration types read the same file.
    /// </summary>
    public class AliasConfiguration
    {
        public const string FileName = "WorkspaceAliases.xml";
        private readonly List<AliasDefinition> aliases = new List<AliasDefinition>();
        private readonly string defaultWorkspace;
        private readonly WorkspaceConnectionType? mode;

        public AliasConfiguration(ConfigurationType type)
        {
            string folder = new ConfigurationBase().WorkspaceCommonDirectory();
            string file = System.IO.Path.Combine(folder, FileName);
            if (File.Exists(file))
            {
                XElement root = XDocument.Load(file).Root;
                foreach (XElement alias in root.Elements("Alias"))
                {
                    aliases.Add(new AliasDefinition((string)alias.Attribute("Name"),
                        System.IO.Path.GetFullPath(System.IO.Path.Combine(folder, (string)alias.Attribute("Path") ?? ""))));
                }
                defaultWorkspace = (string)root.Attribute("DefaultWorkspace");
                WorkspaceConnectionType parsed;
                if (Enum.TryParse((string)root.Attribute("ConnectionMode"), true, out parsed))
                {
                    mode = parsed;
                }
            }
        }

        public IList<AliasDefinition> Aliases
        {
            get { return aliases; }
        }

        public bool AreDefaultsInitialized
        {
            get { return mode.HasValue; }
        }

        public WorkspaceConnectionType DefaultWorkspaceConnectionMode
        {
            get { return mode ?? WorkspaceConnectionType.PromptUser; }
        }

        /// <summary>The default alias when the file sets that mode, else null.</summary>
        public IAliasDefinition GetDefaultWorkspace(WorkspaceConnectionType connectionMode)
        {
            return mode == connectionMode ? Find(defaultWorkspace) : null;
        }

        public AliasDefinition Find(string name)
        {
            return aliases.FirstOrDefault(alias => string.Equals(alias.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public static class WorkspaceConfigurationUtility
    {
        /// <summary>The folder of the alias, or null for an alias that is not configured.</summary>
        public static string GetWorkspacePath(string workspaceAlias)
        {
            AliasDefinition alias = new AliasConfiguration(ConfigurationType.Local).Find(workspaceAlias);
            return alias == null ? null : alias.Path;
        }
    }

    public interface IWorkspaceEvent : IEnterpriseEvent
    {
        int EventID { get; }

        string EventText { get; }

        string ComponentIdentifier { get; }
    }

    /// <summary>An event of a workspace; ID 2 reports a component being written by a running transaction.</summary>
    public class WsEvent : IWorkspaceEvent
    {
        public const int RunningTransaction = 2;

        public WsEvent(int eventID, string eventText, string componentIdentifier)
        {
            EventID = eventID;
            EventText = eventText;
            ComponentIdentifier = componentIdentifier;
        }

        public int EventID { get; private set; }

        public string EventText { get; private set; }

        public string ComponentIdentifier { get; private set; }
    }

    public delegate void WorkspaceInitializedHandler(bool loadError, string status);

    public delegate void EnterpriseEventsHandler(IEnterpriseEvent[] enterpriseEvents);

    public delegate void WorkspaceVersionChangedHandler(int majorVersion, int minorVersion);

    /// <summary>A connection to the datastore of one workspace.</summary>
    public interface IConnection
    {
        /// <summary>Raised from the loading thread once Open has finished, well or not.</summary>
        event WorkspaceInitializedHandler WorkspaceInitialized;

        event EnterpriseEventsHandler EnterpriseEvents;

        /// <summary>Raised when another process commits a newer version of the workspace.</summary>
        event WorkspaceVersionChangedHandler VersionChanged;

        /// <summary>Starts loading the workspace on a thread of its own.</summary>
        void Open();

        /// <summary>The committed workspace, once loaded.</summary>
        IWorkspace Workspace { get; }

        bool InvalidDataAllowedToBeSaved { get; }

        void Close();
    }

    public static class Connection
    {
        private static readonly List<IConnection> connections = new List<IConnection>();

        public static IConnection Create(string workspaceAlias, IWorkspaceVersionInformation version, bool workOffline)
        {
            WorkspaceConnection connection = new WorkspaceConnection(version == null ? workspaceAlias : version.Name, workOffline);
            lock (connections)
            {
                connections.Add(connection);
            }
            return connection;
        }

        /// <summary>Closes every connection still open as the process ends.</summary>
        public static void ProcessExitNotification()
        {
            lock (connections)
            {
                foreach (IConnection connection in connections.ToList())
                {
                    connection.Close();
                }
            }
        }

        internal static void Closed(IConnection connection)
        {
            lock (connections)
            {
                connections.Remove(connection);
            }
        }
    }

    internal class WorkspaceConnection : IConnection
    {
        private readonly string alias;
        private readonly bool offline;
        private ConnectedWorkspace workspace;
        private FileSystemWatcher watcher;

        public WorkspaceConnection(string alias, bool offline)
        {
            this.alias = alias;
            this.offline = offline;
        }

        public event WorkspaceInitializedHandler WorkspaceInitialized;

        public event EnterpriseEventsHandler EnterpriseEvents;

        public event WorkspaceVersionChangedHandler VersionChanged;

        public IWorkspace Workspace
        {
            get { return workspace; }
        }

        public bool InvalidDataAllowedToBeSaved
        {
            get { return workspace != null && workspace.Store.AllowInvalidData; }
        }

        public void Open()
        {
            Thread loader = new Thread(Load);
            loader.Name = "Workspace load";
            loader.IsBackground = true;
            loader.Start();
        }

        private void Load()
        {
            bool loadError = false;
            string status;
            try
            {
                string folder = WorkspaceConfigurationUtility.GetWorkspacePath(alias);
                if (folder == null)
                {
                    throw new ArgumentException(string.Format("The workspace alias \"{0}\" is not configured in {1}.", alias,
                        System.IO.Path.Combine(new ConfigurationBase().WorkspaceCommonDirectory(), AliasConfiguration.FileName)));
                }
                WorkspaceStore store = WorkspaceStore.Load(folder);
                store.Events += events => { EnterpriseEventsHandler handler = EnterpriseEvents; if (handler != null) handler(events); };
                workspace = new ConnectedWorkspace(store);
                if (!offline)
                {
                    Watch(store);
                }
                status = string.Format("Workspace \"{0}\" loaded from {1}.", alias, folder);
            }
            catch (Exception ex)
            {
                loadError = true;
                status = ex.Message;
            }
            WorkspaceInitializedHandler initialized = WorkspaceInitialized;
            if (initialized != null)
            {
                initialized(loadError, status);
            }
        }

        /// <summary>Reports versions that other processes commit to the workspace folder.</summary>
        private void Watch(WorkspaceStore store)
        {
            watcher = new FileSystemWatcher(store.Folder, WorkspaceStore.FileName);
            FileSystemEventHandler changed = (sender, e) =>
            {
                int major, minor;
                if (store.ReadVersionOnDisk(out major, out minor) && store.IsNewer(major, minor))
                {
                    WorkspaceVersionChangedHandler handler = VersionChanged;
                    if (handler != null)
                    {
                        handler(major, minor);
                    }
                }
            };
            watcher.Changed += changed;
            watcher.Created += changed;
            watcher.Renamed += (sender, e) => changed(sender, e);
            watcher.EnableRaisingEvents = true;
        }

        public void Close()
        {
            if (watcher != null)
            {
                watcher.Dispose();
                watcher = null;
            }
            workspace = null;
            Connection.Closed(this);
        }
    }

    /// <summary>
    /// The file workspace.xml of a workspace folder: its version, its components in order and
    /// the committed items of each. Saves replace the file as a whole, and only when nobody
    /// committed since it was read.
    /// </summary>
    internal class WorkspaceStore : ITransactionParticipant
    {
        public const string FileName = "workspace.xml";
        public const string VersionComponent = "Version";

        private readonly Dictionary<string, List<RepositoryItem>> staged = new Dictionary<string, List<RepositoryItem>>();
        private string preparedFile;

        private WorkspaceStore(string folder)
        {
            Folder = folder;
        }

        public event EnterpriseEventsHandler Events;

        /// <summary>Raised after a commit, once Items holds the new data.</summary>
        public event Action Committed;

        public string Folder { get; private set; }

        public string FilePath
        {
            get { return Path.Combine(Folder, FileName); }
        }

        public int Major { get; private set; }

        public int Minor { get; private set; }

        public bool AllowInvalidData { get; private set; }

        public bool ReadOnly
        {
            get { return (File.GetAttributes(FilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly; }
        }

        /// <summary>The components, in file order, with their attributes.</summary>
        public List<XElement> Components { get; private set; }

        public Dictionary<string, List<RepositoryItem>> Items { get; private set; }

        public static WorkspaceStore Load(string folder)
        {
            WorkspaceStore store = new WorkspaceStore(folder);
            store.Reload();
            return store;
        }

        public void Reload()
        {
            if (!File.Exists(FilePath))
            {
                throw new FileNotFoundException(string.Format("The workspace folder \"{0}\" holds no {1}.", Folder, FileName), FilePath);
            }
            XElement root = XDocument.Load(FilePath).Root;
            int major, minor;
            ParseVersion((string)root.Attribute("Version"), out major, out minor);
            Dictionary<string, List<RepositoryItem>> items = new Dictionary<string, List<RepositoryItem>>();
            foreach (XElement component in root.Elements("Component"))
            {
                string name = (string)component.Attribute("Name");
                items[name] = component.Elements("Item").Select(item => ReadItem(name, item)).ToList();
            }
            lock (this)
            {
                Major = major;
                Minor = minor;
                AllowInvalidData = (bool?)root.Attribute("AllowInvalidData") ?? false;
                Components = root.Elements("Component").Select(c => new XElement(c.Name, c.Attributes())).ToList();
                Items = items;
            }
        }

        public bool ReadVersionOnDisk(out int major, out int minor)
        {
            major = minor = 0;
            try
            {
                using (XmlReader reader = XmlReader.Create(FilePath))
                {
                    reader.MoveToContent();
                    ParseVersion(reader.GetAttribute("Version"), out major, out minor);
                    return true;
                }
            }
            catch (Exception)
            {
                // The file is being replaced; the next change event reads it again.
                return false;
            }
        }

        public bool IsNewer(int major, int minor)
        {
            lock (this)
            {
                return major > Major || (major == Major && minor > Minor);
            }
        }

        /// <summary>Takes the new items of a component, in the running transaction or at once.</summary>
        public void Stage(string component, List<RepositoryItem> items)
        {
            RaiseEvent(new WsEvent(WsEvent.RunningTransaction, "Saving component", component));
            lock (staged)
            {
                staged[component] = items;
            }
            if (!TransactedConnection.Enlist(this))
            {
                Prepare();
                Commit();
            }
        }

        public void Prepare()
        {
            int major, minor;
            if (!ReadVersionOnDisk(out major, out minor) || major != Major || minor != Minor)
            {
                throw new DatabaseUpdateException(string.Format(
                    "The workspace in \"{0}\" was changed by another process (it is now at version {1}.{2}, this session read {3}.{4}).",
                    Folder, major, minor, Major, Minor));
            }
            XElement root = XDocument.Load(FilePath).Root;
            root.SetAttributeValue("Version", string.Format("{0}.{1}", Major, Minor + 1));
            lock (staged)
            {
                foreach (KeyValuePair<string, List<RepositoryItem>> entry in staged)
                {
                    XElement component = root.Elements("Component").First(c => (string)c.Attribute("Name") == entry.Key);
                    component.Elements("Item").Remove();
                    component.Add(entry.Value.Select(WriteItem));
                }
            }
            preparedFile = FilePath + ".new";
            root.Document.Save(preparedFile);
        }

        public void Commit()
        {
            lock (this)
            {
                Minor++;
                lock (staged)
                {
                    foreach (KeyValuePair<string, List<RepositoryItem>> entry in staged)
                    {
                        Items[entry.Key] = entry.Value;
                    }
                    staged.Clear();
                }
            }
            // The prepared file is renamed over the old one, so a reader sees the one or the other,
            // never a file that is empty or half written. Copying over it in place, Mono truncates
            // the file first and then fails when a reader (this workspace's watcher, woken by that
            // very truncation) opened it in between, and the file is left empty.
            File.Replace(preparedFile, FilePath, null);
            preparedFile = null;
            Action committed = Committed;
            if (committed != null)
            {
                committed();
            }
        }

        public void Rollback()
        {
            lock (staged)
            {
                staged.Clear();
            }
            if (preparedFile != null && File.Exists(preparedFile))
            {
                File.Delete(preparedFile);
            }
            preparedFile = null;
        }

        private void RaiseEvent(IEnterpriseEvent enterpriseEvent)
        {
            EnterpriseEventsHandler handler = Events;
            if (handler != null)
            {
                handler(new[] { enterpriseEvent });
            }
        }

        private static void ParseVersion(string text, out int major, out int minor)
        {
            string[] parts = (text ?? "1.0").Split('.');
            major = int.Parse(parts[0], CultureInfo.InvariantCulture);
            minor = parts.Length > 1 ? int.Parse(parts[1], CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>
        /// An item with its revisions; an item written without Revision elements has one revision
        /// made of its own Property and Reference elements, from its Time attribute (or always).
        /// </summary>
        private static RepositoryItem ReadItem(string component, XElement element)
        {
            RepositoryItem item = new RepositoryItem(component, (string)element.Attribute("Name"));
            item.Id = (int?)element.Attribute("Id") ?? 0;
            item.Guid = element.Attribute("Guid") == null ? Guid.Empty : new Guid((string)element.Attribute("Guid"));
            item.End = ReadTime(element.Attribute("End"), DateTime.MaxValue);
            IEnumerable<XElement> revisions = element.Elements("Revision").Any() ? element.Elements("Revision") : new[] { element };
            foreach (XElement revisionElement in revisions)
            {
                ItemRevision revision = new ItemRevision(ReadTime(revisionElement.Attribute("Time"), DateTime.MinValue));
                revision.Properties.AddRange(revisionElement.Elements("Property")
                    .Select(p => new KeyValuePair<string, string>((string)p.Attribute("Name"), p.Value)));
                revision.References.AddRange(revisionElement.Elements("Reference")
                    .Select(r => new ItemReference((string)r.Attribute("Component"), (string)r.Attribute("Name"))));
                item.Revisions.Add(revision);
            }
            return item;
        }

        private static XElement WriteItem(RepositoryItem item)
        {
            XElement element = new XElement("Item", new XAttribute("Name", item.Name), new XAttribute("Id", item.Id),
                new XAttribute("Guid", item.Guid));
            if (item.End != DateTime.MaxValue)
            {
                element.SetAttributeValue("End", WriteTime(item.End));
            }
            foreach (ItemRevision revision in item.Revisions)
            {
                element.Add(new XElement("Revision", new XAttribute("Time", WriteTime(revision.Time)),
                    revision.Properties.Select(p => new XElement("Property", new XAttribute("Name", p.Key), p.Value)),
                    revision.References.Select(r => new XElement("Reference", new XAttribute("Component", r.Component), new XAttribute("Name", r.Name)))));
            }
            return element;
        }

        internal static DateTime ReadTime(XAttribute attribute, DateTime absent)
        {
            return attribute == null ? absent : XmlConvert.ToDateTime(attribute.Value, XmlDateTimeSerializationMode.Utc);
        }

        internal static string WriteTime(DateTime time)
        {
            return XmlConvert.ToString(time, XmlDateTimeSerializationMode.Utc);
        }
    }

    /// <summary>The committed state of a workspace, as its connection loaded it.</summary>
    internal class ConnectedWorkspace : IWorkspace
    {
        private readonly OrderedDictionary components = new OrderedDictionary();

        public ConnectedWorkspace(WorkspaceStore store)
        {
            Store = store;
            foreach (XElement component in store.Components)
            {
                string name = (string)component.Attribute("Name");
                RepositoryBase repository = new RepositoryBase(name, store, Enumerable.Empty<RepositoryItem>());
                components.Add(name, name == WorkspaceStore.VersionComponent
                    ? new VersionRepositoryController(repository, (string)component.Attribute("ReadUsers"))
                    : new RepositoryControllerBase(repository));
            }
            Load();
            store.Committed += Load;
        }

        public WorkspaceStore Store { get; private set; }

        public IDictionary ComponentNameList
        {
            get { return components; }
        }

        public bool IsWorkspaceReadOnly
        {
            get { return Store.ReadOnly; }
        }

        public object Find(Type componentType)
        {
            return components.Values.Cast<object>().FirstOrDefault(componentType.IsInstanceOfType);
        }

        /// <summary>Reads the folder again, so a reload sees what other processes committed.</summary>
        public void Refresh()
        {
            Store.Reload();
            Load();
        }

        private void Load()
        {
            foreach (DictionaryEntry entry in components)
            {
                List<RepositoryItem> items;
                Store.Items.TryGetValue((string)entry.Key, out items);
                RepositoryBase repository = new RepositoryBase((string)entry.Key, Store, (items ?? new List<RepositoryItem>()).Select(item => item.Copy()));
                repository.Workspace = this;
                ((RepositoryControllerBase)entry.Value).Repository = repository;
            }
        }
    }

    /// <summary>
    /// The Version component. When its ReadUsers attribute lists user names, only those users may
    /// read the workspace.
    /// </summary>
    internal class VersionRepositoryController : RepositoryControllerBase, IVersionRepositoryController, IAccessControl
    {
        private readonly string[] readUsers;

        public VersionRepositoryController(RepositoryBase repository, string readUsers) : base(repository)
        {
            this.readUsers = readUsers == null ? null : readUsers.Split(',').Select(user => user.Trim()).ToArray();
        }

        public bool AccessControlEnabled
        {
            get { return readUsers != null; }
        }

        public bool AccessCheck(object target, StandardPermissionEnum permission, bool throwOnFailure)
        {
            bool granted = permission == StandardPermissionEnum.Read
                && readUsers.Contains(Environment.UserName, StringComparer.OrdinalIgnoreCase);
            if (!granted && throwOnFailure)
            {
                throw new UnauthorizedAccessException(string.Format("{0} may not {1} the Version component.", Environment.UserName, permission));
            }
            return granted;
        }
    }

    /// <summary>
    /// The working copy of a connected workspace: one controller shell per component, each with
    /// a copy of the committed items, which imports change and Save writes back.
    /// </summary>
    public class WorkspaceShell : IWorkspace
    {
        private readonly IWorkspace connectedWorkspace;
        private readonly OrderedDictionary components = new OrderedDictionary();

        public WorkspaceShell(IWorkspace connectedWorkspace)
        {
            this.connectedWorkspace = connectedWorkspace;
        }

        public Exception InitializeException { get; private set; }

        public IDictionary ComponentNameList
        {
            get { return components; }
        }

        public bool IsWorkspaceReadOnly
        {
            get { return connectedWorkspace.IsWorkspaceReadOnly; }
        }

        /// <summary>Reads the committed data again and copies it; failures go to InitializeException.</summary>
        public void Initialize()
        {
            try
            {
                ConnectedWorkspace connected = connectedWorkspace as ConnectedWorkspace;
                if (connected != null)
                {
                    connected.Refresh();
                }
                foreach (DictionaryEntry entry in connectedWorkspace.ComponentNameList)
                {
                    IRepositoryController reference = (IRepositoryController)entry.Value;
                    components.Add(entry.Key, new ControllerShell(reference, ((RepositoryBase)reference.GetRepository(null)).Copy()));
                }
            }
            catch (Exception ex)
            {
                InitializeException = ex;
            }
        }

        /// <summary>Joins the working repositories, so references resolve among the working copies.</summary>
        public void JoinRepos()
        {
            foreach (ControllerShell shell in components.Values)
            {
                ((RepositoryBase)shell.GetRepository(null)).Workspace = this;
            }
        }

        public object Find(Type componentType)
        {
            return components.Values.Cast<ControllerShell>()
                .FirstOrDefault(shell => componentType.IsInstanceOfType(shell) || componentType.IsInstanceOfType(shell.ReferenceController));
        }
    }
}
