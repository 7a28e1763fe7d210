using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Media.Imaging;


using Microsoft.Win32;

using Belnelia.BPC.Windows.Controls;
using Belnelia.BPC.WorkspaceForms;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
    /// <summary>
    /// Main class for BelneLia Bulkload application.
    /// Represents and implements the main application window.
    /// </summary>
    public partial class BulkloadForm : Form
    {
        /// <summary>
        /// Opens the bulk load file attached to the selected menu item.
        /// </summary>
        private void bulkloadFileMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            // Pending window messages are handled before the wait cursor is set, so the menu
            // closes and repaints first.
            Application.DoEvents();
            try
            {
                Application.UseWaitCursor = true;
                BulkloadFileInfo fileInfo = (BulkloadFileInfo)menuItem.Tag;
                // The file stays tracked while it can be shown; it is dropped only when showing
                // fails and its lower-cased name is in the list, matching the lower-case form the
                // list is searched with.
                if (!BulkloadFileView(fileInfo) && bulkloadFileNames.Contains(fileInfo.FullFileName.ToLower()))
                {
                    // The file could not be shown, so it is no longer tracked.
                    bulkloadFileNames.Remove(fileInfo.FullFileName.ToLower());
                }
            }
            finally
            {
                // The finally block resets the wait cursor even when the view throws or the tag is
                // not a BulkloadFileInfo.
                Application.UseWaitCursor = false;
            }
        }

        private void menuItemWindowHideExcel_Click(object sender, EventArgs e)
        {
            BulkloadFileHideExcel();
        }

        private void menuItemWindowHideXml_Click(object sender, EventArgs e)
        {
            BulkloadFileHideXmlViewer();
        }

        private void windowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WindowListForm windowListForm = new WindowListForm(this);
            windowListForm.StartPosition = FormStartPosition.CenterParent;
            windowListForm.ShowDialog(this);
        }

        /// <summary>
        /// Swallows the escape key while a workspace is being opened or loaded.
        /// </summary>
        private void BulkloadForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                // Escape is marked handled only while a workspace is being opened or loaded; at
                // any other time it passes through to the form as usual.
                if (CurrentActivity == BulkloadActivity.WorkspaceLoad || CurrentActivity == BulkloadActivity.WorkspaceOpen)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Disable double clicking on date to set new date mid-session
        /// </summary>
        private void statusBarActiveDate_DoubleClick(object sender, EventArgs e)
        {
            // The date dialog opens only when CheckNonCommittedData allows it; otherwise the
            // double click does nothing.
            if (CheckNonCommittedData)
            {
                Belnelia.BPC.Windows.Forms.ActiveDateForm adForm = new Belnelia.BPC.Windows.Forms.ActiveDateForm();
                adForm.OriginalDate = activeDate;
                adForm.StartPosition = FormStartPosition.CenterParent;
                if (adForm.ShowDialog(this) == DialogResult.OK)
                {
                    // The active date is kept in UTC and turned back to local time only for
                    // display.
                    activeDate = adForm.NewDate.ToUniversalTime();
                    toolStripStatusLabelActiveDate.Text = activeDate.ToLocalTime().ToString("G");
                    // Changing the date reloads the workspace at the new time, and the form goes
                    // back to Idle after that.
                    this.WorkspaceReload();
                    CurrentActivity = BulkloadActivity.Idle;
                }
            }
        }

        private void clearListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedTab == this.tabPageSessionLog)
            {
                this.dataSetSessionLog.Clear();
            }
            else
            {
                this.dataSetValidation.Clear();
            }
        }

        private void saveListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedTab == this.tabPageSessionLog)
            {
                SessionLogSave();
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedTab == this.tabPageSessionLog)
            {
                MessageBoxShow(this, this.SessionLogSelectedRowAsString, "Session Log Row", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        /// <summary>
        /// Cell mouse event to select the row when a right click is performed
        /// instead of requiring a left click first and then a rght click.  This
        /// allows the context menu to be shown when the row is not already
        /// selected.
        /// </summary>
        private void dataGridViewSessionLog_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A header cell has a row or column index of -1, so clicks on headers are ignored
            // rather than indexing outside the grid.
            if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0))
            {
                this.dataGridViewSessionLog.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
            }
        }

        /// <summary>
        /// Handles double click events for opening the selected session log item.
        /// </summary>
        private void dataGridViewSessionLog_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A null argument is passed on because the open handler never reads its event
            // arguments.
            this.openToolStripMenuItem_Click(sender, null);
        }      

        /// <summary>
        /// Dispatcher of events from external sources.
        /// </summary>
        /// <param name="enterpriseEvents">events to be reacted to</param>
        private void EnterpriseEvents(Belnelia.Enterprise.IEnterpriseEvent[] enterpriseEvents)
        {
            if (enterpriseEvents != null)
            {
                foreach (Belnelia.Enterprise.IEnterpriseEvent nextEvent in enterpriseEvents)
                {
                    this.StatusBar = nextEvent.GetType().Name;
                    if (nextEvent is Belnelia.Enterprise.Workspace.IWorkspaceEvent)
                    {
                        Belnelia.Enterprise.Workspace.IWorkspaceEvent e = (Belnelia.Enterprise.Workspace.IWorkspaceEvent)nextEvent;
                        // Only event ID 2 changes the progress bar and status text; every other
                        // event only leaves its type name in the status bar.
                        if (e.EventID == 2)
                        {  // running transaction event
                            // The lock on the form pairs with the one in ConnectEvent, so these
                            // updates do not interleave with the connection flags being set.
                            lock (this)
                            {
                                this.UpdateProgressBar(this.progressBarWorkspaceDatastore, 0);
                                this.StatusBar = e.EventText + " " + e.ComponentIdentifier;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wrapper for the enterprise events to be listened to in the dispatching process.
        /// </summary>
        /// <seealso cref="Belnelia.Enterprise.Workspace.WsEvent"/>
        /// <param name="enterpriseEvents">events to be reacted to</param>
        private delegate void MyEnterpriseEventsDel(Belnelia.Enterprise.IEnterpriseEvent[] enterpriseEvents);

        /// <summary>
        /// Handler for events from external sources.
        /// </summary>
        /// <seealso cref="Belnelia.Enterprise.Workspace.WsEvent"/>
        /// <param name="enterpriseEvents">events to be reacted to</param>
        private void EnterpriseEventsListener(Belnelia.Enterprise.IEnterpriseEvent[] enterpriseEvents)
        {
            if (enterpriseEvents != null)
            {
                MyEnterpriseEventsDel e = new MyEnterpriseEventsDel(EnterpriseEvents);
                // Workspace events can arrive on a non-UI thread; BeginInvoke moves the dispatch
                // onto the UI thread so controls are touched only there, and the caller does not
                // wait for it.
                this.BeginInvoke(e, new object[] { enterpriseEvents });
            }
        }

        /// <summary>
        /// delegate to match workspace initialization event
        /// </summary>
        /// <param name="loadError">indicates successful load or load error with error info</param>
        /// <param name="status">identifies the status of the load if error occurs</param>
        private delegate void WsConnectEventDel(bool loadError, string status);

        /// <summary>
        /// method to handle workspace initialization event - communicates initialization results to UI thread
        /// </summary>
        /// <param name="loadError">indicates successful load or load error with error info</param>
        /// <param name="status">identifies the status of the load if error occurs</param>
        private void WsInitEvent(bool loadError, string status)
        {
            WsConnectEventDel WsConnect = new WsConnectEventDel(ConnectEvent);
            // The result is posted to the UI thread and not applied here, so the flags change on
            // the same thread that reads them for the form.
            this.BeginInvoke(WsConnect, new object[] { loadError, status });
        }

        /// <summary>
        /// Thread-safe load of completion members.
        /// </summary>
        /// <param name="loadError"></param>
        /// <param name="status"></param>
        private void ConnectEvent(bool loadError, string status)
        {
            // connectionComplete is set last and inside the lock, so a reader that holds the same
            // lock and sees it true also sees the error and status set by the same call.
            lock (this)
            {
                // A successful load leaves connectionStatus and loadError as they were; only a
                // failure overwrites them.
                if (loadError)
                {
                    connectionStatus = status;
                    this.loadError = loadError;
                }
                connectionComplete = true;
            }
        }

        private delegate void WsVersionChangeDel(int majorVersion, int minorVersion);

        private void NewWsVersion(int majorVersion, int minorVersion)
        {
            this.AddStatusEntry(DateTime.Now, "New Version", string.Format("Newly published mMDM data has been received on this computer as version {0}.{1}.  To use the new data, click Load.",
                                    majorVersion, minorVersion));
        }

        /// <summary>
        /// This method shows what to do when a new workspace has been loaded by the Stanard ClickOnce update system.
        /// </summary>
        /// <param name="majorVersion"></param>
        /// <param name="minorVersion"></param>
        private void WsVersionChangeEvent(int majorVersion, int minorVersion)
        {
            WsVersionChangeDel NewVersion = new WsVersionChangeDel(NewWsVersion);
            // The version notice is posted to the UI thread because the session log is a form
            // control.
            this.BeginInvoke(NewVersion, new object[] { majorVersion, minorVersion });
        }

        private void menuItemHelpAbout_Click(object sender, EventArgs e)
        {
            AboutWindowOpen();
        }

        /// <summary>
        /// Handles creation of the About window.
        /// </summary>
        private void AboutWindowOpen()
        {
            bool useCommonDialog = false;

            try
            {
                Interop.ASPENABOUTBOXLib.AspenAboutBoxClass aboutBox = new Interop.ASPENABOUTBOXLib.AspenAboutBoxClass();
                aboutBox.AppName = ProductAppName;
                aboutBox.BeginCopyDate = "2004";
                string displayCopyrightString = InstallationLocator.DisplayCopyrightString;
                int startPositionOfHyphen = displayCopyrightString.IndexOf("-");
                aboutBox.EndCopyDate = displayCopyrightString.Substring(startPositionOfHyphen + 1, 4);
                aboutBox.ExternalVersion = InstallationLocator.DisplayVersion;
                aboutBox.Show();
            }
            catch
            {
                // Any failure to create or fill the COM about box falls back to the managed about
                // dialog below.
                useCommonDialog = true;
            }
            if (useCommonDialog)
            {
                //----------------------------------------------------------------------
                // This is the call for Common Dialog code
                //
                // Create a Common Dialog class, and fill with information:  details
                // from the application, and modules.
                Belnelia.Enterprise.CommonDialogs.AspenAbout aboutDialog = new Enterprise.CommonDialogs.AspenAbout();
                var loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
                // Assemblies whose names start with any of these prefixes are left out of the
                // module list, so only product and third-party modules are shown.
                var filteredAssemblies = Filter(loadedAssemblies, "System", "Microsoft", "Presentation", "mscorlib");
                aboutDialog.Modules = filteredAssemblies.Select(assembly => new Enterprise.CommonDialogs.ModuleInfo()
                {
                    Name = assembly.GetName().Name,
                    AssemblyVersion = assembly.GetName().Version.ToString(),
                    ReferenceFileVersion = assembly.Location
                }).ToArray();
                aboutDialog.ProductName = ProductAppName;

                // Load the icon for the product.
                System.IO.Stream stream = null;
                try
                {
                    stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Belnelia.Enterprise.BPC_BulkLoader.AspenmMdmBulkLoad.ico");
                }
                catch
                {
                    // Just eat the exception, we don't care, and we can properly work without the icon.
                }
                // With no icon resource the dialog is shown without a product icon, since the icon
                // is optional.
                if (stream != null)
                {
                    aboutDialog.ProductIcon = BitmapFrame.Create(stream);
                }

                aboutDialog.ProductVersion = InstallationLocator.MajorMinorVersion;
                aboutDialog.FileVersion = InstallationLocator.FileFullVersion;
                aboutDialog.Show(this);
            }
        }

        private Assembly[] Filter(Assembly[] assemblies, params string[] nameFilter)
        {
            foreach (var name in nameFilter)
            {
                // Each pass removes one prefix, so a name is kept only if it matches none of them.
                // The test is a plain StartsWith, so it is case-sensitive and a name such as
                // "Systematic" is removed too.
                assemblies = assemblies.Where(assembly => !assembly.GetName().Name.StartsWith(name)).ToArray();
            }
            return assemblies;
        }

        /// <summary>
        /// Show the publish form.
        /// </summary>
        private void WorkspacePublish()
        {
            PublishXmlFrm publishForm = new PublishXmlFrm(this.ws);
            publishForm.StartPosition = FormStartPosition.CenterParent;
            publishForm.Show();
        }

        /// <summary>
        /// Show a message box for the Viewer since it is not to be launched from here anymore.
        /// </summary>
        private void ViewerWindowOpen()
        {

            string message = "The Advanced Viewer is an unsupported tool provided by BelneLia enables viewing of advanced information about ";
            message += "mMDM.  Prior to V7.2, this tool could be launched from here. However, this ability has since been removed.\n\n";
            message += "Users can now access the Advanced Viewer directly by launching the executable named AtOdmViewer.exe ";
            message += "from the main mMDM installation folder.  Use Windows File Explorer to navigate to folder ";
            message += "{Program Files}\\BelneLia\\Manufacturing Master Domain Manager\\Version ";
            message += InstallationLocator.DisplayVersion + ".";
            MessageBoxShow(this, message, "Advanced Viewer", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Event handler for running import/export process.  Provides ability to update status indicators for
        /// user and to report status on long running processes.
        /// </summary>
        /// <param name="sender">A reference to the object raising the event</param>
        /// <param name="args">An event arguments object encapsulating the progress information</param>
        private void OnProgress(Object sender, BPC.BulkLoad.Transaction.ProgressEventArgs args)
        {
            string importStatus = null;
            DateTime actionTimeStamp = DateTime.Now;
            string actionName = null;
            string sessionLogString = null;

            // First reset the progress indicator
            AsyncProgressBarUpdateDel asyncProgressBarUpdate = new AsyncProgressBarUpdateDel(AsyncProgressBarUpdate);
            // Invoke blocks the calling thread until the bar is reset on the UI thread, so the
            // reset always happens before any of the later BeginInvoke calls made here are queued.
            this.Invoke(asyncProgressBarUpdate, new object[] { 0 });

            // Check for different event types
            if (args.ProgressType == BPC.BulkLoad.Transaction.ProgressEventType.StartItem)
            {
                importStatus = args.Key;
                sessionLogString = args.Key;
                actionName = args.Action;

            }
            else if (args.ProgressType == BPC.BulkLoad.Transaction.ProgressEventType.CompleteItem)
            {
                importStatus = args.Key;
                sessionLogString = args.Key;
                actionName = args.Action;

            }
            else if (args.ProgressType == BPC.BulkLoad.Transaction.ProgressEventType.ProgressByCount)
            {
                // A change of item type restarts both counters and always reports the first item,
                // so the status shows the new type with a count of 1 at once.
                if (progressItemType != args.ItemType)
                {
                    // new item start new counter
                    progressItemType = args.ItemType;
                    progressCount = 0;
                    itemCount = 1;
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("{0}: {1}. Count: {2}", args.Action, args.ItemType.ToString(), itemCount);
                    importStatus = sb.ToString();
                }
                else
                {
                    itemCount++;
                    // Progress text is sent only when the counter passes 20, so after the first
                    // item of a type the status is refreshed on every 21st item; for example items
                    // 2 to 22 raise the counter to 21 and item 22 is shown with a count of 22.
                    if (++progressCount > 20)
                    {
                        // only update session log every 20 items.
                        StringBuilder sb = new StringBuilder();
                        sb.AppendFormat("{0}: {1}. Count: {2}", args.Action, args.ItemType.ToString(), itemCount);
                        progressCount = 0;
                        importStatus = sb.ToString();
                    }
                }
            }
            else if (args.ProgressType == BPC.BulkLoad.Transaction.ProgressEventType.Complete)
            {
                importStatus = args.Key;
                sessionLogString = args.Key;
                actionName = args.Action;
                if (actionName == "Export")
                {
                    // Don't log the export status as this is a significant length text and is not really useful.
                    // This information will already be present the Import status line that is reported.
                    importStatus = null;
                }

                // Must Execute on windows message pump loop so user can continue running application
                object[] eventParams = { args.Key };
                ActionCompleteDel ActionComplete = new ActionCompleteDel(ActionCompleteNotification);

                // BeginInvoke queues the completion handler on the UI thread and returns without
                // waiting, so the worker that raised this event is not held up by the completion
                // work.
                this.BeginInvoke(ActionComplete, eventParams);
            }
            // Only types that set a status string reach the UI; a count event between refreshes
            // leaves it null and posts nothing.
            if (importStatus != null)
            {
                ImportStatusDel ImportStatus = new ImportStatusDel(UpdateImportStatus);
                this.BeginInvoke(ImportStatus, new object[] { importStatus });
            }
            // The session log is written only for start, complete-item and complete events, never
            // for count events, so the log does not grow with every counted item.
            if (sessionLogString != null)
            {
                StatusEntryDel StatusEntry = new StatusEntryDel(LogStatusEntry);
                this.BeginInvoke(StatusEntry, new object[] { actionTimeStamp, actionName, sessionLogString });
            }
        }

        #region ColumnChange Event handing functions
        private void AddExcelCellChangeEvent(string workbookName, string eventText)
        {
            excelWrapper.EnableCellChangeEvent(workbookName, "Options", eventText);
        }

        private void RemoveExcelCellChangeEvent()
        {
            excelWrapper.DisableCellChangeEvent();
        }
        #endregion

        /// <summary>
        /// Get the excel version
        /// </summary>
        public int GetExcelVersion()
        {
            string excelPath = String.Empty;

            // The per-user App Paths key wins over the machine key; the machine key is read only
            // when the user key is missing.
            RegistryKey excelKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\excel.exe", false);
            if (excelKey != null)
            {
                excelPath = excelKey.GetValue(String.Empty).ToString();
            }
            else
            {
                excelKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\excel.exe", false);
                if (excelKey != null)
                {
                    excelPath = excelKey.GetValue(String.Empty).ToString();
                }
            }

            if (excelKey != null)
            {
                excelKey.Close();
            }

            // 0 is returned when no key is found or the registered path does not exist, so callers
            // must treat 0 as "no Excel found".
            int excelVersion = 0;  // Default invalid version.
            if (File.Exists(excelPath))
            {
                // Only the major file version is returned, for example a file version of
                // 16.0.1234.1000 gives 16.
                excelVersion = FileVersionInfo.GetVersionInfo(excelPath).FileMajorPart;
            }

            return excelVersion;
        }

        /// <summary>
        /// Spawns the window holding external settings for the application.
        /// </summary>
        private void OptionsWindowOpen()
        {
            // Load the current settings program defaults.
            BulkloadOptions optionsForm = new BulkloadOptions(userOptions.Values);
            optionsForm.StartPosition = FormStartPosition.CenterParent;
            // Use ShowDialog to modally run the options window.
            if (optionsForm.ShowDialog(this) == DialogResult.OK)
            {
                // Save updated options.
                optionsForm.UpdateUserOptions(userOptions.Values);
                // The options are flushed before being read back, so the form fields are refreshed
                // from what was stored.
                userOptions.Flush();
                ReadUserOptions();
            }
        }

        #region Help
        /// <summary>
        /// Encapsulates loading help and setting up event listener to
        /// close help before shutting down application.
        /// </summary>
        private void InitializeHelpWrapper()
        {
            try
            {
                this.helpError = null;
                htmlHelpMan = new BelneLia.HtmlHelp.StrongNameInvoke.HtmlHelpStrongNameInvoker();
                if (htmlHelpMan != null)
                {
                    helpSource = InstallationLocator.GetHelpStringFromRegistry(APP_SHORT_NAME, "HelpSource");
                    string extractor = InstallationLocator.GetHelpStringFromRegistry(APP_SHORT_NAME, "Extractor");
                    // Help is set up only when both the help source and the extractor are
                    // registered; if one is missing nothing is set up and no error is recorded.
                    if (!string.IsNullOrEmpty(helpSource) && !string.IsNullOrEmpty(extractor))
                    {
                        htmlHelpMan.HtmlHelpInitWrapDisplay(PRODUCT_NAME, InstallationLocator.DisplayMajorVersion,
                            "37.0", helpSource, PRODUCT_APP_NAME, extractor, false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                this.helpError = ex;
            }
        }

        private void menuItemHelpContents_Click(object sender, EventArgs e)
        {
            HelpWindowOpen();
        }

        /// <summary>
        /// Display of help screens.  This logic allows the help system to
        /// be closed prior to unhooking styles and shutting application down.
        /// </summary>
        private void HelpWindowOpen()
        {
            bool helpDisplayed = false;
            string error = null;
            Exception exception = this.helpError;
            // Help is tried only when setup did not fail earlier; otherwise the stored exception
            // is shown in the detail form.
            if (exception == null && htmlHelpMan != null)
            {
                try
                {
                    if (!string.IsNullOrEmpty(helpSource))
                    {
                        // Help is set up again before each display, so a changed registry source
                        // is picked up.
                        InitializeHelpWrapper();
                        htmlHelpMan.HtmlHelpDisplayTopicWrap(helpSource);
                        helpDisplayed = true;
                    }
                    else
                    {
                        error = "Cannot show help window.  No help source was defined in the Windows Registry for this component.";
                    }
                }
                catch (Exception ex)
                {
                    error = "Failed to show help window.";
                    exception = ex;
                }
            }

            // Every path that fails to show help ends in the detail form; when no message was set,
            // the general setup failure text is used.
            if (!helpDisplayed)
            {
                ExceptionDetailForm help = new ExceptionDetailForm(exception);

                // Warn user an general error has occurred.
                help.Message = string.IsNullOrEmpty(error) ? "Failed to initialize Aspen help component." : error;
                help.ShowDialog();
            }
        }

        private void menuItemOnlineDocumentation_Click(object sender, EventArgs e)
        {
            LaunchOnlineDocumentation();
        }

        /// <summary>
        /// Launcher for the online help system.
        /// </summary>
        private void LaunchOnlineDocumentation()
        {
            try
            {
                BelneLia.AESTraining.AESTrainingDoc.AESTrainingDocClass doc = new BelneLia.AESTraining.AESTrainingDoc.AESTrainingDocClass();
                doc.OpenDocumentation("Aspen Manufacturing Master Data Manager", string.Empty, string.Empty, string.Empty, InstallationLocator.DisplayMajorVersion);
            }
            catch (Exception ex)
            {
                MessageBoxShow(this, "Error opening Help.\n Exception: " + ex.Message, PRODUCT_APP_NAME, MessageBoxButtons.OK);
            }
        }

        private void menuItemHelpGettingStartedWizard_Click(object sender, EventArgs e)
        {
            LaunchWizard_GettingStarted();
        }

        #endregion

        /// <summary>
        /// Moves the current directory to the installed Bulk Load folder when not already running there.
        /// </summary>
        private void SetWorkingFolder()
        {
            // The folder name is compared without regard to case, so the current directory is
            // changed only when it is not already a folder named APP_FORMAL_NAME.
            if (string.Compare(Path.GetFileName(Directory.GetCurrentDirectory()), APP_FORMAL_NAME, true) != 0)
            {
                string workingFolder = Path.GetFullPath(new Belnelia.Enterprise.Workspace.ConfigurationBase().WorkspaceCommonDirectory()
                    + string.Format("\\..\\..\\Manufacturing Master Data Manager\\Version {0}\\Bulk Load", InstallationLocator.DisplayVersion));
                // When the derived folder does not exist, the current directory is left unchanged.
                if (Directory.Exists(workingFolder))
                {
                    Directory.SetCurrentDirectory(workingFolder);
                }
            }
        }

        /// <summary>
        /// Method to process the command line and run in either
        /// Import or export mode.  All this really does is demonstrates
        /// how to call the appropriate Transaction objects.
        /// </summary>
        private static int ProcessBatchMode(String[] args)
        {
            BulkloadForm bulkloadForm = null;

            // Process the command line arguments using a command line processor object.
            CommandLine cmdLine = new CommandLine(args);
            bulkloadForm = new BulkloadForm();
            bulkloadForm.ReadUserOptions();

            // Last used and delete policy are not captured on the command line, use the
            // current defaults for these.
            bulkloadForm.batchImportMode = bulkloadForm.optionImportDefaultImportType;
            bulkloadForm.batchDeletePolicy = bulkloadForm.optionImportDefaultDeletePolicy;

            // Provide some early debug info to log.
            string location = bulkloadForm.GetType().Assembly.Location;
            bulkloadForm.AddStatusEntry(DateTime.Now, "Initialization", string.Format("AtOdmBulkloadConsole Version: {0}. Built: {1}.", Belnelia.Enterprise.InstallationLocator.FullVersion, File.GetCreationTime(location)));

            // Initialize the error code to no error.
            bulkloadForm.cmdlineErrorCode = (int)ConsoleModeErrors.NormalExit;
            bulkloadForm.cmdlineErrorString = "";

            // Capture the command line options then process them.
            bulkloadForm.cmdlineLogFile = cmdLine.Log;
            bulkloadForm.cmdlineWorkspace = cmdLine.WorkSpace;
            bulkloadForm.cmdlineFile = cmdLine.File;
            // Any ID assignment value other than the DocumentOrder name selects ProcessingOrder;
            // with no value the form keeps its own setting.
            if(cmdLine.IdAssignmentMode != null)
            {
                if(cmdLine.IdAssignmentMode == Repository.BulkloadIdAssignmentMode.DocumentOrder.ToString())
                {
                    bulkloadForm.idAssignmentMode = Repository.BulkloadIdAssignmentMode.DocumentOrder;
                }
                else
                {
                    bulkloadForm.idAssignmentMode = Repository.BulkloadIdAssignmentMode.ProcessingOrder;
                }
            }
            if (!string.IsNullOrEmpty(cmdLine.DeletePolicy))
            {
                bulkloadForm.batchDeletePolicy = cmdLine.DeletePolicy;
            }
            // DateTime.MinValue means no time was given, so the batch active date is set only when
            // a real time was parsed.
            if (cmdLine.ActiveTime > DateTime.MinValue)
            {
                bulkloadForm.batchActiveDate = cmdLine.ActiveTime;
            }

            // Capture the mode setting for standard vs. synchronize import.
            if (!string.IsNullOrEmpty(cmdLine.SynchMode))
            {
                bulkloadForm.batchImportMode = cmdLine.SynchMode;
            }

            if (cmdLine.Import)
            {
                bulkloadForm.cmdlineCommands = clCommands.Import;
            }
            else
            {
                if (cmdLine.Export)
                {
                    bulkloadForm.cmdlineCommands = clCommands.ExportAllData;
                }
                else
                {
                    bulkloadForm.cmdlineCommands = clCommands.Nothing;
                }
            }

            // Making the assumption that bulk load will be run from the command line, we will
            // process command line before doing any other workspace connection.
            // The output string to use if specified help.
            StringBuilder helpOutputString = new StringBuilder(200);
            helpOutputString.Append("The following options are available for running the bulk load from the command line:\n");
            helpOutputString.Append("/h or /help             This will show this dialog.\n");
            helpOutputString.Append("/w or /workspace        This should be followed by the name of the workspace to use.\n");
            helpOutputString.Append("/f or /file             This should specify the name of the excel or XML file to use.\n");
            helpOutputString.Append("/l or /log              This should be followed by the log file name to use.\n");
            helpOutputString.Append("/i or /import           This causes the bulk load to import data into the workspace.\n");
            helpOutputString.Append("/e or /export           This causes the bulk load to export data from the workspace.\n");
            helpOutputString.Append("/st or /standard        This selects the standard import mode.\n");
            helpOutputString.Append("/sy or /synch           This selects the synchronize import mode.\n");
            helpOutputString.Append("/t or /time             This defines the active time used for Import or Export. (Local Time)\n");
            helpOutputString.Append("                          example: /t=1/2/2000 6:00:00\n");
            helpOutputString.Append("/d or /documentOrder    This sets the ID Assignment processing to Document Order.\n");
            helpOutputString.Append("/p or /processingOrder  This sets the ID Assignment processing to Processing Order.\n");
            helpOutputString.Append("/dp or /deletePolicy    This sets the delete policy for the import action\n");
            helpOutputString.Append("                          example: /dp=AsSpecified\n");
            helpOutputString.Append("                          example: /dp=WhenMissingInSource\n");
            helpOutputString.Append("                          example: /dp=NeverDelete\n");

            StringBuilder errorMsgBox = new StringBuilder(200);
            bool showErrorMessageBox = false;

            // Help is checked first and always returns 1 after the message, even though no error
            // happened and no workspace is opened.
            if (cmdLine.Help)
            {
                errorMsgBox.AppendFormat("{0}\n", ApplicationName);
                errorMsgBox.Append(InstallationLocator.DisplayCopyrightString);
                errorMsgBox.AppendFormat("Version {0}\n\n", InstallationLocator.ApplicationVersion);
                errorMsgBox.Append(helpOutputString.ToString());
                showErrorMessageBox = true;
                MessageBoxShow(errorMsgBox.ToString(), "Help", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // Must force dialog results true for automated bulk load to process.
                // Set dialog result accordingly so the bulk load completes and doesn't
                // just wait for user interaction to exit
                bulkloadForm.Dispose();
                return (int)ConsoleModeErrors.ErrorExit;
            }
            else if (bulkloadForm.cmdlineCommands == clCommands.Nothing)
            {
                showErrorMessageBox = true;
                errorMsgBox.Append("A command must be specified.  Please specify either import or export.\n\n");
            }
            else if (string.IsNullOrEmpty(bulkloadForm.cmdlineWorkspace))
            {
                bulkloadForm.AddStatusEntry(System.DateTime.Now, "Initialization", "No Workspace provided on the command line. Trying to use the configured default Workspace");                
                Belnelia.Enterprise.Workspace.AliasConfiguration alsMgr = new Belnelia.Enterprise.Workspace.AliasConfiguration(Belnelia.Enterprise.Workspace.ConfigurationType.UserConfiguration);
                // With no workspace on the command line, the configured default is used only when
                // it is in AnyData or ReadOnly mode and has a name.
                if (alsMgr.AreDefaultsInitialized)
                {
                    if ((alsMgr.DefaultWorkspaceConnectionMode.Equals(Belnelia.Enterprise.Workspace.WorkspaceConnectionType.AnyData) ||
                                (alsMgr.DefaultWorkspaceConnectionMode.Equals(Belnelia.Enterprise.Workspace.WorkspaceConnectionType.ReadOnly))))
                    {
                        Belnelia.Enterprise.Workspace.IAliasDefinition defWS = alsMgr.GetDefaultWorkspace(alsMgr.DefaultWorkspaceConnectionMode);
                        if (defWS!= null && !(string.IsNullOrEmpty(defWS.Name)))
                        {
                            bulkloadForm.cmdlineWorkspace = defWS.Name;
                            bulkloadForm.AddStatusEntry(System.DateTime.Now, "Initialization", string.Format("Using default Workspace '{0}'", defWS.Name));
                        }
                    }
                }

                if (string.IsNullOrEmpty(bulkloadForm.cmdlineWorkspace))
                {
                    showErrorMessageBox = true;
                    errorMsgBox.Append("A Workspace must be specified.\n\n");  
                }                
            }
            // The file is checked also when the default workspace was taken above.
            if (!showErrorMessageBox && string.IsNullOrEmpty(bulkloadForm.cmdlineFile))
            {
                showErrorMessageBox = true;
                errorMsgBox.Append("A Bulk Load file must be specified.\n\n");
            }

            if (showErrorMessageBox)
            {
                errorMsgBox.Append(helpOutputString.ToString());

                // Show the error message box since it was previously determined that it should be shown.
                MessageBoxShow(errorMsgBox.ToString(), "Error in Command Line", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                helpOutputString.Append("A command must be specified.\n\n");

                // The form is disposed without ever being run, so no workspace is opened when the
                // command line is incomplete.
                bulkloadForm.Dispose();
                return (int)ConsoleModeErrors.ErrorExit;
            }

            // Run the windows application and perform all of the functionality as running the application normally.
            Application.Run(bulkloadForm);

            //
            // Returning the error code as the completion status of the call of the application.
            //
            if (bulkloadForm.cmdlineErrorCode != (int)ConsoleModeErrors.NormalExit)
            {
                Console.WriteLine("Error running Bulk Loader from the command line.");
                Console.WriteLine("Error Number: " + bulkloadForm.cmdlineErrorCode);
                Console.WriteLine("Error String: " + bulkloadForm.cmdlineErrorString);
                // The error code set during the run becomes the process exit code; 0 is returned
                // only when it stayed 0.
                return bulkloadForm.cmdlineErrorCode;
            }
            else
            {
                Console.WriteLine("Successfully executed Bulk Loader from the command line.");
                return (int)ConsoleModeErrors.NormalExit;
            }
        }

        /// <summary>
        /// Synchrounous provisional auto-connect process.  Need to extract version logic to
        /// call directly here.
        /// </summary>
        private void AutoConnect()
        {
            Belnelia.Enterprise.Workspace.IWorkspaceVersionInformation override_wsInfo = null;
            bool skipVersionCheck = false;
            string wsDisplayAlias = this.GetWorkspaceToOpen(optionPromptToOpenWorkspace, ref override_wsInfo, ref skipVersionCheck);
            // An empty alias is logged and not opened, so auto-connect never tries to open a
            // workspace with no name.
            if (!String.IsNullOrEmpty(wsDisplayAlias))
            {
                WorkspaceOpen(wsDisplayAlias, override_wsInfo, skipVersionCheck);
            }
            else
            {
                LogStatusEntry(DateTime.Now, "Auto Open Workspace", "Could not auto-open workspace. The specified workspace alias name was empty.");
            }
        }
    }
}
