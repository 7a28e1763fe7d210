/*
 * Collects the settings for exporting workspace data to an XML or Excel file through a four-page
 * wizard: welcome, file name, export options and summary. The caller shows the form and, after an
 * OK dialog result, reads the public properties, which read the controls directly. A file name is
 * checked in three places: the Browse loop, the text box Validating event, and the Next handler
 * when it leaves the file page. The Next handler can normalize the name and add a default
 * extension. The caller must set excelVersion before the file page is left, because the Excel
 * extension checks depend on it. The partial export button runs a second dialog that shares
 * controlServices, passes the export date both ways, and keeps the chosen items in itemsToExport
 * and partialExportFlag.
 */
namespace Belnelia.Enterprise.BPC_BulkLoader
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Belnelia.BPC.Windows.Controls;
    using Belnelia.Enterprise.CommonDialogs;
    using Belnelia.Enterprise.Repository;
    using Belnelia.Enterprise.Workspace;

    /// <summary>
    /// The ExportWizard class.
    /// </summary>
    public class ExportWizard : Form
    {
        /// <summary>
        /// Full path that the user last agreed to have created. It stays null until the first Yes
        /// in the create prompt, and the Next handler skips that prompt while the name is
        /// unchanged.
        /// </summary>
        private string lastVerifiedFileName = null;
        /// <summary>
        /// Set only by the constructor that takes ControlServices. partialExport_Click writes its
        /// ActiveDate and then reads it back.
        /// </summary>
        private ControlServices controlServices;

        // If partial export is included, user specified item list here
        private List<IRepositoryItem> itemsToExport = null;
        /// <summary>
        /// Copied from the PartialExport dialog's ExportFlag after each run. When true, the summary
        /// gains a "Partial Export: Yes" line and the next run of the dialog is prefilled with
        /// itemsToExport.
        /// </summary>
        private bool partialExportFlag = false;

        /// <summary>
        /// The installed Excel version, checked on each machine before completing the export from console.exe
        /// </summary>
        public int excelVersion;

        /// <summary>
        /// Owns toolTip1, which InitializeComponent registers with it, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Pages are added in the order welcome, select file, export options, summary.
        /// advancedWizard1_Next identifies pages by looking up their index in WizardPages.
        /// </summary>
        private AdvancedWizard advancedWizard1;
        private WizardPage wizardPageWelcome;
        private System.Windows.Forms.Label label3;
        private WizardPage wizardPageSelectFile;
        private System.Windows.Forms.Label label4;
        private WizardPage wizardPageExportOptions;
        private CheckBox checkBoxValidateWorkspace;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// This picker supplies only the year, month and day. timeTimePickerExportDateTime supplies
        /// only the hour and minute.
        /// </summary>
        private DateTimePicker dateTimePickerExportDateTime;
        private Button buttonBrowse;
        private TextBox textBoxFilename;
        private WizardPage wizardPageSummary;
        private RichTextBox richTextBoxSummary;
        private CheckBox checkBoxOpenAfterExport;
        /// <summary>
        /// OverwritePrompt is false, so choosing an existing file raises no prompt. The Browse loop
        /// checks separately for a read-only file.
        /// </summary>
        private SaveFileDialog saveFileDialog1;
        private ToolTip toolTip1;
        private DateTimePicker timeTimePickerExportDateTime;
        private RichTextBox richTextBoxNotes;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button partialExport;
        /// <summary>
        /// InitializeComponent makes this check box invisible, so the user cannot tick it.
        /// ExcludeAuditInfo returns whatever Checked state it has.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxExcludeAuditInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportWizard"/> class.
        /// </summary>
        public ExportWizard()
        {
            // InitializeComponent must run first because it creates saveFileDialog1.
            this.InitializeComponent();
            this.saveFileDialog1.InitialDirectory = ConfigurationBase.LastFolderForUser;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportWizard"/> class.
        /// </summary>
        public ExportWizard(ControlServices ControlServices)
        {
            this.InitializeComponent();
            this.saveFileDialog1.InitialDirectory = ConfigurationBase.LastFolderForUser;
            // Without this constructor, controlServices stays null.
            this.controlServices = ControlServices;
        }

        /// <summary>
        /// Gets the file name entered by the user.
        /// </summary>
        /// <value>String file name.</value>
        public string FileName
        {
            // Returns the raw text. Once Next leaves the file page, this text has been replaced by
            // the full path, with ".xml" appended if no extension was given.
            get { return textBoxFilename.Text; }
        }

        public List<IRepositoryItem> ItemsToExport
        {
            get
            {
                // Null until the partial export dialog has run. After that it is the dialog's
                // ItemsToExport list.
                return itemsToExport;
            }
        }

        public bool PartialExportFlag
        {
            get
            {
                return partialExportFlag;
            }
        }

        /// <summary>
        /// Gets the notes and comments entered by the user.
        /// </summary>
        /// <value>Notes string.</value>
        public string NotesAndComments
        {
            get { return richTextBoxNotes.Text; }
        }

        /// <summary>
        /// Gets or sets the desired ExportDateTime.
        /// </summary>
        /// <value>DateTime of the date to export.</value>
        public DateTime ExportDateTime
        {
            get
            {
                // Takes the date from one picker and the time from the other, with seconds forced
                // to zero. For example, a time picker showing 14:30:59 yields 14:30:00.
                DateTime exportDateTime = new DateTime(
                    dateTimePickerExportDateTime.Value.Year,
                    dateTimePickerExportDateTime.Value.Month,
                    dateTimePickerExportDateTime.Value.Day,
                    timeTimePickerExportDateTime.Value.Hour,
                    timeTimePickerExportDateTime.Value.Minute,
                    0);

                // The constructed value has no DateTimeKind, so ToUniversalTime treats it as local
                // time and shifts it by the machine's UTC offset.
                return exportDateTime.ToUniversalTime();
            }
            set
            {
                // Converts to local time and gives the same value to both pickers, each of which
                // shows only its own part. Reading the value back returns it in UTC with the
                // seconds dropped.
                dateTimePickerExportDateTime.Value = timeTimePickerExportDateTime.Value = value.ToLocalTime();
            }
        }

        /// <summary>
        /// Gets or sets the validate workspace checkbox.
        /// </summary>
        /// <value>if true, validate workspace before exporting.</value>
        public bool ValidateWorkspace
        {
            // The caller can preset this before showing the wizard.
            get { return checkBoxValidateWorkspace.Checked; }
            set { checkBoxValidateWorkspace.Checked = value; }
        }

        /// <summary>
        /// Gets the desired Open file after export
        /// </summary>
        /// <value>if true, open the file after export.</value>
        public bool OpenAfterExport
        {
            get { return checkBoxOpenAfterExport.Checked; }
        }

        /// <summary>
        /// Gets whether export should exclude created and modified info.
        /// </summary>
        /// <value>if true, exclude created and modified info from the export.</value>
        public bool ExcludeAuditInfo
        {
            get { return checkBoxExcludeAuditInfo.Checked; }
        }

        #region Wizard button handler methods

        /// <summary>
        /// Prevents the user from entering incorrect information in this wizard.
        /// </summary>
        /// <param name="sender">Necessary</param>
        /// <param name="e">Necessay</param>
        /// <remarks>This code is called only if the user uses the Browse button.  If the
        /// user enters a file name manually, the code in the Next button must perform validation.</remarks>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // The name runs opposite to its use. The loop repeats while this is true and sets it
            // to false once an acceptable file is chosen, which ends the loop.
            bool fileIsValid = true;

            while (fileIsValid)
            {
                // Cancelling the dialog, or getting an empty name, ends the loop and leaves the
                // text box unchanged.
                if ((saveFileDialog1.ShowDialog(this) != DialogResult.OK) ||
                    (string.IsNullOrEmpty(saveFileDialog1.FileName) == true))
                {
                    break;
                }

                // BulkloadFileInfo classifies the chosen path. Only a file that does not exist or
                // is not read-only is accepted.
                BulkloadFileInfo fileInfo = new BulkloadFileInfo(saveFileDialog1.FileName);

                // If file is new to us
                if (fileInfo.Status == BulkloadFileStatus.DoesNotExist)
                {
                    fileIsValid = false;
                }
                else
                {
                    // For a read-only file, a warning is shown and fileIsValid stays true, so the
                    // loop reopens the save dialog.
                    if (fileInfo.Status == BulkloadFileStatus.ReadOnly)
                    {
                        MessageBox.Show(
                            $"{fileInfo.Name}\r\n" +
                            "This file is set to read-only. \r\nTry again with a different file name.",
                            "Specify Export File Name",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                        );
                    }
                    else
                    {
                        fileIsValid = false;
                    }
                }

                // If a valid file, save it for the next open
                if (!fileIsValid)
                {
                    // Remembers the folder. Both constructors use it as the save dialog's
                    // InitialDirectory the next time the wizard is created.
                    ConfigurationBase.LastFolderForUser = Path.GetDirectoryName(fileInfo.FullFileName);
                    textBoxFilename.Text = fileInfo.FullFileName;
                }
            }
        }

        #endregion

        #region Wizard control event handlers

        /// <summary>
        /// Advanced wizard was cancelled.
        /// </summary>
        /// <param name="sender">send</param>
        /// <param name="e">args</param>
        private void advancedWizard1_Cancel(object sender, EventArgs e)
        {
            // The caller can tell a cancel from a finish by this result.
            DialogResult = DialogResult.Cancel;

            this.Close();
        }

        /// <summary>
        /// Advanced wizard was finished.
        /// </summary>
        /// <param name="sender">send</param>
        /// <param name="e">args</param>
        private void advancedWizard1_Finish(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            this.Close();
        }

        /// <summary>
        /// Specify validation checks to control transition from one wizard page to another.
        /// </summary>
        /// <param name="sender">Necessary</param>
        /// <param name="e">Necessary</param>
        private void advancedWizard1_Next(object sender, WizardEventArgs e)
        {
            // If the welcome page is showing, place focus on the file name controls
            if (e.CurrentTabIndex == this.advancedWizard1.WizardPages.IndexOf(this.wizardPageWelcome))
            {
                // Moving focus into the text box means the text box's Validating event fires when
                // focus leaves it.
                this.textBoxFilename.Focus(); // Needed to cause Validating event to fire as Tab key moves focus
            }
            else if (e.CurrentTabIndex == this.advancedWizard1.WizardPages.IndexOf(this.wizardPageSelectFile))
            {
                // A name that is only whitespace counts as empty and keeps the user on the page.
                if (string.IsNullOrEmpty(textBoxFilename.Text.Trim()))
                {
                    MessageBox.Show(this, "No filename was specified.", "Validation Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.AllowPageChange = false;
                }
                else
                {
                    string filename;
                    try
                    {
                        // GetFullPath resolves a relative name against the current directory. It
                        // throws for names with bad characters or format, which the catch below
                        // handles.
                        filename = Path.GetFullPath(textBoxFilename.Text.Trim());
                    }
                    catch (Exception ex)
                    {
                        // A name that is not a valid path keeps the user on this page, as typed.
                        MessageBox.Show(this, "The file name \"" + textBoxFilename.Text.Trim() + "\" is not valid.  " + ex.Message,
                            "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.AllowPageChange = false;
                        // Returning here skips the write-back at the end, so the text box keeps
                        // what the user typed.
                        return;
                    }

                    // Check the filename
                    if (!System.IO.Directory.Exists(Path.GetDirectoryName(filename)))
                    {
                        MessageBox.Show(this, "The path \"" + Path.GetDirectoryName(filename) + "\" does not exist.",
                            "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.AllowPageChange = false;
                    }
                    else
                    {
                        // The extension includes the leading dot and is lowercased, so ".XLSM" is
                        // treated as ".xlsm".
                        string extension = Path.GetExtension(filename).ToLower();

                        // A name with no extension becomes XML and skips every Excel and template
                        // check. For example, "C:\out\data" becomes "C:\out\data.xml".
                        if (string.IsNullOrEmpty(extension))
                        {
                            // user has not entered any extension, add these as default.
                            filename = filename.Trim() + ".xml";
                        }
                        else
                        {
                            // .xlsm or .xls is acceptable, but if the user enters something else like .txt etc, show a message box and do not proceed.
                            if (extension != ".xls" && extension != ".xlsm" && extension != ".xml")
                            {
                                // Any extension other than .xls, .xlsm or .xml is refused.
                                MessageBox.Show(
                                    this,
                                    $"The specified export file extension {extension} is not accepted, please use either .xml or .xlsm or .xls.",
                                    "Bulkload export file extension not supported.",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning
                                );
                                e.AllowPageChange = false;

                            }
                            else if ((extension == ".xls" || extension == ".xlsm"))
                            {
                                // Zero is the field's default value and is treated as "Excel not
                                // installed", so both Excel extensions are refused unless the
                                // caller set a version.
                                if (excelVersion == 0)
                                {
                                    MessageBox.Show(
                                        this,
                                        $"Microsoft Excel is not installed on this computer. You can export to an XML file by specifying .xml extension.",
                                        "Microsoft Excel is not installed",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning
                                    );
                                    e.AllowPageChange = false;
                                }
                                else if ((extension == ".xls" && excelVersion >= 12))
                                {
                                    // With version 12 or higher only .xlsm passes, and below 12
                                    // only .xls passes. Each Excel extension is therefore accepted
                                    // on one side of that cut-off only.
                                    MessageBox.Show(
                                        this,
                                        $"Export file name with extension {extension} cannot be used since it requires earlier than 2007 version of Excel. " +
                                        "Please use '.xlsm' extension if Excel 2007 or later is installed on this machine. ",
                                        "Excel file extension not supported",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning
                                     );
                                    e.AllowPageChange = false;
                                }
                                else if ((extension == ".xlsm" && excelVersion < 12))
                                {
                                    MessageBox.Show(
                                        this,
                                        $"Export file name extension {extension} requires Excel 2007 or later. Please use '.xls' extension if earlier version of Excel is installed on this computer.",
                                        "Excel file extension not supported",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning
                                    );
                                    e.AllowPageChange = false;
                                }
                                else
                                {
                                    // This branch is reached only for the accepted pairs, .xls
                                    // below 12 and .xlsm at 12 or higher, so one of the two
                                    // assignments below always runs. An empty or null result means
                                    // the matching template is not available.
                                    string tempFileName = null;

                                    if ((extension == ".xls") && (excelVersion < 12))
                                    {
                                        tempFileName = BulkloadForm.BulkloadTemplateFileEmpty;
                                    }
                                    else if ((extension == ".xlsm") && (excelVersion >= 12))
                                    {
                                        tempFileName = BulkloadForm.BulkloadTemplateFile2013Empty;
                                    }

                                    if (string.IsNullOrEmpty(tempFileName))
                                    {
                                        MessageBox.Show(
                                            this,
                                            $"mMDM could not find the Bulk Load template file named \"BPC_BulkLoadTemplate{extension}\". " +
                                            "mMDM requires the template file to create the new file name that you specified, and without it, mMDM cannot continue the export operation.",
                                            "Missing Template File",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning
                                        );
                                        e.AllowPageChange = false;
                                    }
                                    else
                                    {
                                        // if the file does not exist, show a message box asking user if he is OK with workbook being created.
                                        if (!File.Exists(filename))
                                        {
                                            // The prompt appears only for a name that differs from
                                            // the last one the user agreed to. Its default button
                                            // is No.
                                            if ((lastVerifiedFileName == null) || (filename != lastVerifiedFileName))
                                            {
                                                if (MessageBox.Show(
                                                    this,
                                                    "The specified Bulk Load Excel filename does not exist.\n" +
                                                    "Do you want Bulk Load to create this file?  If not, you must specify an existing Excel file.",
                                                    "Confirm Excel File Creation",
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question,
                                                    MessageBoxDefaultButton.Button2
                                                ) == DialogResult.No)
                                                {
                                                    // Answering No leaves lastVerifiedFileName
                                                    // unchanged, so the same name prompts again on the
                                                    // next Next.
                                                    e.AllowPageChange = false;
                                                }
                                                else
                                                {
                                                    // For the next call to advancedWizard1_Next
                                                    lastVerifiedFileName = filename;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // This runs even when a later check refused the page change, so the user sees
                    // the full path and any added ".xml".
                    textBoxFilename.Text = filename;
                }
            }

            // If the Summary page is about to be shown, update the summary information
            else if (e.NewTabIndex == this.advancedWizard1.WizardPages.IndexOf(this.wizardPageSummary))
            {
                // Built from the pickers in local time rather than from ExportDateTime, which
                // returns UTC. The summary therefore shows the time as the user entered it,
                // formatted with the current culture's "G" pattern.
                DateTime exportDateTime = new DateTime(
                    dateTimePickerExportDateTime.Value.Year,
                    dateTimePickerExportDateTime.Value.Month,
                    dateTimePickerExportDateTime.Value.Day,
                    timeTimePickerExportDateTime.Value.Hour,
                    timeTimePickerExportDateTime.Value.Minute,
                    0);

                // The notes text and the audit-info option do not appear in the summary.
                string summaryText = "The following settings will be used when exporting:\n\n";
                if (partialExportFlag == true)
                {
                    summaryText += "    Partial Export: Yes\n";
                }
                summaryText += "    Export file: " + FileName + "\n";
                summaryText += "    Export date/time: " + exportDateTime.ToString("G") + "\n";
                summaryText += "    Validate before: " + (ValidateWorkspace == true ? "Yes" : "No") + "\n";
                summaryText += "    Keep file open: " + (OpenAfterExport == true ? "Yes" : "No") + "\n";

                richTextBoxSummary.Text = summaryText;
            }
        }

        #endregion

        /// <summary>
        /// Make sure that the user entered a valid file name.
        /// </summary>
        /// <param name="sender">Necessary</param>
        /// <param name="e">Necessary</param>
        private void textBoxFilename_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An empty box passes here. The Next handler is what refuses an empty name.
            if (!string.IsNullOrEmpty(textBoxFilename.Text.Trim()))
            {
                string filename;
                try
                {
                    filename = Path.GetFullPath(textBoxFilename.Text.Trim());
                }
                catch (Exception ex)
                {
                    // A name that is not a valid path is refused like a missing folder.
                    e.Cancel = true;
                    MessageBox.Show(this, "The file name \"" + textBoxFilename.Text.Trim() + "\" is not valid.  " + ex.Message,
                        "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Setting e.Cancel keeps focus in the text box, so the user cannot leave the box
                // until the folder exists.
                if (!Directory.Exists(Path.GetDirectoryName(filename)))
                {
                    e.Cancel = true;
                    MessageBox.Show(this, "The path \"" + Path.GetDirectoryName(filename) + "\" does not exist.",
                        "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // If user does not specify extension then check for validity of the template files
                bool checkOk = true;
                string extension = "";

                // Which template must exist depends on fileInfo.Is2013Workbook; an XML file needs
                // none. Cancelling keeps focus in the box, so the user cannot tab away until that
                // template is available.
                BulkloadFileInfo fileInfo = new BulkloadFileInfo(filename);

                // The .xlsm-style workbook is tested first. The second branch covers only non-2013
                // workbooks, and any other file type passes with no template check.
                if (fileInfo.Is2013Workbook && BulkloadForm.BulkloadTemplateFile2013Empty == null)
                {
                    checkOk = false;
                    extension = "xlsm";
                }
                else if (fileInfo.Type == BulkloadFileType.Workbook && (fileInfo.Is2013Workbook == false) && BulkloadForm.BulkloadTemplateFileEmpty == null)
                {
                    checkOk = false;
                    extension = "xls";
                }

                if (checkOk)
                {
                    // Replaces the typed text with the resolved full path.
                    textBoxFilename.Text = filename + extension;
                }
                else
                {
                    // Cancelling keeps focus in the box until the name changes or the required
                    // template becomes available.
                    e.Cancel = true;
                    MessageBox.Show(this, $"Cannot use file with '{extension}' extension because the mMDM Bulk Load template file cannot be found. " +
                        $"Could not find the file named BPC_BulkLoadTemplate.{extension}.",
                        "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }


        /// <summary>
        /// Passes the wizard's current export date to the shared services, runs the partial export
        /// dialog, and stores its item list and flag. It then copies the services' date back into
        /// the pickers.
        /// </summary>
        private void partialExport_Click(object sender, EventArgs e)
        {
            // Update control services if export window reset date.
            this.controlServices.ActiveDate = ExportDateTime;

            // The dialog gets the same controlServices, so it sees the ActiveDate that was just
            // set.
            PartialExport dlg = new PartialExport(this.controlServices);

            // Prefills the dialog only when the previous run was flagged and returned at least one
            // item.
            if (partialExportFlag == true && (itemsToExport != null && itemsToExport.Count > 0))
            {
                dlg.AddItemsToExport(itemsToExport.ToArray(), true);
            }

            // The dialog result is ignored. Items and flag are copied however the dialog was
            // closed.
            dlg.ShowDialog(this);
            itemsToExport = dlg.ItemsToExport;
            partialExportFlag = dlg.ExportFlag;
            // Disposed only after its ItemsToExport and ExportFlag have been read.
            dlg.Dispose();

            // Update ExportDateTime of Export wizard from control services as date may be changed if Partial export dialog is cancelled.
            ExportDateTime = this.controlServices.ActiveDate;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from the finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportWizard));
            advancedWizard1 = new AdvancedWizard();
            wizardPageExportOptions = new WizardPage();
            checkBoxExcludeAuditInfo = new CheckBox();
            partialExport = new Button();
            timeTimePickerExportDateTime = new DateTimePicker();
            richTextBoxNotes = new RichTextBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            dateTimePickerExportDateTime = new DateTimePicker();
            checkBoxValidateWorkspace = new CheckBox();
            label5 = new System.Windows.Forms.Label();
            wizardPageSelectFile = new WizardPage();
            buttonBrowse = new Button();
            checkBoxOpenAfterExport = new CheckBox();
            textBoxFilename = new TextBox();
            label4 = new System.Windows.Forms.Label();
            wizardPageWelcome = new WizardPage();
            label3 = new System.Windows.Forms.Label();
            wizardPageSummary = new WizardPage();
            richTextBoxSummary = new RichTextBox();
            saveFileDialog1 = new SaveFileDialog();
            toolTip1 = new ToolTip(components);
            advancedWizard1.SuspendLayout();
            wizardPageExportOptions.SuspendLayout();
            wizardPageSelectFile.SuspendLayout();
            wizardPageWelcome.SuspendLayout();
            wizardPageSummary.SuspendLayout();
            SuspendLayout();
            // 
            // advancedWizard1
            // 
            advancedWizard1.BackButtonEnabled = true;
            advancedWizard1.BackButtonText = "< Back";
            advancedWizard1.ButtonLayout = ButtonLayoutKind.Standard;
            advancedWizard1.CancelButtonText = "&Cancel";
            advancedWizard1.Controls.Add(wizardPageExportOptions);
            advancedWizard1.Controls.Add(wizardPageSelectFile);
            advancedWizard1.Controls.Add(wizardPageWelcome);
            advancedWizard1.Controls.Add(wizardPageSummary);
            advancedWizard1.CurrentPageIsFinishPage = false;
            advancedWizard1.Dock = DockStyle.Fill;
            advancedWizard1.FinishButton = false;
            advancedWizard1.FinishButtonEnabled = true;
            advancedWizard1.FinishButtonText = "&Finish";
            advancedWizard1.FlatStyle = FlatStyle.Standard;
            advancedWizard1.HelpButton = false;
            advancedWizard1.HelpButtonText = "&Help";
            advancedWizard1.Location = new System.Drawing.Point(0, 0);
            advancedWizard1.Name = "advancedWizard1";
            advancedWizard1.NextButtonEnabled = true;
            advancedWizard1.NextButtonText = "Next >";
            advancedWizard1.ProcessKeys = true;
            advancedWizard1.Size = new Size(594, 398);
            advancedWizard1.TabIndex = 1;
            advancedWizard1.WizardPages.Add(wizardPageWelcome);
            advancedWizard1.WizardPages.Add(wizardPageSelectFile);
            advancedWizard1.WizardPages.Add(wizardPageExportOptions);
            advancedWizard1.WizardPages.Add(wizardPageSummary);
            advancedWizard1.Cancel += new EventHandler(advancedWizard1_Cancel);
            advancedWizard1.Next += new WizardEventHandler(advancedWizard1_Next);
            advancedWizard1.Finish += new EventHandler(advancedWizard1_Finish);
            // 
            // wizardPageExportOptions
            // 
            wizardPageExportOptions.BorderStyle = BorderStyle.Fixed3D;
            wizardPageExportOptions.Controls.Add(checkBoxExcludeAuditInfo);
            wizardPageExportOptions.Controls.Add(partialExport);
            wizardPageExportOptions.Controls.Add(timeTimePickerExportDateTime);
            wizardPageExportOptions.Controls.Add(richTextBoxNotes);
            wizardPageExportOptions.Controls.Add(label1);
            wizardPageExportOptions.Controls.Add(label2);
            wizardPageExportOptions.Controls.Add(dateTimePickerExportDateTime);
            wizardPageExportOptions.Controls.Add(checkBoxValidateWorkspace);
            wizardPageExportOptions.Controls.Add(label5);
            wizardPageExportOptions.Dock = DockStyle.Fill;
            wizardPageExportOptions.Header = true;
            wizardPageExportOptions.HeaderBackgroundColor = Color.White;
            wizardPageExportOptions.HeaderFont = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            wizardPageExportOptions.HeaderImage = (Image)resources.GetObject("wizardPageExportOptions.HeaderImage");
            wizardPageExportOptions.HeaderImageVisible = true;
            wizardPageExportOptions.HeaderTitle = "Specify Export Options";
            wizardPageExportOptions.Location = new System.Drawing.Point(0, 0);
            wizardPageExportOptions.Name = "wizardPageExportOptions";
            wizardPageExportOptions.PreviousPage = 0;
            wizardPageExportOptions.Size = new Size(594, 358);
            wizardPageExportOptions.SubTitle = "Specify the export date and validation options.";
            wizardPageExportOptions.SubTitleFont = new Font("Tahoma", 8F);
            wizardPageExportOptions.TabIndex = 4;
            wizardPageExportOptions.TabStops = new string[] {
        "dateTimePickerExportDateTime",
        "checkBoxValidateWorkspace"};
            // 
            // checkBoxExcludeAuditInfo
            // 
            checkBoxExcludeAuditInfo.Location = new System.Drawing.Point(32, 328);
            checkBoxExcludeAuditInfo.Name = "checkBoxExcludeAuditInfo";
            checkBoxExcludeAuditInfo.Size = new Size(240, 28);
            checkBoxExcludeAuditInfo.TabIndex = 5;
            checkBoxExcludeAuditInfo.Tag = "";
            checkBoxExcludeAuditInfo.Text = "Exclude audit information";
            toolTip1.SetToolTip(checkBoxExcludeAuditInfo, "Indicates that Bulk Load should validate the workspace before exporting.");
            checkBoxExcludeAuditInfo.Visible = false;
            // 
            // partialExport
            // 
            partialExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            partialExport.AutoSize = true;
            partialExport.Location = new System.Drawing.Point(487, 314);
            partialExport.Name = "partialExport";
            partialExport.Size = new Size(88, 23);
            partialExport.TabIndex = 4;
            partialExport.Text = "Partial Export...";
            partialExport.UseVisualStyleBackColor = true;
            partialExport.Click += new EventHandler(partialExport_Click);
            // 
            // timeTimePickerExportDateTime
            // 
            timeTimePickerExportDateTime.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            timeTimePickerExportDateTime.Format = DateTimePickerFormat.Time;
            timeTimePickerExportDateTime.Location = new System.Drawing.Point(287, 104);
            timeTimePickerExportDateTime.Margin = new Padding(2);
            timeTimePickerExportDateTime.Name = "timeTimePickerExportDateTime";
            timeTimePickerExportDateTime.ShowUpDown = true;
            timeTimePickerExportDateTime.Size = new Size(116, 20);
            timeTimePickerExportDateTime.TabIndex = 2;
            // 
            // richTextBoxNotes
            // 
            richTextBoxNotes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            richTextBoxNotes.Location = new System.Drawing.Point(32, 158);
            richTextBoxNotes.Name = "richTextBoxNotes";
            richTextBoxNotes.Size = new Size(527, 114);
            richTextBoxNotes.TabIndex = 1;
            richTextBoxNotes.Text = "";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(29, 84);
            label1.Name = "label1";
            label1.Size = new Size(156, 13);
            label1.TabIndex = 0;
            label1.Text = "&Date and time of data to export:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(29, 142);
            label2.Name = "label2";
            label2.Size = new Size(82, 13);
            label2.TabIndex = 0;
            label2.Text = "File Description:";
            // 
            // dateTimePickerExportDateTime
            // 
            dateTimePickerExportDateTime.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dateTimePickerExportDateTime.CustomFormat = "";
            dateTimePickerExportDateTime.Location = new System.Drawing.Point(32, 104);
            dateTimePickerExportDateTime.MinimumSize = new Size(177, 4);
            dateTimePickerExportDateTime.Name = "dateTimePickerExportDateTime";
            dateTimePickerExportDateTime.Size = new Size(250, 20);
            dateTimePickerExportDateTime.TabIndex = 1;
            dateTimePickerExportDateTime.Tag = "";
            toolTip1.SetToolTip(dateTimePickerExportDateTime, "Specify the date/time to filter exported data.  Only items having a timeslice at that time will be inclued in the export.");
            // 
            // checkBoxValidateWorkspace
            // 
            checkBoxValidateWorkspace.Location = new System.Drawing.Point(32, 300);
            checkBoxValidateWorkspace.Name = "checkBoxValidateWorkspace";
            checkBoxValidateWorkspace.Size = new Size(240, 28);
            checkBoxValidateWorkspace.TabIndex = 3;
            checkBoxValidateWorkspace.Tag = "";
            checkBoxValidateWorkspace.Text = "Validate workspace before export";
            toolTip1.SetToolTip(checkBoxValidateWorkspace, "Indicates that Bulk Load should validate the workspace before exporting.");
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(38, 275);
            label5.Name = "label5";
            label5.Size = new Size(387, 13);
            label5.TabIndex = 2;
            label5.Text = "Note: Use this to add notes or comments that will be saved with the exported file.";
            // 
            // wizardPageSelectFile
            // 
            wizardPageSelectFile.BorderStyle = BorderStyle.Fixed3D;
            wizardPageSelectFile.Controls.Add(buttonBrowse);
            wizardPageSelectFile.Controls.Add(checkBoxOpenAfterExport);
            wizardPageSelectFile.Controls.Add(textBoxFilename);
            wizardPageSelectFile.Controls.Add(label4);
            wizardPageSelectFile.Dock = DockStyle.Fill;
            wizardPageSelectFile.Header = true;
            wizardPageSelectFile.HeaderBackgroundColor = Color.White;
            wizardPageSelectFile.HeaderFont = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            wizardPageSelectFile.HeaderImage = (Image)resources.GetObject("wizardPageSelectFile.HeaderImage");
            wizardPageSelectFile.HeaderImageVisible = true;
            wizardPageSelectFile.HeaderTitle = "Specify Target File Name";
            wizardPageSelectFile.Location = new System.Drawing.Point(0, 0);
            wizardPageSelectFile.Name = "wizardPageSelectFile";
            wizardPageSelectFile.PreviousPage = 0;
            wizardPageSelectFile.Size = new Size(594, 358);
            wizardPageSelectFile.SubTitle = "Specify the file name into which the mMDM data will be exported.";
            wizardPageSelectFile.SubTitleFont = new Font("Tahoma", 8F);
            wizardPageSelectFile.TabIndex = 2;
            wizardPageSelectFile.TabStops = new string[] {
        "textBoxFilename",
        "buttonBrowse",
        "checkBoxOpenAfterExport"};
            // 
            // buttonBrowse
            // 
            buttonBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonBrowse.Location = new System.Drawing.Point(487, 109);
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Size = new Size(87, 27);
            buttonBrowse.TabIndex = 1;
            buttonBrowse.Tag = "";
            buttonBrowse.Text = "&Browse...";
            toolTip1.SetToolTip(buttonBrowse, "Press to show a file browser from which to choose or specify a file name.");
            buttonBrowse.UseVisualStyleBackColor = true;
            buttonBrowse.Click += new EventHandler(buttonBrowse_Click);
            // 
            // checkBoxOpenAfterExport
            // 
            checkBoxOpenAfterExport.AutoSize = true;
            checkBoxOpenAfterExport.Location = new System.Drawing.Point(17, 152);
            checkBoxOpenAfterExport.Name = "checkBoxOpenAfterExport";
            checkBoxOpenAfterExport.Size = new Size(189, 17);
            checkBoxOpenAfterExport.TabIndex = 2;
            checkBoxOpenAfterExport.Tag = "";
            checkBoxOpenAfterExport.Text = "&Open file after export is completed.";
            toolTip1.SetToolTip(checkBoxOpenAfterExport, "Indicates that the specified file should be opened by Bulk Load after the export process completes.");
            checkBoxOpenAfterExport.UseVisualStyleBackColor = true;
            // 
            // textBoxFilename
            // 
            textBoxFilename.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxFilename.Location = new System.Drawing.Point(17, 112);
            textBoxFilename.Name = "textBoxFilename";
            textBoxFilename.Size = new Size(464, 20);
            textBoxFilename.TabIndex = 3;
            textBoxFilename.Tag = "";
            toolTip1.SetToolTip(textBoxFilename, "Specify either an XML (.xml) or Excel workbook (.xls or .xlsm) file name.");
            textBoxFilename.Validating += new System.ComponentModel.CancelEventHandler(textBoxFilename_Validating);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(14, 91);
            label4.Name = "label4";
            label4.Size = new Size(55, 13);
            label4.TabIndex = 0;
            label4.Text = "&File name:";
            // 
            // wizardPageWelcome
            // 
            wizardPageWelcome.BorderStyle = BorderStyle.Fixed3D;
            wizardPageWelcome.Controls.Add(label3);
            wizardPageWelcome.Dock = DockStyle.Fill;
            wizardPageWelcome.Header = true;
            wizardPageWelcome.HeaderBackgroundColor = Color.White;
            wizardPageWelcome.HeaderFont = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            wizardPageWelcome.HeaderImage = (Image)resources.GetObject("wizardPageWelcome.HeaderImage");
            wizardPageWelcome.HeaderImageVisible = true;
            wizardPageWelcome.HeaderTitle = "Bulk Load Export Wizard";
            wizardPageWelcome.Location = new System.Drawing.Point(0, 0);
            wizardPageWelcome.Name = "wizardPageWelcome";
            wizardPageWelcome.PreviousPage = 0;
            wizardPageWelcome.Size = new Size(594, 358);
            wizardPageWelcome.SubTitle = "Welcome to te Bulk Load Export Wizard";
            wizardPageWelcome.SubTitleFont = new Font("Tahoma", 8F);
            wizardPageWelcome.TabIndex = 0;
            wizardPageWelcome.TabStops = new string[0];
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label3.Location = new System.Drawing.Point(29, 108);
            label3.Name = "label3";
            label3.Size = new Size(530, 74);
            label3.TabIndex = 0;
            label3.Text = "Welcome to the Bulk Load export wizard.  This wizard will guide you through the steps of exporting data " +
                "from the current mMDM workspace into either an Excel or XML file.";
            // 
            // wizardPageSummary
            // 
            wizardPageSummary.BorderStyle = BorderStyle.Fixed3D;
            wizardPageSummary.Controls.Add(richTextBoxSummary);
            wizardPageSummary.Dock = DockStyle.Fill;
            wizardPageSummary.Header = true;
            wizardPageSummary.HeaderBackgroundColor = Color.White;
            wizardPageSummary.HeaderFont = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            wizardPageSummary.HeaderImage = (Image)resources.GetObject("wizardPageSummary.HeaderImage");
            wizardPageSummary.HeaderImageVisible = true;
            wizardPageSummary.HeaderTitle = "Wizard Summary";
            wizardPageSummary.Location = new System.Drawing.Point(0, 0);
            wizardPageSummary.Name = "wizardPageSummary";
            wizardPageSummary.PreviousPage = 0;
            wizardPageSummary.Size = new Size(594, 358);
            wizardPageSummary.SubTitle = "This page summarizes the actions that will be performed.";
            wizardPageSummary.SubTitleFont = new Font("Tahoma", 8F);
            wizardPageSummary.TabIndex = 5;
            wizardPageSummary.TabStops = new string[0];
            // 
            // richTextBoxSummary
            // 
            richTextBoxSummary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            richTextBoxSummary.Location = new System.Drawing.Point(17, 91);
            richTextBoxSummary.Name = "richTextBoxSummary";
            richTextBoxSummary.ReadOnly = true;
            richTextBoxSummary.Size = new Size(553, 250);
            richTextBoxSummary.TabIndex = 1;
            richTextBoxSummary.Text = "";
            // 
            // saveFileDialog1
            // 
            saveFileDialog1.DefaultExt = "xml";
            saveFileDialog1.Filter = resources.GetString("saveFileDialog1.Filter");
            saveFileDialog1.OverwritePrompt = false;
            saveFileDialog1.ShowHelp = true;
            saveFileDialog1.Title = "Specify Export File Name";
            // 
            // ExportWizard
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(594, 398);
            Controls.Add(advancedWizard1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "ExportWizard";
            Text = "Bulk Load Export Wizard";
            advancedWizard1.ResumeLayout(false);
            wizardPageExportOptions.ResumeLayout(false);
            wizardPageExportOptions.PerformLayout();
            wizardPageSelectFile.ResumeLayout(false);
            wizardPageSelectFile.PerformLayout();
            wizardPageWelcome.ResumeLayout(false);
            wizardPageSummary.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion
    }
}
