using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace Belnelia.Enterprise.BPC_BulkLoader
{
	public partial class BulkloadForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer-generated layout; SuspendLayout/BeginInit before setup and the matching resume
		/// calls at the end must stay paired.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Belnelia.Enterprise.BPC_BulkLoader.BulkloadForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileNewBulkload = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileOpenBulkload = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileOpenOpcUaModel = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileClose = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileCloseAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCloseFileSep = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparatorFileImport = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemFileImport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileExport = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFileSepExit = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemFileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemWorkspaceOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemWorkspaceReload = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemWorkspaceValidate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparatorWorkspaceComit = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemWorkspaceViewChanges = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemWorkspaceSave = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemWorkspaceActiveDate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemWorkspaceClose = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemTools = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemToolsAdvEditor = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemToolsViewer = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemToolsSepOptions = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemWindowHideExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemWindowHideXml = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemWindowSep = new System.Windows.Forms.ToolStripSeparator();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemWindowSep2 = new System.Windows.Forms.ToolStripSeparator();
			this.windowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemHelpContents = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemOnlineDocumentation = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemHelpGettingStartedWizard = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemHelpSepAbout = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pictureBoxDatabase = new System.Windows.Forms.PictureBox();
			this.contextMenuStripDatastore = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextMenuDatastoreReload = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuDatastoreValidate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuDatastoreViewChanges = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuDatastoreSaveChanges = new System.Windows.Forms.ToolStripMenuItem();
			this.textBoxWorkspaceName = new System.Windows.Forms.TextBox();
			this.pictureBoxWorkspace = new System.Windows.Forms.PictureBox();
			this.contextMenuStripWorkspace = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextMenuWorkspaceOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuWorkspaceReload = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuWorkspaceValidate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuWorkspaceViewChanges = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuWorkspaceSaveChanges = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuWorkspaceActiveDate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuWorkspaceClose = new System.Windows.Forms.ToolStripMenuItem();
			this.textBoxDatastoreStatus = new System.Windows.Forms.TextBox();
			this.pictureBoxFiles = new System.Windows.Forms.PictureBox();
			this.contextMenuStripFileList = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextMenuFileNewExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuOPCUAModelOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeToolStripMenuItemSep = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuFileImport = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuFileExport = new System.Windows.Forms.ToolStripMenuItem();
			this.progressBarWorkspaceDatastore = new System.Windows.Forms.ProgressBar();
			this.textBoxWorkspaceStatus = new System.Windows.Forms.TextBox();
			this.buttonDatastoreToWorkspace = new System.Windows.Forms.Button();
			this.textBoxFileStatus = new System.Windows.Forms.TextBox();
			this.buttonWorkspaceToDatastore = new System.Windows.Forms.Button();
			this.buttonFileToWorkspace = new System.Windows.Forms.Button();
			this.progressBarFileWorkspace = new System.Windows.Forms.ProgressBar();
			this.buttonWorkspaceToFile = new System.Windows.Forms.Button();
			this.progressBarFiles = new System.Windows.Forms.ProgressBar();
			this.progressBarWorkspace = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonFileNewExcel = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFileOpen = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFileImport = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFileExport = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonWorkspaceOpen = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonWorkspaceReload = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonWorkspaceValidate = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonWorkspaceViewChanges = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonWorkspaceSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonWorkspaceActiveDate = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonToolsAdvEditor = new System.Windows.Forms.ToolStripButton();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageSessionLog = new System.Windows.Forms.TabPage();
			this.dataGridViewSessionLog = new System.Windows.Forms.DataGridView();
			this.columnTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnActionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnMessageDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStripLog = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dataSetSessionLog = new System.Data.DataSet();
			this.dataTableSessionLog = new System.Data.DataTable();
			this.dataColumnTime = new System.Data.DataColumn();
			this.dataColumnAction = new System.Data.DataColumn();
			this.dataColumnMessage = new System.Data.DataColumn();
			this.tabPageValidationResults = new System.Windows.Forms.TabPage();
			this.validationExceptionViewer1 = new Belnelia.BPC.Windows.Controls.ValidationExceptionViewer();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelText = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelProgress = new System.Windows.Forms.ToolStripProgressBar();
			this.toolStripStatusLabelActiveDate = new System.Windows.Forms.ToolStripStatusLabel();
			this.dataSetValidation = new System.Data.DataSet();
			this.dataTableValidation = new System.Data.DataTable();
			this.dataColumnType = new System.Data.DataColumn();
			this.dataColumnSource = new System.Data.DataColumn();
			this.dataColumnIdentifier = new System.Data.DataColumn();
			this.dataColumnMessage2 = new System.Data.DataColumn();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.menuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDatabase)).BeginInit();
			this.contextMenuStripDatastore.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWorkspace)).BeginInit();
			this.contextMenuStripWorkspace.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFiles)).BeginInit();
			this.contextMenuStripFileList.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageSessionLog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSessionLog)).BeginInit();
			this.contextMenuStripLog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataSetSessionLog)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableSessionLog)).BeginInit();
			this.tabPageValidationResults.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataSetValidation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableValidation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.toolStripMenuItem1,
            this.toolStripMenuItemTools,
            this.windowToolStripMenuItem,
            this.toolStripMenuItemHelp});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
			this.menuStrip1.Size = new System.Drawing.Size(779, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// toolStripMenuItemFile
			// 
			this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileNewBulkload,
            this.menuItemFileOpenBulkload,
            this.menuItemFileOpenOpcUaModel,
            this.menuItemFileClose,
            this.toolStripSeparatorFileImport,
            this.menuItemFileImport,
            this.menuItemFileExport,
            this.toolStripMenuItemFileSepExit,
            this.menuItemFileExit});
			this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
			this.toolStripMenuItemFile.Size = new System.Drawing.Size(37, 20);
			this.toolStripMenuItemFile.Text = "&File";
			// 
			// menuItemFileNewBulkload
			// 
			this.menuItemFileNewBulkload.Image = ((System.Drawing.Image)(resources.GetObject("menuItemFileNewBulkload.Image")));
			this.menuItemFileNewBulkload.Name = "menuItemFileNewBulkload";
			this.menuItemFileNewBulkload.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.menuItemFileNewBulkload.Size = new System.Drawing.Size(255, 22);
			this.menuItemFileNewBulkload.Text = "&New Bulk Load Excel File...";
			this.menuItemFileNewBulkload.ToolTipText = "Create new Bulk Load Excel file, then add to working list.";
			this.menuItemFileNewBulkload.Click += new System.EventHandler(this.menuItemFileNewExcel_Click);
			// 
			// menuItemFileOpenBulkload
			// 
			this.menuItemFileOpenBulkload.Image = ((System.Drawing.Image)(resources.GetObject("menuItemFileOpenBulkload.Image")));
			this.menuItemFileOpenBulkload.Name = "menuItemFileOpenBulkload";
			this.menuItemFileOpenBulkload.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
			this.menuItemFileOpenBulkload.ShowShortcutKeys = false;
			this.menuItemFileOpenBulkload.Size = new System.Drawing.Size(255, 22);
			this.menuItemFileOpenBulkload.Text = "&Open...";
			this.menuItemFileOpenBulkload.ToolTipText = "Open one or more Bulk Load file(s) and add to working list.";
			this.menuItemFileOpenBulkload.Click += new System.EventHandler(this.menuItemFileOpen_Click);
			// 
			// menuItemFileOpenOpcUaModel
			// 
			this.menuItemFileOpenOpcUaModel.Name = "openOPCUAModelToolStripMenuItem";
			this.menuItemFileOpenOpcUaModel.Size = new System.Drawing.Size(255, 22);
			this.menuItemFileOpenOpcUaModel.Text = "Open OPC UA Model...";
			this.menuItemFileOpenOpcUaModel.ToolTipText = "Open OPC UA model.";
			this.menuItemFileOpenOpcUaModel.Click += new System.EventHandler(this.menuItemOPCUAModelOpen_Click);
			// 
			// menuItemFileClose
			// 
			this.menuItemFileClose.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileCloseAll,
            this.menuItemCloseFileSep});
			this.menuItemFileClose.Name = "menuItemFileClose";
			this.menuItemFileClose.Size = new System.Drawing.Size(255, 22);
			this.menuItemFileClose.Text = "&Close";
			this.menuItemFileClose.DropDownOpening += new System.EventHandler(this.menuItemFileClose_DropDownOpening);
			// 
			// menuItemFileCloseAll
			// 
			this.menuItemFileCloseAll.Name = "menuItemFileCloseAll";
			this.menuItemFileCloseAll.Size = new System.Drawing.Size(152, 22);
			this.menuItemFileCloseAll.Text = "Close A&ll";
			this.menuItemFileCloseAll.Click += new System.EventHandler(this.menuItemFileCloseAll_Click);
			// 
			// menuItemCloseFileSep
			// 
			this.menuItemCloseFileSep.Name = "menuItemCloseFileSep";
			this.menuItemCloseFileSep.Size = new System.Drawing.Size(149, 6);
			// 
			// toolStripSeparatorFileImport
			// 
			this.toolStripSeparatorFileImport.Name = "toolStripSeparatorFileImport";
			this.toolStripSeparatorFileImport.Size = new System.Drawing.Size(252, 6);
			// 
			// menuItemFileImport
			// 
			this.menuItemFileImport.Image = ((System.Drawing.Image)(resources.GetObject("menuItemFileImport.Image")));
			this.menuItemFileImport.Name = "menuItemFileImport";
			this.menuItemFileImport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
			this.menuItemFileImport.Size = new System.Drawing.Size(255, 22);
			this.menuItemFileImport.Text = "&Import...";
			this.menuItemFileImport.ToolTipText = "Import one or more Bulk Load files into the current workspace.";
			this.menuItemFileImport.Click += new System.EventHandler(this.menuItemFileImport_Click);
			// 
			// menuItemFileExport
			// 
			this.menuItemFileExport.Image = ((System.Drawing.Image)(resources.GetObject("menuItemFileExport.Image")));
			this.menuItemFileExport.Name = "menuItemFileExport";
			this.menuItemFileExport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
			this.menuItemFileExport.Size = new System.Drawing.Size(255, 22);
			this.menuItemFileExport.Text = "Ex&port...";
			this.menuItemFileExport.ToolTipText = "Export data from the datastore into a Bulk Load file.";
			this.menuItemFileExport.Click += new System.EventHandler(this.menuItemFileExport_Click);
			// 
			// toolStripMenuItemFileSepExit
			// 
			this.toolStripMenuItemFileSepExit.Name = "toolStripMenuItemFileSepExit";
			this.toolStripMenuItemFileSepExit.Size = new System.Drawing.Size(252, 6);
			// 
			// menuItemFileExit
			// 
			this.menuItemFileExit.Name = "menuItemFileExit";
			this.menuItemFileExit.Size = new System.Drawing.Size(255, 22);
			this.menuItemFileExit.Text = "E&xit";
			this.menuItemFileExit.ToolTipText = "Exit this application.";
			this.menuItemFileExit.Click += new System.EventHandler(this.menuItemFileExit_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemWorkspaceOpen,
            this.menuItemWorkspaceReload,
            this.menuItemWorkspaceValidate,
            this.toolStripSeparatorWorkspaceComit,
            this.menuItemWorkspaceViewChanges,
            this.menuItemWorkspaceSave,
            this.toolStripSeparator2,
            this.menuItemWorkspaceActiveDate,
            this.toolStripSeparator5,
            this.menuItemWorkspaceClose});
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(77, 20);
			this.toolStripMenuItem1.Text = "&Workspace";
			// 
			// menuItemWorkspaceOpen
			// 
			this.menuItemWorkspaceOpen.Image = ((System.Drawing.Image)(resources.GetObject("menuItemWorkspaceOpen.Image")));
			this.menuItemWorkspaceOpen.Name = "menuItemWorkspaceOpen";
			this.menuItemWorkspaceOpen.ShortcutKeyDisplayString = "";
			this.menuItemWorkspaceOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
			this.menuItemWorkspaceOpen.Size = new System.Drawing.Size(185, 22);
			this.menuItemWorkspaceOpen.Text = "&Open...";
			this.menuItemWorkspaceOpen.ToolTipText = "Open a workspace which is a temporary working area in memory that contains data l" +
    "oaded from a datastore.";
			this.menuItemWorkspaceOpen.Click += new System.EventHandler(this.menuItemWorkspaceOpen_Click);
			// 
			// menuItemWorkspaceReload
			// 
			this.menuItemWorkspaceReload.Image = ((System.Drawing.Image)(resources.GetObject("menuItemWorkspaceReload.Image")));
			this.menuItemWorkspaceReload.Name = "menuItemWorkspaceReload";
			this.menuItemWorkspaceReload.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
			this.menuItemWorkspaceReload.Size = new System.Drawing.Size(185, 22);
			this.menuItemWorkspaceReload.Text = "&Load";
			this.menuItemWorkspaceReload.ToolTipText = "Reload data from the datastore into the current workspace.";
			this.menuItemWorkspaceReload.Click += new System.EventHandler(this.menuItemWorkspaceReload_Click);
			// 
			// menuItemWorkspaceValidate
			// 
			this.menuItemWorkspaceValidate.Image = ((System.Drawing.Image)(resources.GetObject("menuItemWorkspaceValidate.Image")));
			this.menuItemWorkspaceValidate.Name = "menuItemWorkspaceValidate";
			this.menuItemWorkspaceValidate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.menuItemWorkspaceValidate.Size = new System.Drawing.Size(185, 22);
			this.menuItemWorkspaceValidate.Text = "&Validate";
			this.menuItemWorkspaceValidate.ToolTipText = "Validate the data in the current workspace.";
			this.menuItemWorkspaceValidate.Click += new System.EventHandler(this.menuItemWorkspaceValidate_Click);
			// 
			// toolStripSeparatorWorkspaceComit
			// 
			this.toolStripSeparatorWorkspaceComit.Name = "toolStripSeparatorWorkspaceComit";
			this.toolStripSeparatorWorkspaceComit.Size = new System.Drawing.Size(182, 6);
			// 
			// menuItemWorkspaceViewChanges
			// 
			this.menuItemWorkspaceViewChanges.Image = ((System.Drawing.Image)(resources.GetObject("menuItemWorkspaceViewChanges.Image")));
			this.menuItemWorkspaceViewChanges.Name = "menuItemWorkspaceViewChanges";
			this.menuItemWorkspaceViewChanges.Size = new System.Drawing.Size(185, 22);
			this.menuItemWorkspaceViewChanges.Text = "View C&hanges";
			this.menuItemWorkspaceViewChanges.ToolTipText = "View or revert changes made to data in the current workspace.";
			this.menuItemWorkspaceViewChanges.Click += new System.EventHandler(this.menuItemWorkspaceViewChanges_Click);
			// 
			// menuItemWorkspaceSave
			// 
			this.menuItemWorkspaceSave.Image = ((System.Drawing.Image)(resources.GetObject("menuItemWorkspaceSave.Image")));
			this.menuItemWorkspaceSave.Name = "menuItemWorkspaceSave";
			this.menuItemWorkspaceSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
			this.menuItemWorkspaceSave.Size = new System.Drawing.Size(185, 22);
			this.menuItemWorkspaceSave.Text = "&Save";
			this.menuItemWorkspaceSave.ToolTipText = "Save all changes made in the current workspace to the datastore.";
			this.menuItemWorkspaceSave.Click += new System.EventHandler(this.menuItemWorkspaceSave_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(182, 6);
			// 
			// menuItemWorkspaceActiveDate
			// 
			this.menuItemWorkspaceActiveDate.Image = ((System.Drawing.Image)(resources.GetObject("menuItemWorkspaceActiveDate.Image")));
			this.menuItemWorkspaceActiveDate.Name = "menuItemWorkspaceActiveDate";
			this.menuItemWorkspaceActiveDate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
			this.menuItemWorkspaceActiveDate.Size = new System.Drawing.Size(185, 22);
			this.menuItemWorkspaceActiveDate.Text = "Active &Date...";
			this.menuItemWorkspaceActiveDate.ToolTipText = "Change the active date which determines the effective date on which changes are r" +
    "ecorded. ";
			this.menuItemWorkspaceActiveDate.Click += new System.EventHandler(this.statusBarActiveDate_DoubleClick);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(182, 6);
			// 
			// menuItemWorkspaceClose
			// 
			this.menuItemWorkspaceClose.Name = "menuItemWorkspaceClose";
			this.menuItemWorkspaceClose.Size = new System.Drawing.Size(185, 22);
			this.menuItemWorkspaceClose.Text = "&Close";
			this.menuItemWorkspaceClose.ToolTipText = "Close the current workspace.";
			this.menuItemWorkspaceClose.Click += new System.EventHandler(this.menuItemWorkspaceClose_Click);
			// 
			// toolStripMenuItemTools
			// 
			this.toolStripMenuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemToolsAdvEditor,
            this.menuItemToolsViewer,
            this.toolStripMenuItemToolsSepOptions,
            this.menuItemToolsOptions});
			this.toolStripMenuItemTools.Name = "toolStripMenuItemTools";
			this.toolStripMenuItemTools.Size = new System.Drawing.Size(48, 20);
			this.toolStripMenuItemTools.Text = "&Tools";
			// 
			// menuItemToolsAdvEditor
			// 
			this.menuItemToolsAdvEditor.Image = ((System.Drawing.Image)(resources.GetObject("menuItemToolsAdvEditor.Image")));
			this.menuItemToolsAdvEditor.Name = "menuItemToolsAdvEditor";
			this.menuItemToolsAdvEditor.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.menuItemToolsAdvEditor.Size = new System.Drawing.Size(165, 22);
			this.menuItemToolsAdvEditor.Text = "&Editor";
			this.menuItemToolsAdvEditor.ToolTipText = "Launch the mMDM Editor which allows you to modify data in the workspace.";
			this.menuItemToolsAdvEditor.Click += new System.EventHandler(this.menuItemToolsAdvEditor_Click);
			// 
			// menuItemToolsViewer
			// 
			this.menuItemToolsViewer.Image = ((System.Drawing.Image)(resources.GetObject("menuItemToolsViewer.Image")));
			this.menuItemToolsViewer.Name = "menuItemToolsViewer";
			this.menuItemToolsViewer.Size = new System.Drawing.Size(165, 22);
			this.menuItemToolsViewer.Text = "&Advanced Viewer";
			this.menuItemToolsViewer.ToolTipText = "Launch the Advanced Viewer which provides an alternate way of view data within t" +
    "he current workspace.";
			this.menuItemToolsViewer.Click += new System.EventHandler(this.menuItemToolsViewer_Click);
			// 
			// toolStripMenuItemToolsSepOptions
			// 
			this.toolStripMenuItemToolsSepOptions.Name = "toolStripMenuItemToolsSepOptions";
			this.toolStripMenuItemToolsSepOptions.Size = new System.Drawing.Size(162, 6);
			// 
			// menuItemToolsOptions
			// 
			this.menuItemToolsOptions.Image = ((System.Drawing.Image)(resources.GetObject("menuItemToolsOptions.Image")));
			this.menuItemToolsOptions.Name = "menuItemToolsOptions";
			this.menuItemToolsOptions.Size = new System.Drawing.Size(165, 22);
			this.menuItemToolsOptions.Text = "&Options...";
			this.menuItemToolsOptions.ToolTipText = "Allows you to view or modify configuration options for this application.";
			this.menuItemToolsOptions.Click += new System.EventHandler(this.menuItemToolsOptions_Click);
			// 
			// windowToolStripMenuItem
			// 
			this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemWindowHideExcel,
            this.menuItemWindowHideXml,
            this.toolStripMenuItemWindowSep,
            this.fileToolStripMenuItem,
            this.toolStripMenuItemWindowSep2,
            this.windowsToolStripMenuItem});
			this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
			this.windowToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
			this.windowToolStripMenuItem.Text = "&Window";
			this.windowToolStripMenuItem.DropDownOpening += new System.EventHandler(this.windowToolStripMenuItem_DropDownOpening);
			// 
			// menuItemWindowHideExcel
			// 
			this.menuItemWindowHideExcel.Name = "menuItemWindowHideExcel";
			this.menuItemWindowHideExcel.Size = new System.Drawing.Size(164, 22);
			this.menuItemWindowHideExcel.Text = "Hide &Excel";
			this.menuItemWindowHideExcel.Click += new System.EventHandler(this.menuItemWindowHideExcel_Click);
			// 
			// menuItemWindowHideXml
			// 
			this.menuItemWindowHideXml.Name = "menuItemWindowHideXml";
			this.menuItemWindowHideXml.Size = new System.Drawing.Size(164, 22);
			this.menuItemWindowHideXml.Text = "Hide &XML Viewer";
			this.menuItemWindowHideXml.Click += new System.EventHandler(this.menuItemWindowHideXml_Click);
			// 
			// toolStripMenuItemWindowSep
			// 
			this.toolStripMenuItemWindowSep.Name = "toolStripMenuItemWindowSep";
			this.toolStripMenuItemWindowSep.Size = new System.Drawing.Size(161, 6);
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.fileToolStripMenuItem.Text = "&1 File";
			// 
			// toolStripMenuItemWindowSep2
			// 
			this.toolStripMenuItemWindowSep2.Name = "toolStripMenuItemWindowSep2";
			this.toolStripMenuItemWindowSep2.Size = new System.Drawing.Size(161, 6);
			// 
			// windowsToolStripMenuItem
			// 
			this.windowsToolStripMenuItem.Name = "windowsToolStripMenuItem";
			this.windowsToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.windowsToolStripMenuItem.Text = "&Windows...";
			this.windowsToolStripMenuItem.Click += new System.EventHandler(this.windowsToolStripMenuItem_Click);
			// 
			// toolStripMenuItemHelp
			// 
			this.toolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemHelpContents,
            this.menuItemOnlineDocumentation,
            this.menuItemHelpGettingStartedWizard,
            this.toolStripMenuItemHelpSepAbout,
            this.menuItemHelpAbout});
			this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
			this.toolStripMenuItemHelp.Size = new System.Drawing.Size(44, 20);
			this.toolStripMenuItemHelp.Text = "&Help";
			// 
			// menuItemHelpContents
			// 
			this.menuItemHelpContents.Name = "menuItemHelpContents";
			this.menuItemHelpContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.menuItemHelpContents.Size = new System.Drawing.Size(239, 22);
			this.menuItemHelpContents.Text = "&Contents and Index";
			this.menuItemHelpContents.ToolTipText = "Displays application help viewer.";
			this.menuItemHelpContents.Click += new System.EventHandler(this.menuItemHelpContents_Click);
			// 
			// menuItemOnlineDocumentation
			// 
			this.menuItemOnlineDocumentation.Name = "menuItemOnlineDocumentation";
			this.menuItemOnlineDocumentation.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.menuItemOnlineDocumentation.Size = new System.Drawing.Size(239, 22);
			this.menuItemOnlineDocumentation.Text = "&Online Documentation";
			this.menuItemOnlineDocumentation.ToolTipText = "Launch mMDM Online Documentation";
			this.menuItemOnlineDocumentation.Click += new System.EventHandler(this.menuItemOnlineDocumentation_Click);
			// 
			// menuItemHelpGettingStartedWizard
			// 
			this.menuItemHelpGettingStartedWizard.Name = "menuItemHelpGettingStartedWizard";
			this.menuItemHelpGettingStartedWizard.Size = new System.Drawing.Size(239, 22);
			this.menuItemHelpGettingStartedWizard.Text = "&Getting Started Wizard...";
			this.menuItemHelpGettingStartedWizard.ToolTipText = "Shows the Getting Started wizard that helps to configure default datastores for " +
    "this computer.";
			this.menuItemHelpGettingStartedWizard.Click += new System.EventHandler(this.menuItemHelpGettingStartedWizard_Click);
			// 
			// toolStripMenuItemHelpSepAbout
			// 
			this.toolStripMenuItemHelpSepAbout.Name = "toolStripMenuItemHelpSepAbout";
			this.toolStripMenuItemHelpSepAbout.Size = new System.Drawing.Size(236, 6);
			// 
			// menuItemHelpAbout
			// 
			this.menuItemHelpAbout.Name = "menuItemHelpAbout";
			this.menuItemHelpAbout.Size = new System.Drawing.Size(239, 22);
			this.menuItemHelpAbout.Text = "&About Aspen mMDM BulkLoad";
			this.menuItemHelpAbout.ToolTipText = "Displays version information about this application.";
			this.menuItemHelpAbout.Click += new System.EventHandler(this.menuItemHelpAbout_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 24);
			this.splitContainer1.Margin = new System.Windows.Forms.Padding(2);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.panel1);
			this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
			this.splitContainer1.Panel2.Controls.Add(this.statusStrip1);
			this.splitContainer1.Size = new System.Drawing.Size(779, 477);
			this.splitContainer1.SplitterDistance = 221;
			this.splitContainer1.SplitterWidth = 3;
			this.splitContainer1.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tableLayoutPanel1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 25);
			this.panel1.Margin = new System.Windows.Forms.Padding(2);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(779, 196);
			this.panel1.TabIndex = 4;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel1.Controls.Add(this.pictureBoxDatabase, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.textBoxWorkspaceName, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.pictureBoxWorkspace, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.textBoxDatastoreStatus, 4, 5);
			this.tableLayoutPanel1.Controls.Add(this.pictureBoxFiles, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.progressBarWorkspaceDatastore, 3, 2);
			this.tableLayoutPanel1.Controls.Add(this.textBoxWorkspaceStatus, 2, 5);
			this.tableLayoutPanel1.Controls.Add(this.buttonDatastoreToWorkspace, 3, 3);
			this.tableLayoutPanel1.Controls.Add(this.textBoxFileStatus, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.buttonWorkspaceToDatastore, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.buttonFileToWorkspace, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.progressBarFileWorkspace, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.buttonWorkspaceToFile, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.progressBarFiles, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.progressBarWorkspace, 2, 6);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.label2, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.label3, 4, 4);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.tableLayoutPanel1.RowCount = 7;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(779, 195);
			this.tableLayoutPanel1.TabIndex = 11;
			// 
			// pictureBoxDatabase
			// 
			this.pictureBoxDatabase.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.pictureBoxDatabase.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxDatabase.ContextMenuStrip = this.contextMenuStripDatastore;
			this.pictureBoxDatabase.Image = global::Belnelia.Enterprise.BPC_BulkLoader.Properties.Resources.DatabaseUnknown96x96;
			this.pictureBoxDatabase.Location = new System.Drawing.Point(635, 35);
			this.pictureBoxDatabase.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
			this.pictureBoxDatabase.Name = "pictureBoxDatabase";
			this.tableLayoutPanel1.SetRowSpan(this.pictureBoxDatabase, 3);
			this.pictureBoxDatabase.Size = new System.Drawing.Size(96, 96);
			this.pictureBoxDatabase.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxDatabase.TabIndex = 9;
			this.pictureBoxDatabase.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxDatabase, "Right-click to see a  context menu.");
			// 
			// contextMenuStripDatastore
			// 
			this.contextMenuStripDatastore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuDatastoreReload,
            this.contextMenuDatastoreValidate,
            this.toolStripSeparator4,
            this.contextMenuDatastoreViewChanges,
            this.contextMenuDatastoreSaveChanges});
			this.contextMenuStripDatastore.Name = "contextMenuStripDatastore";
			this.contextMenuStripDatastore.Size = new System.Drawing.Size(219, 98);
			// 
			// contextMenuDatastoreReload
			// 
			this.contextMenuDatastoreReload.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuDatastoreReload.Image")));
			this.contextMenuDatastoreReload.Name = "contextMenuDatastoreReload";
			this.contextMenuDatastoreReload.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
			this.contextMenuDatastoreReload.Size = new System.Drawing.Size(218, 22);
			this.contextMenuDatastoreReload.Text = "&Reload Workspace";
			this.contextMenuDatastoreReload.ToolTipText = "Reload data from the datastore into the current workspace.";
			this.contextMenuDatastoreReload.Click += new System.EventHandler(this.menuItemWorkspaceReload_Click);
			// 
			// contextMenuDatastoreValidate
			// 
			this.contextMenuDatastoreValidate.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuDatastoreValidate.Image")));
			this.contextMenuDatastoreValidate.Name = "contextMenuDatastoreValidate";
			this.contextMenuDatastoreValidate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.contextMenuDatastoreValidate.Size = new System.Drawing.Size(218, 22);
			this.contextMenuDatastoreValidate.Text = "&Validate Workspace";
			this.contextMenuDatastoreValidate.ToolTipText = "Validate the data in the current workspace.";
			this.contextMenuDatastoreValidate.Click += new System.EventHandler(this.menuItemWorkspaceValidate_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(215, 6);
			// 
			// contextMenuDatastoreViewChanges
			// 
			this.contextMenuDatastoreViewChanges.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuDatastoreViewChanges.Image")));
			this.contextMenuDatastoreViewChanges.Name = "contextMenuDatastoreViewChanges";
			this.contextMenuDatastoreViewChanges.Size = new System.Drawing.Size(218, 22);
			this.contextMenuDatastoreViewChanges.Text = "View C&hanges";
			this.contextMenuDatastoreViewChanges.ToolTipText = "View or revert changes made to data in the current workspace.";
			this.contextMenuDatastoreViewChanges.Click += new System.EventHandler(this.menuItemWorkspaceViewChanges_Click);
			// 
			// contextMenuDatastoreSaveChanges
			// 
			this.contextMenuDatastoreSaveChanges.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuDatastoreSaveChanges.Image")));
			this.contextMenuDatastoreSaveChanges.Name = "contextMenuDatastoreSaveChanges";
			this.contextMenuDatastoreSaveChanges.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
			this.contextMenuDatastoreSaveChanges.Size = new System.Drawing.Size(218, 22);
			this.contextMenuDatastoreSaveChanges.Text = "&Save Changes";
			this.contextMenuDatastoreSaveChanges.ToolTipText = "Save all changes made in the current workspace to the datastore.";
			this.contextMenuDatastoreSaveChanges.Click += new System.EventHandler(this.menuItemWorkspaceSave_Click);
			// 
			// textBoxWorkspaceName
			// 
			this.textBoxWorkspaceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxWorkspaceName.Location = new System.Drawing.Point(320, 10);
			this.textBoxWorkspaceName.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.textBoxWorkspaceName.Name = "textBoxWorkspaceName";
			this.textBoxWorkspaceName.ReadOnly = true;
			this.textBoxWorkspaceName.Size = new System.Drawing.Size(135, 20);
			this.textBoxWorkspaceName.TabIndex = 7;
			this.textBoxWorkspaceName.TabStop = false;
			this.textBoxWorkspaceName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip1.SetToolTip(this.textBoxWorkspaceName, "Shows the name of the connected workspace.");
			// 
			// pictureBoxWorkspace
			// 
			this.pictureBoxWorkspace.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pictureBoxWorkspace.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxWorkspace.ContextMenuStrip = this.contextMenuStripWorkspace;
			this.pictureBoxWorkspace.Image = global::Belnelia.Enterprise.BPC_BulkLoader.Properties.Resources.WorkspaceUnknown;
			this.pictureBoxWorkspace.Location = new System.Drawing.Point(339, 35);
			this.pictureBoxWorkspace.Name = "pictureBoxWorkspace";
			this.tableLayoutPanel1.SetRowSpan(this.pictureBoxWorkspace, 3);
			this.pictureBoxWorkspace.Size = new System.Drawing.Size(96, 96);
			this.pictureBoxWorkspace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxWorkspace.TabIndex = 9;
			this.pictureBoxWorkspace.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxWorkspace, "Right-click to see a  context menu.");
			// 
			// contextMenuStripWorkspace
			// 
			this.contextMenuStripWorkspace.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuWorkspaceOpen,
            this.contextMenuWorkspaceReload,
            this.contextMenuWorkspaceValidate,
            this.toolStripSeparator10,
            this.contextMenuWorkspaceViewChanges,
            this.contextMenuWorkspaceSaveChanges,
            this.toolStripSeparator11,
            this.contextMenuWorkspaceActiveDate,
            this.toolStripSeparator12,
            this.contextMenuWorkspaceClose});
			this.contextMenuStripWorkspace.Name = "contextMenuStripWorkspace";
			this.contextMenuStripWorkspace.Size = new System.Drawing.Size(186, 176);
			// 
			// contextMenuWorkspaceOpen
			// 
			this.contextMenuWorkspaceOpen.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuWorkspaceOpen.Image")));
			this.contextMenuWorkspaceOpen.Name = "contextMenuWorkspaceOpen";
			this.contextMenuWorkspaceOpen.ShortcutKeyDisplayString = "";
			this.contextMenuWorkspaceOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
			this.contextMenuWorkspaceOpen.Size = new System.Drawing.Size(185, 22);
			this.contextMenuWorkspaceOpen.Text = "&Open...";
			this.contextMenuWorkspaceOpen.ToolTipText = "Open a workspace which is a temporary working area in memory that contains data l" +
    "oaded from a datastore.";
			this.contextMenuWorkspaceOpen.Click += new System.EventHandler(this.menuItemWorkspaceOpen_Click);
			// 
			// contextMenuWorkspaceReload
			// 
			this.contextMenuWorkspaceReload.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuWorkspaceReload.Image")));
			this.contextMenuWorkspaceReload.Name = "contextMenuWorkspaceReload";
			this.contextMenuWorkspaceReload.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
			this.contextMenuWorkspaceReload.Size = new System.Drawing.Size(185, 22);
			this.contextMenuWorkspaceReload.Text = "&Load";
			this.contextMenuWorkspaceReload.ToolTipText = "Reload data from the datastore into the current workspace.";
			this.contextMenuWorkspaceReload.Click += new System.EventHandler(this.menuItemWorkspaceReload_Click);
			// 
			// contextMenuWorkspaceValidate
			// 
			this.contextMenuWorkspaceValidate.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuWorkspaceValidate.Image")));
			this.contextMenuWorkspaceValidate.Name = "contextMenuWorkspaceValidate";
			this.contextMenuWorkspaceValidate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.contextMenuWorkspaceValidate.Size = new System.Drawing.Size(185, 22);
			this.contextMenuWorkspaceValidate.Text = "&Validate";
			this.contextMenuWorkspaceValidate.ToolTipText = "Validate the data in the current workspace.";
			this.contextMenuWorkspaceValidate.Click += new System.EventHandler(this.menuItemWorkspaceValidate_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(182, 6);
			// 
			// contextMenuWorkspaceViewChanges
			// 
			this.contextMenuWorkspaceViewChanges.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuWorkspaceViewChanges.Image")));
			this.contextMenuWorkspaceViewChanges.Name = "contextMenuWorkspaceViewChanges";
			this.contextMenuWorkspaceViewChanges.Size = new System.Drawing.Size(185, 22);
			this.contextMenuWorkspaceViewChanges.Text = "View C&hanges";
			this.contextMenuWorkspaceViewChanges.ToolTipText = "View or revert changes made to data in the current workspace.";
			this.contextMenuWorkspaceViewChanges.Click += new System.EventHandler(this.menuItemWorkspaceViewChanges_Click);
			// 
			// contextMenuWorkspaceSaveChanges
			// 
			this.contextMenuWorkspaceSaveChanges.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuWorkspaceSaveChanges.Image")));
			this.contextMenuWorkspaceSaveChanges.Name = "contextMenuWorkspaceSaveChanges";
			this.contextMenuWorkspaceSaveChanges.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
			this.contextMenuWorkspaceSaveChanges.Size = new System.Drawing.Size(185, 22);
			this.contextMenuWorkspaceSaveChanges.Text = "&Save";
			this.contextMenuWorkspaceSaveChanges.ToolTipText = "Save all changes made in the current workspace to the datastore.";
			this.contextMenuWorkspaceSaveChanges.Click += new System.EventHandler(this.menuItemWorkspaceSave_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(182, 6);
			// 
			// contextMenuWorkspaceActiveDate
			// 
			this.contextMenuWorkspaceActiveDate.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuWorkspaceActiveDate.Image")));
			this.contextMenuWorkspaceActiveDate.Name = "contextMenuWorkspaceActiveDate";
			this.contextMenuWorkspaceActiveDate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
			this.contextMenuWorkspaceActiveDate.Size = new System.Drawing.Size(185, 22);
			this.contextMenuWorkspaceActiveDate.Text = "Active &Date...";
			this.contextMenuWorkspaceActiveDate.ToolTipText = "Change the active date which determines the effective date on which changes are r" +
    "ecorded. ";
			this.contextMenuWorkspaceActiveDate.Click += new System.EventHandler(this.statusBarActiveDate_DoubleClick);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(182, 6);
			// 
			// contextMenuWorkspaceClose
			// 
			this.contextMenuWorkspaceClose.Name = "contextMenuWorkspaceClose";
			this.contextMenuWorkspaceClose.Size = new System.Drawing.Size(185, 22);
			this.contextMenuWorkspaceClose.Text = "&Close";
			this.contextMenuWorkspaceClose.ToolTipText = "Close the current workspace.";
			this.contextMenuWorkspaceClose.Click += new System.EventHandler(this.menuItemWorkspaceClose_Click);
			// 
			// textBoxDatastoreStatus
			// 
			this.textBoxDatastoreStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.textBoxDatastoreStatus.Location = new System.Drawing.Point(635, 156);
			this.textBoxDatastoreStatus.Margin = new System.Windows.Forms.Padding(15, 0, 2, 0);
			this.textBoxDatastoreStatus.Name = "textBoxDatastoreStatus";
			this.textBoxDatastoreStatus.ReadOnly = true;
			this.textBoxDatastoreStatus.Size = new System.Drawing.Size(96, 20);
			this.textBoxDatastoreStatus.TabIndex = 7;
			this.textBoxDatastoreStatus.TabStop = false;
			this.textBoxDatastoreStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip1.SetToolTip(this.textBoxDatastoreStatus, "Indicates the status of the datastore.");
			// 
			// pictureBoxFiles
			// 
			this.pictureBoxFiles.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.pictureBoxFiles.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxFiles.ContextMenuStrip = this.contextMenuStripFileList;
			this.pictureBoxFiles.Image = global::Belnelia.Enterprise.BPC_BulkLoader.Properties.Resources.UnknownFileType96x96;
			this.pictureBoxFiles.Location = new System.Drawing.Point(44, 35);
			this.pictureBoxFiles.Margin = new System.Windows.Forms.Padding(3, 3, 15, 3);
			this.pictureBoxFiles.Name = "pictureBoxFiles";
			this.tableLayoutPanel1.SetRowSpan(this.pictureBoxFiles, 3);
			this.pictureBoxFiles.Size = new System.Drawing.Size(96, 96);
			this.pictureBoxFiles.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxFiles.TabIndex = 9;
			this.pictureBoxFiles.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxFiles, "Right-click to see a  context menu.");
			// 
			// contextMenuStripFileList
			// 
			this.contextMenuStripFileList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuFileNewExcel,
            this.contextMenuFileOpen,
            this.contextMenuOPCUAModelOpen,
            this.closeToolStripMenuItem,
            this.toolStripSeparator3,
            this.contextMenuFileImport,
            this.contextMenuFileExport});
			this.contextMenuStripFileList.Name = "contextMenuStripFileList";
			this.contextMenuStripFileList.Size = new System.Drawing.Size(256, 142);
			// 
			// contextMenuFileNewExcel
			// 
			this.contextMenuFileNewExcel.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuFileNewExcel.Image")));
			this.contextMenuFileNewExcel.Name = "contextMenuFileNewExcel";
			this.contextMenuFileNewExcel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.contextMenuFileNewExcel.Size = new System.Drawing.Size(255, 22);
			this.contextMenuFileNewExcel.Text = "&New Bulk Load Excel File...";
			this.contextMenuFileNewExcel.Click += new System.EventHandler(this.menuItemFileNewExcel_Click);
			// 
			// contextMenuFileOpen
			// 
			this.contextMenuFileOpen.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuFileOpen.Image")));
			this.contextMenuFileOpen.Name = "contextMenuFileOpen";
			this.contextMenuFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
			this.contextMenuFileOpen.Size = new System.Drawing.Size(255, 22);
			this.contextMenuFileOpen.Text = "&Open...";
			this.contextMenuFileOpen.ToolTipText = "Open one or more Bulk Load file(s) and add to working list.";
			this.contextMenuFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
			// 
			// contextMenuOPCUAModelOpen
			// 
			this.contextMenuOPCUAModelOpen.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuOPCUAModelOpen.Image")));
			this.contextMenuOPCUAModelOpen.Name = "contextMenuOPCUAModelOpen";
			this.contextMenuOPCUAModelOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
			this.contextMenuOPCUAModelOpen.Size = new System.Drawing.Size(255, 22);
			this.contextMenuOPCUAModelOpen.Text = "&Open OPC UA Model...";
			this.contextMenuOPCUAModelOpen.ToolTipText = "Open OPC UA Model to add to working list.";
			this.contextMenuOPCUAModelOpen.Click += new System.EventHandler(this.menuItemOPCUAModelOpen_Click);
			// 
			// closeToolStripMenuItem
			// 
			this.closeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeAllToolStripMenuItem,
            this.closeToolStripMenuItemSep});
			this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			this.closeToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
			this.closeToolStripMenuItem.Text = "&Close";
			this.closeToolStripMenuItem.DropDownOpening += new System.EventHandler(this.closeToolStripMenuItem_DropDownOpening);
			// 
			// closeAllToolStripMenuItem
			// 
			this.closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
			this.closeAllToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
			this.closeAllToolStripMenuItem.Text = "&Close All";
			this.closeAllToolStripMenuItem.Click += new System.EventHandler(this.menuItemFileCloseAll_Click);
			// 
			// closeToolStripMenuItemSep
			// 
			this.closeToolStripMenuItemSep.Name = "closeToolStripMenuItemSep";
			this.closeToolStripMenuItemSep.Size = new System.Drawing.Size(117, 6);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(252, 6);
			// 
			// contextMenuFileImport
			// 
			this.contextMenuFileImport.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuFileImport.Image")));
			this.contextMenuFileImport.Name = "contextMenuFileImport";
			this.contextMenuFileImport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
			this.contextMenuFileImport.Size = new System.Drawing.Size(255, 22);
			this.contextMenuFileImport.Text = "&Import...";
			this.contextMenuFileImport.ToolTipText = "Import one or more Bulk Load files into the current workspace.";
			this.contextMenuFileImport.Click += new System.EventHandler(this.menuItemFileImport_Click);
			// 
			// contextMenuFileExport
			// 
			this.contextMenuFileExport.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuFileExport.Image")));
			this.contextMenuFileExport.Name = "contextMenuFileExport";
			this.contextMenuFileExport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
			this.contextMenuFileExport.Size = new System.Drawing.Size(255, 22);
			this.contextMenuFileExport.Text = "Ex&port...";
			this.contextMenuFileExport.ToolTipText = "Export data from the datastore into a Bulk Load file.";
			this.contextMenuFileExport.Click += new System.EventHandler(this.menuItemFileExport_Click);
			// 
			// progressBarWorkspaceDatastore
			// 
			this.progressBarWorkspaceDatastore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBarWorkspaceDatastore.Location = new System.Drawing.Point(470, 78);
			this.progressBarWorkspaceDatastore.Margin = new System.Windows.Forms.Padding(5, 2, 5, 2);
			this.progressBarWorkspaceDatastore.Name = "progressBarWorkspaceDatastore";
			this.progressBarWorkspaceDatastore.Size = new System.Drawing.Size(145, 10);
			this.progressBarWorkspaceDatastore.TabIndex = 5;
			this.toolTip1.SetToolTip(this.progressBarWorkspaceDatastore, "Shows the progress of save or load operations.");
			this.progressBarWorkspaceDatastore.Visible = false;
			// 
			// textBoxWorkspaceStatus
			// 
			this.textBoxWorkspaceStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.textBoxWorkspaceStatus.Location = new System.Drawing.Point(339, 156);
			this.textBoxWorkspaceStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.textBoxWorkspaceStatus.Name = "textBoxWorkspaceStatus";
			this.textBoxWorkspaceStatus.ReadOnly = true;
			this.textBoxWorkspaceStatus.Size = new System.Drawing.Size(96, 20);
			this.textBoxWorkspaceStatus.TabIndex = 7;
			this.textBoxWorkspaceStatus.TabStop = false;
			this.textBoxWorkspaceStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip1.SetToolTip(this.textBoxWorkspaceStatus, "Indicates the status of the workspace.");
			// 
			// buttonDatastoreToWorkspace
			// 
			this.buttonDatastoreToWorkspace.AutoSize = true;
			this.buttonDatastoreToWorkspace.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonDatastoreToWorkspace.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonDatastoreToWorkspace.Enabled = false;
			this.buttonDatastoreToWorkspace.Image = global::Belnelia.Enterprise.BPC_BulkLoader.Properties.Resources.Arrow_LeftGray;
			this.buttonDatastoreToWorkspace.Location = new System.Drawing.Point(470, 97);
			this.buttonDatastoreToWorkspace.Margin = new System.Windows.Forms.Padding(5);
			this.buttonDatastoreToWorkspace.Name = "buttonDatastoreToWorkspace";
			this.buttonDatastoreToWorkspace.Size = new System.Drawing.Size(145, 23);
			this.buttonDatastoreToWorkspace.TabIndex = 4;
			this.buttonDatastoreToWorkspace.Text = " &Load";
			this.buttonDatastoreToWorkspace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.buttonDatastoreToWorkspace, "Press to reload the workspace with data from the data store.");
			this.buttonDatastoreToWorkspace.UseVisualStyleBackColor = true;
			this.buttonDatastoreToWorkspace.Click += new System.EventHandler(this.menuItemWorkspaceReload_Click);
			// 
			// textBoxFileStatus
			// 
			this.textBoxFileStatus.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.textBoxFileStatus.Location = new System.Drawing.Point(44, 156);
			this.textBoxFileStatus.Margin = new System.Windows.Forms.Padding(3, 0, 15, 0);
			this.textBoxFileStatus.Name = "textBoxFileStatus";
			this.textBoxFileStatus.ReadOnly = true;
			this.textBoxFileStatus.Size = new System.Drawing.Size(96, 20);
			this.textBoxFileStatus.TabIndex = 7;
			this.textBoxFileStatus.TabStop = false;
			this.textBoxFileStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip1.SetToolTip(this.textBoxFileStatus, "Indicates the status of the open Bulk Load files.");
			// 
			// buttonWorkspaceToDatastore
			// 
			this.buttonWorkspaceToDatastore.AutoSize = true;
			this.buttonWorkspaceToDatastore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonWorkspaceToDatastore.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonWorkspaceToDatastore.Enabled = false;
			this.buttonWorkspaceToDatastore.Image = global::Belnelia.Enterprise.BPC_BulkLoader.Properties.Resources.Arrow_RightGray;
			this.buttonWorkspaceToDatastore.Location = new System.Drawing.Point(470, 46);
			this.buttonWorkspaceToDatastore.Margin = new System.Windows.Forms.Padding(5);
			this.buttonWorkspaceToDatastore.Name = "buttonWorkspaceToDatastore";
			this.buttonWorkspaceToDatastore.Size = new System.Drawing.Size(145, 23);
			this.buttonWorkspaceToDatastore.TabIndex = 4;
			this.buttonWorkspaceToDatastore.Text = " &Save";
			this.buttonWorkspaceToDatastore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.buttonWorkspaceToDatastore, "Press to save workspace changes to the data store.");
			this.buttonWorkspaceToDatastore.UseVisualStyleBackColor = true;
			this.buttonWorkspaceToDatastore.Click += new System.EventHandler(this.menuItemWorkspaceSave_Click);
			// 
			// buttonFileToWorkspace
			// 
			this.buttonFileToWorkspace.AutoSize = true;
			this.buttonFileToWorkspace.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonFileToWorkspace.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonFileToWorkspace.Enabled = false;
			this.buttonFileToWorkspace.Image = global::Belnelia.Enterprise.BPC_BulkLoader.Properties.Resources.Arrow_RightGray;
			this.buttonFileToWorkspace.Location = new System.Drawing.Point(160, 46);
			this.buttonFileToWorkspace.Margin = new System.Windows.Forms.Padding(5);
			this.buttonFileToWorkspace.Name = "buttonFileToWorkspace";
			this.buttonFileToWorkspace.Size = new System.Drawing.Size(145, 23);
			this.buttonFileToWorkspace.TabIndex = 4;
			this.buttonFileToWorkspace.Text = "&Import";
			this.buttonFileToWorkspace.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.buttonFileToWorkspace, "Press to invoke the Import Wizard.");
			this.buttonFileToWorkspace.UseVisualStyleBackColor = true;
			this.buttonFileToWorkspace.Click += new System.EventHandler(this.menuItemFileImport_Click);
			// 
			// progressBarFileWorkspace
			// 
			this.progressBarFileWorkspace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBarFileWorkspace.Location = new System.Drawing.Point(160, 78);
			this.progressBarFileWorkspace.Margin = new System.Windows.Forms.Padding(5, 2, 5, 2);
			this.progressBarFileWorkspace.Name = "progressBarFileWorkspace";
			this.progressBarFileWorkspace.Size = new System.Drawing.Size(145, 10);
			this.progressBarFileWorkspace.TabIndex = 5;
			this.toolTip1.SetToolTip(this.progressBarFileWorkspace, "Show the progress of an import or export operation.");
			this.progressBarFileWorkspace.Visible = false;
			// 
			// buttonWorkspaceToFile
			// 
			this.buttonWorkspaceToFile.AutoSize = true;
			this.buttonWorkspaceToFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonWorkspaceToFile.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonWorkspaceToFile.Enabled = false;
			this.buttonWorkspaceToFile.Image = global::Belnelia.Enterprise.BPC_BulkLoader.Properties.Resources.Arrow_LeftGray;
			this.buttonWorkspaceToFile.Location = new System.Drawing.Point(160, 97);
			this.buttonWorkspaceToFile.Margin = new System.Windows.Forms.Padding(5);
			this.buttonWorkspaceToFile.Name = "buttonWorkspaceToFile";
			this.buttonWorkspaceToFile.Size = new System.Drawing.Size(145, 23);
			this.buttonWorkspaceToFile.TabIndex = 4;
			this.buttonWorkspaceToFile.Text = "&Export";
			this.buttonWorkspaceToFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.buttonWorkspaceToFile, "Press to invoke the Export Wizard.");
			this.buttonWorkspaceToFile.UseVisualStyleBackColor = true;
			this.buttonWorkspaceToFile.Click += new System.EventHandler(this.menuItemFileExport_Click);
			// 
			// progressBarFiles
			// 
			this.progressBarFiles.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.progressBarFiles.Location = new System.Drawing.Point(44, 179);
			this.progressBarFiles.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
			this.progressBarFiles.Name = "progressBarFiles";
			this.progressBarFiles.Size = new System.Drawing.Size(96, 10);
			this.progressBarFiles.TabIndex = 5;
			this.toolTip1.SetToolTip(this.progressBarFiles, "Shows the progress of file load or save operations.");
			this.progressBarFiles.Visible = false;
			// 
			// progressBarWorkspace
			// 
			this.progressBarWorkspace.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.progressBarWorkspace.Location = new System.Drawing.Point(339, 179);
			this.progressBarWorkspace.Margin = new System.Windows.Forms.Padding(2);
			this.progressBarWorkspace.Name = "progressBarWorkspace";
			this.progressBarWorkspace.Size = new System.Drawing.Size(96, 10);
			this.progressBarWorkspace.TabIndex = 5;
			this.toolTip1.SetToolTip(this.progressBarWorkspace, "Shows the progress of workspace validation operations.");
			this.progressBarWorkspace.Visible = false;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.label1.Location = new System.Drawing.Point(44, 138);
			this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 15, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 18);
			this.label1.TabIndex = 10;
			this.label1.Text = "Bulk Load Files";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label2.Location = new System.Drawing.Point(339, 138);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 18);
			this.label2.TabIndex = 10;
			this.label2.Text = "Workspace";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label3.Location = new System.Drawing.Point(635, 138);
			this.label3.Margin = new System.Windows.Forms.Padding(15, 0, 3, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 18);
			this.label3.TabIndex = 10;
			this.label3.Text = "Datastore";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonFileNewExcel,
            this.toolStripButtonFileOpen,
            this.toolStripButtonFileImport,
            this.toolStripButtonFileExport,
            this.toolStripSeparator1,
            this.toolStripButtonWorkspaceOpen,
            this.toolStripButtonWorkspaceReload,
            this.toolStripButtonWorkspaceValidate,
            this.toolStripButtonWorkspaceViewChanges,
            this.toolStripButtonWorkspaceSave,
            this.toolStripButtonWorkspaceActiveDate,
            this.toolStripSeparator6,
            this.toolStripButtonToolsAdvEditor});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(779, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButtonFileNewExcel
			// 
			this.toolStripButtonFileNewExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFileNewExcel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFileNewExcel.Image")));
			this.toolStripButtonFileNewExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFileNewExcel.Name = "toolStripButtonFileNewExcel";
			this.toolStripButtonFileNewExcel.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonFileNewExcel.Text = "&New Bulk Load File";
			this.toolStripButtonFileNewExcel.ToolTipText = "Create new Bulk Load Excel file, then add to working list.";
			this.toolStripButtonFileNewExcel.Click += new System.EventHandler(this.menuItemFileNewExcel_Click);
			// 
			// toolStripButtonFileOpen
			// 
			this.toolStripButtonFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFileOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFileOpen.Image")));
			this.toolStripButtonFileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFileOpen.Name = "toolStripButtonFileOpen";
			this.toolStripButtonFileOpen.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonFileOpen.Text = "&Open Bulk Load File(s)";
			this.toolStripButtonFileOpen.ToolTipText = "Open one or more Bulk Load file(s) and add to working list.";
			this.toolStripButtonFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
			// 
			// toolStripButtonFileImport
			// 
			this.toolStripButtonFileImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFileImport.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFileImport.Image")));
			this.toolStripButtonFileImport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFileImport.Name = "toolStripButtonFileImport";
			this.toolStripButtonFileImport.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonFileImport.Text = "Import";
			this.toolStripButtonFileImport.ToolTipText = "Import one or more bulk Load files into the current workspace.";
			this.toolStripButtonFileImport.Click += new System.EventHandler(this.menuItemFileImport_Click);
			// 
			// toolStripButtonFileExport
			// 
			this.toolStripButtonFileExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFileExport.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFileExport.Image")));
			this.toolStripButtonFileExport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFileExport.Name = "toolStripButtonFileExport";
			this.toolStripButtonFileExport.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonFileExport.Text = "Export";
			this.toolStripButtonFileExport.ToolTipText = "Export data from the datastore into a Bulk Load file.";
			this.toolStripButtonFileExport.Click += new System.EventHandler(this.menuItemFileExport_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonWorkspaceOpen
			// 
			this.toolStripButtonWorkspaceOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonWorkspaceOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonWorkspaceOpen.Image")));
			this.toolStripButtonWorkspaceOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonWorkspaceOpen.Name = "toolStripButtonWorkspaceOpen";
			this.toolStripButtonWorkspaceOpen.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonWorkspaceOpen.Text = "toolStripButton1";
			this.toolStripButtonWorkspaceOpen.ToolTipText = "Open a workspace which is a temporary working area in memory that contains data l" +
    "oaded from a datastore.";
			this.toolStripButtonWorkspaceOpen.Click += new System.EventHandler(this.menuItemWorkspaceOpen_Click);
			// 
			// toolStripButtonWorkspaceReload
			// 
			this.toolStripButtonWorkspaceReload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonWorkspaceReload.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonWorkspaceReload.Image")));
			this.toolStripButtonWorkspaceReload.Name = "toolStripButtonWorkspaceReload";
			this.toolStripButtonWorkspaceReload.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonWorkspaceReload.Text = "Reload Workspace";
			this.toolStripButtonWorkspaceReload.ToolTipText = "Load data from the datastore into the current workspace.";
			this.toolStripButtonWorkspaceReload.Click += new System.EventHandler(this.menuItemWorkspaceReload_Click);
			// 
			// toolStripButtonWorkspaceValidate
			// 
			this.toolStripButtonWorkspaceValidate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonWorkspaceValidate.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonWorkspaceValidate.Image")));
			this.toolStripButtonWorkspaceValidate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonWorkspaceValidate.Name = "toolStripButtonWorkspaceValidate";
			this.toolStripButtonWorkspaceValidate.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonWorkspaceValidate.Text = "Validate Workspace";
			this.toolStripButtonWorkspaceValidate.ToolTipText = "Validate the data in the current workspace.";
			this.toolStripButtonWorkspaceValidate.Click += new System.EventHandler(this.menuItemWorkspaceValidate_Click);
			// 
			// toolStripButtonWorkspaceViewChanges
			// 
			this.toolStripButtonWorkspaceViewChanges.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonWorkspaceViewChanges.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonWorkspaceViewChanges.Image")));
			this.toolStripButtonWorkspaceViewChanges.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonWorkspaceViewChanges.Name = "toolStripButtonWorkspaceViewChanges";
			this.toolStripButtonWorkspaceViewChanges.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonWorkspaceViewChanges.Text = "toolStripButton2";
			this.toolStripButtonWorkspaceViewChanges.ToolTipText = "View changes made to data in the current workspace.";
			this.toolStripButtonWorkspaceViewChanges.Click += new System.EventHandler(this.menuItemWorkspaceViewChanges_Click);
			// 
			// toolStripButtonWorkspaceSave
			// 
			this.toolStripButtonWorkspaceSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonWorkspaceSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonWorkspaceSave.Image")));
			this.toolStripButtonWorkspaceSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonWorkspaceSave.Name = "toolStripButtonWorkspaceSave";
			this.toolStripButtonWorkspaceSave.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonWorkspaceSave.Text = "toolStripButtonWorkspaceCommit";
			this.toolStripButtonWorkspaceSave.ToolTipText = "Save all changes made in the current workspace to the datastore.";
			this.toolStripButtonWorkspaceSave.Click += new System.EventHandler(this.menuItemWorkspaceSave_Click);
			// 
			// toolStripButtonWorkspaceActiveDate
			// 
			this.toolStripButtonWorkspaceActiveDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonWorkspaceActiveDate.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonWorkspaceActiveDate.Image")));
			this.toolStripButtonWorkspaceActiveDate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonWorkspaceActiveDate.Name = "toolStripButtonWorkspaceActiveDate";
			this.toolStripButtonWorkspaceActiveDate.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonWorkspaceActiveDate.Text = "Change Active Date";
			this.toolStripButtonWorkspaceActiveDate.ToolTipText = "Change the active date which determines the effective date on which changes are " +
    "recorded. ";
			this.toolStripButtonWorkspaceActiveDate.Click += new System.EventHandler(this.statusBarActiveDate_DoubleClick);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonToolsAdvEditor
			// 
			this.toolStripButtonToolsAdvEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonToolsAdvEditor.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonToolsAdvEditor.Image")));
			this.toolStripButtonToolsAdvEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonToolsAdvEditor.Name = "toolStripButtonToolsAdvEditor";
			this.toolStripButtonToolsAdvEditor.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonToolsAdvEditor.Text = "Launch Advanced Editor";
			this.toolStripButtonToolsAdvEditor.ToolTipText = "Launch the Advanced Editor which allows you to modify data in the workspace.";
			this.toolStripButtonToolsAdvEditor.Click += new System.EventHandler(this.menuItemToolsAdvEditor_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageSessionLog);
			this.tabControl1.Controls.Add(this.tabPageValidationResults);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.ImageList = this.imageList1;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Margin = new System.Windows.Forms.Padding(2);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(779, 231);
			this.tabControl1.TabIndex = 3;
			// 
			// tabPageSessionLog
			// 
			this.tabPageSessionLog.Controls.Add(this.dataGridViewSessionLog);
			this.tabPageSessionLog.Location = new System.Drawing.Point(4, 23);
			this.tabPageSessionLog.Margin = new System.Windows.Forms.Padding(2);
			this.tabPageSessionLog.Name = "tabPageSessionLog";
			this.tabPageSessionLog.Padding = new System.Windows.Forms.Padding(2);
			this.tabPageSessionLog.Size = new System.Drawing.Size(771, 204);
			this.tabPageSessionLog.TabIndex = 0;
			this.tabPageSessionLog.Text = "Session Log";
			// 
			// dataGridViewSessionLog
			// 
			this.dataGridViewSessionLog.AllowUserToAddRows = false;
			this.dataGridViewSessionLog.AllowUserToDeleteRows = false;
			this.dataGridViewSessionLog.AllowUserToOrderColumns = true;
			this.dataGridViewSessionLog.AutoGenerateColumns = false;
			this.dataGridViewSessionLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewSessionLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewSessionLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewSessionLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnTimeDataGridViewTextBoxColumn,
            this.columnActionDataGridViewTextBoxColumn,
            this.columnMessageDataGridViewTextBoxColumn});
			this.dataGridViewSessionLog.ContextMenuStrip = this.contextMenuStripLog;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewSessionLog.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridViewSessionLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewSessionLog.Location = new System.Drawing.Point(2, 2);
			this.dataGridViewSessionLog.Margin = new System.Windows.Forms.Padding(2);
			this.dataGridViewSessionLog.MultiSelect = false;
			this.dataGridViewSessionLog.Name = "dataGridViewSessionLog";
			this.dataGridViewSessionLog.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewSessionLog.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridViewSessionLog.RowHeadersVisible = false;
			this.dataGridViewSessionLog.RowTemplate.Height = 24;
			this.dataGridViewSessionLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewSessionLog.ShowEditingIcon = false;
			this.dataGridViewSessionLog.Size = new System.Drawing.Size(767, 200);
			this.dataGridViewSessionLog.TabIndex = 2;
			this.dataGridViewSessionLog.TabStop = false;
			this.dataGridViewSessionLog.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSessionLog_CellDoubleClick);
			this.dataGridViewSessionLog.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewSessionLog_CellMouseDown);
			// 
			// columnTimeDataGridViewTextBoxColumn
			// 
			this.columnTimeDataGridViewTextBoxColumn.DataPropertyName = "ColumnTime";
			this.columnTimeDataGridViewTextBoxColumn.HeaderText = "Time";
			this.columnTimeDataGridViewTextBoxColumn.Name = "columnTimeDataGridViewTextBoxColumn";
			this.columnTimeDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// columnActionDataGridViewTextBoxColumn
			// 
			this.columnActionDataGridViewTextBoxColumn.DataPropertyName = "ColumnAction";
			this.columnActionDataGridViewTextBoxColumn.HeaderText = "Action";
			this.columnActionDataGridViewTextBoxColumn.Name = "columnActionDataGridViewTextBoxColumn";
			this.columnActionDataGridViewTextBoxColumn.ReadOnly = true;
			this.columnActionDataGridViewTextBoxColumn.Width = 130;
			// 
			// columnMessageDataGridViewTextBoxColumn
			// 
			this.columnMessageDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.columnMessageDataGridViewTextBoxColumn.DataPropertyName = "ColumnMessage";
			this.columnMessageDataGridViewTextBoxColumn.HeaderText = "Message";
			this.columnMessageDataGridViewTextBoxColumn.Name = "columnMessageDataGridViewTextBoxColumn";
			this.columnMessageDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// contextMenuStripLog
			// 
			this.contextMenuStripLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveListToolStripMenuItem,
            this.clearListToolStripMenuItem});
			this.contextMenuStripLog.Name = "V";
			this.contextMenuStripLog.Size = new System.Drawing.Size(149, 70);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.openToolStripMenuItem.Text = "View &Message";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// saveListToolStripMenuItem
			// 
			this.saveListToolStripMenuItem.Name = "saveListToolStripMenuItem";
			this.saveListToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.saveListToolStripMenuItem.Text = "Sa&ve to File...";
			this.saveListToolStripMenuItem.Click += new System.EventHandler(this.saveListToolStripMenuItem_Click);
			// 
			// clearListToolStripMenuItem
			// 
			this.clearListToolStripMenuItem.Name = "clearListToolStripMenuItem";
			this.clearListToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.clearListToolStripMenuItem.Text = "&Clear Rows";
			this.clearListToolStripMenuItem.Click += new System.EventHandler(this.clearListToolStripMenuItem_Click);
			// 
			// dataSetSessionLog
			// 
			this.dataSetSessionLog.DataSetName = "SessionLog";
			this.dataSetSessionLog.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTableSessionLog});
			// 
			// dataTableSessionLog
			// 
			this.dataTableSessionLog.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumnTime,
            this.dataColumnAction,
            this.dataColumnMessage});
			this.dataTableSessionLog.TableName = "SessionLog";
			// 
			// dataColumnTime
			// 
			this.dataColumnTime.Caption = "Time";
			this.dataColumnTime.ColumnName = "ColumnTime";
			this.dataColumnTime.DataType = typeof(System.DateTime);
			this.dataColumnTime.DateTimeMode = System.Data.DataSetDateTime.Local;
			this.dataColumnTime.ReadOnly = true;
			// 
			// dataColumnAction
			// 
			this.dataColumnAction.Caption = "Action";
			this.dataColumnAction.ColumnName = "ColumnAction";
			this.dataColumnAction.ReadOnly = true;
			// 
			// dataColumnMessage
			// 
			this.dataColumnMessage.Caption = "Message";
			this.dataColumnMessage.ColumnName = "ColumnMessage";
			this.dataColumnMessage.ReadOnly = true;
			// 
			// tabPageValidationResults
			// 
			this.tabPageValidationResults.Controls.Add(this.validationExceptionViewer1);
			this.tabPageValidationResults.Location = new System.Drawing.Point(4, 23);
			this.tabPageValidationResults.Margin = new System.Windows.Forms.Padding(2);
			this.tabPageValidationResults.Name = "tabPageValidationResults";
			this.tabPageValidationResults.Padding = new System.Windows.Forms.Padding(2);
			this.tabPageValidationResults.Size = new System.Drawing.Size(771, 203);
			this.tabPageValidationResults.TabIndex = 1;
			this.tabPageValidationResults.Text = "Validation Results";
			// 
			// validationExceptionViewer1
			// 
			this.validationExceptionViewer1.ControlServices = null;
			this.validationExceptionViewer1.DefinitionEditingEnabled = true;
			this.validationExceptionViewer1.DefinitionItem = null;
			this.validationExceptionViewer1.DefinitionItemBuilder = null;
			this.validationExceptionViewer1.DefinitionItems = null;
			this.validationExceptionViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.validationExceptionViewer1.EnableAdvancedMode = true;
			this.validationExceptionViewer1.ExceptionInfo = null;
			this.validationExceptionViewer1.FocusPath = null;
			this.validationExceptionViewer1.InhibitSave = false;
			this.validationExceptionViewer1.Location = new System.Drawing.Point(2, 2);
			this.validationExceptionViewer1.Modified = false;
			this.validationExceptionViewer1.Name = "validationExceptionViewer1";
			this.validationExceptionViewer1.ReadOnly = false;
			this.validationExceptionViewer1.Size = new System.Drawing.Size(767, 199);
			this.validationExceptionViewer1.TabIndex = 1;
			this.validationExceptionViewer1.ValidationExceptions = null;
			this.validationExceptionViewer1.ValidationMode = Belnelia.BPC.Windows.Controls.ValidationMode.Audit;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "RedDiamond.ico");
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelText,
            this.toolStripStatusLabelProgress,
            this.toolStripStatusLabelActiveDate});
			this.statusStrip1.Location = new System.Drawing.Point(0, 231);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 10, 0);
			this.statusStrip1.Size = new System.Drawing.Size(779, 22);
			this.statusStrip1.TabIndex = 0;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabelText
			// 
			this.toolStripStatusLabelText.Name = "toolStripStatusLabelText";
			this.toolStripStatusLabelText.Size = new System.Drawing.Size(704, 17);
			this.toolStripStatusLabelText.Spring = true;
			this.toolStripStatusLabelText.Text = "Status";
			this.toolStripStatusLabelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripStatusLabelProgress
			// 
			this.toolStripStatusLabelProgress.Name = "toolStripStatusLabelProgress";
			this.toolStripStatusLabelProgress.Size = new System.Drawing.Size(112, 17);
			this.toolStripStatusLabelProgress.Visible = false;
			// 
			// toolStripStatusLabelActiveDate
			// 
			this.toolStripStatusLabelActiveDate.DoubleClickEnabled = true;
			this.toolStripStatusLabelActiveDate.Name = "toolStripStatusLabelActiveDate";
			this.toolStripStatusLabelActiveDate.Size = new System.Drawing.Size(64, 17);
			this.toolStripStatusLabelActiveDate.Text = "ActiveDate";
			this.toolStripStatusLabelActiveDate.ToolTipText = "Double-click to change active date.";
			this.toolStripStatusLabelActiveDate.DoubleClick += new System.EventHandler(this.statusBarActiveDate_DoubleClick);
			// 
			// dataSetValidation
			// 
			this.dataSetValidation.DataSetName = "Validation";
			this.dataSetValidation.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTableValidation});
			// 
			// dataTableValidation
			// 
			this.dataTableValidation.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumnType,
            this.dataColumnSource,
            this.dataColumnIdentifier,
            this.dataColumnMessage2});
			this.dataTableValidation.TableName = "Validation";
			// 
			// dataColumnType
			// 
			this.dataColumnType.Caption = "Type";
			this.dataColumnType.ColumnName = "ColumnType";
			this.dataColumnType.ReadOnly = true;
			// 
			// dataColumnSource
			// 
			this.dataColumnSource.Caption = "Source";
			this.dataColumnSource.ColumnName = "ColumnSource";
			this.dataColumnSource.ReadOnly = true;
			// 
			// dataColumnIdentifier
			// 
			this.dataColumnIdentifier.Caption = "Identifier";
			this.dataColumnIdentifier.ColumnName = "ColumnIdentifier";
			this.dataColumnIdentifier.ReadOnly = true;
			// 
			// dataColumnMessage2
			// 
			this.dataColumnMessage2.Caption = "Message";
			this.dataColumnMessage2.ColumnName = "ColumnMessage2";
			this.dataColumnMessage2.ReadOnly = true;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Location = new System.Drawing.Point(636, 53);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(104, 120);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox3.TabIndex = 3;
			this.pictureBox3.TabStop = false;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "xls";
			this.openFileDialog1.Filter = resources.GetString("openFileDialog1.Filter");
			this.openFileDialog1.Multiselect = true;
			this.openFileDialog1.Title = "Select Bulk Load File(s)";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "csv";
			this.saveFileDialog1.Filter = "Comma Delimited Files (*.csv)|*.csv|Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
			this.saveFileDialog1.Title = "Select Session Output File";
			// 
			// BulkloadForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(779, 501);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "BulkloadForm";
			this.Text = "Aspen mMDM Bulk Load V7.2 - aspenONE";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BulkloadForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BulkloadForm_FormClosed);
			this.Load += new System.EventHandler(this.BulkloadForm_Load);
			this.Shown += new System.EventHandler(this.BulkloadForm_Shown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BulkloadForm_KeyPress);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDatabase)).EndInit();
			this.contextMenuStripDatastore.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWorkspace)).EndInit();
			this.contextMenuStripWorkspace.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFiles)).EndInit();
			this.contextMenuStripFileList.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPageSessionLog.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSessionLog)).EndInit();
			this.contextMenuStripLog.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataSetSessionLog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableSessionLog)).EndInit();
			// The grid is bound once the data set holds its table, which it adds at EndInit; Mono binds
			// at once rather than at the grid's own EndInit.
			this.dataGridViewSessionLog.DataMember = "SessionLog";
			this.dataGridViewSessionLog.DataSource = this.dataSetSessionLog;
			this.tabPageValidationResults.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataSetValidation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableValidation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
