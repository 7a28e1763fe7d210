/*
 * Lets the user choose repository items for a partial export. A tree of definitions feeds a grid
 * of available items, and arrow buttons move the grid selection into or out of a second grid of
 * chosen items. Picking a tree node sets WorkingItemCollectionType, which decides what the
 * available grid loads. Every move updates the shared repoItemsToExport list first and then the
 * export grid. Callers may preload items with AddItemsToExport before showing the form, then read
 * ItemsToExport and ExportFlag after it closes, because both buttons close with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Belnelia.BPC.Windows.Controls;
using Belnelia.BPC.Windows.Forms;
using Belnelia.Enterprise.Repository;
using Belnelia.BPC.Hierarchy;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
    /// <summary>
    /// Hosts three custom viewers built in the constructor: the definition tree, the
    /// available-items grid and the export grid. They sit inside the split containers and table
    /// created by InitializeComponent.
    /// </summary>
    public class PartialExport : Form
    {
        /// <summary>
        /// Item picked in the available grid, or the tag object of the selected tree node; each
        /// node selection resets it to null.
        /// </summary>
        private object selectedObject;
        /// <summary>
        /// Item type whose collection the available grid shows; set from the selected tree node and
        /// null while no usable node is selected.
        /// </summary>
        private Type workingItemCollectionType;
        private ControlServices controlService;
        private DefinitionTreeViewer definitionTreeViewer;
        private DefinitionGridViewer definitionGridViewer;
        private DefinitionGridViewer exportGridViewer;
        /// <summary>
        /// The export selection. It is kept free of duplicates by the Contains checks in
        /// AddItemsToExport and is returned as-is by ItemsToExport.
        /// </summary>
        private List<IRepositoryItem> repoItemsToExport;
        /// <summary>
        /// True when the dialog ends with items to export; set by the Load handler, Accept and
        /// Cancel.
        /// </summary>
        private bool exportFlag;
        private System.ComponentModel.IContainer components;
        private ListView availableObjects;
        private ColumnHeader displayNameColumn;
        private ColumnHeader descriptionColumn;
        private ColumnHeader definitionTypeColumn;
        private SplitContainer splitContainer3;
        private TableLayoutPanel tableLayoutPanel1;
        private SplitContainer splitContainer1;
        private Button moveToExport;
        private Button moveOutExport;
        private SplitContainer splitContainer2;
        private Label label1;
        private Button filterButton;
        private SplitContainer splitContainer4;
        private Label label2;
        private Button buttonCancel;
        private Button buttonAccept;
        private Belnelia.Enterprise.CommonDialogs.WizardPage wizardPageExportOptions;
        private SplitContainer splitContainer5;
        private SplitContainer splitContainer6;
		
        /// <summary>
        /// InitializeComponent must run before the viewer setup below, because that code adds the
        /// viewers to tableLayoutPanel1 and splitContainer6, which it creates.
        /// </summary>
        public PartialExport(ControlServices ControlService)
        {
            this.controlService = ControlService;
            InitializeComponent();

            this.definitionTreeViewer = new DefinitionTreeViewer();
            this.definitionGridViewer = new DefinitionGridViewer();
            this.exportGridViewer = new DefinitionGridViewer();

            this.repoItemsToExport = new List<IRepositoryItem>();

            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Controls.Add(this.definitionGridViewer, 0, 1);
            // Both grids go into row 1 of the three-column table, in columns 0 and 2, flanking the
            // arrow buttons in column 1; row 0 holds the two headings.
            tableLayoutPanel1.Controls.Add(this.exportGridViewer, 2, 1);

            // 
            // definitionGridViewer
            // 
            definitionGridViewer.Dock = DockStyle.Fill;
            definitionGridViewer.Name = "availableObjects";
            definitionGridViewer.HideContextMenu();
            definitionGridViewer.PerformAutoScale();
            definitionGridViewer.EnableAdvancedMode = false;
            definitionGridViewer.BorderStyle = BorderStyle.Fixed3D;
            // The tree's Node_Selected and the available grid's ItemSelectedEvent drive the arrow
            // buttons and the shared selection state.
            definitionTreeViewer.Node_Selected += ControlDefinitionTreeViewer_Node_Selected;
            definitionGridViewer.ItemSelectedEvent += definitionGridViewer_ItemSelectedEvent;

            // 
            // exportGridViewer
            // 
            exportGridViewer.PerformAutoScale();
            exportGridViewer.Name = "objectsToExport";
            exportGridViewer.HideContextMenu();
            exportGridViewer.EnableAdvancedMode = false;
            exportGridViewer.BorderStyle = BorderStyle.Fixed3D;
            exportGridViewer.TabIndex = 3;
            exportGridViewer.Dock = DockStyle.Fill;
            exportGridViewer.EnableComponentColumn();

            // 
            // splitContainer6
            // 
            splitContainer6.Panel1.Controls.Add(definitionTreeViewer);

            // 
            // definitionTreeView
            // 
            definitionTreeViewer.Location = new System.Drawing.Point(10, 112);
            definitionTreeViewer.Name = "definitionTreeView";
            definitionTreeViewer.Size = new System.Drawing.Size(200, 446);
            definitionTreeViewer.TabIndex = 1;
            definitionTreeViewer.BorderStyle = BorderStyle.Fixed3D;
            // All three viewers share the one ControlServices instance passed to the constructor,
            // so they read the same workspace.
            definitionTreeViewer.ControlServices = ControlService;
            definitionTreeViewer.Dock = DockStyle.Fill;

            definitionGridViewer.ControlServices = ControlService;
            exportGridViewer.ControlServices = ControlService;

            // The tree loads only after its ControlServices is set and its Node_Selected handler
            // is attached.
            definitionTreeViewer.LoadData();
        }

        public Type WorkingItemCollectionType
        {
            get
            {
                return this.workingItemCollectionType;
            }
            set
            {
                this.workingItemCollectionType = value;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy. Changes made through it do not update the export grid
        /// or the Accept button.
        /// </summary>
        public List<IRepositoryItem> ItemsToExport
        {
            get { return this.repoItemsToExport;}
        }

        /// <summary>
        /// Callers use this rather than DialogResult, because Cancel also closes with
        /// DialogResult.OK.
        /// </summary>
        public bool ExportFlag
        {
            get { return this.exportFlag;}
        }

        /// <summary>
        /// Enables both arrow buttons on any grid selection. It records the item and mirrors it in
        /// the tree through SelectedItemExternal only when the service is not read-only and the
        /// selection is an IRepositoryItem.
        /// </summary>
        private void definitionGridViewer_ItemSelectedEvent(object sender, ItemSelectedEventArgs e)
        {
            this.moveToExport.Enabled = true;
            this.moveOutExport.Enabled = true;

            if (!controlService.IsReadonly && null != e.SelectedItem
                    && e.SelectedItem is IRepositoryItem)
            {
                selectedObject = e.SelectedItem;

                if (null != definitionTreeViewer)
                {
                    definitionTreeViewer.SelectedItemExternal = (IRepositoryItem)this.selectedObject;
                }
            }
        }

        /// <summary>
        /// Clears buttons, type and selection first so nothing from the previous node survives. It
        /// then branches on the node's BPCTreeNodeTag. A definition (non-empty IntIdentifier) takes
        /// its type from RepositoryItemType. A collection takes ItemType, loads the grid and
        /// enables filtering. Any other tag object clears the grid. The ICategory branch is nested
        /// under the IRepositoryItem test, so it runs only for an object that is both, with an
        /// empty IntIdentifier.
        /// </summary>
        private void ControlDefinitionTreeViewer_Node_Selected(object sender, TreeViewEventArgs e)
        {
            this.moveToExport.Enabled = false;
            this.moveOutExport.Enabled = false;

            this.WorkingItemCollectionType = null;
            this.filterButton.Enabled = false;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.selectedObject = null;

                if (null != e.Node.Tag)
                {
                    if (e.Node.Tag is BPCTreeNodeTag)
                    {
                        BPCTreeNodeTag tag = (BPCTreeNodeTag)e.Node.Tag;
                        if (null != tag.TagObject)
                        {
                            this.selectedObject = tag.TagObject;

                            IRepositoryItemCollection items = null;

                            if (tag.TagObject is IRepositoryItem)
                            {
                                if (!String.IsNullOrEmpty(tag.IntIdentifier)) // this is a definition
                                {
                                    IRepositoryItem repItem = (IRepositoryItem)tag.TagObject;
                                    this.WorkingItemCollectionType = repItem.RepositoryItemType;

                                    items = this.controlService.GetCollection(this.WorkingItemCollectionType);

                                }
                                else if (tag.TagObject is ICategory)
                                {
                                    ICategory cat = (ICategory)tag.TagObject;
                                    this.WorkingItemCollectionType = cat.CategorizedType;

                                    this.ShowCollection();
                                }
                            }
                            else if (tag.TagObject is IRepositoryItemCollection)
                            {
                                items = (IRepositoryItemCollection)tag.TagObject;
                                this.WorkingItemCollectionType = items.ItemType;

                                this.ShowCollection();

                                this.filterButton.Enabled = true;
                            }
                            else
                            {
                                filterButton.Enabled = false;
                                definitionGridViewer.ClearRows();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while resolving the node is reported in a message box instead of
                // propagating out of the tree event.
                MessageBox.Show(ex.Message, "mMDM Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restores the cursor even when the branch above threw.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads the available grid for WorkingItemCollectionType only when the control service
        /// returns a collection for that type. Otherwise the grid keeps its previous rows.
        /// </summary>
        private void ShowCollection()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                controlService.IsSupportedComponent(this.WorkingItemCollectionType);

                bool isSupportedItem = (this.controlService.GetCollection(this.WorkingItemCollectionType) != null);
                if (isSupportedItem)
                {
                    // Clearing WorkingQuery drops any filter left from the previous type before
                    // the reload.
                    this.definitionGridViewer.WorkingQuery = null;
                    this.definitionGridViewer.WorkingItemType = this.WorkingItemCollectionType;
                    this.definitionGridViewer.LoadData();
                }
            }
            finally
            {
                // The finally resets Cursor.Current even if LoadData throws.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// IsAssignableFrom is true when the working type is IHierarchyDefinition itself or a type
        /// it derives from or implements. Other types open the item editor, but only for a writable
        /// alternate workspace and a supported component.
        /// </summary>
        private void AddDefinition()
        {
            if (this.WorkingItemCollectionType.IsAssignableFrom(typeof(IHierarchyDefinition)))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    IRepositoryItemCollection collection = this.controlService.GetCollection(this.WorkingItemCollectionType);
                    if (null != collection)
                    {
                        IRepositoryItemBuilder builder = this.controlService.GetBuilder(collection, null);
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            else if (this.WorkingItemCollectionType != null
                && null != this.controlService
                && !this.controlService.AlternateWorkspace.IsWorkspaceReadOnly
                && this.controlService.IsSupportedComponent(WorkingItemCollectionType))
            {
                AddRepositoryItem();
            }
        }

        /// <summary>
        /// Overload chain: it supplies alternate editor id 0, then the working type, a non-modal
        /// editor and saving allowed.
        /// </summary>
        private void AddRepositoryItem()
        {
            this.AddRepositoryItem(0);
        }

        private void AddRepositoryItem(int alternateEditorId)
        {
            this.AddRepositoryItem(this.WorkingItemCollectionType, false, null, null, false, false, alternateEditorId);
        }

        /// <summary>
        /// Opens a DefinitionEditorForm for a new item: DefinitionItem is null and a fresh builder
        /// comes from the collection. It shows the editor modally with this form as owner or
        /// modelessly, according to showModal. Nothing opens when the type, collection or builder
        /// is null.
        /// </summary>
        private DialogResult AddRepositoryItem(Type collectionType, bool useStandardView, Type itemType, object referenceObject,
                                                    bool inhibitSave, bool showModal, int alternateEditorId)
        {
            DialogResult result = DialogResult.OK;
            try
            {
                if (collectionType != null)
                {
                    this.Cursor = Cursors.WaitCursor;
                    IRepositoryItemCollection col = this.controlService.GetCollection(collectionType);
                    if (col != null)
                    {
                        IRepositoryItemBuilder builder = this.controlService.GetBuilder(col, null);
                        if (builder != null)
                        {
                            DefinitionEditorForm form = new DefinitionEditorForm(controlService);
                            if (!form.IsDisposed)
                            {
                                form.ItemType = itemType;
                                form.ReferenceObject = referenceObject;
                                form.DefinitionItem = null;
                                form.DefinitionItemBuilder = builder;
                                form.InhibitSave = inhibitSave;

                                if (showModal)
                                {
                                    form.ShowDialog(this);
                                }
                                else
                                {
                                    form.Show();
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            return result;

        }

        /// <summary>
        /// Appends only items not already listed, and passes just those to the export grid so
        /// existing rows are not added again. With A already listed and input [A, B], B is added,
        /// the grid receives [B], and the message reads "Found 1 item(s) already in the export
        /// list, such as: A." A repeat within one input counts as existing on its second
        /// occurrence. Names stop after 10 duplicates, so the count reports at most 10. Null or
        /// empty input changes nothing, including the Accept button.
        /// </summary>
        public void AddItemsToExport(IRepositoryItem[] selectedItems, bool silentMode)
        {
            List<IRepositoryItem> itemsAdded = new List<IRepositoryItem>();
            if (null != selectedItems && selectedItems.Length > 0)
            {
                string itemsExistingMessage = "";
                int itemsExistingCount = 0;
                for (int i = 0; i < selectedItems.Length; i++)
                {
                    IRepositoryItem repItem = selectedItems[i];
                    if (!repoItemsToExport.Contains(repItem))
                    {
                        this.repoItemsToExport.Add(repItem);
                        itemsAdded.Add(repItem);
                    }
                    else
                    {
                        if (itemsExistingCount < 10)
                        {
                            itemsExistingMessage += string.Format(
                            "{0}{1}", itemsExistingCount > 0 ? ", " : "", repItem.Name);
                            itemsExistingCount++;
                        }
                    }
                }

                this.exportGridViewer.LoadDataPartialExport(itemsAdded.ToArray());

                // Accept tracks whether the list is non-empty after every change.
                this.buttonAccept.Enabled = (this.ItemsToExport.Count > 0);
                // Silent mode adds the items but suppresses the duplicate notice.
                if (!silentMode)
                {
                    string message = "";

                    if (itemsExistingCount > 0)
                        message += string.Format(
                            "Found {0} item(s) already in the export list, such as: {1}.",
                            itemsExistingCount, itemsExistingMessage);

                    if (!String.IsNullOrEmpty(message))
                        MessageBox.Show(message, "mMDM Editor",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Moves the available grid's current selection, reporting duplicates to the user.
        /// </summary>
        private void moveToExport_click(object sender, System.EventArgs e)
        {
            this.AddItemsToExport(this.definitionGridViewer.SelectedDefinitions, false);
        }

        

        /// <summary>
        /// Removes the selected items from the list, then from the export grid by reading
        /// SelectedDefinitions again. An empty or null selection leaves the list, grid and Accept
        /// button untouched.
        /// </summary>
        private void moveOutExport_click(object sender, System.EventArgs e)
        {
            IRepositoryItem[] selectedItems = this.exportGridViewer.SelectedDefinitions;
            if (null != selectedItems && selectedItems.Length > 0)
            {
                for (int i = 0; i < selectedItems.Length; i++)
                {
                    IRepositoryItem repItem = selectedItems[i];
                    if (this.repoItemsToExport.Contains(repItem))
                    {
                        this.repoItemsToExport.Remove(repItem);
                    }
                }
                this.exportGridViewer.RemovDataPartialExport(this.exportGridViewer.SelectedDefinitions);

                this.buttonAccept.Enabled = (this.ItemsToExport.Count > 0);
            }
        }

        /// <summary>
        /// Closes only with a non-empty list, setting exportFlag so the caller proceeds. An empty
        /// list leaves the form open with a warning.
        /// </summary>
        private void accept_Click(object sender, EventArgs e)
        {
            if (this.ItemsToExport.Count > 0)
            {
                this.DialogResult = DialogResult.OK;
                this.exportFlag = true;

                Close();
            }
            else
            {
                MessageBox.Show("No are selected to import, select cancel to abort partial export", "No Items to export", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Keeps exportFlag true only if it was already true and the list still holds items; a
        /// false flag stays false.
        /// </summary>
        private void cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;

            if (this.exportFlag)
            {
                this.exportFlag = this.ItemsToExport.Count > 0;
            }

            Close();
        }

        /// <summary>
        /// Filtering is delegated to the available grid. Its button is enabled only after a
        /// collection node is selected.
        /// </summary>
        private void filterButton_Click(object sender, System.EventArgs e)
        {
            this.definitionGridViewer.DoFilter();
        }

        /// <summary>
        /// Items preloaded through AddItemsToExport before the form is shown make exportFlag true
        /// from the start. Cancel then keeps that export as long as items remain.
        /// </summary>
        private void PartialExport_Load(object sender, EventArgs e)
        {
            this.exportFlag = this.ItemsToExport.Count > 0;
        }
        /// <summary>
        /// Disposes designer components only on an explicit dispose, then defers to the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. splitContainer5 puts the tree host (splitContainer6) on the left and
        /// splitContainer3 on the right. splitContainer3 stacks the 48/4/48 percent table above the
        /// Accept and Cancel buttons. The arrow buttons, filter button and Accept start disabled
        /// and are enabled by the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartialExport));
            this.availableObjects = new ListView();
            this.displayNameColumn = new ColumnHeader();
            this.descriptionColumn = new ColumnHeader();
            this.definitionTypeColumn = new ColumnHeader();
            this.splitContainer3 = new SplitContainer();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.splitContainer1 = new SplitContainer();
            this.moveToExport = new Button();
            this.moveOutExport = new Button();
            this.splitContainer2 = new SplitContainer();
            this.label1 = new Label();
            this.filterButton = new Button();
            this.splitContainer4 = new SplitContainer();
            this.label2 = new Label();
            this.buttonCancel = new Button();
            this.buttonAccept = new Button();
            this.wizardPageExportOptions = new Belnelia.Enterprise.CommonDialogs.WizardPage();
            this.splitContainer5 = new SplitContainer();
            this.splitContainer6 = new SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.wizardPageExportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
            this.splitContainer6.SuspendLayout();
            this.SuspendLayout();
            // 
            // availableObjects
            // 
            this.availableObjects.Columns.AddRange(new ColumnHeader[] {
            this.displayNameColumn,
            this.descriptionColumn,
            this.definitionTypeColumn});
            this.availableObjects.Location = new System.Drawing.Point(0, 0);
            this.availableObjects.Name = "availableObjects";
            this.availableObjects.Size = new System.Drawing.Size(121, 97);
            this.availableObjects.TabIndex = 2;
            this.availableObjects.UseCompatibleStateImageBehavior = false;
            this.availableObjects.View = View.Details;
            // 
            // displayNameColumn
            // 
            this.displayNameColumn.Text = "Display Name";
            this.displayNameColumn.Width = 100;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.Text = "Description";
            this.descriptionColumn.Width = 145;
            // 
            // definitionTypeColumn
            // 
            this.definitionTypeColumn.Text = "Type";
            this.definitionTypeColumn.Width = 150;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.tableLayoutPanel1);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.buttonCancel);
            this.splitContainer3.Panel2.Controls.Add(this.buttonAccept);
            this.splitContainer3.Size = new System.Drawing.Size(983, 529);
            this.splitContainer3.SplitterDistance = 485;
            this.splitContainer3.TabIndex = 11;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 48F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 48F));
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer4, 2, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 10.21127F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 89.78873F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(983, 485);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            this.splitContainer1.Location = new System.Drawing.Point(474, 52);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.moveToExport);
            this.splitContainer1.Panel1.RightToLeft = RightToLeft.No;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.moveOutExport);
            this.splitContainer1.Panel2.RightToLeft = RightToLeft.No;
            this.splitContainer1.RightToLeft = RightToLeft.No;
            this.splitContainer1.Size = new System.Drawing.Size(33, 430);
            this.splitContainer1.SplitterDistance = 209;
            this.splitContainer1.TabIndex = 5;
            // 
            // moveToExport
            // 
            this.moveToExport.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            this.moveToExport.BackgroundImage = Belnelia.Enterprise.BPC_BulkLoader.Properties.Resources.Arrow_RightGray;
            this.moveToExport.BackgroundImageLayout = ImageLayout.Center;
            this.moveToExport.Enabled = false;
            this.moveToExport.Location = new System.Drawing.Point(0, 150);
            this.moveToExport.Name = "moveToExport";
            this.moveToExport.Size = new System.Drawing.Size(32, 52);
            this.moveToExport.TabIndex = 0;
            this.moveToExport.UseVisualStyleBackColor = true;
            this.moveToExport.Click += this.moveToExport_click;
            // 
            // moveOutExport
            // 
            this.moveOutExport.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            this.moveOutExport.BackgroundImage = Belnelia.Enterprise.BPC_BulkLoader.Properties.Resources.Arrow_LeftGray;
            this.moveOutExport.BackgroundImageLayout = ImageLayout.Center;
            this.moveOutExport.Enabled = false;
            this.moveOutExport.Location = new System.Drawing.Point(0, -1);
            this.moveOutExport.Name = "moveOutExport";
            this.moveOutExport.Size = new System.Drawing.Size(33, 58);
            this.moveOutExport.TabIndex = 0;
            this.moveOutExport.UseVisualStyleBackColor = true;
            this.moveOutExport.Click += this.moveOutExport_click;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.filterButton);
            this.splitContainer2.Size = new System.Drawing.Size(465, 43);
            this.splitContainer2.SplitterDistance = 417;
            this.splitContainer2.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(0, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Available Objects";
            // 
            // filterButton
            // 
            this.filterButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.filterButton.BackColor = System.Drawing.Color.Transparent;
            this.filterButton.BackgroundImage = global::Belnelia.Enterprise.BPC_BulkLoader.Properties.Resources.icon_filter_01;
            this.filterButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.filterButton.Enabled = false;
            this.filterButton.FlatAppearance.BorderSize = 0;
            this.filterButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.filterButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.filterButton.FlatStyle = FlatStyle.Flat;
            this.filterButton.ForeColor = System.Drawing.Color.White;
            this.filterButton.Location = new System.Drawing.Point(3, 17);
            this.filterButton.Name = "filterButton";
            this.filterButton.Size = new System.Drawing.Size(27, 23);
            this.filterButton.TabIndex = 14;
            this.filterButton.UseVisualStyleBackColor = false;
            this.filterButton.Click += this.filterButton_Click;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(513, 3);
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.label2);
            this.splitContainer4.Size = new System.Drawing.Size(467, 43);
            this.splitContainer4.SplitterDistance = 238;
            this.splitContainer4.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = DockStyle.Bottom;
            this.label2.Location = new System.Drawing.Point(0, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Objects to Export";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.buttonCancel.Location = new System.Drawing.Point(874, 6);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += this.cancel_Click;
            // 
            // buttonAccept
            // 
            this.buttonAccept.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.buttonAccept.Enabled = false;
            this.buttonAccept.Location = new System.Drawing.Point(793, 6);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(75, 23);
            this.buttonAccept.TabIndex = 0;
            this.buttonAccept.Text = "Accept";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += this.accept_Click;
            // 
            // wizardPageExportOptions
            // 
            this.wizardPageExportOptions.Anchor = ((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.wizardPageExportOptions.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.wizardPageExportOptions.BorderStyle = BorderStyle.Fixed3D;
            this.wizardPageExportOptions.Controls.Add(this.splitContainer5);
            this.wizardPageExportOptions.Header = true;
            this.wizardPageExportOptions.HeaderBackgroundColor = System.Drawing.Color.White;
            this.wizardPageExportOptions.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardPageExportOptions.HeaderImage = ((System.Drawing.Image)resources.GetObject("wizardPageExportOptions.HeaderImage"));
            this.wizardPageExportOptions.HeaderImageVisible = true;
            this.wizardPageExportOptions.HeaderTitle = "Partial Export";
            this.wizardPageExportOptions.Location = new System.Drawing.Point(0, 0);
            this.wizardPageExportOptions.Name = "wizardPageExportOptions";
            this.wizardPageExportOptions.PreviousPage = 0;
            this.wizardPageExportOptions.Size = new System.Drawing.Size(1224, 608);
            this.wizardPageExportOptions.SubTitle = "Choose which objects to export";
            this.wizardPageExportOptions.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
            this.wizardPageExportOptions.TabIndex = 5;
            this.wizardPageExportOptions.TabStops = new string[] {
        "dateTimePickerExportDateTime",
        "checkBoxValidateWorkspace"};
            // 
            // splitContainer5
            // 
            this.splitContainer5.Anchor = ((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.splitContainer5.Location = new System.Drawing.Point(3, 72);
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.splitContainer6);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer5.Size = new System.Drawing.Size(1214, 529);
            this.splitContainer5.SplitterDistance = 227;
            this.splitContainer5.TabIndex = 15;
            // 
            // splitContainer6
            // 
            this.splitContainer6.Dock = DockStyle.Fill;
            this.splitContainer6.Location = new System.Drawing.Point(0, 0);
            this.splitContainer6.Name = "splitContainer6";
            this.splitContainer6.Orientation = Orientation.Horizontal;
            this.splitContainer6.Size = new System.Drawing.Size(227, 529);
            this.splitContainer6.SplitterDistance = 483;
            this.splitContainer6.TabIndex = 0;
            // 
            // PartialExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1224, 608);
            this.Controls.Add(this.wizardPageExportOptions);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PartialExport";
            this.Text = "Bulk Load Export Wizard";
            this.Load += this.PartialExport_Load;
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.wizardPageExportOptions.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
            this.splitContainer6.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
