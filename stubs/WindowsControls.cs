// Stand-in for the maker's control library (namespace Belnelia.BPC.Windows.Controls): plain
// Windows Forms controls and dialogs that do what the program asks of them: the validation results
// grid, the workspace connection dialog, the XML viewer, the exception details dialog, the
// definition tree and grid of the partial export, and ControlServices, the context those controls
// share.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelneLia.HtmlHelp.StrongNameInvoke;
using Belnelia.Enterprise;
using Belnelia.Enterprise.Repository;
using Belnelia.Enterprise.Workspace;

namespace Belnelia.BPC.Windows.Controls
{
    public enum ValidationMode
    {
        None = 0,
        Validation,
        Export,
        Audit,
    }

    /// <summary>An exception with the file it came from.</summary>
    public class ExceptionInfo
    {
        public ExceptionInfo(Exception ex, string sourceIdentification)
        {
            Exception = ex;
            SourceIdentification = sourceIdentification;
        }

        public Exception Exception { get; private set; }

        public string SourceIdentification { get; private set; }
    }

    public class ItemUpdatedEventArgs : EventArgs
    {
        public ItemUpdatedEventArgs(IRepositoryItem item)
        {
            Item = item;
        }

        public IRepositoryItem Item { get; private set; }
    }

    public delegate void ItemUpdatedEventHandler(object sender, ItemUpdatedEventArgs e);

    /// <summary>
    /// The context the controls share: the working workspace, the committed one it came from,
    /// the active date and the help system.
    /// </summary>
    public class ControlServices
    {
        public ControlServices(IWorkspace workspace, IWorkspace connectedWorkspace, DateTime activeDate)
        {
            Workspace = workspace;
            AlternateWorkspace = connectedWorkspace;
            ActiveDate = activeDate;
        }

        /// <summary>Raised when an item is edited through these services.</summary>
        public event ItemUpdatedEventHandler ItemUpdated;

        public IWorkspace Workspace { get; private set; }

        /// <summary>The committed workspace the working one was copied from.</summary>
        public IWorkspace AlternateWorkspace { get; private set; }

        public DateTime ActiveDate { get; set; }

        public bool CanCommit { get; set; }

        public HtmlHelpStrongNameInvoker HtmlHelpMan { get; set; }

        public bool IsReadonly
        {
            get { return Workspace.IsWorkspaceReadOnly; }
        }

        /// <summary>The item collections of the data components, as of the active date.</summary>
        public IEnumerable<RepositoryItemCollection> Collections
        {
            get
            {
                return Workspace.ComponentNameList.Keys.Cast<string>().Where(component => component != "Version")
                    .Select(component => GetCollection(ComponentTypes.Of(component))).Where(collection => collection != null)
                    .Cast<RepositoryItemCollection>().ToList();
            }
        }

        /// <summary>The items of the component of that item type that exist at the active date; null for another type.</summary>
        public IRepositoryItemCollection GetCollection(Type itemType)
        {
            string component = itemType == null ? null : ComponentTypes.ComponentOf(itemType);
            RepositoryBase repository = component == null ? null : RepositoryBase.RepositoryOf(Workspace, component);
            return repository == null ? null : new RepositoryItemCollection(component, repository.AsOf(ActiveDate).OrderBy(item => item.Id));
        }

        public bool IsSupportedComponent(Type itemType)
        {
            return GetCollection(itemType) != null;
        }

        /// <summary>A builder of new items; these services build none, so this is null.</summary>
        public IRepositoryItemBuilder GetBuilder(IRepositoryItemCollection collection, IRepositoryItem item)
        {
            return null;
        }
    }

    /// <summary>Lists validation exceptions, or import exceptions with their files, in a grid.</summary>
    public class ValidationExceptionViewer : UserControl
    {
        private readonly DataGridView grid = new DataGridView();
        private ValidationException[] validationExceptions;
        private ExceptionInfo[] exceptionInfo;

        public ValidationExceptionViewer()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("Type", "Type");
            grid.Columns.Add("Source", "Source");
            grid.Columns.Add("Identifier", "Identifier");
            grid.Columns.Add("Message", "Message");
            Controls.Add(grid);
        }

        public ControlServices ControlServices { get; set; }

        public bool DefinitionEditingEnabled { get; set; }

        public IRepositoryItem DefinitionItem { get; set; }

        public IRepositoryItemBuilder DefinitionItemBuilder { get; set; }

        public IRepositoryItem[] DefinitionItems { get; set; }

        public bool EnableAdvancedMode { get; set; }

        public string FocusPath { get; set; }

        public bool InhibitSave { get; set; }

        public bool Modified { get; set; }

        public bool ReadOnly { get; set; }

        public ValidationMode ValidationMode { get; set; }

        /// <summary>The rows of the grid; setting this list replaces what ExceptionInfo showed.</summary>
        public ValidationException[] ValidationExceptions
        {
            get { return validationExceptions; }
            set
            {
                validationExceptions = value;
                exceptionInfo = null;
                grid.Rows.Clear();
                foreach (ValidationException ex in value ?? new ValidationException[0])
                {
                    grid.Rows.Add(ValidationMode.ToString(), "Workspace", ex.Identifier, ex.Message);
                }
            }
        }

        /// <summary>The rows of the grid; setting this list replaces what ValidationExceptions showed.</summary>
        public ExceptionInfo[] ExceptionInfo
        {
            get { return exceptionInfo; }
            set
            {
                exceptionInfo = value;
                validationExceptions = null;
                grid.Rows.Clear();
                foreach (ExceptionInfo info in value ?? new ExceptionInfo[0])
                {
                    ImportProcessException import = info.Exception as ImportProcessException;
                    ImportValidationException validation = info.Exception as ImportValidationException;
                    grid.Rows.Add(import == null ? info.Exception.GetType().Name : import.ImportExceptionType,
                        import == null ? Path.GetFileName(info.SourceIdentification ?? "") : import.DefinitionSource,
                        validation == null ? "" : validation.Identifier, info.Exception.Message);
                }
            }
        }
    }

    /// <summary>Lets the user pick one of the configured workspace aliases.</summary>
    public class WorkspaceConnectionForm : Form
    {
        private readonly ListView aliasList = new ListView();
        private readonly CheckBox offlineBox = new CheckBox();
        private readonly Button okButton = new Button();

        public WorkspaceConnectionForm()
        {
            Text = "Open Workspace";
            ClientSize = new Size(520, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;

            aliasList.View = View.Details;
            aliasList.FullRowSelect = true;
            aliasList.MultiSelect = false;
            aliasList.HideSelection = false;
            aliasList.SetBounds(10, 10, 500, 220);
            aliasList.Columns.Add("Workspace", 140);
            aliasList.Columns.Add("Version", 70);
            aliasList.Columns.Add("Folder", 280);
            foreach (AliasDefinition alias in new AliasConfiguration(ConfigurationType.Local).Aliases)
            {
                ListViewItem row = aliasList.Items.Add(alias.Name);
                row.SubItems.Add(ReadVersion(alias.Path));
                row.SubItems.Add(alias.Path);
                row.Tag = alias;
            }
            aliasList.SelectedIndexChanged += (sender, e) => okButton.Enabled = aliasList.SelectedItems.Count == 1;
            aliasList.DoubleClick += (sender, e) => { if (okButton.Enabled) okButton.PerformClick(); };

            offlineBox.Text = "Work offline";
            offlineBox.SetBounds(10, 240, 200, 24);

            okButton.Text = "OK";
            okButton.Enabled = false;
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(350, 265, 75, 25);
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancelButton.SetBounds(435, 265, 75, 25);

            Controls.AddRange(new Control[] { aliasList, offlineBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        private AliasDefinition Selected
        {
            get { return aliasList.SelectedItems.Count == 1 ? (AliasDefinition)aliasList.SelectedItems[0].Tag : null; }
        }

        public string SelectedWorkspace
        {
            get { return Selected == null ? null : Selected.Name; }
        }

        public IWorkspaceVersionInformation SelectedWorkspaceIdentifier
        {
            get { return Selected == null ? null : new WorkspaceVersionInformation(Selected.Name, aliasList.SelectedItems[0].SubItems[1].Text); }
        }

        public bool WorkOffline
        {
            get { return offlineBox.Checked; }
        }

        private static string ReadVersion(string folder)
        {
            try
            {
                return System.Xml.Linq.XDocument.Load(Path.Combine(folder, "workspace.xml")).Root.Attribute("Version").Value;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }

    /// <summary>Shows bulk-load XML files, one tab each.</summary>
    public class ViewXmlFiles : Form
    {
        private readonly TabControl tabs = new TabControl();

        public ViewXmlFiles(string[] filePaths)
        {
            Text = "XML Files";
            ClientSize = new Size(700, 500);
            tabs.Dock = DockStyle.Fill;
            Controls.Add(tabs);
            foreach (string path in filePaths)
            {
                DisplayFile(path);
            }
            FormClosing += (sender, e) =>
            {
                // With DisableClose the window is hidden rather than closed; the main window closes it.
                if (DisableClose && e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        public bool DisableClose { get; set; }

        public int TabCount
        {
            get { return tabs.TabCount; }
        }

        /// <summary>Shows the file in its tab, which is added or read again.</summary>
        public void DisplayFile(string path)
        {
            TabPage page = Find(path);
            if (page == null)
            {
                page = new TabPage(Path.GetFileName(path)) { Tag = path };
                page.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) });
                tabs.TabPages.Add(page);
            }
            page.Controls[0].Text = File.Exists(path) ? File.ReadAllText(path) : string.Format("The file \"{0}\" does not exist.", path);
            tabs.SelectedTab = page;
        }

        public void CloseFile(string path)
        {
            TabPage page = Find(path);
            if (page != null)
            {
                tabs.TabPages.Remove(page);
                page.Dispose();
            }
        }

        private TabPage Find(string path)
        {
            return tabs.TabPages.Cast<TabPage>().FirstOrDefault(page => string.Equals((string)page.Tag, path, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>Shows a message with the details of an exception.</summary>
    public class ExceptionDetailForm : Form
    {
        private readonly System.Windows.Forms.Label messageLabel = new System.Windows.Forms.Label();

        public ExceptionDetailForm(Exception ex)
        {
            Text = "Error";
            ClientSize = new Size(520, 300);
            messageLabel.SetBounds(10, 10, 500, 40);
            TextBox details = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Text = ex == null ? "" : ex.ToString() };
            details.SetBounds(10, 55, 500, 200);
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            okButton.SetBounds(435, 265, 75, 25);
            Controls.AddRange(new Control[] { messageLabel, details, okButton });
            AcceptButton = CancelButton = okButton;
        }

        public string Message
        {
            get { return messageLabel.Text; }
            set { messageLabel.Text = value; }
        }
    }

    /// <summary>What a tree node stands for: a collection, or a definition with its ID.</summary>
    public class BPCTreeNodeTag
    {
        public BPCTreeNodeTag(object tagObject, string intIdentifier)
        {
            TagObject = tagObject;
            IntIdentifier = intIdentifier;
        }

        public object TagObject { get; private set; }

        public string IntIdentifier { get; private set; }
    }

    public class ItemSelectedEventArgs : EventArgs
    {
        public ItemSelectedEventArgs(object selectedItem)
        {
            SelectedItem = selectedItem;
        }

        public object SelectedItem { get; private set; }
    }

    /// <summary>A tree of the workspace's collections, each with its definitions.</summary>
    public class DefinitionTreeViewer : UserControl
    {
        private readonly TreeView tree = new TreeView();
        private bool selectingExternally;

        public DefinitionTreeViewer()
        {
            tree.Dock = DockStyle.Fill;
            tree.HideSelection = false;
            tree.AfterSelect += (sender, e) =>
            {
                TreeViewEventHandler handler = Node_Selected;
                if (handler != null && !selectingExternally)
                {
                    handler(this, e);
                }
            };
            Controls.Add(tree);
        }

        public event TreeViewEventHandler Node_Selected;

        public ControlServices ControlServices { get; set; }

        public void LoadData()
        {
            tree.Nodes.Clear();
            if (ControlServices == null)
            {
                return;
            }
            foreach (RepositoryItemCollection collection in ControlServices.Collections)
            {
                TreeNode node = tree.Nodes.Add(collection.Component);
                node.Tag = new BPCTreeNodeTag(collection, null);
                foreach (RepositoryItem item in collection)
                {
                    node.Nodes.Add(new TreeNode(item.Name) { Tag = new BPCTreeNodeTag(item, item.Id.ToString()) });
                }
            }
        }

        /// <summary>
        /// Shows the item chosen elsewhere as selected, when the tree holds it. Node_Selected is
        /// not raised for it, since the selection did not start in the tree.
        /// </summary>
        public IRepositoryItem SelectedItemExternal
        {
            set
            {
                TreeNode node = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>())
                    .FirstOrDefault(n => Equals(((BPCTreeNodeTag)n.Tag).TagObject, value));
                if (node != null && tree.SelectedNode != node)
                {
                    selectingExternally = true;
                    tree.SelectedNode = node;
                    selectingExternally = false;
                }
            }
        }
    }

    /// <summary>A grid of definitions: the items of a collection, or items handed in one by one.</summary>
    public class DefinitionGridViewer : UserControl
    {
        private readonly DataGridView grid = new DataGridView();

        public DefinitionGridViewer()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = true;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("Name", "Name");
            grid.Columns.Add("Component", "Component");
            grid.Columns.Add("Id", "ID");
            grid.Columns["Component"].Visible = false;
            grid.SelectionChanged += (sender, e) =>
            {
                EventHandler<ItemSelectedEventArgs> handler = ItemSelectedEvent;
                IRepositoryItem[] selected = SelectedDefinitions;
                if (handler != null && selected.Length > 0)
                {
                    handler(this, new ItemSelectedEventArgs(selected[0]));
                }
            };
            Controls.Add(grid);
        }

        public event EventHandler<ItemSelectedEventArgs> ItemSelectedEvent;

        public ControlServices ControlServices { get; set; }

        public bool EnableAdvancedMode { get; set; }

        /// <summary>A query that narrows the collection; null shows it all.</summary>
        public object WorkingQuery { get; set; }

        public Type WorkingItemType { get; set; }

        public IRepositoryItem[] SelectedDefinitions
        {
            get
            {
                return grid.Rows.Cast<DataGridViewRow>().Where(row => row.Selected && row.Visible)
                    .OrderBy(row => row.Index).Select(row => (IRepositoryItem)row.Tag).ToArray();
            }
        }

        public void HideContextMenu()
        {
            ContextMenuStrip = null;
            grid.ContextMenuStrip = null;
        }

        public void EnableComponentColumn()
        {
            grid.Columns["Component"].Visible = true;
        }

        /// <summary>Lists the items of the working item type as the services give them.</summary>
        public void LoadData()
        {
            ClearRows();
            IRepositoryItemCollection collection = ControlServices == null ? null : ControlServices.GetCollection(WorkingItemType);
            if (collection != null)
            {
                AddRows(((IEnumerable<RepositoryItem>)collection).Cast<IRepositoryItem>());
            }
        }

        public void LoadDataPartialExport(IRepositoryItem[] items)
        {
            AddRows(items);
        }

        public void RemovDataPartialExport(IRepositoryItem[] items)
        {
            foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(row => items.Contains((IRepositoryItem)row.Tag)).ToList())
            {
                grid.Rows.Remove(row);
            }
        }

        public void ClearRows()
        {
            grid.Rows.Clear();
        }

        /// <summary>Asks for part of a name and shows only the rows whose name holds it.</summary>
        public void DoFilter()
        {
            using (Form prompt = new Form { Text = "Filter", ClientSize = new Size(300, 80), FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                TextBox text = new TextBox();
                text.SetBounds(10, 10, 280, 24);
                Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
                okButton.SetBounds(215, 45, 75, 25);
                prompt.Controls.AddRange(new Control[] { text, okButton });
                prompt.AcceptButton = okButton;
                if (prompt.ShowDialog(this) == DialogResult.OK)
                {
                    Filter(text.Text);
                }
            }
        }

        private void Filter(string namePart)
        {
            grid.CurrentCell = null;
            foreach (DataGridViewRow row in grid.Rows)
            {
                row.Visible = ((IRepositoryItem)row.Tag).Name.IndexOf(namePart ?? "", StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }

        private void AddRows(IEnumerable<IRepositoryItem> items)
        {
            foreach (IRepositoryItem item in items)
            {
                RepositoryItem repositoryItem = item as RepositoryItem;
                int index = grid.Rows.Add(item.Name, repositoryItem == null ? "" : repositoryItem.Component, repositoryItem == null ? "" : repositoryItem.Id.ToString());
                grid.Rows[index].Tag = item;
            }
            grid.ClearSelection();
        }
    }
}
