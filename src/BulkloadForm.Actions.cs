/*
 * Runs the export action of the bulk load window and keeps its menus, toolbar buttons, context
 * menus, status boxes, progress bars and icons in step with the current activity and the open
 * workspace. CheckControls is the refresh entry point. It recounts the loaded files in
 * fileStatistics, runs CheckMenus for the idle enable states, and then runs CheckControlsBusy plus
 * one per-activity method, or CheckControlsIdle when nothing is running. The pieces share state
 * through CurrentActivity, bulkloadFileNames, fileStatistics, IsWorkspaceOpen, CommitNeeded,
 * workOffline and optionUseColors. Opening a workspace goes from the click handler through
 * GetWorkspaceToOpen, which may show the connection dialog, to WorkspaceOpen.
 */
namespace Belnelia.Enterprise.BPC_BulkLoader
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using Belnelia.BPC.Windows.Controls;
    using Belnelia.Enterprise.BPC_BulkLoader.Properties;

    public partial class BulkloadForm : System.Windows.Forms.Form
    {
        #region Action Methods


        /// <summary>
        /// Shows the export wizard and, on OK, turns the chosen path into a registered bulkload
        /// file, exports the workspace into it, and then either views the file or closes it again.
        /// For a workbook that does not exist yet, it first creates the file from a template and
        /// marks it as new.
        /// </summary>
        private void LaunchWizard_Export()
        {
            // The wizard gets the form's control services, the Excel version reported by
            // GetExcelVersion and the current active date as its starting export date; the date
            // the user leaves in the wizard is the one read back for the export.
            ExportWizard wizard = new ExportWizard(ControlServices);
            wizard.excelVersion = GetExcelVersion();
            wizard.ExportDateTime = this.activeDate;
            wizard.StartPosition = FormStartPosition.CenterParent;
            // Records whether this call created the workbook; both CheckFileUse and BulkloadExport
            // receive it.
            bool bNewFile = false;

            // Any result other than OK returns at once, before CurrentActivity is touched, so
            // nothing needs restoring on cancel.
            DialogResult dlgresult = wizard.ShowDialog(this);
            if (dlgresult == DialogResult.OK)
            {
                // The activity is set inside the try so the finally block returns it to Idle even
                // when a file copy or the export throws.
                try
                {
                    this.CurrentActivity = BulkloadActivity.FileExport;

                    // The path chosen in the wizard decides the file type, and the type decides
                    // which branch below runs.
                    BulkloadFileInfo fileInfo = new BulkloadFileInfo(wizard.FileName);
                    // Only a workbook goes through template creation, the in-use check and
                    // registration. An XML file skips all of that and goes straight to export.
                    if (fileInfo.Type == BulkloadFileType.Workbook)
                    {
                        // dlgresult is reused from here on as a go/no-go flag: Yes means continue,
                        // and only the in-use check below can turn it to No.
                        dlgresult = DialogResult.Yes;

                        // An existing workbook is exported into as it is; only a missing one is
                        // created from a template, and only then is bNewFile set.
                        if (!File.Exists(fileInfo.FullFileName))
                        {
                            // Create the file by copying the appropriate template workbook
                            bNewFile = true;
                            // The 2013 template is used only when the target is a 2013-style
                            // workbook and the reported Excel version is 14 or above; every other
                            // case gets the older empty template.
                            if (fileInfo.Is2013Workbook && (wizard.excelVersion >= 14))
                            {
                                // The overwrite flag is passed as true, but this branch only runs
                                // when the target file did not exist.
                                File.Copy(BulkloadTemplateFile2013Empty, fileInfo.FullFileName, true);
                            }
                            else
                            {
                                File.Copy(BulkloadTemplateFileEmpty, fileInfo.FullFileName, true);
                            }

                            // Resets the attributes of the copied file so it does not keep
                            // attributes such as read-only from the template it was copied from.
                            File.SetAttributes(fileInfo.FullFileName, FileAttributes.Normal);
                        }

                        // A false result from the in-use check cancels the export, whether the
                        // workbook was just created or already existed.
                        if (!CheckFileUse(fileInfo, bNewFile, "Export"))
                        {
                            dlgresult = DialogResult.No;
                        }

                        if (dlgresult == DialogResult.Yes)
                        {
                            // BulkloadFileAdd registers the workbook with the form and returns the
                            // file info that is used from here on, in place of the one built from
                            // the wizard path.
                            fileInfo = BulkloadFileAdd(fileInfo.FullFileName);
                        }
                        else
                        {
                            // A null fileInfo makes the block below skip the export, so a
                            // cancelled workbook is neither exported nor viewed.
                            fileInfo = null;

                            // The cancel message goes both to the session log, stamped with the
                            // current time and the "Export" category, and to the status bar.
                            string statusMsg = "User cancelled export operation.";
                            this.AddStatusEntry(DateTime.Now, "Export", statusMsg);
                            this.StatusBar = statusMsg;
                        }
                    }

                    // An XML target reaches this point with the file info built from the wizard
                    // path, without having been registered.
                    if (fileInfo != null)
                    {
                        // The error counter is cleared before BulkloadExport runs, and the field
                        // is read again after the call returns.
                        this.exportErrorCount = 0;
                        if (this.exportErrorCount == 0)
                        {
                            // Passes the wizard's export date, validate flag, audit and notes
                            // options and partial-export selection, along with bNewFile; the two
                            // literal false arguments are fixed for this wizard path.
                            BulkloadExport(
                                fileInfo,
                                wizard.ExportDateTime,
                                wizard.ValidateWorkspace,
                                false,
                                false,
                                bNewFile, 
                                wizard.ExcludeAuditInfo,
                                wizard.NotesAndComments,
                                wizard.PartialExportFlag,
                                wizard.ItemsToExport);
                        }

                        // A nonzero error count after the export is turned into the console-mode
                        // error code for Excel file errors.
                        if (this.exportErrorCount != 0)
                        {
                            this.cmdlineErrorCode = (int)ConsoleModeErrors.ErrorLoadingExcelFile;
                            // A message already set by earlier code is kept; the generic text is
                            // only filled in when none exists.
                            if (String.IsNullOrEmpty(this.cmdlineErrorString))
                            {
                                this.cmdlineErrorString = "Excel Workbook Export Error";
                            }
                        }

                        // With open-after-export, the file is shown in its viewer; otherwise it is
                        // taken out of the form's file list again.
                        if (wizard.OpenAfterExport)
                        {
                            // An XML file is registered here if it is not already in
                            // bulkloadFileNames, which is looked up by the lower-cased full path,
                            // so it can be viewed like any loaded file.
                            if ((fileInfo.Type == BulkloadFileType.Xml) && !this.bulkloadFileNames.Contains(fileInfo.FullFileName.ToLower()))
                            {
                                fileInfo = BulkloadFileAdd(fileInfo.FullFileName);
                            }

                            // A workbook reaches this line already registered, from the earlier
                            // BulkloadFileAdd call.
                            BulkloadFileView(fileInfo);
                        }
                        else
                        {
                            // BulkloadFilesRemove takes an array, so the single file is wrapped in
                            // a one-element array.
                            BulkloadFilesRemove(new BulkloadFileInfo[] { fileInfo });
                        }
                    }
                }
                finally
                {
                    // Runs on success, cancel and exception alike, so the window never stays in
                    // the export state after this method.
                    this.CurrentActivity = BulkloadActivity.Idle;
                }
            }
        }

        #endregion

        #region UI Processing

        /// <summary>
        /// Checks the states of menu items only.
        /// </summary>
        private void CheckMenus()
        {
            // Only the idle state is handled here; while an activity runs, these items keep
            // whatever CheckControlsBusy last set, because this method changes nothing.
            if (this.CurrentActivity == BulkloadActivity.Idle)
            {
                // Has the workspace been opened by BulkloadClient.
                bool bWorkspaceOpened = this.IsWorkspaceOpen;

                // File Menu - Open
                bool bTemplateExists =
                    !String.IsNullOrEmpty(BulkloadTemplateFileEmpty) ||
                    !String.IsNullOrEmpty(BulkloadTemplateFile2013Empty);

                // The New Excel Workbook menu item, toolbar button and context item follow the
                // template check together. That check only looks at whether either template path
                // is a non-empty string, not whether the file is there.
                this.menuItemFileNewBulkload.Enabled = bTemplateExists;
                this.toolStripButtonFileNewExcel.Enabled = bTemplateExists;
                this.contextMenuFileNewExcel.Enabled = bTemplateExists;

                // The Tag holds the normal tooltip while the item is disabled, and it is restored
                // here once the item is enabled again. The tooltip is saved only while the Tag
                // does not hold it yet, so the disabled message never replaces it.
                if (this.menuItemFileNewBulkload.Enabled)
                {
                    if ((this.menuItemFileNewBulkload.Tag != null) && (this.menuItemFileNewBulkload.Tag is string))
                    {
                        this.menuItemFileNewBulkload.ToolTipText = (string)this.menuItemFileNewBulkload.Tag;
                    }
                }
                else
                {
                    if (!(this.menuItemFileNewBulkload.Tag is string))
                    {
                        this.menuItemFileNewBulkload.Tag = this.menuItemFileNewBulkload.ToolTipText;
                    }

                    this.menuItemFileNewBulkload.ToolTipText = "Disabled because BPC_BulkloadTemplate.xls (or .xlsm) cannot be found.";
                }

                // The context menu item copies the main item's tooltip, so it shows the disabled
                // message or the restored tooltip as well.
                this.contextMenuFileNewExcel.ToolTipText = this.menuItemFileNewBulkload.ToolTipText;

                // Opening bulkload files and OPC UA models needs no workspace, so these items are
                // enabled whenever the window is idle.
                this.menuItemFileOpenBulkload.Enabled = true;
                this.menuItemFileOpenOpcUaModel.Enabled = true;
                this.toolStripButtonFileOpen.Enabled = true;
                this.contextMenuFileOpen.Enabled = true;
                this.contextMenuOPCUAModelOpen.Enabled = true;

                // File Menu - Close
                this.menuItemFileClose.Enabled = this.fileStatistics.HasFiles;
                // Both Close menus are enabled only while fileStatistics reports at least one
                // loaded file; the figures come from the AnalyzeFileTypes call in CheckControls.
                this.closeToolStripMenuItem.Enabled = this.fileStatistics.HasFiles;

                // File Menu - Import
                this.menuItemFileImport.Enabled = bWorkspaceOpened;
                // Import and export both move data between files and the workspace, so the menu,
                // toolbar and context forms of each need an open workspace.
                this.toolStripButtonFileImport.Enabled = bWorkspaceOpened;
                this.contextMenuFileImport.Enabled = bWorkspaceOpened;

                // File Menu - Export
                this.menuItemFileExport.Enabled = bWorkspaceOpened;
                this.toolStripButtonFileExport.Enabled = bWorkspaceOpened;
                this.contextMenuFileExport.Enabled = bWorkspaceOpened;

                // File Menu - Exit
                this.menuItemFileExit.Enabled = true;

                // Workspace Menu - Open
                bool isNetworkDeployed = false;

                // Reading ApplicationDeployment.IsNetworkDeployed can throw when the application
                // was not deployed that way. Any exception is ignored and leaves the flag false,
                // so Workspace Open stays enabled.
                try
                {
                    isNetworkDeployed = System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed;
                }
                catch
                {
                }

                // When the application is network deployed, the user cannot open a different
                // workspace or close the current one from these menus.
                this.menuItemWorkspaceOpen.Enabled = !isNetworkDeployed;
                this.toolStripButtonWorkspaceOpen.Enabled = !isNetworkDeployed;
                this.contextMenuWorkspaceOpen.Enabled = !isNetworkDeployed;

                // Workspace Menu - Validate
                this.menuItemWorkspaceValidate.Enabled = bWorkspaceOpened;
                this.toolStripButtonWorkspaceValidate.Enabled = bWorkspaceOpened;
                this.contextMenuWorkspaceValidate.Enabled = bWorkspaceOpened;
                this.contextMenuDatastoreValidate.Enabled = bWorkspaceOpened;

                // Workspace Menu - View Changes
                this.menuItemWorkspaceViewChanges.Enabled = bWorkspaceOpened;
                this.toolStripButtonWorkspaceViewChanges.Enabled = bWorkspaceOpened;
                this.contextMenuWorkspaceViewChanges.Enabled = bWorkspaceOpened;
                this.contextMenuDatastoreViewChanges.Enabled = bWorkspaceOpened;

                // Workspace Menu - Save
                this.menuItemWorkspaceSave.Enabled = bWorkspaceOpened && this.CommitNeeded;
                // Saving needs an open workspace that also has changes waiting to be committed;
                // the four save items all use the same test.
                this.toolStripButtonWorkspaceSave.Enabled = bWorkspaceOpened && this.CommitNeeded;
                this.contextMenuWorkspaceSaveChanges.Enabled = bWorkspaceOpened && this.CommitNeeded;
                this.contextMenuDatastoreSaveChanges.Enabled = bWorkspaceOpened && this.CommitNeeded;

                // Workspace Menu - Reload
                this.menuItemWorkspaceReload.Enabled = bWorkspaceOpened;
                this.toolStripButtonWorkspaceReload.Enabled = bWorkspaceOpened;
                this.contextMenuWorkspaceReload.Enabled = bWorkspaceOpened;
                this.contextMenuDatastoreReload.Enabled = bWorkspaceOpened;

                // Workspace Menu - Change Active Date
                this.menuItemWorkspaceActiveDate.Enabled = bWorkspaceOpened;
                this.toolStripButtonWorkspaceActiveDate.Enabled = bWorkspaceOpened;
                this.contextMenuWorkspaceActiveDate.Enabled = bWorkspaceOpened;
                this.toolStripStatusLabelActiveDate.Enabled = bWorkspaceOpened;

                // Workspace Menu - Close
                this.menuItemWorkspaceClose.Enabled = !isNetworkDeployed & bWorkspaceOpened;
                // The context-menu close item follows the same rule as the main menu one: an open
                // workspace and no network deployment.
                this.contextMenuWorkspaceClose.Enabled = !isNetworkDeployed & bWorkspaceOpened;

                // Tools Menu
                this.menuItemToolsAdvEditor.Enabled = bWorkspaceOpened;
                this.toolStripButtonToolsAdvEditor.Enabled = bWorkspaceOpened;
                this.menuItemToolsViewer.Enabled = bWorkspaceOpened;
                this.menuItemToolsOptions.Enabled = true;

                // Window Menu
                this.menuItemWindowHideExcel.Enabled = this.ExcelVisible;
                // Hide XML is enabled only for a viewer that exists, is not disposed and is
                // visible. The null and IsDisposed checks come first so that Visible is never read
                // on a missing or disposed viewer.
                this.menuItemWindowHideXml.Enabled = (this.xmlFileViewer != null)
                    && !this.xmlFileViewer.IsDisposed
                    && this.xmlFileViewer.Visible;

                // Main Window Menu
                this.windowsToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Checks the state of the control and the menu items.
        /// </summary>
        /// <remarks>
        /// Warning!  The menu checking method directly checks contents of FileStatistics property.  This 
        /// method does not do this itself, but calls CheckMenus() which can.
        /// </remarks>
        private void CheckControls()
        {
            // The file statistics are recounted from bulkloadFileNames before anything else,
            // because CheckMenus and CheckImages both read them.
            this.fileStatistics.AnalyzeFileTypes(this.bulkloadFileNames);

            // CheckMenus sets the idle enable states first; when an activity is running it changes
            // nothing, and CheckControlsBusy below disables every item.
            CheckMenus();

            // Any non-idle activity first gets the common busy state, and the switch then adds the
            // status text, progress bar and highlight for that activity.
            if (this.CurrentActivity != BulkloadActivity.Idle)
            {
                CheckControlsBusy();
            }

            // An activity value without a case here gets only the busy state from above.
            switch (this.CurrentActivity)
            {
                case BulkloadActivity.Idle:
                    CheckControlsIdle();
                    break;

                case BulkloadActivity.WorkspaceOpen:
                    CheckControlsWorkspaceOpen();
                    break;

                case BulkloadActivity.WorkspaceSave:
                    CheckControlsWorkspaceSave();
                    break;

                case BulkloadActivity.WorkspaceLoad:
                    CheckControlsWorkspaceLoad();
                    break;

                case BulkloadActivity.WorkspaceValidate:
                    CheckControlsWorkspaceValidate();
                    break;

                case BulkloadActivity.WorkspaceClose:
                    CheckControlsWorkspaceClose();
                    break;

                case BulkloadActivity.FileOpen:
                    CheckControlsFileOpen();
                    break;

                case BulkloadActivity.FileLoad:
                    CheckControlsFileLoad();
                    break;

                case BulkloadActivity.FileClose:
                    CheckControlsFileClose();
                    break;

                case BulkloadActivity.FileImport:
                    CheckControlsFileImport();
                    break;

                case BulkloadActivity.FileExport:
                    CheckControlsFileExport();
                    break;
            }
        }

        /// <summary>
        /// Check UI state during file load (open) operation
        /// </summary>
        private void CheckControlsFileOpen()
        {
            // File-only activities use the progress bar next to the files box and change only the
            // file status text.
            this.progressBarFiles.Visible = true;
            this.textBoxFileStatus.Text = "Opening...";

            // The light-cyan highlight is applied only when colors are on; CheckControlsIdle later
            // replaces it with the idle colors or with the system control color.
            if (this.optionUseColors)
            {
                this.textBoxFileStatus.BackColor = Color.LightCyan;
            }
        }

        /// <summary>
        /// Check UI state during file close operation
        /// </summary>
        private void CheckControlsFileClose()
        {
            this.progressBarFiles.Visible = true;
            this.textBoxFileStatus.Text = "Closing...";

            if (this.optionUseColors)
            {
                this.textBoxFileStatus.BackColor = Color.LightCyan;
            }
        }

        /// <summary>
        /// Check UI state during file load operation
        /// </summary>
        private void CheckControlsFileLoad()
        {
            this.progressBarFiles.Visible = true;
            this.textBoxFileStatus.Text = "Loading...";

            if (this.optionUseColors)
            {
                this.textBoxFileStatus.BackColor = Color.LightCyan;
            }
        }

        /// <summary>
        /// Check UI state during import operation
        /// </summary>
        private void CheckControlsFileImport()
        {
            // Import uses the file-to-workspace progress bar and updates both the file and the
            // workspace status boxes; with colors on it also highlights the file-to-workspace
            // button.
            this.progressBarFileWorkspace.Visible = true;
            this.textBoxFileStatus.Text = "Importing...";
            this.textBoxWorkspaceStatus.Text = "Importing...";

            if (this.optionUseColors)
            {
                this.textBoxFileStatus.BackColor = Color.LightCyan;
                this.textBoxWorkspaceStatus.BackColor = Color.LightCyan;
                this.buttonFileToWorkspace.BackColor = Color.LightCyan;
            }
        }

        /// <summary>
        /// Check UI state during export operation
        /// </summary>
        private void CheckControlsFileExport()
        {
            // Export mirrors import but highlights the workspace-to-file button, in the direction
            // the data moves.
            this.progressBarFileWorkspace.Visible = true;
            this.textBoxFileStatus.Text = "Exporting...";
            this.textBoxWorkspaceStatus.Text = "Exporting...";

            if (this.optionUseColors)
            {
                this.textBoxFileStatus.BackColor = Color.LightCyan;
                this.textBoxWorkspaceStatus.BackColor = Color.LightCyan;
                this.buttonWorkspaceToFile.BackColor = Color.LightCyan;
            }
        }

        /// <summary>
        /// Check UI state during workspace open operation
        /// </summary>
        private void CheckControlsWorkspaceOpen()
        {
            // Opening a workspace uses the workspace-datastore progress bar, because the data
            // store is being connected at the same time.
            this.progressBarWorkspaceDatastore.Visible = true;
            this.textBoxWorkspaceStatus.Text = "Opening...";
            this.textBoxDatastoreStatus.Text = "Connecting...";

            if (this.optionUseColors)
            {
                this.textBoxWorkspaceStatus.BackColor = Color.LightCyan;
                this.textBoxDatastoreStatus.BackColor = Color.LightCyan;
                this.buttonDatastoreToWorkspace.BackColor = Color.LightCyan;
            }
        }

        /// <summary>
        /// Check UI state during workspace validate operation
        /// </summary>
        private void CheckControlsWorkspaceValidate()
        {
            // Validation only involves the workspace, so it uses the workspace-only progress bar,
            // and only the workspace status text changes.
            this.progressBarWorkspace.Visible = true;
            this.textBoxWorkspaceStatus.Text = "Validating...";

            if (this.optionUseColors)
            {
                this.textBoxWorkspaceStatus.BackColor = Color.LightCyan;
                this.buttonWorkspaceToDatastore.BackColor = Color.LightCyan;
            }
        }

        /// <summary>
        /// Check UI state during workspace load operation
        /// </summary>
        private void CheckControlsWorkspaceLoad()
        {
            this.progressBarWorkspaceDatastore.Visible = true;
            this.textBoxWorkspaceStatus.Text = "Loading...";
            this.textBoxDatastoreStatus.Text = "Loading...";

            if (this.optionUseColors)
            {
                this.textBoxWorkspaceStatus.BackColor = Color.LightCyan;
                this.textBoxDatastoreStatus.BackColor = Color.LightCyan;
                this.buttonDatastoreToWorkspace.BackColor = Color.LightCyan;
            }
        }

        /// <summary>
        /// Check UI state during workspace save operation
        /// </summary>
        private void CheckControlsWorkspaceSave()
        {
            this.progressBarWorkspaceDatastore.Visible = true;
            this.textBoxDatastoreStatus.Text = "Saving...";
            this.textBoxWorkspaceStatus.Text = "Saving...";

            if (this.optionUseColors)
            {
                this.textBoxDatastoreStatus.BackColor = Color.LightCyan;
                this.textBoxWorkspaceStatus.BackColor = Color.LightCyan;
                this.buttonWorkspaceToDatastore.BackColor = Color.LightCyan;
            }
        }

        /// <summary>
        /// Check UI state during workspace close operation
        /// </summary>
        private void CheckControlsWorkspaceClose()
        {
            this.progressBarWorkspace.Visible = true;
            this.textBoxWorkspaceStatus.Text = "Closing...";

            // In offline mode there is no data store connection, so its status box is not changed
            // to "Closing...".
            if (!this.workOffline)
            {
                this.textBoxDatastoreStatus.Text = "Closing...";
            }

            if (this.optionUseColors)
            {
                // With colors on, the data store box and the workspace-to-datastore button are
                // highlighted even in offline mode; the workspace status box keeps its color.
                this.textBoxDatastoreStatus.BackColor = Color.LightCyan;
                this.buttonWorkspaceToDatastore.BackColor = Color.LightCyan;
            }
        }

        /// <summary>
        /// Check UI state during idle status
        /// </summary>
        private void CheckControlsIdle()
        {
            // Icons are refreshed first, and then colors, enable states, status texts and progress
            // bars are set from the workspace and file state.
            CheckImages();

            // Green marks a path that is ready. The workspace-to-datastore button turns green only
            // when there are uncommitted changes, and the file box only when files are loaded.
            if (this.optionUseColors)
            {
                this.buttonFileToWorkspace.BackColor = !IsWorkspaceOpen ? SystemColors.Control : Color.PaleGreen;
                this.buttonWorkspaceToFile.BackColor = !IsWorkspaceOpen ? SystemColors.Control : Color.PaleGreen;
                this.buttonWorkspaceToDatastore.BackColor = !IsWorkspaceOpen || !this.CommitNeeded ? SystemColors.Control : Color.PaleGreen;
                this.buttonDatastoreToWorkspace.BackColor = !IsWorkspaceOpen ? SystemColors.Control : Color.PaleGreen;
                this.textBoxFileStatus.BackColor = !fileStatistics.HasFiles ? SystemColors.Control : Color.PaleGreen;
                this.textBoxWorkspaceStatus.BackColor = !IsWorkspaceOpen ? SystemColors.Control : Color.PaleGreen;
                this.textBoxDatastoreStatus.BackColor = !IsWorkspaceOpen ? SystemColors.Control : Color.PaleGreen;
                // colorsEnabled records that colors were painted, so that once the option is
                // turned off the else-if branch resets them one time.
                this.colorsEnabled = true;
            }
            else if (this.colorsEnabled)
            {
                // Example: colors on, then switched off. The next idle pass finds colorsEnabled
                // true, paints every box and button in the system control color and clears the
                // flag, so later passes skip this branch.
                this.buttonFileToWorkspace.BackColor = SystemColors.Control;
                this.buttonWorkspaceToFile.BackColor = SystemColors.Control;
                this.buttonWorkspaceToDatastore.BackColor = SystemColors.Control;
                this.buttonDatastoreToWorkspace.BackColor = SystemColors.Control;
                this.textBoxFileStatus.BackColor = SystemColors.Control;
                this.textBoxWorkspaceStatus.BackColor = SystemColors.Control;
                this.textBoxDatastoreStatus.BackColor = SystemColors.Control;
                this.colorsEnabled = false;
            }

            // The enable states match the green highlights: three transfer buttons need an open
            // workspace, and the save-to-datastore button also needs uncommitted changes.
            this.buttonFileToWorkspace.Enabled = IsWorkspaceOpen;
            this.buttonWorkspaceToFile.Enabled = IsWorkspaceOpen;
            this.buttonWorkspaceToDatastore.Enabled = IsWorkspaceOpen && this.CommitNeeded;
            this.buttonDatastoreToWorkspace.Enabled = IsWorkspaceOpen;

            this.textBoxFileStatus.Text = !fileStatistics.HasFiles ? "Closed" : "Opened";
            // An open workspace in offline mode shows the offline constant in the workspace box
            // and "None" in the datastore box, in place of "Opened" and "Connected".
            this.textBoxWorkspaceStatus.Text = !IsWorkspaceOpen ? "Closed" : (this.workOffline ? CONNECT_MODE_OFFLINE : "Opened");
            this.textBoxDatastoreStatus.Text = !IsWorkspaceOpen ? "Disconnected" : (this.workOffline ? "None" : "Connected");
            // The workspace name box is cleared when no workspace is open, so a closed workspace
            // never leaves its alias on screen.
            this.textBoxWorkspaceName.Text = IsWorkspaceOpen ? this.WorkspaceAlias : "";

            // Every progress bar is reset to zero and hidden, so the next activity starts from an
            // empty bar.
            this.progressBarFiles.Value = 0;
            this.progressBarFiles.Visible = false;
            this.progressBarFileWorkspace.Value = 0;
            this.progressBarFileWorkspace.Visible = false;
            // The two transfer progress bars are also set back to left-to-right fill.
            this.progressBarFileWorkspace.RightToLeft = RightToLeft.No;
            this.progressBarFileWorkspace.RightToLeftLayout = false;
            this.progressBarWorkspace.Value = 0;
            this.progressBarWorkspace.Visible = false;
            this.progressBarWorkspaceDatastore.Value = 0;
            this.progressBarWorkspaceDatastore.Visible = false;
            this.progressBarWorkspaceDatastore.RightToLeft = RightToLeft.No;
            this.progressBarWorkspaceDatastore.RightToLeftLayout = false;

            // Image 0 flags the Validation Results tab when it lists at least one validation or
            // import exception. -1 removes the image, both when the lists are null and when they
            // are empty.
            this.tabPageValidationResults.ImageIndex =
                ((this.validationExceptionViewer1.ValidationExceptions != null) && (this.validationExceptionViewer1.ValidationExceptions.Length > 0)) ||
                ((this.validationExceptionViewer1.ExceptionInfo != null) && (this.validationExceptionViewer1.ExceptionInfo.Length > 0)) ?
                0 :
                -1;

            // The wait cursor is cleared for the whole application and for the session log grid,
            // and the grid is given the default cursor.
            System.Windows.Forms.Application.UseWaitCursor = false;
            this.dataGridViewSessionLog.UseWaitCursor = false;
            this.dataGridViewSessionLog.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Check UI state during busy status
        /// </summary>
        private void CheckControlsBusy()
        {
            // Icons still follow the file and workspace state while an activity runs.
            CheckImages();

            // Controls
            this.buttonFileToWorkspace.Enabled = false;
            // Every transfer button and every menu, toolbar and context item that CheckMenus can
            // enable is disabled here, including Exit and Options, so no second action can start
            // during the current one.
            this.buttonWorkspaceToFile.Enabled = false;
            this.buttonWorkspaceToDatastore.Enabled = false;
            this.buttonDatastoreToWorkspace.Enabled = false;

            // File Menu - Open
            this.menuItemFileNewBulkload.Enabled = false;
            // These two are the toolbar and context forms of File / New Excel Workbook.
            toolStripButtonFileNewExcel.Enabled = false;
            contextMenuFileNewExcel.Enabled = false;

            this.menuItemFileOpenBulkload.Enabled = false;
            this.menuItemFileOpenOpcUaModel.Enabled = false;
            this.toolStripButtonFileOpen.Enabled = false;
            this.contextMenuFileOpen.Enabled = false;
            this.contextMenuOPCUAModelOpen.Enabled = false;

            // File Menu - Close
            this.menuItemFileClose.Enabled = false;
            this.closeToolStripMenuItem.Enabled = false;

            // File Menu - Import
            this.menuItemFileImport.Enabled = false;
            this.toolStripButtonFileImport.Enabled = false;
            this.contextMenuFileImport.Enabled = false;

            // File Menu - Export
            this.menuItemFileExport.Enabled = false;
            this.toolStripButtonFileExport.Enabled = false;
            this.contextMenuFileExport.Enabled = false;

            // File - Exit
            this.menuItemFileExit.Enabled = false;

            // Workspace Menu - Open
            this.menuItemWorkspaceOpen.Enabled = false;
            this.toolStripButtonWorkspaceOpen.Enabled = false;
            this.contextMenuWorkspaceOpen.Enabled = false;

            // Workspace Menu - Validate
            this.menuItemWorkspaceValidate.Enabled = false;
            this.toolStripButtonWorkspaceValidate.Enabled = false;
            this.contextMenuWorkspaceValidate.Enabled = false;
            this.contextMenuDatastoreValidate.Enabled = false;

            // Workspace Menu - View Changes
            this.menuItemWorkspaceViewChanges.Enabled = false;
            this.toolStripButtonWorkspaceViewChanges.Enabled = false;
            this.contextMenuWorkspaceViewChanges.Enabled = false;
            this.contextMenuDatastoreViewChanges.Enabled = false;

            // Workspace Menu - Save
            this.menuItemWorkspaceSave.Enabled = false;
            this.toolStripButtonWorkspaceSave.Enabled = false;
            this.contextMenuWorkspaceSaveChanges.Enabled = false;
            this.contextMenuDatastoreSaveChanges.Enabled = false;

            // Workspace Menu - Reload
            this.menuItemWorkspaceReload.Enabled = false;
            this.toolStripButtonWorkspaceReload.Enabled = false;
            this.contextMenuWorkspaceReload.Enabled = false;
            this.contextMenuDatastoreReload.Enabled = false;

            // Workspace Menu - Change Active Date
            this.menuItemWorkspaceActiveDate.Enabled = false;
            this.toolStripButtonWorkspaceActiveDate.Enabled = false;
            this.contextMenuWorkspaceActiveDate.Enabled = false;    
            this.toolStripStatusLabelActiveDate.Enabled = false; 

            // Workspace Menu - Close
            this.menuItemWorkspaceClose.Enabled = false;
            this.contextMenuWorkspaceClose.Enabled = false;

            // Tools Menu
            this.menuItemToolsAdvEditor.Enabled = false;
            this.toolStripButtonToolsAdvEditor.Enabled = false;
            // Options is disabled as well, so settings cannot change in the middle of an activity.
            this.menuItemToolsOptions.Enabled = false;

            // Tools Menu
            this.menuItemToolsViewer.Enabled = false;

            // Option Menu
            this.windowsToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Sets states of images in various controls
        /// </summary>
        private void CheckImages()
        {
            #region Activity Icon

            // With no loaded files the unknown-file icon is shown; the remaining branches pick an
            // icon from the type counts.
            if (this.fileStatistics.TotalFileCount == 0)
            {
                this.pictureBoxFiles.Image = Resources.UnknownFileType96x96;
            }
            else
            {
                // A single Excel file gets the workbook icon and a single XML file the XML icon,
                // provided the files are not of mixed types.
                if (!this.fileStatistics.HasMixedFiles && (this.fileStatistics.ExcelFileCount == 1))
                {
                    this.pictureBoxFiles.Image = Resources.XLS96x96;
                }
                else if (!this.fileStatistics.HasMixedFiles && (this.fileStatistics.XmlFileCount == 1))
                {
                    this.pictureBoxFiles.Image = Resources.XML96x96;
                }
                else if (this.fileStatistics.HasMixedFiles)
                {
                    // Any mix of workbook and XML files gets the combined icon, whatever the
                    // counts.
                    this.pictureBoxFiles.Image = Resources.XLSandXML96x96;
                }
                else if (!this.fileStatistics.HasMixedFiles && (this.fileStatistics.XmlFileCount > 1))
                {
                    this.pictureBoxFiles.Image = Resources.MultiXML96x96;
                }
            }
            #endregion

            #region Workspace Icon
            // The workspace and database icons both follow IsWorkspaceOpen alone; offline mode
            // does not change them.
            if (this.IsWorkspaceOpen)
            {
                this.pictureBoxWorkspace.Image = Resources.Workspace_Connected;
            }
            else
            {
                this.pictureBoxWorkspace.Image = Resources.WorkspaceUnknown;
            }
            #endregion

            #region Database Icon
            if (this.IsWorkspaceOpen)
            {
                this.pictureBoxDatabase.Image = Resources.DatabaseCylinder96x96;
            }
            else
            {
                this.pictureBoxDatabase.Image = Resources.DatabaseUnknown96x96;
            }
            #endregion
        }

        #endregion

        #region Event Handlers
        #region Main Menu - File - New ...
        /// <summary>
        /// File / New Excel Workbook...
        /// </summary>
        private void menuItemFileNewExcel_Click(object sender, System.EventArgs e)
        {
            // Starts the new-workbook wizard with the data source type left as Unknown.
            LaunchWizard_NewExcelFile(NewWorkbookWizard.DataSourceType.Unknown);
        }
        #endregion

        #region Main Menu - File - Open ...
        /// <summary>
        /// File / Open
        /// </summary>
        private void menuItemFileOpen_Click(object sender, System.EventArgs e)
        {
            // Opens files through BulkloadFilesAdd.
            BulkloadFilesAdd();
        }

        private void menuItemOPCUAModelOpen_Click(object sender, System.EventArgs e)
        {
            // Loads an OPC UA model through OPCUAImport.
            OPCUAImport();
        }
        #endregion

        #region Main Menu - File - Close
        /// <summary>
        /// File / Close, Opening
        /// </summary>
        private void menuItemFileClose_DropDownOpening(object sender, System.EventArgs e)
        {
            // Calls CheckMenus()
            CheckMenus();

            // CheckMenus runs first so the Enabled test reads the current file count; a disabled
            // menu keeps its old items and is not rebuilt.
            if (this.menuItemFileClose.Enabled)
            {
                // Clear current list
                this.menuItemFileClose.DropDownItems.Clear();

                // Add common items
                this.menuItemFileClose.DropDownItems.Add(this.menuItemFileCloseAll);
                // The Close All item and the separator are reused designer items, put back after
                // the list is cleared; the per-file items after them are new on every opening.
                this.menuItemFileClose.DropDownItems.Add(this.menuItemCloseFileSep);

                // Add files
                int menuNumber = 1;

                // At most nine files are listed, numbered 1 to 9. The "&" makes each digit the
                // item's keyboard mnemonic, so the tenth file ends the loop.
                foreach (BulkloadFileInfo fileInfo in this.bulkloadFileNames.Values)
                {
                    string strNum = "";

                    // menuNumber starts at 1 and only grows, so the first test ends the loop at
                    // ten and every earlier pass takes the mnemonic branch.
                    if (menuNumber >= 10)
                    {
                        break;
                    }
                    else if (menuNumber >= 1)
                    {
                        strNum = "&" + menuNumber.ToString() + " "; 
                    }

                    ToolStripItem toolStripItem = this.menuItemFileClose.DropDownItems.Add(strNum + fileInfo.Name);
                    // Every listed file uses the same click handler; the Tag set below is what
                    // tells that handler which file to close.
                    toolStripItem.Click += new System.EventHandler(this.bulkloadFileCloseMenuItem_Click);
                    toolStripItem.Tag = fileInfo;

                    menuNumber++;
                }
            }
        }

        /// <summary>
        /// Builds the same numbered close list for the second Close menu, with its own Close All
        /// item and separator.
        /// </summary>
        private void closeToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
        {
            // Calls CheckMenus()
            CheckMenus();

            if (this.closeToolStripMenuItem.Enabled)
            {
                // Clear current list
                this.closeToolStripMenuItem.DropDownItems.Clear();

                // Add common items
                this.closeToolStripMenuItem.DropDownItems.Add(this.closeAllToolStripMenuItem);
                this.closeToolStripMenuItem.DropDownItems.Add(this.closeToolStripMenuItemSep);

                // Add files
                int menuNumber = 1;

                // Follows the same nine-file limit and numbering as the File / Close list.
                foreach (BulkloadFileInfo fileInfo in this.bulkloadFileNames.Values)
                {
                    string strNum = "";

                    if (menuNumber >= 10)
                    {
                        break;
                    }
                    else if (menuNumber >= 1)
                    {
                        strNum = "&" + menuNumber.ToString() + " ";
                    }

                    ToolStripItem toolStripItem = this.closeToolStripMenuItem.DropDownItems.Add(strNum + fileInfo.Name);
                    toolStripItem.Click += new System.EventHandler(this.bulkloadFileCloseMenuItem_Click);
                    toolStripItem.Tag = fileInfo;

                    menuNumber++;
                }
            }
        }

        /// <summary>
        /// File / Close / X
        /// </summary>
        private void bulkloadFileCloseMenuItem_Click(object sender, System.EventArgs e)
        {
            // The sender is cast to a menu item, and its Tag to the file info stored when the list
            // was built, so only items built by the two close lists above should use this handler.
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            BulkloadFileRemove((BulkloadFileInfo)menuItem.Tag);
        }

        /// <summary>
        /// File / Close / Close All
        /// </summary>
        private void menuItemFileCloseAll_Click(object sender, System.EventArgs e)
        {
            // Closes every loaded file through BulkloadFilesRemoveAll.
            BulkloadFilesRemoveAll();
        }
        #endregion

        #region Main Menu - File - Import
        /// <summary>
        /// File / Import
        /// </summary>
        private void menuItemFileImport_Click(object sender, System.EventArgs e)
        {
            LaunchWizard_Import();
        }
        #endregion

        #region Main Menu - File - Export
        /// <summary>
        /// File / Export
        /// </summary>
        private void menuItemFileExport_Click(object sender, System.EventArgs e)
        {
            LaunchWizard_Export();
        }
        #endregion

        #region Main Menu - File - Exit
        /// <summary>
        /// File / Exit
        /// </summary>
        private void menuItemFileExit_Click(object sender, System.EventArgs e)
        {
            // Exit closes the form itself.
            this.Close();
        }
        #endregion

        #region Main Menu - Workspace - Open
        /// <summary>
        /// Workspace / Open
        /// </summary>
        private void menuItemWorkspaceOpen_Click(object sender, System.EventArgs e)
        {
            // The two values are filled by GetWorkspaceToOpen through its ref parameters.
            Belnelia.Enterprise.Workspace.IWorkspaceVersionInformation workSpaceVersionInfo = null;
            bool bWorkOffline = false;
            
            // The user is prompted when the prompt option is set or when a workspace is already
            // open, so a second click never silently reopens the default workspace.
            bool bPromptUser = this.optionPromptToOpenWorkspace;
            if (!bPromptUser && this.IsWorkspaceOpen)
            {
                // Open workspace menu item clicked while a workspace is already open
                bPromptUser = true;
            }

            string strWorkspaceToOpen = this.GetWorkspaceToOpen(bPromptUser, ref workSpaceVersionInfo, ref bWorkOffline);
            // The workspace is opened when either a name or a version identifier came back; a
            // cancelled dialog or an unresolved default leaves both empty, and nothing happens.
            if (!string.IsNullOrEmpty(strWorkspaceToOpen) || workSpaceVersionInfo != null)
            {
                this.WorkspaceOpen(strWorkspaceToOpen, workSpaceVersionInfo, bWorkOffline);
            }
        }

        /// <summary>
        /// Returns the alias of the workspace to open and sets the version identifier and offline
        /// flag through the ref parameters. A preset auto-connect alias is returned as it stands,
        /// with a null identifier and the form's own offline flag, and no prompt is shown.
        /// </summary>
        public string GetWorkspaceToOpen(bool promptUser, ref Belnelia.Enterprise.Workspace.IWorkspaceVersionInformation workspaceVersionIdentifier, ref bool workOffline)
        {
            // Example: with autoConnectWorkspaceAlias set to "Plant", the method returns "Plant"
            // straight away and never reads the local alias configuration.
            string strActualWorkspace = this.autoConnectWorkspaceAlias;
            workspaceVersionIdentifier = null;
            workOffline = this.workOffline;

            // Only an empty auto-connect alias leads to the prompt or to the configured default.
            if (string.IsNullOrEmpty(strActualWorkspace))
            {
                // A workspace has not yet been selected

                // Default our behavior to the prompt flag that was passed in - if they told us to do a Prompt we ALWAYS 
                // need to do a Prompt
                bool bPromptUser = promptUser;

                if (!bPromptUser)
                {
                    // If the caller did NOT specify that we Prompt (if they said "use the System Default value"), then
                    // we need to check the BPCWorkspaceConnectionMode /WCM setting - it will be either Prompt or (default) Auto-Connect to the 
                    // last used workspace.
                    Belnelia.Enterprise.Workspace.AliasConfiguration bpcLocalAliases = new Belnelia.Enterprise.Workspace.AliasConfiguration(Belnelia.Enterprise.Workspace.ConfigurationType.Local);
                    // The local configuration's connection mode decides only when its defaults are
                    // initialized; if they are not, the user is prompted.
                    if (bpcLocalAliases.AreDefaultsInitialized)
                    {
                        bPromptUser = (bpcLocalAliases.DefaultWorkspaceConnectionMode == Belnelia.Enterprise.Workspace.WorkspaceConnectionType.PromptUser);
                    }
                    else
                    {
                        // The defaults are not initialized, so the user cannot Auto-Reconnect; Prompt instead.
                        bPromptUser = true;
                    }
                }

                // A cancelled dialog returns null, so the alias stays empty, the identifier stays
                // null and workOffline keeps the form's value.
                if (bPromptUser)
                {
                    WorkspaceConnectionForm pickWorkspaceToOpenForm = this.PromptForWorkspaceToOpen(workOffline);
                    if (pickWorkspaceToOpenForm != null)
                    {
                        workspaceVersionIdentifier = pickWorkspaceToOpenForm.SelectedWorkspaceIdentifier;
                        strActualWorkspace = pickWorkspaceToOpenForm.SelectedWorkspace;
                        workOffline = pickWorkspaceToOpenForm.WorkOffline;
                    }
                }
                else
                {
                    // Auto-Connect to the workspace whose alias is listed as the Default in the Workspace configuration.
                    Belnelia.Enterprise.Workspace.AliasConfiguration bpcLocalAliases = new Belnelia.Enterprise.Workspace.AliasConfiguration(Belnelia.Enterprise.Workspace.ConfigurationType.Local);
                    // The default is reread here because the caller may have asked for no prompt
                    // while the configuration does not request one.
                    if (bpcLocalAliases.AreDefaultsInitialized)
                    {
                        // Only LocalDb and SqlServer defaults can be opened automatically; any
                        // other default connection mode shows the error below and leaves the alias
                        // empty.
                        if (bpcLocalAliases.DefaultWorkspaceConnectionMode == Belnelia.Enterprise.Workspace.WorkspaceConnectionType.LocalDb ||
                            bpcLocalAliases.DefaultWorkspaceConnectionMode == Belnelia.Enterprise.Workspace.WorkspaceConnectionType.SqlServer
                            )
                        {
                            Belnelia.Enterprise.Workspace.IAliasDefinition defaultWorkspaceAlias = bpcLocalAliases.GetDefaultWorkspace(bpcLocalAliases.DefaultWorkspaceConnectionMode);
                            if (defaultWorkspaceAlias != null)
                            {
                                // A missing default alias for the chosen mode leaves the alias
                                // empty, so the caller opens nothing.
                                strActualWorkspace = defaultWorkspaceAlias.Name;
                            }
                        }
                        else
                        {
                            MessageBoxShow(
                                "The default workspace for this computer has been configured as XML files,\n" +
                                "which cannot be opened by Bulk Load because it is a read-only workspace.  Please use the\n" +
                                "mMDM Administrator to either set the default workspace (data store) to another type, or\n" +
                                "set it to prompt you for a workspace.  You can also set this for an individual user of\n" +
                                "this computer by using the Tools - Options menu, then visit the Workspace tab.",
                                "Open Workspace Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                }
            }

            // Is the empty alias or null in every path where nothing was chosen, which the caller
            // checks before opening.
            return strActualWorkspace;
        }

        /// <summary>
        /// Shows the workspace connection dialog centred on this window and returns it, so the
        /// caller can read the selection, or returns null when the dialog ends with anything but
        /// OK.
        /// </summary>
        public Belnelia.BPC.Windows.Controls.WorkspaceConnectionForm PromptForWorkspaceToOpen(bool workOffline)
        {
            Belnelia.BPC.Windows.Controls.WorkspaceConnectionForm pickWorkspaceForm = new Belnelia.BPC.Windows.Controls.WorkspaceConnectionForm();
            pickWorkspaceForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            if (pickWorkspaceForm.ShowDialog(this) != DialogResult.OK)
            {
                pickWorkspaceForm = null;
            }

            return pickWorkspaceForm;
        }

        #endregion

        #region Main Menu - Workspace - Reload
        /// <summary>
        /// Workspace / Reload
        /// </summary>
        private void menuItemWorkspaceReload_Click(object sender, System.EventArgs e)
        {
            // Reload runs only when CheckNonCommittedData is true, which keeps pending changes
            // from being dropped without that check.
            if (CheckNonCommittedData)
            {
                WorkspaceReload();
            }
        }
        #endregion

        #region Main Menu - Workspace - View Changes
        /// <summary>
        /// Workspace / View Changes
        /// </summary>
        private void menuItemWorkspaceViewChanges_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The wait cursor covers only the construction of the viewer, which is given the
                // importer so it can show the pending changes.
                System.Windows.Forms.Application.UseWaitCursor = true;

                if (this.ControlServices != null)
                {
                    Belnelia.BPC.Windows.Forms.TimespanViewerForm timespanViewer = new Belnelia.BPC.Windows.Forms.TimespanViewerForm(this.ControlServices);
                    timespanViewer.BulkloadImporter = this.importer;
                    timespanViewer.StartPosition = FormStartPosition.CenterScreen;

                    // The cursor is cleared before the viewer appears, because Show is modeless
                    // and returns at once.
                    System.Windows.Forms.Application.UseWaitCursor = false;

                    timespanViewer.Show();
                }
            }
            finally
            {
                // Clears the wait cursor again when ControlServices is null or the viewer
                // constructor throws.
                System.Windows.Forms.Application.UseWaitCursor = false;
            }
        }
        #endregion

        #region Main Menu - Workspace - Validate
        /// <summary>
        /// Workspace / Validate
        /// </summary>
        private void menuItemWorkspaceValidate_Click(object sender, System.EventArgs e)
        {
            // CurrentActivity is set to Idle after the call returns, whatever state validation
            // left it in.
            WorkspaceValidate();
            this.CurrentActivity = BulkloadActivity.Idle;
        }
        #endregion

        #region Main Menu - Workspace - Save
        /// <summary>
        /// Workspace / Save
        /// </summary>
        private void menuItemWorkspaceSave_Click(object sender, System.EventArgs e)
        {
            // As with validate, the activity is returned to Idle once the save call returns.
            WorkspaceSave();
            this.CurrentActivity = BulkloadActivity.Idle;
        }
        #endregion

        #region Main Menu - Workspace - Close
        /// <summary>
        /// Workspace / Close
        /// </summary>
        private void menuItemWorkspaceClose_Click(object sender, System.EventArgs e)
        {
            // The workspace is closed only after the non-committed-data check passes; the activity
            // is set to Idle in either case.
            if (CheckNonCommittedData)
            {
                WorkspaceClose(true);
            }

            this.CurrentActivity = BulkloadActivity.Idle;
        }
        #endregion

        #region Main Menu - Tools - Advanced Editor
        /// <summary>
        /// Tools / Advanced Editor
        /// </summary>
        private void menuItemToolsAdvEditor_Click(object sender, System.EventArgs e)
        {
            // Opens the advanced editor window.
            AdvancedEditorWindowOpen();
        }
        #endregion

        #region Main Menu - Tools - Viewer
        /// <summary>
        /// Tools / Viewer
        /// </summary>
        private void menuItemToolsViewer_Click(object sender, System.EventArgs e)
        {
            // Opens the viewer window.
            ViewerWindowOpen();
        }
        #endregion

        #region Main Menu - Tools - Options
        /// <summary>
        /// Tools / Options...
        /// </summary>
        private void menuItemToolsOptions_Click(object sender, System.EventArgs e)
        {
            OptionsWindowOpen();
            // The activity goes back to Idle after the options window returns, whatever the
            // options changed.
            this.CurrentActivity = BulkloadActivity.Idle;
        }
        #endregion

        #region Main Menu - Window
        /// <summary>
        /// Window, Opening
        /// </summary>
        private void windowToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
        {
            // CheckMenus runs first so the two Hide items carry current enable states before they
            // are added back to the list.
            CheckMenus();

            // The Window menu is rebuilt on every opening: the Hide items, a separator only when
            // files are loaded, up to nine numbered files, then a second separator and the windows
            // submenu.
            this.windowToolStripMenuItem.DropDownItems.Clear();
            this.windowToolStripMenuItem.DropDownItems.Add(this.menuItemWindowHideExcel);
            this.windowToolStripMenuItem.DropDownItems.Add(this.menuItemWindowHideXml);

            if (this.bulkloadFileNames.Count > 0)
            {
                this.windowToolStripMenuItem.DropDownItems.Add(this.toolStripMenuItemWindowSep);
            }

            int i = 1;
            foreach (BulkloadFileInfo fileInfo in this.bulkloadFileNames.Values)
            {
                // As in the close lists, only the first nine files get numbered entries, and the
                // tenth ends the loop.
                if (i >= 10)
                {
                    break;
                }

                // Each entry opens its file through bulkloadFileMenuItem_Click, which finds the
                // file info in the item's Tag.
                ToolStripItem toolStripItem = this.windowToolStripMenuItem.DropDownItems.Add("&" + i + " " + fileInfo.Name);
                toolStripItem.Click += new System.EventHandler(this.bulkloadFileMenuItem_Click);
                toolStripItem.Tag = fileInfo;
                i++;
            }

            // The closing separator and the windows item are added whether or not any files are
            // listed.
            this.windowToolStripMenuItem.DropDownItems.Add(this.toolStripMenuItemWindowSep2);
            this.windowToolStripMenuItem.DropDownItems.Add(this.windowsToolStripMenuItem);
        }
        #endregion


        #endregion
    }
}
