/*
 * A dialog that walks the user through naming a Bulk Load Excel workbook and choosing how it is
 * preloaded, then returns those choices through its properties. The caller sets IsWorkspaceOpen
 * and InstalledExcelVersion before showing it, and the Load handler uses them, plus the owning
 * BulkloadForm's default XML, to enable the preload options and pick a default. The file name is
 * checked against the Excel version and the available template files both after Browse and when
 * the text box loses focus. The Next handler skips pages listed in _pagesToSkip, asks before
 * overwriting an existing file, and fills the summary page. Finish and Cancel set DialogResult,
 * and the caller then reads FileName, FileType and IsNewWorkbook.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Belnelia.Enterprise.CommonDialogs;
using Belnelia.Enterprise.Workspace;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
    public class NewWorkbookWizard : Form
    {
        /// <summary>
        /// Pages the Next handler jumps over. Only the constructor that takes a DataSourceType
        /// fills it, and it adds only the datastore-type page.
        /// </summary>
        List<WizardPage> _pagesToSkip = new List<WizardPage>();
        /// <summary>
        /// The Load handler reads BulkloadDefaultXml from this form, so it must be set through a
        /// constructor that takes a form before the dialog is shown.
        /// </summary>
        private BulkloadForm _form;
        private bool isWorkspaceOpen;
        /// <summary>
        /// Zero means Excel is not installed. Versions 12 and above are paired with .xlsm, and
        /// versions below 12 with .xls.
        /// </summary>
        private int installedExcelVersion;
        /// <summary>
        /// The Next handler sets this back to true each time it leaves the file-name page, and
        /// clears it only when the entered file already exists.
        /// </summary>
        private bool isNewWorkbook = true;
        private IContainer components;
        private ToolTip toolTip1;
        private AdvancedWizard advancedWizard1;
        private WizardPage wizardPageWelcome;
        private Label label3;
        private WizardPage wizardPageNewExcelFileType;
        private Label labelPreloadWorkspace;
        private Label labelPreloadStandard;
        private RadioButton rdbtnPreloadWorkspace;
        private RadioButton rdbtnPreloadStandard;
        private WizardPage wizardPageSummary;
        private WizardPage wizardPageSpecifyFileName;
        private Button btnBrowse;
        private TextBox txtFilename;
        private Label label1;
        private RichTextBox rtxtSummary;
        private WizardPage wizardPageDataSourceType;
        private Label label2;
        private RadioButton rdbtnNewDataSource;
        private RadioButton rdbtnExistingDataSource;
        private Label label5;
        private SaveFileDialog saveFileDialog1;
        private RadioButton radioButtonEmpty;

        /// <summary>
        /// After the designer builds the controls, the save dialog opens in the last folder stored
        /// in configuration. The Next handler writes that folder back when an existing file is
        /// chosen.
        /// </summary>
        public NewWorkbookWizard()
        {
            InitializeComponent();
            // Get the last used folder from the global properties and apply it to the folder browser dialog
            this.saveFileDialog1.InitialDirectory = ConfigurationBase.LastFolderForUser;
        }

        public NewWorkbookWizard(BulkloadForm form) : this()
        {
            this._form = form;
        }
        public NewWorkbookWizard(BulkloadForm form, DataSourceType dataSourceType) : this()
        {
            this._form = form;
            // With this constructor the datastore-type page is always skipped. Unknown leaves both
            // radio buttons as the designer set them, with the new-datastore option checked.
            this._pagesToSkip.Add(wizardPageDataSourceType);
            if (dataSourceType != DataSourceType.Unknown)
            {
                this.rdbtnExistingDataSource.Checked = dataSourceType == DataSourceType.Existing;
                this.rdbtnNewDataSource.Checked = dataSourceType == DataSourceType.New;
            }
        }

        public bool IsWorkspaceOpen { set => isWorkspaceOpen = value; get => isWorkspaceOpen; }
        public int InstalledExcelVersion { set => installedExcelVersion = value; get => installedExcelVersion; }
        public bool IsNewWorkbook { set => isNewWorkbook = value; get => isNewWorkbook; }
        /// <summary>
        /// Returns the raw text box contents. After a successful validation, this is the full path
        /// with any added extension.
        /// </summary>
        public string FileName { get => txtFilename.Text; }
        /// <summary>
        /// Falls back to PreloadWorkspace whenever neither the empty option nor the standard option
        /// is checked.
        /// </summary>
        public CreateFileType FileType
        {
            get
            {
                if (radioButtonEmpty.Checked)
                {
                    return CreateFileType.Empty;
                }
                else if (rdbtnPreloadStandard.Checked)
                {
                    return CreateFileType.PreloadStandard;
                }
                else
                {
                    return CreateFileType.PreloadWorkspace;
                }
            }
        }

        /// <summary>
        /// Next is enabled first, and each failing check below turns it off again and clears the
        /// text box. The checks also run when the dialog is cancelled, using whatever FileName the
        /// dialog still holds.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.txtFilename.Text = saveFileDialog1.FileName;
            }
            advancedWizard1.NextButtonEnabled = true;
            string filename = saveFileDialog1.FileName;
            // GetExtension returns an empty string when there is no extension. Lowercasing lets
            // ".XLS" match ".xls" below.
            string extension = Path.GetExtension(filename).ToLower();
            //Excel is not installed.
            if (InstalledExcelVersion == 0)
            {
                MessageBox.Show(this, String.Format("This feature requires Excel to be installed on this computer."), "Excel Not Installed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                advancedWizard1.NextButtonEnabled = false;
                this.txtFilename.Text = "";
            }
            else if (String.IsNullOrEmpty(extension) && InstalledExcelVersion >= 12)
            {
                filename = filename.Trim() + ".xlsm";
            }
            else if (String.IsNullOrEmpty(extension) && InstalledExcelVersion < 12 && InstalledExcelVersion != 0)
            {
                filename = filename.Trim() + ".xls";
            }

            //The user has specified old excel format but new installed excel does not support it.
            if (extension == ".xls" && InstalledExcelVersion >= 12)
            {
                MessageBox.Show(this, String.Format("Please use '.xlsm' Excel file name extension instead of {0}, since Excel 2007 or later is installed on this computer.", extension), "Excel file extension not supported", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                advancedWizard1.NextButtonEnabled = false;
                this.txtFilename.Text = "";
                return;
            }

            //The user has specified new excel format but the installed older excel does not support it.
            if ((extension == ".xlsm" && InstalledExcelVersion < 12 && InstalledExcelVersion != 0))
            {
                MessageBox.Show(this, String.Format("Please use '.xls' Excel file name extension instead of  {0} as required by the Excel system installed on this computer.", extension), "Excel file extension not supported", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                advancedWizard1.NextButtonEnabled = false;
                this.txtFilename.Text = "";
            }
        }

        /// <summary>
        /// The default option is chosen in this order: standard data when default XML is
        /// configured, otherwise workspace data, otherwise an empty workbook. For example, with no
        /// default XML and no open workspace, both preload options are disabled and the empty
        /// option is checked.
        /// </summary>
        private void NewWorkbookWizard_Load(object sender, EventArgs e)
        {
            RadioButton defaultData = rdbtnPreloadWorkspace;
            if (!String.IsNullOrEmpty(_form.BulkloadDefaultXml))
            {
                defaultData = rdbtnPreloadStandard;
                // The designer sets Tag to an empty string, so this tooltip replaces the designer
                // one only when something else has put text in Tag.
                if (!String.IsNullOrEmpty((string)rdbtnPreloadStandard.Tag))
                {
                    this.toolTip1.SetToolTip(rdbtnPreloadStandard, (string)rdbtnPreloadStandard.Tag);
                }
            }
            else
            {
                rdbtnPreloadStandard.ForeColor = SystemColors.AppWorkspace;
                labelPreloadStandard.ForeColor = rdbtnPreloadStandard.ForeColor;
                rdbtnPreloadStandard.Enabled = false;
                this.toolTip1.SetToolTip(rdbtnPreloadStandard, String.Format("Disabled because {0} cannot be found.", _form.BulkloadDefaultXml));
            }
            // Workspace preload is offered only while a workspace is open; without one, and
            // without the standard data, the empty workbook is the default.
            rdbtnPreloadWorkspace.Enabled = IsWorkspaceOpen;
            labelPreloadWorkspace.Enabled = IsWorkspaceOpen;
            if (defaultData == rdbtnPreloadWorkspace && !IsWorkspaceOpen)
            {
                defaultData = radioButtonEmpty;
            }
            defaultData.Checked = true;
        }

        /// <summary>
        /// Setting e.Cancel keeps focus in the text box until the name passes. Blank text skips
        /// every check here; the Next handler reports a missing name instead.
        /// </summary>
        private void textBoxFilename_Validating(object sender, CancelEventArgs e)
        {
            if (!String.IsNullOrEmpty(txtFilename.Text.Trim()))
            {
                string filename;
                try
                {
                    // GetFullPath resolves a relative name against the current directory and
                    // throws on malformed names.
                    filename = Path.GetFullPath(txtFilename.Text.Trim());
                }
                catch (Exception ex)
                {
                    // A name that is not a valid path is refused like a missing folder.
                    e.Cancel = true;
                    MessageBox.Show(this, String.Format("The file name \"{0}\" is not valid.  {1}", txtFilename.Text.Trim(), ex.Message), "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!Directory.Exists(Path.GetDirectoryName(filename)))
                {
                    e.Cancel = true;
                    MessageBox.Show(this, String.Format("The path \"{0}\" does not exist.", Path.GetDirectoryName(filename)), "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string extension = Path.GetExtension(filename).ToLower();

                // This only warns and does not cancel, so validation continues.
                if (InstalledExcelVersion == 0)
                {
                    MessageBox.Show(this, String.Format("Microsoft Excel is not installed on this computer. You can export to an XML file by specifying .xml extension."), "Microsoft Excel is not installed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The extension is added to the working name, which is written back to the text
                // box only if the template check passes. For example, version 16 and
                // "C:\data\book" becomes "C:\data\book.xlsm".
                if (String.IsNullOrEmpty(extension) && InstalledExcelVersion >= 12)
                {
                    filename = filename.Trim() + ".xlsm";
                }
                else if (String.IsNullOrEmpty(extension) && InstalledExcelVersion < 12)
                {
                    filename = filename.Trim() + ".xls";
                }
                //The user has specified old excel format but new installed excel does not support it.
                if (extension == ".xls" && InstalledExcelVersion >= 12)
                {
                    e.Cancel = true;
                    MessageBox.Show(this, String.Format("Please use '.xlsm' Excel file name extension instead of {0}, since Excel 2007 or later is installed on this computer.", extension), "Excel file extension not supported", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //The user has specified new excel format but the installed older excel does not support it.
                if ((extension == ".xlsm" && InstalledExcelVersion < 12))
                {
                    MessageBox.Show(this, String.Format("Please use '.xls' Excel file name extension instead of  {0} as required by the Excel system installed on this computer.", extension), "Excel file extension not supported", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                bool isTemplateFile = true;
                string missingTemplate = "";
                // Is2013Workbook decides which static template file must be present: the xlsm
                // template for such workbooks, the xls template otherwise.
                BulkloadFileInfo fileInfo = new BulkloadFileInfo(filename);
                if (fileInfo.Is2013Workbook && BulkloadForm.BulkloadTemplateFile2013Empty == null)
                {
                    isTemplateFile = false;
                    missingTemplate = "xlsm";
                    if (!advancedWizard1.NextButtonEnabled)
                    {
                        advancedWizard1.NextButtonEnabled = true;
                    }
                }
                else if (!fileInfo.Is2013Workbook && BulkloadForm.BulkloadTemplateFileEmpty == null)
                {
                    isTemplateFile = false;
                    missingTemplate = "xls";
                    if (!advancedWizard1.NextButtonEnabled)
                    {
                        advancedWizard1.NextButtonEnabled = true;
                    }
                }
                if (isTemplateFile)
                {
                    //The filename entered is in valid format, so Next is enabled again after an
                    //earlier check turned it off.
                    txtFilename.Text = filename;
                    advancedWizard1.NextButtonEnabled = true;
                }
                else
                {
                    // A missing template keeps focus in the text box and leaves Next disabled.
                    e.Cancel = true;
                    MessageBox.Show(this, String.Format("Cannot use file with '{0}' extension because the mMDM Bulk Load template file cannot be found. Could not find the file named BPC_BulkLoadTemplate.{0}.", missingTemplate), "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (advancedWizard1.NextButtonEnabled)
                    {
                        advancedWizard1.NextButtonEnabled = false;
                    }
                }
            }

            return;
        }

        /// <summary>
        /// The caller sees Cancel as the ShowDialog result and ignores the wizard's properties.
        /// </summary>
        private void advancedWizard1_Cancel(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// On OK the caller reads FileName, FileType and IsNewWorkbook.
        /// </summary>
        private void advancedWizard1_Finish(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// With the designer's page order of welcome 0, file name 1, datastore type 2, preload 3
        /// and summary 4, moving from 1 to a skipped page 2 changes the target to 3. At most one
        /// page is skipped per step, and the last page is never skipped.
        /// </summary>
        private void advancedWizard1_Next(object sender, WizardEventArgs e)
        {
            if (e.NewTabIndex < advancedWizard1.WizardPages.Count - 1 &&
                _pagesToSkip.Count > 0 && _pagesToSkip.Contains(advancedWizard1.WizardPages[e.NewTabIndex]))
            {
                e.NewTabIndex++;
            }
            // On the file-name page, leaving is decided here alone, and the method returns before
            // the summary check.
            if (e.CurrentTabIndex == advancedWizard1.WizardPages.IndexOf(wizardPageSpecifyFileName))
            {
                if (String.IsNullOrEmpty(txtFilename.Text.Trim()))
                {
                    MessageBox.Show(this, "No filename was specified.", "Validation Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.AllowPageChange = false;
                    return;
                }
                DialogResult result = DialogResult.Yes;
                string filename = txtFilename.Text.Trim();
                // A name that does not exist yet makes a new workbook, also after an existing
                // name was refused.
                this.IsNewWorkbook = true;
                // An existing file marks the workbook as not new and saves its folder for the next
                // browse. The default button is No, and both No and Cancel keep the user on this
                // page.
                if (File.Exists(filename))
                {
                    this.IsNewWorkbook = false;
                    //Save the entered filepath if we need to open file dialog next time.
                    ConfigurationBase.LastFolderForUser = System.IO.Path.GetDirectoryName(filename);
                    result = MessageBox.Show(this, String.Format("The file \"{0}\" already exists.  Do you want to overwrite it?", filename), "File Exists Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                }
                e.AllowPageChange = (result == DialogResult.Yes);
                return;
            }
            // The summary is rebuilt on each arrival, using the target index after any skip, so it
            // reflects the current name and preload choice.
            if (e.NewTabIndex == advancedWizard1.WizardPages.IndexOf(wizardPageSummary))
            {
                string str = "The following settings will be used to create a new Bulk Load Excel file:\n\n";
                str += "    New Excel file: " + this.FileName + "\n";
                str += "    Preload type: " + this.FileType.ToString() + "\n";
                this.rtxtSummary.Text = str;
            }
            return;
        }

        /// <summary>
        /// components owns the tooltip, so disposing it releases the tooltip along with the form.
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
        /// The order of WizardPages, not the order of Controls, sets the page indices used by the
        /// Next handler. The standard preload option is checked here but replaced by the Load
        /// handler. The save dialog's overwrite prompt is off because the Next handler asks about
        /// overwriting.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewWorkbookWizard));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.rdbtnPreloadWorkspace = new System.Windows.Forms.RadioButton();
            this.rdbtnPreloadStandard = new System.Windows.Forms.RadioButton();
            this.advancedWizard1 = new Belnelia.Enterprise.CommonDialogs.AdvancedWizard();
            this.wizardPageWelcome = new Belnelia.Enterprise.CommonDialogs.WizardPage();
            this.label3 = new System.Windows.Forms.Label();
            this.wizardPageNewExcelFileType = new Belnelia.Enterprise.CommonDialogs.WizardPage();
            this.labelPreloadWorkspace = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelPreloadStandard = new System.Windows.Forms.Label();
            this.radioButtonEmpty = new System.Windows.Forms.RadioButton();
            this.wizardPageDataSourceType = new Belnelia.Enterprise.CommonDialogs.WizardPage();
            this.rdbtnNewDataSource = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.rdbtnExistingDataSource = new System.Windows.Forms.RadioButton();
            this.wizardPageSpecifyFileName = new Belnelia.Enterprise.CommonDialogs.WizardPage();
            this.label1 = new System.Windows.Forms.Label();
            this.wizardPageSummary = new Belnelia.Enterprise.CommonDialogs.WizardPage();
            this.rtxtSummary = new System.Windows.Forms.RichTextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.advancedWizard1.SuspendLayout();
            this.wizardPageWelcome.SuspendLayout();
            this.wizardPageNewExcelFileType.SuspendLayout();
            this.wizardPageDataSourceType.SuspendLayout();
            this.wizardPageSpecifyFileName.SuspendLayout();
            this.wizardPageSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // buttonBrowse
            // 
            this.btnBrowse.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            this.btnBrowse.Location = new System.Drawing.Point(489, 138);
            this.btnBrowse.Name = "buttonBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(81, 25);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Text = "&Browse...";
            this.toolTip1.SetToolTip(this.btnBrowse, "Press to show a file browser from which to choose or specify a file name.");
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxFilename
            // 
            this.txtFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Top)));
            this.txtFilename.Location = new System.Drawing.Point(24, 139);
            this.txtFilename.Name = "textBoxFilename";
            this.txtFilename.Size = new System.Drawing.Size(459, 20);
            this.txtFilename.TabIndex = 4;
            this.toolTip1.SetToolTip(this.txtFilename, "Specify the name of a new or existing Excel workbook (.xlsm) file.  If omitted, t" +
        "he file extension \".xlsm\" will be added automatically.");
            this.txtFilename.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxFilename_Validating);
            // 
            // rdbtnPreloadWorkspace
            // 
            this.rdbtnPreloadWorkspace.AutoSize = true;
            this.rdbtnPreloadWorkspace.Location = new System.Drawing.Point(23, 228);
            this.rdbtnPreloadWorkspace.Name = "radioButtonPreloadWorkspace";
            this.rdbtnPreloadWorkspace.Size = new System.Drawing.Size(250, 17);
            this.rdbtnPreloadWorkspace.TabIndex = 10;
            this.rdbtnPreloadWorkspace.Text = "Preloaded with &data from the active workspace.";
            this.toolTip1.SetToolTip(this.rdbtnPreloadWorkspace, "Creates an empty Bulk Load workbook.");
            this.rdbtnPreloadWorkspace.UseVisualStyleBackColor = true;
            // 
            // rdbtnPreloadStandard
            // 
            this.rdbtnPreloadStandard.AutoSize = true;
            this.rdbtnPreloadStandard.Checked = true;
            this.rdbtnPreloadStandard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rdbtnPreloadStandard.Location = new System.Drawing.Point(23, 138);
            this.rdbtnPreloadStandard.Name = "radioButtonPreloadStandard";
            this.rdbtnPreloadStandard.Size = new System.Drawing.Size(217, 17);
            this.rdbtnPreloadStandard.TabIndex = 6;
            this.rdbtnPreloadStandard.TabStop = true;
            this.rdbtnPreloadStandard.Tag = "";
            this.rdbtnPreloadStandard.Text = "Preload with mMDM standard &default data.";
            this.toolTip1.SetToolTip(this.rdbtnPreloadStandard, "Creates a Bulk Load workbook prepopulated with standard data.");
            this.rdbtnPreloadStandard.UseVisualStyleBackColor = true;
            // 
            // advancedWizard1
            // 
            this.advancedWizard1.BackButtonEnabled = false;
            this.advancedWizard1.BackButtonText = "< Back";
            this.advancedWizard1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.advancedWizard1.ButtonLayout = Belnelia.Enterprise.CommonDialogs.ButtonLayoutKind.Default;
            this.advancedWizard1.CancelButtonText = "&Cancel";
            this.advancedWizard1.Controls.Add(this.wizardPageWelcome);
            this.advancedWizard1.Controls.Add(this.wizardPageNewExcelFileType);
            this.advancedWizard1.Controls.Add(this.wizardPageDataSourceType);
            this.advancedWizard1.Controls.Add(this.wizardPageSpecifyFileName);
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
            this.advancedWizard1.WizardPages.Add(this.wizardPageSpecifyFileName);
            this.advancedWizard1.WizardPages.Add(this.wizardPageDataSourceType);
            this.advancedWizard1.WizardPages.Add(this.wizardPageNewExcelFileType);
            this.advancedWizard1.WizardPages.Add(this.wizardPageSummary);
            this.advancedWizard1.Finish += new System.EventHandler(this.advancedWizard1_Finish);
            this.advancedWizard1.Cancel += new System.EventHandler(this.advancedWizard1_Cancel);
            this.advancedWizard1.Next += new Belnelia.Enterprise.CommonDialogs.WizardEventHandler(this.advancedWizard1_Next);
            // 
            // wizardPageWelcome
            // 
            this.wizardPageWelcome.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.wizardPageWelcome.Controls.Add(this.label3);
            this.wizardPageWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageWelcome.Header = true;
            this.wizardPageWelcome.HeaderBackgroundColor = System.Drawing.Color.White;
            this.wizardPageWelcome.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardPageWelcome.HeaderImage = ((System.Drawing.Image)(resources.GetObject("HeaderImageIcon")));
            this.wizardPageWelcome.HeaderImageVisible = true;
            this.wizardPageWelcome.HeaderTitle = "Create Bulk Load Excel File Wizard";
            this.wizardPageWelcome.Location = new System.Drawing.Point(0, 0);
            this.wizardPageWelcome.Name = "wizardPageWelcome";
            this.wizardPageWelcome.PreviousPage = 0;
            this.wizardPageWelcome.Size = new System.Drawing.Size(592, 356);
            this.wizardPageWelcome.SubTitle = "Welcome to the Create Bulk Load Excel File Wizard";
            this.wizardPageWelcome.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
            this.wizardPageWelcome.TabIndex = 1;
            this.wizardPageWelcome.TabStops = new string[0];
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(21, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(544, 253);
            this.label3.TabIndex = 2;
            this.label3.Text = resources.GetString("label3.Text");

            // 
            // wizardPageNewExcelFileType
            // 
            this.wizardPageNewExcelFileType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.wizardPageNewExcelFileType.Controls.Add(this.rdbtnPreloadWorkspace);
            this.wizardPageNewExcelFileType.Controls.Add(this.labelPreloadWorkspace);
            this.wizardPageNewExcelFileType.Controls.Add(this.label5);
            this.wizardPageNewExcelFileType.Controls.Add(this.labelPreloadStandard);
            this.wizardPageNewExcelFileType.Controls.Add(this.radioButtonEmpty);
            this.wizardPageNewExcelFileType.Controls.Add(this.rdbtnPreloadStandard);
            this.wizardPageNewExcelFileType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageNewExcelFileType.Header = true;
            this.wizardPageNewExcelFileType.HeaderBackgroundColor = System.Drawing.Color.White;
            this.wizardPageNewExcelFileType.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardPageNewExcelFileType.HeaderImage = ((System.Drawing.Image)(resources.GetObject("HeaderImageIcon")));
            this.wizardPageNewExcelFileType.HeaderImageVisible = true;
            this.wizardPageNewExcelFileType.HeaderTitle = "Preload New Excel File";
            this.wizardPageNewExcelFileType.Location = new System.Drawing.Point(0, 0);
            this.wizardPageNewExcelFileType.Name = "wizardPageNewExcelFileType";
            this.wizardPageNewExcelFileType.PreviousPage = 0;
            this.wizardPageNewExcelFileType.Size = new System.Drawing.Size(592, 356);
            this.wizardPageNewExcelFileType.SubTitle = "Specify how the new Bulk Load Excel file should be preloaded.";
            this.wizardPageNewExcelFileType.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
            this.wizardPageNewExcelFileType.TabIndex = 2;
            this.wizardPageNewExcelFileType.TabStops = new string[] {
        "radioButtonPreloadStandard",
        "radioButtonPreloadWorkspace",
        "radioButtonEmpty"};
            // 
            // labelPreloadWorkspace
            // 
            this.labelPreloadWorkspace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Top)));
            this.labelPreloadWorkspace.AutoEllipsis = true;
            this.labelPreloadWorkspace.Location = new System.Drawing.Point(44, 252);
            this.labelPreloadWorkspace.Name = "labelPreloadWorkspace";
            this.labelPreloadWorkspace.Size = new System.Drawing.Size(521, 42);
            this.labelPreloadWorkspace.TabIndex = 11;
            this.labelPreloadWorkspace.Text = "This is useful if you wish to make bulk changes to the current mMDM data using Ex" +
    "cel.  This allows you to make changes \"offline\", then import them back into mMDM" +
    " later.";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Top)));
            this.label5.AutoEllipsis = true;
            this.label5.Location = new System.Drawing.Point(9, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(566, 36);
            this.label5.TabIndex = 7;
            this.label5.Text = "By preloading data into the new Bulklod Excel file it makes easier to add or modif" +
    "y data when working inside the Excel file. How do you want the data preloaded?";
            // 
            // labelPreloadStandard
            // 
            this.labelPreloadStandard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Top)));
            this.labelPreloadStandard.AutoEllipsis = true;
            this.labelPreloadStandard.Location = new System.Drawing.Point(44, 162);
            this.labelPreloadStandard.Name = "labelPreloadStandard";
            this.labelPreloadStandard.Size = new System.Drawing.Size(521, 63);
            this.labelPreloadStandard.TabIndex = 7;
            this.labelPreloadStandard.Text = resources.GetString("labelPreloadStandard.Text");
            // 
            // radioButtonEmpty
            // 
            this.radioButtonEmpty.AutoSize = true;
            this.radioButtonEmpty.Location = new System.Drawing.Point(22, 295);
            this.radioButtonEmpty.Name = "radioButtonEmpty";
            this.radioButtonEmpty.Size = new System.Drawing.Size(347, 17);
            this.radioButtonEmpty.TabIndex = 10;
            this.radioButtonEmpty.Text = "Do not preload with data.  Just create an empty Bulk Load Excel file.";
            this.radioButtonEmpty.UseVisualStyleBackColor = true;
            // 
            // wizardPageDataSourceType
            // 
            this.wizardPageDataSourceType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.wizardPageDataSourceType.Controls.Add(this.rdbtnNewDataSource);
            this.wizardPageDataSourceType.Controls.Add(this.label2);
            this.wizardPageDataSourceType.Controls.Add(this.rdbtnExistingDataSource);
            this.wizardPageDataSourceType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageDataSourceType.Header = true;
            this.wizardPageDataSourceType.HeaderBackgroundColor = System.Drawing.Color.White;
            this.wizardPageDataSourceType.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardPageDataSourceType.HeaderImage = ((System.Drawing.Image)(resources.GetObject("HeaderImageIcon")));
            this.wizardPageDataSourceType.HeaderImageVisible = true;
            this.wizardPageDataSourceType.HeaderTitle = "mMDM Datastore Type";
            this.wizardPageDataSourceType.Location = new System.Drawing.Point(0, 0);
            this.wizardPageDataSourceType.Name = "wizardPageDataSourceType";
            this.wizardPageDataSourceType.PreviousPage = 0;
            this.wizardPageDataSourceType.Size = new System.Drawing.Size(592, 356);
            this.wizardPageDataSourceType.SubTitle = "Specify the type of mMDM datastore.";
            this.wizardPageDataSourceType.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
            this.wizardPageDataSourceType.TabIndex = 5;
            this.wizardPageDataSourceType.TabStops = new string[] {
        "radioButtonNewDataSource",
        "radioButtonExistingDataSource"};
            // 
            // rdbtnNewDataSource
            // 
            this.rdbtnNewDataSource.AutoSize = true;
            this.rdbtnNewDataSource.Checked = true;
            this.rdbtnNewDataSource.Location = new System.Drawing.Point(47, 139);
            this.rdbtnNewDataSource.Name = "radioButtonNewDataSource";
            this.rdbtnNewDataSource.Size = new System.Drawing.Size(190, 17);
            this.rdbtnNewDataSource.TabIndex = 2;
            this.rdbtnNewDataSource.TabStop = true;
            this.rdbtnNewDataSource.Text = "&Add data to a new mMDM datastore.";
            this.rdbtnNewDataSource.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(26, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(457, 25);
            this.label2.TabIndex = 1;
            this.label2.Text = "Do you want to add data to a new mMDM datastore, or modify data in an existing one?";
            // 
            // radioButtonExistingDataSource
            // 
            this.rdbtnExistingDataSource.AutoSize = true;
            this.rdbtnExistingDataSource.Location = new System.Drawing.Point(47, 171);
            this.rdbtnExistingDataSource.Name = "radioButtonExistingDataSource";
            this.rdbtnExistingDataSource.Size = new System.Drawing.Size(222, 17);
            this.rdbtnExistingDataSource.TabIndex = 2;
            this.rdbtnExistingDataSource.Text = "&Modify data in an existing mMDM datastore.";
            this.rdbtnExistingDataSource.UseVisualStyleBackColor = true;
            // 
            // wizardPageSpecifyFileName
            // 
            this.wizardPageSpecifyFileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.wizardPageSpecifyFileName.Controls.Add(this.btnBrowse);
            this.wizardPageSpecifyFileName.Controls.Add(this.txtFilename);
            this.wizardPageSpecifyFileName.Controls.Add(this.label1);
            this.wizardPageSpecifyFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageSpecifyFileName.Header = true;
            this.wizardPageSpecifyFileName.HeaderBackgroundColor = System.Drawing.Color.White;
            this.wizardPageSpecifyFileName.HeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.wizardPageSpecifyFileName.HeaderImage = ((System.Drawing.Image)(resources.GetObject("HeaderImageIcon")));
            this.wizardPageSpecifyFileName.HeaderImageVisible = true;
            this.wizardPageSpecifyFileName.HeaderTitle = "Specify Target File Name";
            this.wizardPageSpecifyFileName.Location = new System.Drawing.Point(0, 0);
            this.wizardPageSpecifyFileName.Name = "wizardPageSpecifyFileName";
            this.wizardPageSpecifyFileName.PreviousPage = 0;
            this.wizardPageSpecifyFileName.Size = new System.Drawing.Size(592, 356);
            this.wizardPageSpecifyFileName.SubTitle = "Specify the name of the Bulk Load Excel file to be created.";
            this.wizardPageSpecifyFileName.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
            this.wizardPageSpecifyFileName.TabIndex = 3;
            this.wizardPageSpecifyFileName.TabStops = new string[] {
        "textBoxFilename",
        "buttonBrowse"};
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 119);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "&Filename:";
            // 
            // wizardPageSummary
            // 
            this.wizardPageSummary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.wizardPageSummary.Controls.Add(this.rtxtSummary);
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
            this.wizardPageSummary.Size = new System.Drawing.Size(592, 356);
            this.wizardPageSummary.SubTitle = "This page summarizes the actions that will be performed.";
            this.wizardPageSummary.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
            this.wizardPageSummary.TabIndex = 4;
            this.wizardPageSummary.TabStops = new string[0];
            // 
            // richTextBoxSummary
            // 
            this.rtxtSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rtxtSummary.Location = new System.Drawing.Point(16, 90);
            this.rtxtSummary.Name = "richTextBoxSummary";
            this.rtxtSummary.ReadOnly = true;
            this.rtxtSummary.Size = new System.Drawing.Size(554, 244);
            this.rtxtSummary.TabIndex = 2;
            this.rtxtSummary.Text = "";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xlsm";
            this.saveFileDialog1.Filter = "All Bulk Load Excel Files (*.xls; *.xlsm)|*.xls;*.xlsm|Bulk Load Excel (97-2003) " +
    "Files (*.xls)|*.xls|Bulk Load Excel (2007+) Files (*.xlsm)|*.xlsm|All Files (*.*" +
    ")|*.*";
            this.saveFileDialog1.OverwritePrompt = false;
            // 
            // NewWorkbookWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 398);
            this.Controls.Add(this.advancedWizard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NewWorkbookWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Bulk Load Excel File Wizard";
            this.Load += new System.EventHandler(this.NewWorkbookWizard_Load);
            this.advancedWizard1.ResumeLayout(false);
            this.wizardPageWelcome.ResumeLayout(false);
            this.wizardPageNewExcelFileType.ResumeLayout(false);
            this.wizardPageNewExcelFileType.PerformLayout();
            this.wizardPageDataSourceType.ResumeLayout(false);
            this.wizardPageDataSourceType.PerformLayout();
            this.wizardPageSpecifyFileName.ResumeLayout(false);
            this.wizardPageSpecifyFileName.PerformLayout();
            this.wizardPageSummary.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Passed to the second form constructor. Unknown leaves the datastore choice at its
        /// designer default.
        /// </summary>
        public enum DataSourceType
        {
            New,
            Existing,
            Unknown
        }

        /// <summary>
        /// The values the FileType property reports for the chosen preload option.
        /// </summary>
        public enum CreateFileType
        {
            Empty,
            PreloadStandard,
            PreloadData,
            PreloadWorkspace
        }
    }
}
