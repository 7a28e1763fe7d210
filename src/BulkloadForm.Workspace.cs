/*
 * Validates, saves, closes and reloads the bulk-load workspace, and fills Excel workbooks from
 * XML. It also records session-log and validation entries in grid-backed tables, saves the session
 * log, and chains the getting-started, new-workbook and import wizards. The methods share form
 * state: the workspace in ws, the flags validatedAllData, dataImported and advancedEditorChanges,
 * the counters importErrorCount and exportErrorCount, validationErrorsCanBeIgnored, and
 * CurrentActivity. A save runs in a fixed order. WorkspaceSave first calls ValidateWorkspaceData
 * unless validatedAllData is already set. It then calls InitializeForUpdate on every repository
 * and finally runs DoUpdates inside a transacted operation, which updates the Class component
 * before the others. Validation problems reach the user either through the exception viewer or,
 * during import, through LogValidationError, which also counts them.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using System.IO;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
	public partial class BulkloadForm : System.Windows.Forms.Form
	{
        #region Update Functions

        /// <summary>
        /// Returns true only when every validatable repository in the form's workspace reports
        /// success and the shared listener has collected no exceptions. If no workspace is open, it
        /// first tries to open one. A ValidationException from a repository marks the run invalid
        /// but lets the loop go on to the next repository. Any other exception ends the run through
        /// the outer catch, which logs it and returns false. As side effects it sets
        /// validatedAllData, validationErrorsCanBeIgnored, the viewer contents, the status bar and
        /// the selected tab.
        /// </summary>
        private Boolean ValidateWorkspaceData(Workspace.IWorkspace ws)
        {
            // The listener created below appends to this list, and the list is read only after all
            // repositories have run. It can hold entries that are not ValidationException, which
            // is why the failure branch filters them by type.
            System.Collections.ArrayList exceptions = new System.Collections.ArrayList();
            Boolean valid = true;
            // Saved so the finally block can put back the activity that was current when the call
            // began, for example FileLoad when LaunchWizard_NewExcelFile calls this during a
            // preload.
            BulkloadActivity previousActivity = this.CurrentActivity;

            try
            {
                Repository.IRepository repo = null;
                Boolean bIBM = false;

                // The wait cursor and CurrentActivity are set before DoEvents so the repainted
                // form shows the validation state before the long loop starts.
                Application.UseWaitCursor = true;
                this.CurrentActivity = BulkloadActivity.WorkspaceValidate;
                Application.DoEvents();

                // Clear the results of any previous validation
                this.validationExceptionViewer1.ValidationMode = default(Belnelia.BPC.Windows.Controls.ValidationMode);
                this.validationExceptionViewer1.ValidationExceptions = null;
                dataTableValidation.Clear();

                // Open a workspace first if none is open
                if (this.ws == null)
                {
                    // Both values are filled in by GetWorkspaceToOpen through ref parameters.
                    Workspace.IWorkspaceVersionInformation versionInformation = null;
                    Boolean workOffline = false;
                    Boolean promptForWorkspace = optionPromptToOpenWorkspace;
                    // The user is prompted when the option asks for it, and also whenever
                    // IsWorkspaceOpen reports true, even if the option is off.
                    if (!promptForWorkspace && IsWorkspaceOpen)
                    {
                        promptForWorkspace = true;
                    }
                    string workspaceToOpen = GetWorkspaceToOpen(promptForWorkspace, ref versionInformation, ref workOffline);
                    // An open is attempted when either a name or version information came back.
                    // When the name is empty and the version information is null, nothing is
                    // opened.
                    if (!string.IsNullOrEmpty(workspaceToOpen) || versionInformation != null)
                    {
                        WorkspaceOpen(workspaceToOpen, versionInformation, workOffline);
                    }
                }

                // We need to check for the special flag when an XML validation event listener is being used, to prevent
                //   validations from changing the special flag.  Check for this special flag.
                // Note: We could cache these values, but getting the value is indirect (from other components) and gets
                // complicated while we have the workspace open for a long period of time.  Getting the value is not much more
                // than getting a cached value (it could be up to 7 levels of function calls), so we don't really lose much time.
                // Since it is the exception vs. the normal rule, get it and pass the value in.
                System.Collections.IDictionary workspaceComponentList = this.ws.ComponentNameList;
                // Scans every component to see whether any repository controller carries the
                // special flag. A single flagged controller is enough to turn the flag on for the
                // whole run. Components that are not IRepositoryController are ignored.
                foreach (object componentNameEntry in this.ws.ComponentNameList.Values)
                {
                    if (componentNameEntry is Repository.IRepositoryController)
                    {
                        Repository.IRepositoryController repoController = ((Repository.IRepositoryController)componentNameEntry);
                        // A ControllerShell is unwrapped to its ReferenceController, so the flag
                        // is read from the wrapped controller and not from the shell.
                        if (repoController is Repository.ControllerShell)
                        {
                            repoController = ((Repository.ControllerShell) repoController).ReferenceController; // get real controller
                        }
                        // The cast to RepositoryControllerBase throws InvalidCastException for any
                        // other controller type, and the outer catch then reports the whole
                        // validation as failed.
                        if (((Repository.RepositoryControllerBase)repoController).ENI_IBM_SpecialFlag)
                        {
                            bIBM = true;
                        }
                    }
                }

                // One listener and one exceptions list serve all repositories, so the exceptions
                // from every component are pooled for the result check below.
                Repository.XmlValidationEventListener validationExceptionHandler = new Repository.XmlValidationEventListener(null, exceptions, 1000, bIBM);

                // Assume similar runtimes for all repositories
                progressBarWorkspace.Maximum = workspaceComponentList.Count + 1;
                progressBarWorkspace.Step = 1;
                progressBarWorkspace.Value = 0;
                Application.DoEvents();

                // Validate the entire workspace
                foreach (object componentNameEntry in workspaceComponentList.Values)
                {
                    // Each value is cast to IRepositoryController without a check. Null
                    // repositories and repositories that are not IValidatable are skipped and do
                    // not affect the result.
                    repo = ((Repository.IRepositoryController)componentNameEntry).GetRepository(null);
                    if (repo != null && repo is Repository.IValidatable)
                    {
                        try
                        {
                            UpdateProgressBar(progressBarWorkspace, 0);
                            StatusBar = "Validating " + repo.GetType().ToString();

                            // A false return only clears valid. The loop still validates the
                            // remaining repositories, so the exception list gathers problems from
                            // all of them.
                            if (!((Repository.IValidatable)repo).Validate(null, validationExceptionHandler))
                            {
                                valid = false;
                            }

                            Application.DoEvents();
                        }
                        catch (ValidationException)
                        {
                            valid = false;
                        }
                    }
                }

                // timingEnd is stamped before RegisterTiming, whose format string holds a {0} for
                // the millisecond figure.
                timingEnd = System.DateTime.Now;
                RegisterTiming("Object Validation Time. {0} ms.");

                Application.DoEvents();

                // The flag starts true and is cleared below only when a collected
                // ValidationException has CanBeIgnored false. WorkspaceSave combines it with
                // invalidDataAllowedToBeSaved to decide whether invalid data may still be
                // committed.
                validationErrorsCanBeIgnored = true; // only valid if valid==false
                // assume success because we are saving what's in the Workspace already
                validationErrorsCanBeIgnored = true;
                // Both conditions must hold. If every Validate call returned true but the listener
                // still collected one exception, the failure branch runs.
                if (valid && exceptions.Count == 0)
                {
                    StatusBar = "Successfully validated the workspace.";
                    // Once this is set, WorkspaceSave skips validation until a save, reload or
                    // close clears it.
                    validatedAllData = true;
                }
                else
                {
                    // Forced to false here because this branch can also be reached with valid
                    // still true, when only the exception list is non-empty.
                    valid = false;

                    // Count Validation exceptions. They may be combined with non-Validation exceptions
                    int validationExceptionCount = 0;
                    // The list is walked twice: first to size the array, then to fill it. For
                    // example, a list of [ValidationException, other exception,
                    // ValidationException] gives a count of 2 and a two-element array, and the
                    // middle entry is left out of the viewer.
                    foreach (object o in exceptions)
                    {
                        if (o is Belnelia.Enterprise.ValidationException)
                        {
                            ++validationExceptionCount;
                        }
                    }

                    if (validationExceptionCount > 0)
                    {
                        Belnelia.Enterprise.ValidationException[] validationExceptions = new Belnelia.Enterprise.ValidationException[validationExceptionCount];
                        int i = 0;
                        foreach (object o in exceptions)
                        {
                            if (o is Belnelia.Enterprise.ValidationException)
                            {
                                Belnelia.Enterprise.ValidationException exception = (Belnelia.Enterprise.ValidationException)o;
                                // A single non-ignorable exception makes the whole set
                                // non-ignorable, which blocks a save of invalid data even when the
                                // option allows it.
                                if (!exception.CanBeIgnored)
                                {
                                    validationErrorsCanBeIgnored = false;
                                }
                                validationExceptions[i++] = exception;
                            }
                        }

                        // The viewer is assigned only when at least one ValidationException
                        // exists. Otherwise it stays null, as cleared at the start of the method.
                        this.validationExceptionViewer1.ValidationExceptions = validationExceptions;
                    }

                    tabControl1.SelectedTab = tabPageValidationResults;
                    StatusBar = "Failed to validate the workspace.  See Validation Results tab for more.";
                }
            }
            catch (Exception ex)
            {
                // Any exception escaping the steps above, including a failed workspace open or a
                // bad cast, is logged to the session log with its full ToString text.
                valid = false;
                AddStatusEntry(System.DateTime.Now, "Validate Workspace", "Failed to validate the workspace.  " + ex.ToString());
                StatusBar = "Failed to validate the workspace.  See Session Log for more.";
            }
            finally
            {
                // Idle is set and then immediately overwritten, so the activity ends up as it was
                // before the call.
                this.CurrentActivity = BulkloadActivity.Idle;
                this.CurrentActivity = previousActivity;
            }

            Application.DoEvents();
            return (valid);
        }

        /// <summary>
        /// Validates and then saves that data in WS to datastore.  
        /// </summary>
        private void WorkspaceSave()
        {
            // The starting verdict is that the data is good when the last import produced no
            // errors. If the data has not been validated yet, this verdict is replaced by the
            // validation result, and importErrorCount then plays no part.
            Boolean response = (this.importErrorCount == 0);

            if (!this.validatedAllData)
            {
                response = ValidateWorkspaceData(this.ws);
            }

            // Invalid data may still be committed only when configuration allows it and every
            // validation exception from the last run was ignorable.
            Boolean bOkToSave = (invalidDataAllowedToBeSaved && validationErrorsCanBeIgnored);
            if (response || bOkToSave)
            {
                string workspaceStatusMessage = "";
                string action = "";
                Exception saveException = null;

                // For invalid data that is allowed to be saved, the user must confirm. Cancel
                // leaves response false, so nothing is saved and no further message appears.
                if (!response && bOkToSave)
                {
                    // Data is invalid, however the user has options that allow the system to attempt
                    //   commit anyway.  We need to display a warning however.
                    workspaceStatusMessage =
                        "The data you are attempting to commit into the mMDM database contains validation errors.\nBy default, mMDM does not allow invalid data to be committed to the database.\nThis helps to ensure that all data in mMDM is valid and consistent. However, your mMDM\nsystem has been configured to allow committing invalid data during the import operation.\n\nDo you want to continue this action even though it will introduce invalid\ndata into the mMDM database? If so, you will not be able to publish the invalid\ndefinitions until they are corrected.";
                    if (DialogResult.OK ==
                        MessageBox.Show(this, workspaceStatusMessage, "Confirm Committing Invalid Data", MessageBoxButtons.OKCancel))
                    {
                        response = true;
                    }
                }


                if (response)
                {
                    try
                    {
                        Application.UseWaitCursor = true;
                        // CurrentActivity and the wait cursor are set inside the try so that the
                        // finally block always resets them, whether the save succeeds or fails.
                        CurrentActivity = BulkloadActivity.WorkspaceSave;
                        workspaceStatusMessage = string.Format("Saving workspace \"{0}\" to the datastore.", workspaceAlias);
                        AddStatusEntry(System.DateTime.Now, "Save Workspace", workspaceStatusMessage);
                        StatusBar = workspaceStatusMessage;
                        Application.DoEvents();

                        // The progress maximum is twice the component count because each component
                        // gets a progress call in the initialize loop and again during DoUpdates.
                        // For example, 5 components give a maximum of 10.
                        System.Collections.IDictionary workspaceComponentList = this.ws.ComponentNameList;

                        // Assume similar runtimes for all repositories
                        progressBarWorkspaceDatastore.Maximum = workspaceComponentList.Count * 2;
                        progressBarWorkspaceDatastore.Value = 0;

                        // Prepare (initialize) all repositories for update
                        foreach (Repository.IRepositoryController repoController in workspaceComponentList.Values)
                        {
                            UpdateProgressBar(progressBarWorkspaceDatastore, 0);
                            ((Repository.RepositoryBase)repoController.GetRepository(null)).InitializeForUpdate();
                        }

                        // Execute the update process as a transaction
                        Enterprise.TransactedConnection.TransactedOperation(new Enterprise.VoidOperation(DoUpdates), new TimeSpan(0, 59, 0));

                        // Clearing validatedAllData makes the next save validate again.
                        // dataImported is cleared as well, so LaunchWizard_Import no longer treats
                        // the workspace as already imported.
                        validatedAllData = false;
                        advancedEditorChanges = false;
                        this.dataImported = false;

                        workspaceStatusMessage = String.Format("Successfully saved workspace \"{0}\" to the datastore.", workspaceAlias);
                        action = "Successfully saved workspace.";
                    }
                    catch (Exception ex)
                    {
                        // The exception is kept so the UI is reset in finally before the message
                        // is built and shown.
                        saveException = ex;
                    }
                    finally
                    {
                        CurrentActivity = BulkloadActivity.Idle;
                        Application.UseWaitCursor = false;
                    }

                    if (saveException != null)
                    {
                        workspaceStatusMessage = "";
                        // Walks the exception chain from outermost to innermost and appends each
                        // message with two spaces. When a DatabaseUpdateException appears at any
                        // depth, an explanation followed by "Details: " is placed in front of
                        // everything gathered so far. For example, an outer "Failed to save
                        // component "X"." with an inner DatabaseUpdateException "row changed"
                        // yields the explanation, then "Details: Failed to save component "X".",
                        // then "  row changed".
                        for (Exception ex = saveException; ex != null; ex = ex.InnerException)
                        {
                            if (ex is Repository.DatabaseUpdateException)
                            {
                                workspaceStatusMessage =
                                    "One or more changes made in this Bulk Load session may have been modified by another process.  Those changes cannot be saved.  If possible, please note the changes, reload from the Bulk Load datastore, and then re-apply the changes.\n\nDetails: " + workspaceStatusMessage;
                            }

                            workspaceStatusMessage += (string.IsNullOrEmpty(workspaceStatusMessage) ? ex.Message : "  " + ex.Message);
                        }

                        action = "Failed to save workspace.  Reload workspace and see session log for details.";
                        // After a failed save the save button stays disabled, so the user has to
                        // reload the workspace before trying again.
                        buttonWorkspaceToDatastore.Enabled = false;
                        advancedEditorChanges = false;
                    }

                    if (!string.IsNullOrEmpty(workspaceStatusMessage))
                    {
                        AddStatusEntry(System.DateTime.Now, "Save Workspace", workspaceStatusMessage);
                        // The status bar shows the short action summary when one is set, and the
                        // full message otherwise. The full message always goes to the session log.
                        StatusBar = ((string.IsNullOrEmpty(action)) ? workspaceStatusMessage : action);
                    }

                    if (saveException != null)
                    {
                        MessageBoxShow(this, workspaceStatusMessage, "Error Saving Workspace", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                // Reached when validation failed and either the configuration forbids committing
                // invalid data or at least one error cannot be ignored.
                Application.UseWaitCursor = false;
                MessageBoxShow(this, "The workspace cannot be saved because there are unresolved validation errors.",
                    "Error Saving Workspace", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Updates components that allow it from the component entries in WS.
        /// </summary>
        private void DoUpdates()
        {
            string errorSource = "";
            try
            {
                Repository.IRepository repo = null;

                // Each entry is a DictionaryEntry whose Key is the component name and whose Value
                // is its controller.
                System.Collections.IDictionary workspaceComponentList = this.ws.ComponentNameList;
                Application.UseWaitCursor = true;

                // Do the updates in two passes
                //   The first pass updates only the Class component.
                //   The second pass updates all of the other components.
                //   The Version component is never updated.

                for (int updateComponentPass = 0; updateComponentPass < 2; ++updateComponentPass)
                {
                    foreach (System.Collections.DictionaryEntry de in workspaceComponentList)
                    {
                        // Keys are compared with Equals against string literals, so only an exact,
                        // case-sensitive "Version" key is excluded.
                        if (!(de.Key.Equals("Version")))
                        {
                            // Each component is picked up in exactly one pass. For example, with
                            // keys Class, Version and Attr, pass 0 updates Class, pass 1 updates
                            // Attr, and Version is never updated.
                            if (((updateComponentPass == 0) && (de.Key.Equals("Class"))) ||
                                ((updateComponentPass == 1) && (!(de.Key.Equals("Class")))))
                            {
                                repo = ((Repository.IRepositoryController)de.Value).GetRepository(null);
                            }
                            else
                            {
                                // Skip on this pass
                                repo = null;
                            }

                            if (repo != null)
                            {
                                // errorSource is set before Update so the wrapping message names
                                // the failing component. If a failure comes before any repository
                                // is reached, the name stays empty.
                                errorSource = repo.GetType().ToString();
                                StatusBar = "Saving component " + errorSource + "...";
                                Application.DoEvents();

                                // Will throw and exception if datastore update failed!
                                try
                                {
                                    UpdateProgressBar(progressBarWorkspaceDatastore, 0);
                                    // A NotSupportedException is swallowed, so a repository that
                                    // does not support Update is simply passed over.
                                    repo.Update();
                                }
                                catch (NotSupportedException)
                                {
                                }
                            }
                        }
                    }
                }
                StatusBar = "The save operation has successfully completed.";
            }
            catch (Exception ex)
            {
                // This wrapper becomes the outer exception whose chain WorkspaceSave walks to
                // build its error text.
                throw (new Exception(string.Format("Failed to save component \"{0}\".", errorSource), ex));
            }
            finally
            {
                Application.UseWaitCursor = false;
            }

            Application.DoEvents();
        }

        #endregion

        private void WorkbookLoad(BulkloadFileInfo fileInfo, string sourceXmlFilename, string actionText)
        {
            // Only workbook files are accepted. Any other type gets an error box and nothing is
            // loaded.
            if (BulkloadFileType.Workbook == fileInfo.Type)
            {
                string targetFilename = fileInfo.Name;
                object returnStringObject = "";
                // The export error counter is reset here. LaunchWizard_NewExcelFile reads it after
                // this call returns to decide whether the new file is kept.
                exportErrorCount = 0;

                // An empty target name makes the method return silently, with no status entry.
                if (!string.IsNullOrEmpty(targetFilename))
                {
                    // Project the length of the xml file and its processing time.
                    progressBarFiles.Maximum = 50;
                    progressBarFiles.Step = 1;
                    progressBarFiles.Value = 0;

                    StatusBar = actionText;

                    // The try has only a finally block, so errors reading the XML file or running
                    // a macro propagate to the caller after CurrentActivity is reset to Idle.
                    try
                    {
                        Application.UseWaitCursor = true;
                        CurrentActivity = BulkloadActivity.FileLoad;

                        // Open file 
                        XmlTextReader xmlReader = new XmlTextReader(sourceXmlFilename);
                        // The whole XML file is read into a single string, which becomes the first
                        // macro argument. The reader is closed before Excel is contacted.
                        string xmlDocString = xmlReader.GetRemainder().ReadToEnd();
                        xmlReader.Close();

                        object[] args = new object[2];
                        args[0] = xmlDocString;
                        args[1] = true;

                        // Call macro
                        StatusBar = string.Format("Clearing data in target Excel file \"{0}\".", targetFilename);
                        // clear out the Excel file of previous data, if any
                        this.excelWrapper.ExecuteMacro(targetFilename, "ClearInputData", null);
                        // The cell-change handler reports progress only while ImportXmlDoc runs
                        // and is removed right after it, also when the macro throws.
                        AddExcelCellChangeEvent(targetFilename, "Writing data to target Excel file: " + targetFilename + ". Sheet: {0}");
                        StatusBar = string.Format("Writing data to target Excel file \"{0}\".", targetFilename);
                        try
                        {
                            returnStringObject = excelWrapper.ExecuteMacro(targetFilename, "ImportXmlDoc", args);
                        }
                        finally
                        {
                            RemoveExcelCellChangeEvent();
                        }

                        Application.DoEvents();

                        string status = "";
                        string operationStatus = "";
                        // The import macro reports success with a null or empty return. Any other
                        // return is cast to string and treated as the error text, which is added
                        // to the session log.
                        if (returnStringObject == null || ((string)returnStringObject).Length == 0)
                        {
                            operationStatus = "Successfully copied XML file into Excel file.";
                            status = string.Format("Successfully copied XML file into Excel file \"{0}\".", targetFilename);
                        }
                        else
                        {
                            operationStatus = string.Format("Failed to copy XML file into Excel file.  See Session Log for more.");
                            status = string.Format("Failed to copy XML file into Excel file \"{0}\". {1}", targetFilename, returnStringObject);
                        }

                        // Add status entry.
                        this.AddStatusEntry(System.DateTime.Now, actionText, status);
                        // operationStatus is non-empty in both branches above, so the status bar
                        // always shows the short form while the log keeps the detailed form.
                        StatusBar = (String.IsNullOrEmpty(operationStatus)) ? status : operationStatus;
                    }
                    finally
                    {
                        CurrentActivity = BulkloadActivity.Idle;
                    }
                }
            }
            else
            {
                MessageBoxShow(this, string.Format("Cannot copy to file \"{0}\".  File type must be Excel file (.xls or .xlsm).", fileInfo.FullFileName),
                    "Invalid File Type", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes the open workspace and its connection to the datastore. Changes that were not saved are lost.
        /// </summary>
        private void WorkspaceClose(Boolean forceEditorClose)
        {
            try
            {

                if (ws != null)
                {
                    Application.UseWaitCursor = true;

                    this.CurrentActivity = BulkloadActivity.WorkspaceClose;

                    // The editor has to close before the workspace state is torn down. Otherwise
                    // the editor would be left referring to a discarded workspace.
                    if (!CloseAdvancedEditorForm(forceEditorClose))
                        return;

                    // The import and editor flags are cleared so that the next workspace starts
                    // without pending-change markers.
                    this.dataImported = false;
                    this.advancedEditorChanges = false;

                    this.controlServices = null;

                    if (wsConnection != null)
                    {
                        wsConnection.Close(); // Closes the connection to the datastore, allows Publish to happen with no locked records
                    }

                    // Both ws and connectedWs are cleared, which makes ValidateWorkspaceData
                    // prompt for or open a workspace on its next call.
                    ws = null;              // consistency, for datastore
                    connectedWs = null;

                    // The window title returns to the bare application name.
                    wsIdentificationText = ApplicationName;
                    this.Text = wsIdentificationText;

                    // The message is built from workspaceAlias before WorkspaceAlias is cleared
                    // just below.
                    String status =
                        String.Format("Successfully closed workspace \"{0}\".", workspaceAlias);

                    AddStatusEntry(System.DateTime.Now, "Close Workspace", status);
                    StatusBar = status;
                    WorkspaceAlias = "";
                }
            }
            catch (Exception ex)
            {
                // We ignore this exception.

                string status =
                    String.Format("Failed to close workspace \"{0}\".  Exception: {1}", WorkspaceAlias, ex.ToString());
                AddStatusEntry(System.DateTime.Now, "Close Workspace", status);
                StatusBar =
                    String.Format("Failed to close workspace \"{0}\".", WorkspaceAlias);
            }
            finally
            {
                CurrentActivity = BulkloadActivity.Idle;
            }
        }

        /// <summary>
        /// Close and open data from Workspace. Data will be lost if not applied (saved) to the datastore.
        /// </summary>
        private void WorkspaceReload()
        {
            try
            {
                Application.UseWaitCursor = true;

                CurrentActivity = BulkloadActivity.WorkspaceLoad;
                StatusBar = "Loading workspace...";

                dataImported = false;
                importErrorCount = 0;
                validatedAllData = false;
                advancedEditorChanges = false;

                this.validationExceptionViewer1.ValidationMode = default(Belnelia.BPC.Windows.Controls.ValidationMode);
                this.validationExceptionViewer1.ValidationExceptions = null;
                dataTableValidation.Clear();

                // The import thread is aborted only when it is still alive, and the reference is
                // cleared in either case.
                if (importThread != null && importThread.IsAlive)
                    importThread.Abort();
                importThread = null;

                NewWorkspaceShell(true);
            }
            finally
            {
                CurrentActivity = BulkloadActivity.Idle;
            }
        }

        #region Status and Logging Functions

        /// <summary>
        /// importErrorCount goes up on every call, even when AddValidationEntry drops a repeated
        /// limit exception. A non-zero count lowers WorkspaceSave's starting verdict and blocks a
        /// further import in LaunchWizard_Import.
        /// </summary>
        private void LogValidationError(System.Exception ex, string sourceIdentification)
        {
            // these are loaded into the grid in BPC.Windows.Controls.ValidationExceptionViewer 
            // in the OnPropertyChanged function when one sets mValidationExceptions
            this.AddValidationEntry(ex, sourceIdentification);
            importErrorCount++;
        }

        private void LogStatusEntry(DateTime time, string action, string status)
        {
            this.AddStatusEntry(time, action, status);
        }

        /// <summary>
        /// Adds a status entry to the log, and scrolls the log to ensure the entry is visible.
        /// </summary>
        private void AddStatusEntry(DateTime time, string action, string status)
        {
            // Column order is time, action, status, which must match the session-log table's
            // columns.
            dataTableSessionLog.Rows.Add(
                new object[] { time, action, status });
            // GetLastRow returns -1 when the grid has no rows, so the current-cell move, which
            // scrolls the new entry into view, is skipped for an empty grid.
            int lastRow = dataGridViewSessionLog.Rows.GetLastRow(DataGridViewElementStates.None);
            if (lastRow >= 0)
            {
                dataGridViewSessionLog.CurrentCell = dataGridViewSessionLog.Rows[lastRow].Cells[0];
            }

            dataGridViewSessionLog.Refresh();
            // Every status entry is also written to the console, in the form time, the word
            // Status, action and status.
            Console.WriteLine(time.ToString() + " Status     - " + action + ": " + status);
        }

        private void AddValidationEntry(System.Exception ex, string sourceIdentification)
        {
            // Only the first ImportValidationException whose inner exception is a
            // ValidationErrorLimitException is recorded. Later ones are dropped once
            // maxValidationErrorsReached is true. Every other exception is always added.
            bool addException = true;

            if ((ex is Belnelia.Enterprise.ImportValidationException))
            {
                if (ex.InnerException != null && (ex.InnerException is Belnelia.Enterprise.ValidationErrorLimitException))
                {
                    if (maxValidationErrorsReached)
                        addException = false;
                    else
                        maxValidationErrorsReached = true;
                }
            }
            if (addException)
            {
                // The exception goes into the validationErrors list and, below, into the
                // validation table as well.
                this.validationErrors.Add(new Belnelia.BPC.Windows.Controls.ExceptionInfo(ex, sourceIdentification));

                string importExceptionType = "";
                string definitionSource = "";
                string identifier = "";
                // The type and source columns are filled only for ImportProcessException, and the
                // identifier only for its ImportValidationException subtype. Other exceptions get
                // empty strings and show just their message.
                if (ex is Belnelia.Enterprise.ImportProcessException)
                {
                    importExceptionType = ((Belnelia.Enterprise.ImportProcessException)ex).ImportExceptionType;
                    definitionSource = ((Belnelia.Enterprise.ImportProcessException)ex).DefinitionSource;
                    if (ex is Belnelia.Enterprise.ImportValidationException)
                    {
                        identifier = ((Belnelia.Enterprise.ImportValidationException)ex).Identifier;
                    }
                }

                // put the exception info into the grid
                dataTableValidation.Rows.Add(
                    new object[] { importExceptionType, definitionSource, identifier, ex.Message });

                Console.WriteLine(" Validation - " + importExceptionType + " - " + definitionSource + " - " + identifier + " - " + ex.Message);

                // Each added entry sets the tab icon index to 0 and brings the validation results
                // tab to the front.
                tabPageValidationResults.ImageIndex = 0;
                tabControl1.SelectedTab = tabPageValidationResults;
            }
        }
        #endregion

        /// <summary>
        /// Nothing happens unless the user confirms the save dialog. For an existing file the
        /// folder is remembered as LastFolderForUser, and a read-only file is refused with a
        /// warning. FileMode.Create then truncates or creates the file before SessionLogStream
        /// writes it. Any error is shown in a message box, and finally closes the stream even on
        /// the early return, when the stream is still null.
        /// </summary>
        private void SessionLogSave()
        {
            // save the file data from the log grid
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                System.IO.FileStream stream = null;
                try
                {
                    String fileName = this.saveFileDialog1.FileName;
                    if (System.IO.File.Exists(fileName))
                    {
                        Belnelia.Enterprise.Workspace.ConfigurationBase.LastFolderForUser = System.IO.Path.GetDirectoryName(fileName);

                        FileAttributes attr = System.IO.File.GetAttributes(fileName);
                        // check if readonly
                        if ((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            // error, cancel
                            MessageBoxShow(this, "Cannot save to the selected file '" + fileName + "' because it is readonly.", "Status File Output", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    stream = new System.IO.FileStream(fileName, FileMode.Create, FileAccess.Write);
                    this.SessionLogStream(stream);
                    stream.Flush();
                }
                catch (Exception ex)
                {
                    MessageBoxShow(this, ex.Message, "Status File Output", MessageBoxButtons.OK);
                }
                finally
                {
                    if (stream != null)
                        stream.Close();
                }
            }
        }

        private void LaunchWizard_GettingStarted()
        {
            GettingStartedWizard wizard = new GettingStartedWizard(this);
            // The wizard is seeded with the current hide setting so that its checkbox reflects the
            // stored option.
            wizard.RequestDisableWizard = this.optionHideGettingStartedWizard;
            wizard.StartPosition = FormStartPosition.CenterParent;

            DialogResult result = wizard.ShowDialog(this);

            // In either case (next button or cancel button), get back the value of the setting.
            if (this.optionHideGettingStartedWizard != wizard.RequestDisableWizard)
            {
                optionHideGettingStartedWizard = wizard.RequestDisableWizard;

                userOptions.Values.Remove(OPT_SETTING_HIDE_START_WIZARD);
                if (this.optionHideGettingStartedWizard == true)
                {
                    userOptions.Values.Add(OPT_SETTING_HIDE_START_WIZARD, USER_OPTION_TRUE);
                }
                userOptions.Flush();
                ReadUserOptions();
            }

            // Next button
            if (result == DialogResult.OK)
            {
                // Launch the next wizard, if there is one to launch
                if (wizard.NextWizard != Wizard.Unknown)
                {
                    if (wizard.NextWizard == Wizard.NewExcelFile)
                    {
                        LaunchWizard_NewExcelFile(NewWorkbookWizard.DataSourceType.New);
                        return;
                    }
                    else if (wizard.NextWizard == Wizard.Import)
                    {
                        bool success = true;
                        // When the wizard supplied a workspace dialog, its chosen workspace is
                        // opened first. If that open fails, the import wizard is not launched.
                        // With no dialog, the import starts against whatever workspace is current.
                        if (wizard.WorkspaceDialog != null)
                        {
                            success = this.WorkspaceOpen(wizard.WorkspaceDialog.SelectedWorkspace, wizard.WorkspaceDialog.SelectedWorkspaceIdentifier,
                                wizard.WorkspaceDialog.WorkOffline);
                        }
                        if (success == true)
                        {
                            LaunchWizard_Import();
                            return;
                        }
                    }
                    else if (wizard.NextWizard == Wizard.Export)
                    {
                        bool success = true;
                        // Same rule as the import branch: a failed open of the selected workspace
                        // stops the export wizard from launching.
                        if (wizard.WorkspaceDialog != null)
                        {
                            success = this.WorkspaceOpen(wizard.WorkspaceDialog.SelectedWorkspace, wizard.WorkspaceDialog.SelectedWorkspaceIdentifier,
                                wizard.WorkspaceDialog.WorkOffline);
                        }
                        if (success == true)
                        {
                            LaunchWizard_Export();
                            return;
                        }
                    }
                }
                else
                {
                    BulkloadFileAdd(wizard.FileName);
                }
            }
        }

        /// <summary>
        /// After the wizard, result serves as the decision to continue: OK becomes Yes, and an
        /// overwrite refusal or a failed file-use check turns it into No, which ends in a cancel
        /// log entry. The new file is then created from a template and, depending on the wizard's
        /// FileType, left empty, filled from the workspace, or filled from the default XML.
        /// </summary>
        private void LaunchWizard_NewExcelFile(NewWorkbookWizard.DataSourceType dataSourceType)
        {
            NewWorkbookWizard wizard = new NewWorkbookWizard(this, dataSourceType);
            wizard.IsWorkspaceOpen = this.IsWorkspaceOpen;
            wizard.StartPosition = FormStartPosition.CenterParent;
            wizard.InstalledExcelVersion = GetExcelVersion();

            DialogResult result = wizard.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                result = DialogResult.Yes;

                // Build the new file information.
                BulkloadFileInfo newFileInfo = new BulkloadFileInfo(wizard.FileName);
                string creationAction = "Load New Excel File";

                // If the file to create exists, first make sure it is possible to delete it!?
                if (System.IO.File.Exists(newFileInfo.FullFileName))
                {
                    // Is it already managed?
                    bool fileCreationConfirmed = false;
                    // reCreateName is true only for a workbook that is open in an Excel instance
                    // the wrapper itself created.
                    bool reCreateName = (BulkloadFileType.Workbook == newFileInfo.Type && excelWrapper.WasExcelAppCreated)
                                        && excelWrapper.IsWorkbookOpen(newFileInfo.FullFileName);
                    // The comparison uses the lower-cased full path, matching how
                    // bulkloadFileNames is looked up here.
                    if (this.bulkloadFileNames.Contains(newFileInfo.FullFileName.ToLower()))
                    {
                        // A managed file that is either open in Excel or an XML file needs
                        // confirmation before it is overwritten. A managed workbook that is not
                        // open is removed from the session without asking.
                        if (reCreateName || BulkloadFileType.Xml == newFileInfo.Type)
                        {
                            fileCreationConfirmed = true;
                            result = MessageBox.Show(this,
                                string.Format("The Bulk Load file named \"{0}\" is already opened.  If you continue, it will be closed and overwritten.\n\nDo you want to continue?", newFileInfo.FullFileName),
                                "Confirm File Overwrite", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button2);
                            if (result == DialogResult.Yes)
                            {
                                // Close the existing Excel file.
                                BulkloadFileRemove(newFileInfo);
                            }
                        }
                        else
                        {
                            BulkloadFileRemove(newFileInfo);
                        }
                    }
                    else if (reCreateName)
                    {
                        CloseWorkbook(newFileInfo.FullFileName);
                    }

                    // Ensure file access.
                    if (result == DialogResult.Yes)
                    {
                        result = DialogResult.Yes;
                        string actionText = (wizard.IsNewWorkbook) ? "Load Excel file" : "Export";
                        // CheckFileUse is skipped when the user has already confirmed the
                        // overwrite. If it fails, result becomes No and the load is abandoned.
                        if (fileCreationConfirmed || CheckFileUse(newFileInfo, true, actionText))
                        {
                            // Nothing left to do, file will be overwriiten.
                        }
                        else
                        {
                            result = DialogResult.No;
                        }
                    }
                }

                // At this point, the result indicates whether the operation is to continue or not.
                // Yes = Continue, No = Abort.
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        this.CurrentActivity = BulkloadActivity.FileLoad;

                        // If the workbook is to stay empty we only need to copy the template file.
                        if (NewWorkbookWizard.CreateFileType.Empty == wizard.FileType)
                        {
                            // The Excel version picks the empty template for an empty workbook;
                            // for a preloaded one the file's own format picks it. Excel 12 and
                            // later make .xlsm workbooks, as the wizard names them.
                            if (wizard.InstalledExcelVersion < 12)
                            {
                                // File.Copy with overwrite true replaces the target. SetAttributes
                                // then resets the copy to Normal, clearing any attributes the copy
                                // carried over, such as read-only.
                                File.Copy(BulkloadTemplateFileEmpty, wizard.FileName, true);
                            }
                            else if (wizard.InstalledExcelVersion >= 12)
                            {
                                File.Copy(BulkloadTemplateFile2013Empty, wizard.FileName, true);
                            }
                            File.SetAttributes(wizard.FileName, FileAttributes.Normal);

                            // BulkloadFileAdd can return null, and in that case the file is not
                            // opened for viewing.
                            newFileInfo = BulkloadFileAdd(wizard.FileName);
                            if (newFileInfo != null)
                            {
                                BulkloadFileView(newFileInfo);
                            }
                        }
                        else // Create a new Excel workbook and preload it with data.
                        {
                            // For a preloaded workbook the template is chosen by the target file's
                            // own format and not by the Excel version. For example, a name that
                            // counts as a 2013 workbook gets BulkloadTemplateFile2013Empty.
                            BulkloadFileInfo sourceFile = new BulkloadFileInfo(wizard.FileName);
                            if (sourceFile.Is2013Workbook)
                            {
                                File.Copy(BulkloadTemplateFile2013Empty, wizard.FileName, true);
                            }
                            else
                            {
                                File.Copy(BulkloadTemplateFileEmpty, wizard.FileName, true);
                            }
                            File.SetAttributes(wizard.FileName, FileAttributes.Normal);

                            bool continueOperation = true;
                            exportErrorCount = 0;

                            newFileInfo = BulkloadFileAdd(wizard.FileName);

                            if (newFileInfo != null)
                            {
                                AddStatusEntry(System.DateTime.Now, creationAction, string.Format("Begin loading Excel file \"{0}\".", newFileInfo.FullFileName));
                                // The loading step runs only while exportErrorCount is still zero
                                // at this point.
                                if (this.exportErrorCount == 0)
                                {
                                    // Begin the export process.
                                    if (wizard.FileType == NewWorkbookWizard.CreateFileType.PreloadWorkspace)
                                    {
                                        // A preload from the workspace validates it first. A
                                        // validation failure sets continueOperation to false,
                                        // which removes the new file from the session and logs the
                                        // cause.
                                        continueOperation = ValidateWorkspaceData(this.ws);
                                        if (continueOperation == true)
                                        {
                                            this.BulkloadExport(newFileInfo, this.activeDate, false, true, wizard.IsNewWorkbook, true, false, null, false, null);
                                        }
                                    }
                                    else if (wizard.FileType == NewWorkbookWizard.CreateFileType.PreloadStandard)
                                    {
                                        // A standard preload copies the default XML file into the
                                        // new workbook with the same action text used for the
                                        // session log.
                                        WorkbookLoad(newFileInfo, this.BulkloadDefaultXml, creationAction);
                                    }
                                }

                                if (continueOperation == false)
                                {
                                    BulkloadFileRemove(newFileInfo);
                                    AddStatusEntry(System.DateTime.Now, creationAction, string.Format("Failed to load Excel file \"{0}\" due to validation errors in the workspace.", newFileInfo.FullFileName));
                                }
                                else if (this.exportErrorCount != 0)
                                {
                                    BulkloadFileRemove(newFileInfo);
                                    cmdlineErrorCode = (int)ConsoleModeErrors.ErrorLoadingExcelFile;
                                    if (string.IsNullOrEmpty(cmdlineErrorString))
                                        cmdlineErrorString = "Excel Workbook Load Error";
                                    AddStatusEntry(System.DateTime.Now, creationAction, string.Format("Failed to load Excel file \"{0}\" due to export errors in the workspace.", 
                                        newFileInfo.FullFileName));
                                }
                                else
                                {
                                    BulkloadFileView(newFileInfo);
                                    AddStatusEntry(System.DateTime.Now, creationAction, string.Format("Finished loading Excel file \"{0}\".", newFileInfo.FullFileName));
                                }
                            }
                        }
                    }
                    finally
                    {
                        CurrentActivity = BulkloadActivity.Idle;
                    }
                }
                else if (result == DialogResult.No)
                {
                    string message = "User cancelled load new Excel file operation.";
                    AddStatusEntry(System.DateTime.Now, "Load Excel file", message);
                    StatusBar = message;
                }
            }
        }

        private void LaunchWizard_Import()
        {
            DialogResult result = DialogResult.OK;

            // A previous import with errors blocks any further import until a reload. A clean
            // previous import lets the user append to the existing data after confirming.
            if (this.dataImported == true)
            {
                if (this.importErrorCount > 0)
                {
                    MessageBoxShow(this, "There were errors encountered in the previous import. A reload must be done before a new import can be performed.",
                        "Reload Required", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    result = DialogResult.Cancel;
                }
                else
                {
                    string message = "An import has already been done. Continuing will add to the existing data.  Select 'OK' to continue with the import. Otherwise select 'Cancel' and do a reload.";
                    result = MessageBoxShow(this, message, "Importing Additional Data", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                }
            }

            if (result == DialogResult.OK)
            {
                // Cleared before the wizard opens so that a cancelled wizard leaves comparison
                // turned off.
                this.compareImportResults = false;

                // Launch the wizard
                ImportWizard wizard = new ImportWizard(this);
                // The wizard starts from the session's file list and from the default import type,
                // delete policy and write-errors option taken from the options file.
                wizard.FileList = this.bulkloadFileNames;
                wizard.excelVersion = GetExcelVersion();
                // Set default options from options file
                wizard.ImportType = this.optionImportDefaultImportType;
                wizard.DeletePolicy = this.optionImportDefaultDeletePolicy;
                wizard.WriteErrorsToExcel = this.optionImportWriteErrorsToExcel;
                wizard.StartPosition = FormStartPosition.CenterParent;

                result = wizard.ShowDialog(this);

                if (result == DialogResult.OK)
                {

                    if (wizard.SelectedFileList.Count > 0)
                    {
                        bool addedFileFailure = false;
                        this.compareImportResults = wizard.CompareResults;

                        // Files newly added in the wizard are opened first. If any of them fails
                        // to open, the import is skipped and the activity is set back to Idle.
                        if (wizard.AddedFileList != null && wizard.AddedFileList.Count > 0)
                        {
                            string formatString = "Opening newly selected files...";
                            this.AddStatusEntry(System.DateTime.Now, "Import", formatString);
                            StatusBar = formatString;
                            foreach (BulkloadFileInfo fileInfo in wizard.AddedFileList.Values)
                            {
                                if (BulkloadFileAdd(fileInfo.FullFileName) == null)
                                {
                                    addedFileFailure = true;
                                }
                            }
                        }

                        if (!addedFileFailure)
                        {
                            // The wizard's final choices are passed through to BulkloadImport: the
                            // selected files, error writing, import type, delete policy, result
                            // comparison and the advanced options.
                            this.BulkloadImport(wizard.SelectedFileList, wizard.WriteErrorsToExcel, wizard.ImportType, wizard.DeletePolicy, wizard.CompareResults, true, wizard.GetAdvancedImportOptions());
                        }
                        else
                        {
                            this.CurrentActivity = BulkloadActivity.Idle;
                        }
                    }
                    else
                    {
                        string message = "No files were selected for import.";
                        this.AddStatusEntry(System.DateTime.Now, "Import", message);
                        StatusBar = message;
                    }
                }
            }
        }
	}
}
