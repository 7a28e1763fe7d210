using System;
using System.IO;
using System.Windows.Forms;



using Belnelia.BPC.Windows.Controls;
using Belnelia.BPC.Windows.Forms;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
    public partial class BulkloadForm : Form
    {
        /// <summary>
        /// Runs once the import thread has finished and reports its result. Only a file import
        /// triggers the error display, Excel write-back and comparison view; every other activity
        /// just updates the status bar.
        /// </summary>
        private void ActionCompleteNotification(string results)
        {
            if (currentActivity != BulkloadActivity.Idle)
                StatusBar = results;
            // Dropping the thread reference first lets the state checks done by CheckControls
            // treat the import as finished.
            importThread = null;
            if (currentActivity == BulkloadActivity.FileImport)
            {
                try
                {
                    if (validationErrors.Count > 0 && validationExceptionViewer1 != null)
                    {
                        ExceptionInfo[] exceptionInfo = new ExceptionInfo[validationErrors.Count];
                        validationErrors.CopyTo(exceptionInfo, 0);
                        validationExceptionViewer1.ExceptionInfo = exceptionInfo;
                    }
                    if (importer != null)
                    {
                        validationErrorsCanBeIgnored = importer.IgnorableValidationErrors;
                    }
                    // importer is dereferenced here even when the null check above failed, so this
                    // method assumes an importer is always set after a file import.
                    if (!importer.HasImportErrors)   // Success!
                    {
                        // Only a fully error-free import marks all data as validated. Otherwise
                        // the flag keeps its previous value.
                        validatedAllData = true;
                        string message = string.Format("Successfully imported the selected Bulk Load files.");
                        AddStatusEntry(DateTime.Now, "Import", message);
                        StatusBar = message;
                    }
                    if (exportErrorsToExcel)
                    {
                        string excelFile;
                        object[] args = new object[1];
                        // One macro call per spreadsheet that collected errors. A failure on one
                        // file is logged and the loop moves on, so the remaining files are still
                        // updated.
                        foreach (ImportErrorWriter errorWriter in errorWriters.Values)
                        {
                            excelFile   = errorWriter.FileName;
                            args[0]     = errorWriter.ErrorString;
                            try
                            {
                                StatusBar = string.Format("Updating Excel file '{0}' with error information.", excelFile);
                                excelWrapper.ExecuteMacro(excelFile, "ProcessResults", args);
                                StatusBar = string.Format("Excel file '{0}' update complete.", excelFile);
                            }
                            catch(Exception ex)
                            {
                                string message = string.Format("Import caught exception. -- Updating Excel '{0}' with error information. -- {1}", excelFile, ex.Message);
                                AddStatusEntry(DateTime.Now, "Import", message);

                                StatusBar = string.Format("Import caught exception. -- Updating Excel file '{0}' with error information", excelFile);
                            }
                        }
                    }

                    // The wait cursor is cleared just before Show so the viewer does not open with
                    // it. The finally block clears it again if building the viewer throws.
                    if (compareImportResults)
                    {
                        try
                        {
                            Application.UseWaitCursor = true;
                            // With no workspace open, ControlServices is null and no comparison
                            // view appears, without any message.
                            if (ControlServices != null)
                            {
                                TimespanViewerForm timespanViewer   = new TimespanViewerForm(ControlServices);
                                timespanViewer.BulkloadImporter     = importer;
                                timespanViewer.StartPosition        = System.Windows.Forms.FormStartPosition.CenterScreen;

                                Application.UseWaitCursor           = false;
                                timespanViewer.Show();
                            }
                        }
                        finally
                        {
                            Application.UseWaitCursor = false;
                        }
                    }
                }
                finally
                {
                    // This always runs, even if the Excel or viewer steps throw. The importer is
                    // released and the form goes back to Idle, so a failed step cannot leave the
                    // UI stuck in the import state.
                    importer = null;
                    CurrentActivity = BulkloadActivity.Idle;
                }
            }
        }

        #region Methods

        /// <summary>
        /// True when the caller may go ahead and discard uncommitted changes. Each warning is shown
        /// only while the earlier one was accepted, so cancelling the first one stops the second.
        /// </summary>
        public bool CheckNonCommittedData
        {
            get
            {
                DialogResult result = DialogResult.OK;

                //  If there is data that needs to be committed, and there is currently data loaded for the current year, warn the user.
                if (CommitNeeded)
                {
                    if (advancedEditorChanges)
                    {
                        result = MessageBoxShow(this, "Changes have been made with the Advanced Editor and have not been committed to the database.\n\nIf you continue the current operation, these changes will be lost.", "Data Changes Not Committed", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    }
                    if (result == DialogResult.OK && dataImported)
                    {
                        result = MessageBoxShow(this, "There is imported data that has not been committed to the database.\n\nIf you continue the current operation, these changes will be lost.", "Import Data Not Committed", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    }
                }
                return result == DialogResult.OK;
            }
        }

        #endregion 
        /// <summary>
        /// Get the status bar progress bar, used to indicate progress during long running
        /// operations.
        /// </summary>
        /// 
        ToolStripProgressBar ProgressBar
        {
            get { return toolStripStatusLabelProgress; }
        }

        /// <summary>
        /// Get or set the message in the status bar.
        /// </summary>
        /// 
        string StatusBar
        {
            get { return toolStripStatusLabelText.Text; }
            set { toolStripStatusLabelText.Text = value; }
        }

        #region Message Box methods
        /// <summary>
        /// Show a message box dialog with an "OK" button only.
        /// </summary>
        /// <param name="Text">Text to be displayed on message body.</param>
        /// <param name="Heading">Title to be displayed on message box.</param>
        /// <returns></returns>
        /// 
        static DialogResult MessageBoxShow(IWin32Window owner, string Text, string Heading)
        {
            return MessageBoxShow(owner, Text, Heading, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Show a message box dialog with a selectable button.
        /// </summary>
        /// <param name="Text">Text to be displayed on message body.</param>
        /// <param name="Heading">Title to be displayed on message box.</param>
        /// <param name="button">This specifies what type of buttons to use on message box.</param>
        /// <returns></returns>
        /// 
        static DialogResult MessageBoxShow(IWin32Window owner, string Text, string Heading, MessageBoxButtons button)
        {
            return MessageBoxShow(owner, Text, Heading, button, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Show a message box dialog with a selectable button and icon.
        /// </summary>
        /// <param name="Text">Text to be displayed on message body.</param>
        /// <param name="Heading">Title to be displayed on message box.</param>
        /// <param name="button">This specifies what type of buttons to use on message box.</param>
        /// <param name="icon">The icon image to use on the message box.</param>
        /// <returns></returns>
        /// 
        static DialogResult MessageBoxShow(IWin32Window owner, string Text, string Heading, MessageBoxButtons button, MessageBoxIcon icon)
        {
            Console.WriteLine(Heading + ": " + Text);
            return DialogResult.OK;
        }
        /// <summary>
        /// Show a message box dialog with a selectable button and icon.
        /// </summary>
        /// <param name="Text">Text to be displayed on message body.</param>
        /// <param name="Heading">Title to be displayed on message box.</param>
        /// <param name="button">This specifies what type of buttons to use on message box.</param>
        /// <param name="icon">The icon image to use on the message box.</param>
        /// <returns></returns>
        /// 
        static DialogResult MessageBoxShow(string Text, string Heading, MessageBoxButtons button, MessageBoxIcon icon)
        {
            Console.WriteLine(Heading + ": " + Text);
            return DialogResult.OK;
        }
        #endregion

        public static String BulkloadTemplateFileEmpty
        {
            get { return FindBulkloadFile("BPC_BulkLoadTemplate.xls"); }
        }

        public static String BulkloadTemplateFile2013Empty
        {
            get { return FindBulkloadFile("BPC_BulkLoadTemplateOffice2013.xlsm"); }
        }

        public static String BulkloadTemplateFileStandard
        {
            get { return FindBulkloadFile("BPC_BulkLoadStandardTemplate.xls"); }
        }

        public string BulkloadDefaultXml
        {
            get { return FindBulkloadFile("BPC_BulkloadDefaultData.xml"); }
        }

        /// <summary>
        /// Looks for the file relative to the current directory first, then in the shared documents
        /// folder. Returns null when neither location has it, so callers of the template properties
        /// must handle null.
        /// </summary>
        private static string FindBulkloadFile(string rootFileName)
        {
            string fileName = null;
            string filePath = Path.GetFullPath(rootFileName);
            if (!File.Exists(filePath))
            {
                string[] dirParts   = { Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "BelneLia", "mMDM" };
                string pathDir      = System.IO.Path.Combine(dirParts);
                filePath            = Path.Combine(pathDir, rootFileName);
            }

            if (File.Exists(filePath))
            {
                fileName = filePath;
            }
            return fileName;
        }

        private void buttonWorkspace_Click(object sender, EventArgs e)
        {
            if (ws == null)     // We don't want to bother prompting if they already have a workspace open.
                menuItemWorkspaceOpen_Click(sender, e);
        }

        /// <summary>
        /// Created lazily, and only once both workspaces exist. Until then it stays null and a
        /// later call tries again. CanCommit is turned off so that committing happens only through
        /// this form.
        /// </summary>
        private ControlServices ControlServices
        {
            get
            {
                if (controlServices == null)
                {
                    if (ws != null && connectedWs != null)
                    {
                        controlServices = new ControlServices(ws, connectedWs, activeDate);
                        controlServices.ItemUpdated += new Belnelia.BPC.Windows.Controls.ItemUpdatedEventHandler(controlServices_ItemUpdated);
                        controlServices.CanCommit = false;
                    }
                }
                return controlServices;
            }
        }
        /// <summary>
        /// Reuses one editor instance so that hidden windows keep their state. Returns null when
        /// ControlServices cannot be built yet.
        /// </summary>
        private AdvancedEditorForm CreateAdvancedEditorForm()
        {
            if (editorForm == null)
            {
                if (ControlServices != null)
                {
                    editorForm = new AdvancedEditorForm(ControlServices);
                    editorForm.FormClosing += new System.Windows.Forms.FormClosingEventHandler(editorForm_FormClosing);
                    editorForm.StartPosition = FormStartPosition.CenterParent;
                    editorForm.ActiveDateManagedExternally = true;
                    forceEditorClose = false;
                }
            }
            return editorForm;
        }

        /// <summary>
        /// A normal close is turned into a hide. The form is really closed only after a forced
        /// close or a license error, and then its license is checked in and the instance is
        /// dropped.
        /// </summary>
        void editorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the editor reports a license error, the close goes ahead instead of hiding a
            // form that cannot be used.
            if (sender is AdvancedEditorForm && !forceEditorClose)
            {
                forceEditorClose = ((AdvancedEditorForm)sender).LicenseError;
            }
            if (forceEditorClose)
            {
                ResetEditorForm();
            }
            else
            {   //  We want to hide, rather then close window, so as to not loose all of the 
                //  grid colum information.
                e.Cancel = true;
                // Use begin invoke so that the form is fully closed.
                AdvancedEditorFormClosingDel editorFormClosingDel = new AdvancedEditorFormClosingDel(AdvancedEditorClosing);
                object[] args = { sender };
                // The hide is posted rather than done here, so it runs after the cancelled closing
                // event has finished.
                this.BeginInvoke(editorFormClosingDel, args);
            }
            // The force flag applies to a single close only, so it is reset for the next one.
            forceEditorClose = false;
        }

        void AdvancedEditorClosing(object advancedEditorForm)
        {
            if (advancedEditorForm is AdvancedEditorForm)
            {
                ((AdvancedEditorForm)advancedEditorForm).Hide();
            }
        }

        private void AdvancedEditorWindowOpen()
        {
            CreateAdvancedEditorForm();
            if (editorForm != null)
            {
                editorFormShown = true;
                editorForm.DoRefresh();
                editorForm.Show();
                editorForm.WindowState = FormWindowState.Normal;
                editorForm.Activate();
                editorForm.BringToFront();
            }
        }
        private void ResetEditorForm()
        {
            if (editorForm != null)
            {
                editorForm.CheckInLicense();
                editorForm = null;
                editorFormShown = false;
            }
        }

        /// <summary>
        /// Close the advanced editor window as part of closing the app.
        /// </summary>
        /// <returns>True if it is safe to close the app, false otherwise.</returns>
        private bool CloseAdvancedEditorForm(bool forceEditorClose)
        {
            bool canClose = true;
            if (editorFormShown)
            {
                if (editorForm != null && !editorForm.IsDisposed)
                {
                    bool canShutdown = true;
                    if (editorForm.Modified)
                    {
                        canShutdown = editorForm.CanShutdown;
                    }
                    if (canShutdown)
                    {
                        editorForm.Shutdown();
                        if (forceEditorClose)
                        {
                            // Sets the field, not the parameter, so that editorForm_FormClosing
                            // lets this Close go ahead instead of hiding the form.
                            this.forceEditorClose = true;
                            editorForm.Close();
                        }
                    }
                    else
                    {
                        canClose = false;   // We cannot close because there is unsaved data.
                    }
                }
            }
            else
            {
                ResetEditorForm();
            }
            return canClose;
        }

        public delegate void AdvancedEditorClosedDel(string closeMessage);
        public delegate void AdvancedEditorProgressBarDel(int maxValue, int value, bool maxChanged);
        public delegate void AdvancedEditorFormClosingDel(object advancedEditorForm);
        public delegate void AdvancedEditorItemUpdatedDel();

        private void NotifyAdvancedEditor()
        {
        }

        void controlServices_ItemUpdated(object sender, Belnelia.BPC.Windows.Controls.ItemUpdatedEventArgs e)
        {
            AdvancedEditorItemUpdatedDel advancedEditorItemUpdateDel = new AdvancedEditorItemUpdatedDel(onAdvancedEditorItemUpdate);
            // The event may come from another thread, so the flag and control updates are
            // marshalled to the UI thread.
            this.BeginInvoke(advancedEditorItemUpdateDel);
        }

        private void onAdvancedEditorItemUpdate()
        {
            // Marks edits as uncommitted so CheckNonCommittedData warns about them.
            advancedEditorChanges = true;
            validatedAllData = false;     // If we have made changes, then we need to revalidate.  (Don't have CPL's and table data isn't processed till commit time, just make the valiate button available.)
            CheckControls();
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                bulkloadFileNames.Clear();
                if (excelWrapper != null)
                {
                    // Stops Excel before the form's components are disposed. The argument is a
                    // wait time in milliseconds, so 5000 means up to 5 seconds.
                    excelWrapper.Stop(5000);    // Wait up to 5 seconds for the excel application to close, then 
                    excelWrapper        = null; // kill the process.
                }
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
