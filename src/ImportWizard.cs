/*
 * A Windows Forms wizard dialog that collects bulk-load files and import settings, then closes
 * with OK or Cancel for its owner to read back. The caller must assign FileList before the form
 * loads. Load fills the checked list view from that table, and the Add button appends further
 * files to both the list and AddedFileList, skipping paths already present in either table under a
 * lowercased key. CheckControls keeps the option controls consistent and runs after the load, add,
 * radio and list-selection events. Leaving the Files page is blocked unless a file is checked, and
 * entering the Summary page rebuilds a text summary from the current property values.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Belnelia.Enterprise.CommonDialogs;
using System.Collections;
using Belnelia.Enterprise.Workspace;
using System.IO;
using System.Data;

namespace Belnelia.Enterprise.BPC_BulkLoader {
    /// <summary>
    /// Summary description for ImportWizard.
    /// </summary>
    public class ImportWizard : System.Windows.Forms.Form {
        /// <summary>
        /// Hosts the pages in the order Welcome, Files, Options, Summary; the Next handler finds
        /// pages by their position in WizardPages, so reordering the Add calls changes which checks
        /// run.
        /// </summary>
        private Belnelia.Enterprise.CommonDialogs.AdvancedWizard advancedWizard1;
        private Belnelia.Enterprise.CommonDialogs.WizardPage wizardPageWelcome;
        private System.Windows.Forms.Label label3;
        private Belnelia.Enterprise.CommonDialogs.WizardPage wizardPageOptions;
        private Belnelia.Enterprise.CommonDialogs.WizardPage wizardPageFiles;
        /// <summary>
        /// Files added through the Add button in this session, keyed by lowercased full path; kept
        /// apart from fileList so the caller can tell new files from the ones it supplied.
        /// </summary>
        private Hashtable addedFileList = new Hashtable();
        private System.Windows.Forms.ListView listViewFileList;
        private System.Windows.Forms.ColumnHeader columnHeaderFileName;
        private System.Windows.Forms.ColumnHeader columnHeaderFileType;
        private System.Windows.Forms.ColumnHeader columnHeaderFilePath;
        /// <summary>
        /// Caller-supplied table of BulkloadFileInfo values, set through FileList; read here for
        /// the initial list and for duplicate checks but never modified.
        /// </summary>
        private Hashtable fileList;
        private System.Windows.Forms.Label label2;
        private Belnelia.Enterprise.CommonDialogs.WizardPage wizardPageSummary;
        private System.Windows.Forms.ComboBox comboBoxDeletePolicy;
        private System.Windows.Forms.CheckBox checkBoxCompare;
        private System.Windows.Forms.CheckBox checkBoxWriteErrorsToExcel;
        private System.Windows.Forms.RichTextBox richTextBoxSummary;
        private System.Windows.Forms.ToolTip toolTip1;
        private BulkloadForm parentForm;
        private System.Windows.Forms.Label label1;
        private string deletePolicy = "As specified in file";
        private System.Windows.Forms.Button buttonAddFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private GroupBox groupBox1;
        private Label label5;
        private Label labelDeletePolicy;
        private RadioButton radioButtonSynchronized;
        private RadioButton radioButtonStandard;
        private Label label6;
        private Button buttonAdvancedImport;
        /// <summary>
        /// Stays null until the user accepts the Advanced dialog with OK, so every reader must
        /// handle null.
        /// </summary>
        private AdvancedImportOptions advancedImportOptions;
        private ColumnHeader columnHeaderFileNotes;
        private Button buttonLoadNotes;
        private ImageList imageList1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem showNotesAndCommentsToolStripMenuItem;
        /// <summary>
        /// Set by the caller; buttonAddFile_Click requires .xlsm when this is 12 or more and .xls
        /// when it is lower.
        /// </summary>
        public int excelVersion;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// openFileDialog1 is created inside InitializeComponent, so its initial folder can only be
        /// set after that call.
        /// </summary>
        public ImportWizard(BulkloadForm parentForm) {
            this.parentForm = parentForm;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.openFileDialog1.InitialDirectory = ConfigurationBase.LastFolderForUser;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components owns the context menu, image list and tooltip that were created with it.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportWizard));
            this.advancedWizard1 = new Belnelia.Enterprise.CommonDialogs.AdvancedWizard();
            this.wizardPageFiles = new Belnelia.Enterprise.CommonDialogs.WizardPage();
            this.listViewFileList = new System.Windows.Forms.ListView();
            this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFilePath = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileNotes = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showNotesAndCommentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buttonAddFile = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonLoadNotes = new System.Windows.Forms.Button();
            this.wizardPageWelcome = new Belnelia.Enterprise.CommonDialogs.WizardPage();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.wizardPageOptions = new Belnelia.Enterprise.CommonDialogs.WizardPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelDeletePolicy = new System.Windows.Forms.Label();
            this.comboBoxDeletePolicy = new System.Windows.Forms.ComboBox();
            this.radioButtonSynchronized = new System.Windows.Forms.RadioButton();
            this.radioButtonStandard = new System.Windows.Forms.RadioButton();
            this.checkBoxCompare = new System.Windows.Forms.CheckBox();
            this.buttonAdvancedImport = new System.Windows.Forms.Button();
            this.checkBoxWriteErrorsToExcel = new System.Windows.Forms.CheckBox();
            this.wizardPageSummary = new Belnelia.Enterprise.CommonDialogs.WizardPage();
            this.richTextBoxSummary = new System.Windows.Forms.RichTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.advancedWizard1.SuspendLayout();
            this.wizardPageFiles.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.wizardPageWelcome.SuspendLayout();
            this.wizardPageOptions.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.wizardPageSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // advancedWizard1
            // 
            this.advancedWizard1.BackButtonEnabled = false;
            this.advancedWizard1.BackButtonText = "< Back";
            this.advancedWizard1.ButtonLayout = Belnelia.Enterprise.CommonDialogs.ButtonLayoutKind.Default;
            this.advancedWizard1.CancelButtonText = "&Cancel";
            this.advancedWizard1.Controls.Add(this.wizardPageWelcome);
            this.advancedWizard1.Controls.Add(this.wizardPageFiles);
            this.advancedWizard1.Controls.Add(this.wizardPageOptions);
            this.advancedWizard1.Controls.Add(this.wizardPageSummary);
            this.advancedWizard1.CurrentPageIsFinishPage = false;
            this.advancedWizard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedWizard1.FinishButton = false;
            this.advancedWizard1.FinishButtonEnabled = true;
            this.advancedWizard1.FinishButtonText = "&Finish";
            this.advancedWizard1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.advancedWizard1.HelpButton = false;
            this.advancedWizard1.HelpButtonText = "&Help";
            this.advancedWizard1.Location = new System.Drawing.Point(0, 0);
            this.advancedWizard1.Name = "advancedWizard1";
            this.advancedWizard1.NextButtonEnabled = true;
            this.advancedWizard1.NextButtonText = "Next >";
            this.advancedWizard1.ProcessKeys = true;
            this.advancedWizard1.Size = new System.Drawing.Size(594, 398);
            this.advancedWizard1.TabIndex = 1;
            this.advancedWizard1.WizardPages.Add(this.wizardPageWelcome);
            this.advancedWizard1.WizardPages.Add(this.wizardPageFiles);
            this.advancedWizard1.WizardPages.Add(this.wizardPageOptions);
            this.advancedWizard1.WizardPages.Add(this.wizardPageSummary);
            this.advancedWizard1.Finish += new System.EventHandler(this.advancedWizard1_Finish);
            this.advancedWizard1.Cancel += new System.EventHandler(this.advancedWizard1_Cancel);
            this.advancedWizard1.Next += new Belnelia.Enterprise.CommonDialogs.WizardEventHandler(this.advancedWizard1_Next);
            // 
            // wizardPageFiles
            // 
            this.wizardPageFiles.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.wizardPageFiles.Controls.Add(this.listViewFileList);
            this.wizardPageFiles.Controls.Add(this.buttonAddFile);
            this.wizardPageFiles.Controls.Add(this.label2);
            this.wizardPageFiles.Controls.Add(this.buttonLoadNotes);
            this.wizardPageFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageFiles.Header = true;
            this.wizardPageFiles.HeaderBackgroundColor = System.Drawing.Color.White;
            this.wizardPageFiles.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardPageFiles.HeaderImage = ((System.Drawing.Image)(resources.GetObject("HeaderImageIcon")));
            this.wizardPageFiles.HeaderImageVisible = true;
            this.wizardPageFiles.HeaderTitle = "Select File(s) to Import";
            this.wizardPageFiles.Location = new System.Drawing.Point(0, 0);
            this.wizardPageFiles.Name = "wizardPageFiles";
            this.wizardPageFiles.PreviousPage = 0;
            this.wizardPageFiles.Size = new System.Drawing.Size(594, 358);
            this.wizardPageFiles.SubTitle = "Select one or more files to import into mMDM.";
            this.wizardPageFiles.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
            this.wizardPageFiles.TabIndex = 2;
            this.wizardPageFiles.TabStops = new string[] {
        "listViewFileList",
        "buttonAddFile"};
            // 
            // listViewFileList
            // 
            this.listViewFileList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewFileList.CheckBoxes = true;
            this.listViewFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFileName,
            this.columnHeaderFileType,
            this.columnHeaderFilePath,
            this.columnHeaderFileNotes});
            this.listViewFileList.ContextMenuStrip = this.contextMenuStrip1;
            this.listViewFileList.FullRowSelect = true;
            this.listViewFileList.Location = new System.Drawing.Point(12, 107);
            this.listViewFileList.MultiSelect = false;
            this.listViewFileList.Name = "listViewFileList";
            this.listViewFileList.Size = new System.Drawing.Size(566, 214);
            this.listViewFileList.SmallImageList = this.imageList1;
            this.listViewFileList.TabIndex = 1;
            this.toolTip1.SetToolTip(this.listViewFileList, "Select one or more files to be imported into the current mMDM workspace.");
            this.listViewFileList.UseCompatibleStateImageBehavior = false;
            this.listViewFileList.View = System.Windows.Forms.View.Details;
            this.listViewFileList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewFileList_MouseDoubleClick);
            this.listViewFileList.SelectedIndexChanged += new System.EventHandler(this.listViewFileList_SelectedIndexChanged);
            // 
            // columnHeaderFileName
            // 
            this.columnHeaderFileName.Text = "File Name";
            this.columnHeaderFileName.Width = 190;
            // 
            // columnHeaderFileType
            // 
            this.columnHeaderFileType.Text = "Type";
            this.columnHeaderFileType.Width = 100;
            // 
            // columnHeaderFilePath
            // 
            this.columnHeaderFilePath.Text = "Path";
            this.columnHeaderFilePath.Width = 120;
            // 
            // columnHeaderFileNotes
            // 
            this.columnHeaderFileNotes.Text = "Notes/Comments";
            this.columnHeaderFileNotes.Width = 120;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showNotesAndCommentsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(223, 26);
            // 
            // showNotesAndCommentsToolStripMenuItem
            // 
            this.showNotesAndCommentsToolStripMenuItem.Name = "showNotesAndCommentsToolStripMenuItem";
            this.showNotesAndCommentsToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.showNotesAndCommentsToolStripMenuItem.Text = "Show Notes and Comments";
            this.showNotesAndCommentsToolStripMenuItem.Click += new System.EventHandler(this.showNotesAndCommentsToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ConnectionXml.ico");
            this.imageList1.Images.SetKeyName(1, "Excel.ico");
            // 
            // buttonAddFile
            // 
            this.buttonAddFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddFile.Location = new System.Drawing.Point(513, 327);
            this.buttonAddFile.Name = "buttonAddFile";
            this.buttonAddFile.Size = new System.Drawing.Size(65, 23);
            this.buttonAddFile.TabIndex = 3;
            this.buttonAddFile.Text = "Add...";
            this.toolTip1.SetToolTip(this.buttonAddFile, "Click this button to add one or more Bulk Load files to the list.");
            this.buttonAddFile.UseMnemonic = false;
            this.buttonAddFile.UseVisualStyleBackColor = true;
            this.buttonAddFile.Click += new System.EventHandler(this.buttonAddFile_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "&Select file(s) to import:";
            // 
            // buttonLoadNotes
            // 
            this.buttonLoadNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLoadNotes.Enabled = false;
            this.buttonLoadNotes.Location = new System.Drawing.Point(12, 327);
            this.buttonLoadNotes.Name = "buttonLoadNotes";
            this.buttonLoadNotes.Size = new System.Drawing.Size(160, 23);
            this.buttonLoadNotes.TabIndex = 2;
            this.buttonLoadNotes.Text = "Load Notes from Excel File";
            this.toolTip1.SetToolTip(this.buttonLoadNotes, "Click this button to cause the notes and comments to be extracted from the selecte" +
        "d Excel file.  This operation might take some time as it will cause the Excel fi" +
        "le to be loaded.");
            this.buttonLoadNotes.UseMnemonic = false;
            this.buttonLoadNotes.UseVisualStyleBackColor = true;
            this.buttonLoadNotes.Click += new System.EventHandler(this.buttonLoadNotes_Click);
            // 
            // wizardPageWelcome
            // 
            this.wizardPageWelcome.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.wizardPageWelcome.Controls.Add(this.label1);
            this.wizardPageWelcome.Controls.Add(this.label3);
            this.wizardPageWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageWelcome.Header = true;
            this.wizardPageWelcome.HeaderBackgroundColor = System.Drawing.Color.White;
            this.wizardPageWelcome.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardPageWelcome.HeaderImage = ((System.Drawing.Image)(resources.GetObject("HeaderImageIcon")));
            this.wizardPageWelcome.HeaderImageVisible = true;
            this.wizardPageWelcome.HeaderTitle = "Bulk Load Import Wizard";
            this.wizardPageWelcome.Location = new System.Drawing.Point(0, 0);
            this.wizardPageWelcome.Name = "wizardPageWelcome";
            this.wizardPageWelcome.PreviousPage = 0;
            this.wizardPageWelcome.Size = new System.Drawing.Size(594, 358);
            this.wizardPageWelcome.SubTitle = "Welcome to the Bulk Load Import Wizard";
            this.wizardPageWelcome.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
            this.wizardPageWelcome.TabIndex = 0;
            this.wizardPageWelcome.TabStops = new string[0];
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoEllipsis = true;
            this.label1.Location = new System.Drawing.Point(22, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(556, 45);
            this.label1.TabIndex = 0;
            this.label1.Text = "Welcome to the Bulk Load import wizard.  This wizard will guide you through the s" +
                "teps of importing data from one or more Bulk Load files into the current mMDM wo" +
                "rkspace.";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoEllipsis = true;
            this.label3.Location = new System.Drawing.Point(25, 158);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(553, 73);
            this.label3.TabIndex = 1;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // wizardPageOptions
            // 
            this.wizardPageOptions.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.wizardPageOptions.Controls.Add(this.groupBox1);
            this.wizardPageOptions.Controls.Add(this.checkBoxCompare);
            this.wizardPageOptions.Controls.Add(this.buttonAdvancedImport);
            this.wizardPageOptions.Controls.Add(this.checkBoxWriteErrorsToExcel);
            this.wizardPageOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageOptions.Header = true;
            this.wizardPageOptions.HeaderBackgroundColor = System.Drawing.Color.White;
            this.wizardPageOptions.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardPageOptions.HeaderImage = ((System.Drawing.Image)(resources.GetObject("HeaderImageIcon")));
            this.wizardPageOptions.HeaderImageVisible = true;
            this.wizardPageOptions.HeaderTitle = "Specify Import Options";
            this.wizardPageOptions.Location = new System.Drawing.Point(0, 0);
            this.wizardPageOptions.Name = "wizardPageOptions";
            this.wizardPageOptions.PreviousPage = 0;
            this.wizardPageOptions.Size = new System.Drawing.Size(594, 358);
            this.wizardPageOptions.SubTitle = "Specify import type and other options.";
            this.wizardPageOptions.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
            this.wizardPageOptions.TabIndex = 3;
            this.wizardPageOptions.TabStops = new string[] {
        "groupBox1",
        "radioButtonStandard",
        "radioButtonSynchronized",
        "comboBoxDeletePolicy",
        "checkBoxCompare",
        "checkBoxWriteErrorsToExcel"};
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.labelDeletePolicy);
            this.groupBox1.Controls.Add(this.comboBoxDeletePolicy);
            this.groupBox1.Controls.Add(this.radioButtonSynchronized);
            this.groupBox1.Controls.Add(this.radioButtonStandard);
            this.groupBox1.Location = new System.Drawing.Point(19, 87);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(550, 210);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Import Type";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(26, 95);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(519, 73);
            this.label6.TabIndex = 3;
            this.label6.Text = resources.GetString("label6.Text");
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(25, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(519, 31);
            this.label5.TabIndex = 1;
            this.label5.Text = "This import type will honor the action flags that are specified inside the Bulklo" +
                "ad files.";
            // 
            // labelDeletePolicy
            // 
            this.labelDeletePolicy.Location = new System.Drawing.Point(28, 177);
            this.labelDeletePolicy.Name = "labelDeletePolicy";
            this.labelDeletePolicy.Size = new System.Drawing.Size(132, 18);
            this.labelDeletePolicy.TabIndex = 4;
            this.labelDeletePolicy.Text = "Delete policy:";
            this.labelDeletePolicy.UseMnemonic = false;
            // 
            // comboBoxDeletePolicy
            // 
            this.comboBoxDeletePolicy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDeletePolicy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeletePolicy.Enabled = false;
            this.comboBoxDeletePolicy.FormattingEnabled = true;
            this.comboBoxDeletePolicy.Items.AddRange(new object[] {
            "As specified in file",
            "Delete if missing in file",
            "Do not delete anything"});
            this.comboBoxDeletePolicy.Location = new System.Drawing.Point(166, 174);
            this.comboBoxDeletePolicy.Name = "comboBoxDeletePolicy";
            this.comboBoxDeletePolicy.Size = new System.Drawing.Size(304, 21);
            this.comboBoxDeletePolicy.TabIndex = 5;
            this.toolTip1.SetToolTip(this.comboBoxDeletePolicy, "Specify the delete policy to  use for Synchronized imports.");
            this.comboBoxDeletePolicy.SelectedIndexChanged += new System.EventHandler(this.comboBoxDeletePolicy_SelectedIndexChanged);
            // 
            // radioButtonSynchronized
            // 
            this.radioButtonSynchronized.AutoSize = true;
            this.radioButtonSynchronized.Checked = true;
            this.radioButtonSynchronized.Location = new System.Drawing.Point(7, 75);
            this.radioButtonSynchronized.Name = "radioButtonSynchronized";
            this.radioButtonSynchronized.Size = new System.Drawing.Size(89, 17);
            this.radioButtonSynchronized.TabIndex = 2;
            this.radioButtonSynchronized.TabStop = true;
            this.radioButtonSynchronized.Text = "Synchronized";
            this.radioButtonSynchronized.UseMnemonic = false;
            this.radioButtonSynchronized.UseVisualStyleBackColor = true;
            this.radioButtonSynchronized.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonStandard
            // 
            this.radioButtonStandard.AutoSize = true;
            this.radioButtonStandard.Location = new System.Drawing.Point(7, 20);
            this.radioButtonStandard.Name = "radioButtonStandard";
            this.radioButtonStandard.Size = new System.Drawing.Size(68, 17);
            this.radioButtonStandard.TabIndex = 0;
            this.radioButtonStandard.Text = "Standard";
            this.radioButtonStandard.UseMnemonic = false;
            this.radioButtonStandard.UseVisualStyleBackColor = true;
            this.radioButtonStandard.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // checkBoxCompare
            // 
            this.checkBoxCompare.Checked = false;
            this.checkBoxCompare.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCompare.Location = new System.Drawing.Point(25, 303);
            this.checkBoxCompare.Name = "checkBoxCompare";
            this.checkBoxCompare.Size = new System.Drawing.Size(538, 18);
            this.checkBoxCompare.TabIndex = 1;
            this.checkBoxCompare.Text = "Compare changes against original workspace";
            this.toolTip1.SetToolTip(this.checkBoxCompare, "Indicate whether to show a before-after comparison report prior to committing the" +
        " changes.");
            this.checkBoxCompare.UseMnemonic = false;
            this.checkBoxCompare.UseVisualStyleBackColor = true;
            // 
            // buttonAdvancedImport
            // 
            this.buttonAdvancedImport.Location = new System.Drawing.Point(486, 323);
            this.buttonAdvancedImport.Name = "buttonAdvancedImport";
            this.buttonAdvancedImport.Size = new System.Drawing.Size(83, 24);
            this.buttonAdvancedImport.TabIndex = 3;
            this.buttonAdvancedImport.Text = "Advanced...";
            this.toolTip1.SetToolTip(this.buttonAdvancedImport, "This button will show a form where advanced import options can be specified, such" +
        " as importing the integer identifiers defined in the bulk load file(s).");
            this.buttonAdvancedImport.UseMnemonic = false;
            this.buttonAdvancedImport.UseVisualStyleBackColor = true;
            this.buttonAdvancedImport.Click += new System.EventHandler(this.buttonAdvancedImport_Click);
            // 
            // checkBoxWriteErrorsToExcel
            // 
            this.checkBoxWriteErrorsToExcel.Location = new System.Drawing.Point(25, 327);
            this.checkBoxWriteErrorsToExcel.Name = "checkBoxWriteErrorsToExcel";
            this.checkBoxWriteErrorsToExcel.Size = new System.Drawing.Size(538, 18);
            this.checkBoxWriteErrorsToExcel.TabIndex = 2;
            this.checkBoxWriteErrorsToExcel.Text = "Write errors back to Bulk Load Excel files";
            this.toolTip1.SetToolTip(this.checkBoxWriteErrorsToExcel, "Indicate whether to write validation errors back to the workbook (when importing" +
        " from workbooks).");
            this.checkBoxWriteErrorsToExcel.UseMnemonic = false;
            // 
            // wizardPageSummary
            // 
            this.wizardPageSummary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.wizardPageSummary.Controls.Add(this.richTextBoxSummary);
            this.wizardPageSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageSummary.Header = true;
            this.wizardPageSummary.HeaderBackgroundColor = System.Drawing.Color.White;
            this.wizardPageSummary.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardPageSummary.HeaderImage = ((System.Drawing.Image)(resources.GetObject("HeaderImageIcon")));
            this.wizardPageSummary.HeaderImageVisible = true;
            this.wizardPageSummary.HeaderTitle = "Wizard Summary";
            this.wizardPageSummary.Location = new System.Drawing.Point(0, 0);
            this.wizardPageSummary.Name = "wizardPageSummary";
            this.wizardPageSummary.PreviousPage = 0;
            this.wizardPageSummary.Size = new System.Drawing.Size(594, 358);
            this.wizardPageSummary.SubTitle = "This page summarizes the actions that will be performed.";
            this.wizardPageSummary.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
            this.wizardPageSummary.TabIndex = 4;
            this.wizardPageSummary.TabStops = new string[0];
            // 
            // richTextBoxSummary
            // 
            this.richTextBoxSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxSummary.Location = new System.Drawing.Point(19, 87);
            this.richTextBoxSummary.Name = "richTextBoxSummary";
            this.richTextBoxSummary.ReadOnly = true;
            this.richTextBoxSummary.Size = new System.Drawing.Size(550, 252);
            this.richTextBoxSummary.TabIndex = 2;
            this.richTextBoxSummary.Text = "";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xls";
            this.openFileDialog1.Filter = resources.GetString("openFileDialog1.Filter");
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Title = "Select Bulk Load File(s)";
            // 
            // ImportWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 398);
            this.Controls.Add(this.advancedWizard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImportWizard";
            this.Text = "Bulk Load Import Wizard";
            this.Load += new System.EventHandler(this.ImportWizard_Load);
            this.advancedWizard1.ResumeLayout(false);
            this.wizardPageFiles.ResumeLayout(false);
            this.wizardPageFiles.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.wizardPageWelcome.ResumeLayout(false);
            this.wizardPageOptions.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.wizardPageSummary.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Throws if FileList was not assigned before the form is shown, because fileList is still
        /// null.
        /// </summary>
        private void ImportWizard_Load(object sender, System.EventArgs e) {
            UpdateFileList(fileList.Values);
        }
        /// <summary>
        /// Returns the live options object, or null when the Advanced dialog was never accepted.
        /// </summary>
        public AdvancedImportOptions GetAdvancedImportOptions() {
            return this.advancedImportOptions;
        }
        #region Properties
        /// <summary>
        /// Builds a new table on every read from the checked rows, keyed by FullFileName as stored
        /// in each row's Tag; Hashtable.Add throws if two checked rows share a FullFileName.
        /// </summary>
        public Hashtable SelectedFileList {
            get {
                Hashtable retval = new Hashtable();
                foreach (ListViewItem item in listViewFileList.Items) {
                    if (item.Checked)
                        retval.Add(((BulkloadFileInfo)item.Tag).FullFileName, item.Tag);
                }
                return retval;
            }
        }
        /// <summary>
        /// Returns the live table, so it includes added files whether or not they are still
        /// checked.
        /// </summary>
        public Hashtable AddedFileList {
            get { return this.addedFileList; }
        }
        public Hashtable FileList {
            set { fileList = value; }
        }
        public bool WriteErrorsToExcel {
            get { return checkBoxWriteErrorsToExcel.Checked; }
            set { checkBoxWriteErrorsToExcel.Checked = value; }
        }
        public bool CompareResults {
            get { return checkBoxCompare.Checked; }
            set { checkBoxCompare.Checked = value; }
        }
        /// <summary>
        /// Any value other than "standard", ignoring case, selects Synchronized; for example "Std"
        /// gives Synchronized, and a null value throws on ToLower.
        /// </summary>
        public string ImportType {
            get { return radioButtonStandard.Checked ? "Standard" : "Synchronized"; }
            set {
                if (value.ToLower() == "standard") {
                    this.radioButtonStandard.Checked = true;
                }
                else {
                    this.radioButtonSynchronized.Checked = true;
                }
            }
        }
        /// <summary>
        /// The getter returns the combo text, so the result is always one of the three listed
        /// items.
        /// </summary>
        public string DeletePolicy {
            get { return comboBoxDeletePolicy.Text; }
            set {
                // The setter reads ImportType, so callers must set ImportType first. With Standard
                // it forces index 0; otherwise an unknown value leaves SelectedIndex at -1 and
                // falls back to index 0. Selecting "Delete if missing in file" here also raises
                // the confirmation prompt.
                if (ImportType == "Standard") {
                    this.comboBoxDeletePolicy.SelectedIndex = 0;
                }
                else {
                    this.deletePolicy = value;
                    comboBoxDeletePolicy.SelectedItem = value;
                    if (comboBoxDeletePolicy.SelectedIndex < 0)
                        comboBoxDeletePolicy.SelectedIndex = 0;
                }
            }
        }
        #endregion
        /// <summary>
        /// Clears the list before adding, so calling it again does not duplicate rows.
        /// </summary>
        private void UpdateFileList(ICollection fileList) {
            listViewFileList.Items.Clear();
            AddFilesToList(fileList);
            CheckControls();
        }

        /// <summary>
        /// Adds one row per file with the columns Name, Type, Path and Notes. Image index 1
        /// (Excel.ico) marks workbooks and 0 marks every other type. Every new row starts checked.
        /// </summary>
        private void AddFilesToList(ICollection fileList) {
            foreach (BulkloadFileInfo info in fileList) {
                ListViewItem item = listViewFileList.Items.Add(info.Name, info.Type == BulkloadFileType.Workbook ? 1 : 0);
                item.SubItems.Add(info.Type.ToString());
                item.SubItems.Add(info.FullPath);
                // Only XML files have their comment fetched from the parent form at load time;
                // workbooks wait for the Load Notes button. An empty result is stored as "" and
                // still gets a Notes cell.
                if (!info.HasComments && info.Type == BulkloadFileType.Xml && this.parentForm != null) {
                    // Get the comment from the metadata of BulkloadForm
                    string comment = parentForm.GetFileComment(info.FullFileName);
                    if (!string.IsNullOrEmpty(comment)) {
                        info.Comments = comment;
                    }
                    else { info.Comments = ""; }
                    item.SubItems.Add(info.Comments);
                }
                // The Notes column shows comments with CRLF turned into spaces and cut to 1000
                // characters; a 1500-character comment shows only its first 1000. The full text
                // remains in info.Comments for ShowComments.
                if (info.HasComments) {
                    string s = info.Comments.Replace("\r\n", " ");
                    if (s.Length > 1000)
                        s = s.Substring(0, 1000);
                    // SubItems counts the row text as entry 0, so after Type and Path the count is
                    // 3 and index 3 is the Notes cell; this avoids adding a second Notes cell
                    // after the XML branch above.
                    if (item.SubItems.Count < 4)
                        item.SubItems.Add(s);
                    else
                        item.SubItems[3].Text = s;
                }
                // The Tag holds the BulkloadFileInfo that SelectedFileList, CheckControls,
                // ShowComments and the notes button cast back.
                item.Tag = info;
                item.Checked = true;
            }
        }

        /// <summary>
        /// Shows the write-errors box only when a checked file is a workbook. It enables the delete
        /// policy and Advanced controls only for Synchronized and resets the combo to its first
        /// item when they are disabled. With no focused row, the Load Notes button keeps its
        /// previous state.
        /// </summary>
        private void CheckControls() {
            checkBoxWriteErrorsToExcel.Visible = HasExcelFiles;
            labelDeletePolicy.Enabled = comboBoxDeletePolicy.Enabled =
                buttonAdvancedImport.Enabled = ImportType != "Standard";
            if (!comboBoxDeletePolicy.Enabled) {
                comboBoxDeletePolicy.SelectedIndex = 0;
            }
            ListViewItem item = this.listViewFileList.FocusedItem;
            if (item != null) {
                var info = (BulkloadFileInfo)item.Tag;
                this.buttonLoadNotes.Enabled = (info.Type == BulkloadFileType.Workbook);
            }
        }
        /// <summary>
        /// Shows the untruncated comments in a modal box centred on this form; it does nothing when
        /// no row is focused or the file has no comments.
        /// </summary>
        void ShowComments() {
            ListViewItem item = this.listViewFileList.FocusedItem;
            if (item != null) {
                BulkloadFileInfo info = (BulkloadFileInfo)item.Tag;
                if (info.HasComments) {
                    // Show the full comment in a Message Box
                    Form f = new CopyableMessageBox(info.Comments, info.Name + " - Notes and Comments");
                    f.StartPosition = FormStartPosition.CenterParent;
                    f.ShowDialog();
                    f.Dispose();
                }
            }
        }
        /// <summary>
        /// Validation on the Files page compares the current page index, so it runs when leaving
        /// that page in either direction the wizard reports through Next.
        /// </summary>
        private void advancedWizard1_Next(object sender, WizardEventArgs e) {
            if (e.CurrentTabIndex == this.advancedWizard1.WizardPages.IndexOf(wizardPageFiles)) {
                if (SelectedFileList.Count < 1) {
                    e.AllowPageChange = false;
                    MessageBox.Show("At least one file must be selected for import.", "Validation Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else if (e.NewTabIndex == this.advancedWizard1.WizardPages.IndexOf(wizardPageSummary)) {
                // The summary is rebuilt each time the Summary page is entered, so it reflects any
                // option changed after an earlier visit.
                string text = "The following settings will be used when importing:\n\n";
                text += "    Import type: " + ImportType + "\n";
                if (ImportType != "Standard")
                    text += "    Delete policy: " + DeletePolicy + "\n";
                var importOptions = GetAdvancedImportOptions();
                // The advanced block appears only when UseImportIDs is true, so its first line
                // always reads Yes; the time modes are listed only when UseImportTimes is set.
                if (importOptions != null && importOptions.UseImportIDs) {
                    text += "    Advanced Import Options:\n";
                    text += "      Use Assigned ID:    " + (importOptions.UseImportIDs ? "Yes" : "No") + "\n";
                    text += "      Use Assigned GUID:  " + (importOptions.UseImportGuids ? "Yes" : "No") + "\n";
                    text += "      Use Assigned Times: " + (importOptions.UseImportTimes ? "Yes" : "No") + "\n";
                    if (importOptions.UseImportTimes) {
                        text += "        BeginTime: " + (importOptions.TimeBeginMode == AdvancedImportTimeMode.BeginAsDateTime ?
                            "Use Active DateTime" : "Use Begin Time") + "\n";
                        text += "        EndTime:   " + (importOptions.TimeEndMode == AdvancedImportTimeMode.EndAsEndTime ?
                            "Use End Time" : "Use Max Time") + "\n";
                    }
                }
                text += "    Compare changes afterwards: " + (checkBoxCompare.Checked ? "Yes" : "No") + "\n";
                // Uses the same checked-workbook test as CheckControls, so the line appears only
                // when the checkbox is visible.
                if (HasExcelFiles)
                    text += "    Write errors back to Excel file: " + (checkBoxWriteErrorsToExcel.Checked ? "Yes" : "No") + "\n";
                text += "\nThe following files will be imported:\n";
                foreach (BulkloadFileInfo info in SelectedFileList.Values) {
                    text += "\n    " + info.Name + " (" + info.FullPath + ")";
                }
                richTextBoxSummary.Text = text;
            }
        }

        /// <summary>
        /// Returns true at the first checked workbook; it rebuilds SelectedFileList on each call.
        /// </summary>
        private bool HasExcelFiles {
            get {
                bool retval = false;
                foreach (BulkloadFileInfo item in SelectedFileList.Values) {
                    if (item.Type == BulkloadFileType.Workbook) {
                        retval = true;
                        break;
                    }
                }
                return retval;
            }
        }

        /// <summary>
        /// The owner reads DialogResult after the dialog closes; Cancel means nothing should be
        /// imported.
        /// </summary>
        private void advancedWizard1_Cancel(object sender, System.EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void advancedWizard1_Finish(object sender, System.EventArgs e) {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        /// <summary>
        /// The cursor saved here is restored in finally, so an exception from the dialog or from
        /// file handling still clears the wait cursor.
        /// </summary>
        private void buttonAddFile_Click(object sender, System.EventArgs e) {
            var saveCursor = this.Cursor;
            try {
                DialogResult dr = openFileDialog1.ShowDialog(this);
                if (dr == DialogResult.OK) {
                    this.Cursor = Cursors.WaitCursor;
                    string[] files = openFileDialog1.FileNames;
                    if (files.Length > 0) {
                        // Each file is typically in the same directory so selecting one produces
                        // the correct dialog results when browse folders.
                        string firstFile = files[0];
                        // Only the first file's extension is checked, so the whole batch is
                        // accepted or rejected on it. For example, with excelVersion 12 and a
                        // first file "Book.xls", a warning appears and nothing is added.
                        string ext = Path.GetExtension(firstFile).ToLower();
                        if (string.IsNullOrEmpty(ext) && this.excelVersion >= 12) {
                            firstFile = firstFile.Trim() + ".xlsm";
                        }
                        else if (string.IsNullOrEmpty(ext) && this.excelVersion < 12) {
                            firstFile = firstFile.Trim() + ".xls";
                        }
                        if (ext == ".xls" && this.excelVersion >= 12) {
                            MessageBox.Show(this, string.Format("Please use '.xlsm' Excel file name extension instead of {0}, since Excel 2007 or later is installed on this computer.", ext),
                                "Excel file extension not supported", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dr = DialogResult.Cancel;
                        }
                        else if (ext == ".xlsm" && this.excelVersion < 12) {
                            MessageBox.Show(this, $"Please use '.xls' Excel file name extension instead of  {ext} as required by the Excel system installed on this computer.",
                                "Excel file extension not supported", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dr = DialogResult.Cancel;
                        }
                        // The first file's folder is remembered in ConfigurationBase and becomes
                        // the dialog's starting folder in the next wizard.
                        if (dr != DialogResult.Cancel) {
                            // Set the initial template folder for next use in the similar session
                            ConfigurationBase.LastFolderForUser = Path.GetDirectoryName(files[0]);

                            var tempHt = new Hashtable();
                            foreach (var file in files) {
                                // A file is skipped when its lowercased path is already a key in
                                // either table; new files are gathered first so the list view and
                                // addedFileList receive the same set.
                                if (!fileList.Contains(file.ToLower()) && !addedFileList.Contains(file.ToLower())) {
                                    BulkloadFileInfo info = new BulkloadFileInfo(file);
                                    tempHt.Add(file.ToLower(), info);
                                }
                            }
                            if (tempHt.Count > 0) {
                                AddFilesToList(tempHt.Values);
                                if (addedFileList == null)
                                    addedFileList = new Hashtable();
                                foreach (DictionaryEntry item in tempHt) {
                                    addedFileList.Add(item.Key, item.Value);
                                }
                            }
                        }
                    }

                    // Runs whenever the dialog returned OK, even when the batch was rejected, so
                    // the controls reflect the current list.
                    CheckControls();
                }
            }
            finally {
                this.Cursor = saveCursor;
            }
        }

        private void radioButton_CheckedChanged(object sender, System.EventArgs e) {
            CheckControls();
        }

        private void comboBoxDeletePolicy_SelectedIndexChanged(object sender, System.EventArgs e) {
            // If the user answers No, index 0 is selected. That raises this event again with
            // different text, so the prompt does not repeat.
            if (comboBoxDeletePolicy.Text == "Delete if missing in file") {
                if (MessageBox.Show(this, "The selected delete option could cause multiple definitions to be deleted from the original datastore.\n\nAre you sure you want to delete all definitions that do not exist in the Bulkload import file?", "Warning Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes) {
                    comboBoxDeletePolicy.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The current options, null on first use, seed the form; they are replaced only on OK, and
        /// the form is disposed either way.
        /// </summary>
        private void buttonAdvancedImport_Click(object sender, System.EventArgs e) {
            AdvancedImportOptionsFrm frm = new AdvancedImportOptionsFrm(advancedImportOptions);
            if (frm.ShowDialog(this) == DialogResult.OK) {
                advancedImportOptions = frm.GetAdvancedImportOptons();
            }
            frm.Dispose();
        }

        private void listViewFileList_SelectedIndexChanged(object sender, System.EventArgs e) {
            CheckControls();
        }

        /// <summary>
        /// Fetching comments for a workbook can be slow; the Notes cell is then refreshed with the
        /// same flattening and 1000-character cut as AddFilesToList.
        /// </summary>
        private void buttonLoadNotes_Click(object sender, EventArgs e) {
            ListViewItem item = this.listViewFileList.FocusedItem;
            if (item != null) {
                BulkloadFileInfo info = (BulkloadFileInfo)item.Tag;
                if (!info.HasComments) {
                    // Get the comment from the metadata of BulkloadForm
                    string comment = this.parentForm.GetFileComment(info.FullFileName);
                    if (!string.IsNullOrEmpty(comment)) {
                        info.Comments = comment;
                    }
                    else { info.Comments = ""; }
                }
                string s = info.Comments.Replace("\r\n", " ");
                if (s.Length > 1000)
                    s = s.Substring(0, 1000);
                if (item.SubItems.Count < 4)
                    item.SubItems.Add(s);
                else
                    item.SubItems[3].Text = s;
            }
        }

        /// <summary>
        /// Double-click and the context menu both open the same comments view for the focused row.
        /// </summary>
        private void listViewFileList_MouseDoubleClick(object sender, MouseEventArgs e) {
            this.ShowComments();
        }

        private void showNotesAndCommentsToolStripMenuItem_Click(object sender, EventArgs e) {
            this.ShowComments();
        }
    }

}
