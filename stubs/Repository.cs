// Stand-in for the maker's repository layer (namespace Belnelia.Enterprise.Repository) and the
// small interfaces it shares with the version, security and hierarchy components: the items of a
// workspace, the repository of each component, its controllers and the validation of references.
// A small working store, not a server: the data lives in the workspace folder (see Workspace.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Belnelia.Enterprise.Workspace;

namespace Belnelia.Enterprise.Repository
{
    public interface IRepository
    {
        void Update();
    }

    public interface IRepositoryController
    {
        IRepository GetRepository(object context);
    }

    public interface IValidatable
    {
        bool Validate(object context, XmlValidationEventListener listener);
    }

    public interface IRepositoryItem
    {
        string Name { get; }

        Type RepositoryItemType { get; }
    }

    public interface IRepositoryItemCollection
    {
        Type ItemType { get; }
    }

    /// <summary>Builds new items of a collection; this store offers none.</summary>
    public interface IRepositoryItemBuilder
    {
    }

    public interface ICategory : IRepositoryItem
    {
        Type CategorizedType { get; }
    }

    public enum BulkloadIdAssignmentMode
    {
        Automatic,
        DocumentOrder,
        ProcessingOrder,
    }

    /// <summary>A save that conflicts with a change another process committed first.</summary>
    public class DatabaseUpdateException : Exception
    {
        public DatabaseUpdateException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The item type of each component. Components are named by the workspace, so each gets a
    /// type of its own, made once, whose name is the component's.
    /// </summary>
    public static class ComponentTypes
    {
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        private static ModuleBuilder module;

        public static Type Of(string component)
        {
            lock (types)
            {
                Type type;
                if (!types.TryGetValue(component, out type))
                {
                    if (module == null)
                    {
                        module = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Belnelia.Components"), AssemblyBuilderAccess.Run)
                            .DefineDynamicModule("Belnelia.Components");
                    }
                    type = module.DefineType(component, TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.Abstract).CreateType();
                    types.Add(component, type);
                }
                return type;
            }
        }

        public static string ComponentOf(Type type)
        {
            lock (types)
            {
                return types.Where(entry => entry.Value == type).Select(entry => entry.Key).FirstOrDefault();
            }
        }
    }

    /// <summary>A reference from one item to another, by component and name.</summary>
    public class ItemReference
    {
        public ItemReference(string component, string name)
        {
            Component = component;
            Name = name;
        }

        public string Component { get; private set; }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Component + "/" + Name;
        }
    }

    /// <summary>One state of an item: its properties and references from Time on.</summary>
    public class ItemRevision
    {
        public ItemRevision(DateTime time)
        {
            Time = time;
            Properties = new List<KeyValuePair<string, string>>();
            References = new List<ItemReference>();
        }

        public DateTime Time { get; set; }

        public List<KeyValuePair<string, string>> Properties { get; private set; }

        public List<ItemReference> References { get; private set; }

        public bool SameContent(ItemRevision other)
        {
            return other != null
                && Properties.SequenceEqual(other.Properties)
                && References.Select(r => r.ToString()).SequenceEqual(other.References.Select(r => r.ToString()));
        }

        public ItemRevision Copy(DateTime time)
        {
            ItemRevision copy = new ItemRevision(time);
            copy.Properties.AddRange(Properties);
            copy.References.AddRange(References);
            return copy;
        }
    }

    /// <summary>
    /// An item of a component with its history: each revision holds from its time until the next
    /// one, and the item exists until End.
    /// </summary>
    public class RepositoryItem : IRepositoryItem
    {
        public RepositoryItem(string component, string name)
        {
            Component = component;
            Name = name;
            End = DateTime.MaxValue;
            Revisions = new List<ItemRevision>();
        }

        public string Component { get; private set; }

        public string Name { get; private set; }

        public int Id { get; set; }

        public Guid Guid { get; set; }

        public DateTime End { get; set; }

        public List<ItemRevision> Revisions { get; private set; }

        public Type RepositoryItemType
        {
            get { return ComponentTypes.Of(Component); }
        }

        public string Identifier
        {
            get { return Component + "/" + Name; }
        }

        /// <summary>The revision that holds at the time, or null when the item does not exist then.</summary>
        public ItemRevision AsOf(DateTime time)
        {
            if (time >= End)
            {
                return null;
            }
            return Revisions.Where(r => r.Time <= time).OrderBy(r => r.Time).LastOrDefault();
        }

        /// <summary>The time until which a revision holds.</summary>
        public DateTime Until(ItemRevision revision)
        {
            DateTime next = Revisions.Where(r => r.Time > revision.Time).Select(r => r.Time).DefaultIfEmpty(DateTime.MaxValue).Min();
            return next < End ? next : End;
        }

        /// <summary>Makes the state from the time on that of the revision given.</summary>
        public void SetFrom(DateTime time, ItemRevision revision)
        {
            Revisions.RemoveAll(r => r.Time >= time);
            Revisions.Add(revision.Copy(time));
            End = DateTime.MaxValue;
        }

        public bool SameContent(RepositoryItem other)
        {
            return other != null && End == other.End && Revisions.Count == other.Revisions.Count
                && Revisions.Zip(other.Revisions, (a, b) => a.Time == b.Time && a.SameContent(b)).All(same => same);
        }

        public RepositoryItem Copy()
        {
            RepositoryItem copy = new RepositoryItem(Component, Name) { Id = Id, Guid = Guid, End = End };
            copy.Revisions.AddRange(Revisions.Select(r => r.Copy(r.Time)));
            return copy;
        }

        public override bool Equals(object obj)
        {
            RepositoryItem other = obj as RepositoryItem;
            return other != null && other.Component == Component && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return Identifier.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>The items of one component that exist at a time.</summary>
    public class RepositoryItemCollection : IRepositoryItemCollection, IEnumerable<RepositoryItem>
    {
        private readonly List<RepositoryItem> items;

        public RepositoryItemCollection(string component, IEnumerable<RepositoryItem> items)
        {
            Component = component;
            this.items = items.ToList();
        }

        public string Component { get; private set; }

        public Type ItemType
        {
            get { return ComponentTypes.Of(Component); }
        }

        public IEnumerator<RepositoryItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return Component;
        }
    }

    /// <summary>Collects the validation errors of a workspace, up to a limit.</summary>
    public class XmlValidationEventListener
    {
        private readonly ArrayList exceptions;
        private readonly int maxErrors;

        public XmlValidationEventListener(object context, ArrayList exceptions, int maxErrors, bool specialFlag)
        {
            this.exceptions = exceptions;
            this.maxErrors = maxErrors;
        }

        /// <summary>Records the error; false once the limit is reached and the error is dropped.</summary>
        public bool Add(Exception error)
        {
            if (exceptions.Count >= maxErrors)
            {
                return false;
            }
            exceptions.Add(error);
            return true;
        }
    }

    /// <summary>
    /// The items of one component. The committed repository belongs to the connected workspace;
    /// a working copy of it belongs to a workspace shell, and Update writes that copy back.
    /// </summary>
    public class RepositoryBase : IRepository, IValidatable
    {
        private bool initializedForUpdate;

        internal RepositoryBase(string component, WorkspaceStore store, IEnumerable<RepositoryItem> items)
        {
            Component = component;
            Store = store;
            Items = items.ToList();
        }

        public string Component { get; private set; }

        public List<RepositoryItem> Items { get; private set; }

        internal WorkspaceStore Store { get; private set; }

        /// <summary>The workspace whose items references are resolved in; set by JoinRepos.</summary>
        public IWorkspace Workspace { get; set; }

        public RepositoryItem Find(string name)
        {
            lock (Items)
            {
                return Items.FirstOrDefault(item => item.Name == name);
            }
        }

        /// <summary>The items that exist at the time.</summary>
        public IEnumerable<RepositoryItem> AsOf(DateTime time)
        {
            lock (Items)
            {
                return Items.Where(item => item.AsOf(time) != null).ToList();
            }
        }

        public void InitializeForUpdate()
        {
            initializedForUpdate = true;
        }

        /// <summary>Writes the items to the workspace folder, within the running transaction.</summary>
        public void Update()
        {
            if (!initializedForUpdate)
            {
                throw new InvalidOperationException(string.Format("The {0} component was not initialized for update.", Component));
            }
            lock (Items)
            {
                Store.Stage(Component, Items.Select(item => item.Copy()).ToList());
            }
        }

        /// <summary>
        /// Every reference of every revision must name an item that exists for the whole time the
        /// revision holds.
        /// </summary>
        public bool Validate(object context, XmlValidationEventListener listener)
        {
            bool valid = true;
            foreach (RepositoryItem item in Items.ToList())
            {
                foreach (ItemRevision revision in item.Revisions.Where(r => r.Time < item.End))
                {
                    foreach (ItemReference reference in revision.References)
                    {
                        if (!Exists(reference, revision.Time, item.Until(revision)))
                        {
                            valid = false;
                            listener.Add(new ValidationException(item.Identifier, string.Format(
                                "{0} refers to {1}, which does not exist from {2:u} on.", item.Identifier, reference, revision.Time), true));
                        }
                    }
                }
            }
            return valid;
        }

        private bool Exists(ItemReference reference, DateTime from, DateTime until)
        {
            RepositoryBase repository = RepositoryOf(Workspace, reference.Component);
            RepositoryItem target = repository == null ? null : repository.Find(reference.Name);
            return target != null && target.AsOf(from) != null && target.End >= until;
        }

        internal RepositoryBase Copy()
        {
            lock (Items)
            {
                return new RepositoryBase(Component, Store, Items.Select(item => item.Copy()));
            }
        }

        /// <summary>The repository of a component of a workspace, or null.</summary>
        public static RepositoryBase RepositoryOf(IWorkspace workspace, string component)
        {
            IRepositoryController controller = workspace == null ? null : workspace.ComponentNameList[component] as IRepositoryController;
            return controller == null ? null : controller.GetRepository(null) as RepositoryBase;
        }
    }

    /// <summary>The controller of a component of the connected workspace, handing out its committed repository.</summary>
    public class RepositoryControllerBase : IRepositoryController
    {
        internal RepositoryControllerBase(RepositoryBase repository)
        {
            Repository = repository;
        }

        internal RepositoryBase Repository { get; set; }

        /// <summary>A validation setting of some datastores; this store has none.</summary>
        public bool ENI_IBM_SpecialFlag
        {
            get { return false; }
        }

        public IRepository GetRepository(object context)
        {
            return Repository;
        }
    }

    /// <summary>The controller of a workspace shell: it hands out the working copy of a component.</summary>
    public class ControllerShell : IRepositoryController
    {
        private readonly RepositoryBase working;

        internal ControllerShell(IRepositoryController referenceController, RepositoryBase working)
        {
            ReferenceController = referenceController;
            this.working = working;
        }

        /// <summary>The controller of the connected workspace that this one copies.</summary>
        public IRepositoryController ReferenceController { get; private set; }

        public IRepository GetRepository(object context)
        {
            return working;
        }
    }
}

namespace Belnelia.BPC.Version
{
    using Belnelia.Enterprise.Repository;

    /// <summary>The controller of the Version component every workspace must have.</summary>
    public interface IVersionRepositoryController : IRepositoryController
    {
    }
}

namespace Belnelia.BPC.Security
{
    public enum StandardPermissionEnum
    {
        Read,
        Write,
    }

    public interface IAccessControl
    {
        bool AccessControlEnabled { get; }

        bool AccessCheck(object target, StandardPermissionEnum permission, bool throwOnFailure);
    }
}

namespace Belnelia.BPC.Hierarchy
{
    using Belnelia.Enterprise.Repository;

    public interface IHierarchyDefinition : IRepositoryItem
    {
    }
}
