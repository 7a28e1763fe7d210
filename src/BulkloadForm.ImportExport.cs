/*
 * Moves workspace data between the workspace and bulk load files, which are Excel workbooks or XML
 * files, and also opens and validates the workspace. On import, each file becomes an XML string: a
 * workbook's GenerateXmlDoc macro produces it, and an XML file is read whole. The string is
 * validated on the UI thread, and all strings are then handed to an XmlImportProcessor running on
 * a background thread. On export, XML generated from the workspace goes either into memory or to a
 * file, and from there into the target XML file or into a workbook through its ImportXmlDoc or
 * ImportXmlFile macro. The methods share excelWrapper, the progress bars, the status bar and
 * session log, CurrentActivity, and the import state in importThread, dataImported and
 * importErrorCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Belnelia.BPC.Windows.Controls;
using Belnelia.Enterprise;
using Belnelia.Enterprise.Repository;
using Belnelia.Enterprise.Workspace;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
    /// <summary>
    /// Summary description for Bulkload.
    /// </summary>
    public partial class BulkloadForm : System.Windows.Forms.Form
    {
        #region helper functions
        /// <summary>
        /// Scans forward through the subtree of the element the reader is on and returns the joined
        /// notes of the first non-empty NotesAndComments element. It returns null when a References
        /// element comes first or the subtree ends without one; after a hit the reader is left on
        /// the NotesAndComments end tag.
        /// </summary>
        private string readNotesAndComments(System.Xml.XmlReader reader)
        {
            // Depth of the element the scan starts in; an end tag at this depth or shallower
            // closes the subtree and stops the scan.
            int startDepth = reader.Depth;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    // End tags of nested elements are deeper than startDepth and are passed over,
                    // so only the start element's own end tag, or one above it, ends the loop.
                    if (reader.Depth > startDepth)
                    {
                        continue;
                    }
                    break;
                }
                // Empty elements such as <NotesAndComments/> have no children to read, so they are
                // ignored and the scan goes on past them.
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    if ("NotesAndComments" == reader.LocalName)
                    {
                        // At this point the reader is on the NotesAndComments start tag, which is
                        // the position ReadComments expects.
                        return ReadComments(reader);
                    }
                    else if ("References" == reader.LocalName)
                    {
                        // NotesAndComments are written before references -  they should exist first.
                        // return null, since they don't exist for this export.
                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// is assumed that the reader is positioned after NotesAndComments Start element
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private string ReadComments(System.Xml.XmlReader reader)
        {
            // Notes are joined in document order with a newline only between them: two notes "a"
            // and "b" give "a" + Environment.NewLine + "b". An element with no notes yields an
            // empty string, not null.
            string strAllComments = "";
            string separator = "";
            // Depth of the NotesAndComments element; its own end tag has this same depth and ends
            // the loop, while the end tags of Note children are deeper.
            int nodeDepth = reader.Depth;

            // note is assumed that the reader is moved to the Comment Element node
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    if (reader.Depth > nodeDepth)
                    {
                        continue;
                    }
                    break;
                }

                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    // ReadString returns the Note's text and leaves the reader on the Note's end
                    // tag, which the next Read passes over as a deeper end element. Empty <Note/>
                    // elements were filtered out above, so they add neither text nor a separator.
                    if (reader.LocalName == "Note")
                    {
                        strAllComments += String.Format("{0}{1}", separator, reader.ReadString());
                        // The separator is empty before the first note and a newline after it, so
                        // the result has no leading or trailing newline.
                        separator = String.Format("{0}", Environment.NewLine);
                    }
                }
            }

            return strAllComments;
        }

        /// <summary>
        /// Opens the workbook and asks its VersionInfo macro for a version string; success means
        /// that string mentions both the bulk load version and this program's major.minor version.
        /// The ref flag is read from the SupportsImportXmlFile macro only after the version
        /// matched. Whenever success is false, the workbook is closed again before returning.
        /// </summary>
        private bool ValidateExcelFile(string fileName, ref bool supportsImportXmlFile)
        {
            bool success = false;
            // Reset first so a failed validation never leaves a true from an earlier call in the
            // caller's variable.
            supportsImportXmlFile = false;

            try
            {
                Application.UseWaitCursor = true;
                // For example, if FileMajorMinorVersion gives 9.1 this is "Version 9.1", and the
                // lower-cased macro reply must contain "version 9.1".
                string fileVersionText = string.Format("Version {0}", InstallationLocator.FileMajorMinorVersion);

                // The file bar runs from 0 to 75 while the version is retrieved, moving one unit
                // per step.
                progressBarFiles.Maximum = 75; // macro steps for version information retrieval are 75%
                progressBarFiles.Step = 1;
                progressBarFiles.Value = 0;
                if (excelWrapper.OpenWorkbook(fileName))
                {
                    bool invalidFileVersion = false;

                    progressBarFiles.Value = 0;
                    StatusBar = "Reading version information from Excel";

                    // Make sure the Excel file has the same version as this program.
                    object objVersionInfo = excelWrapper.ExecuteMacro(fileName, "VersionInfo", null);

                    // A reply that is not a string, including null, counts as a wrong version. A
                    // string starting with "Error:" is only logged: success and invalidFileVersion
                    // both stay false, so no version dialog is shown, but the workbook is still
                    // closed below.
                    if ((objVersionInfo != null) && (objVersionInfo is string))
                    {
                        if (((string)objVersionInfo).StartsWith("Error:"))
                            AddStatusEntry(DateTime.Now, "Validate Excel File", (string)objVersionInfo);
                        else
                        {
                            // Both checks are case-insensitive substring tests on the trimmed
                            // reply; failing either one marks the version invalid.
                            if (((string)objVersionInfo).Trim().ToLower().IndexOf("bulkload version") >= 0)
                            {
                                if (((string)objVersionInfo).Trim().ToLower().IndexOf((fileVersionText).ToLower()) >= 0)
                                    success = true;
                                else
                                    invalidFileVersion = true;
                            }
                            else
                                invalidFileVersion = true;
                        }
                    }
                    else
                        invalidFileVersion = true;

                    if (invalidFileVersion)
                    {
                        string versionText;
                        string strShow;

                        // A non-string reply appears as "n/a" in the error dialog.
                        if (objVersionInfo is string)
                            versionText = objVersionInfo as string;
                        else
                            versionText = "n/a";

                        strShow = String.Format("Bulk Load Excel File Version Error.\n\nSelected Excel file: '{0}'" +
                            "\n    Version: {1}.\n\nBulk Load program supports:\n    Version: mMDM Bulk Load {2}",
                            fileName, versionText, fileVersionText);
                        AddStatusEntry(DateTime.Now, "Validate Excel File", strShow);
                        // The wait cursor is cleared before the modal dialog so it does not show
                        // while the user reads the message.
                        Application.UseWaitCursor = false;
                        MessageBoxShow(this, strShow, "Excel File Validation", MessageBoxButtons.OK);
                    }
                    else
                    {
                        // see if the supportsImportXmlFile method is supported on the Excel file
                        try
                        {
                            // Runs only for a workbook whose version matched. Any exception from
                            // this macro call is swallowed and leaves supportsImportXmlFile false.
                            object objResult = excelWrapper.ExecuteMacro(fileName, "SupportsImportXmlFile", null);

                            // Only a boxed bool is accepted; any other reply keeps the flag false.
                            if ((objResult != null) && (objResult is bool))
                                supportsImportXmlFile = (bool)objResult;
                        }
                        catch
                        {
                        }
                    }
                }
                else
                    AddStatusEntry(DateTime.Now, "Validate Excel File", "Error opening Excel file '" + fileName + "'");
            }
            catch (Exception ex)
            {
                // Any exception while opening or querying the workbook lands here. The user gets a
                // dialog, the session log gets the exception message, and success stays false, so
                // the workbook is closed below.
                StringBuilder strMessage = new StringBuilder();

                strMessage.AppendFormat("An error occurred while trying to retrieve the\nversion information from the selected Excel file \"{0}\".", fileName);
                strMessage.AppendFormat("Verify that it is a valid Bulk Load Excel file.");

                Application.UseWaitCursor = false;
                MessageBoxShow(this, strMessage.ToString(), "Excel File Validation", MessageBoxButtons.OK);
                AddStatusEntry(DateTime.Now, "Validate Excel File", "Failed to validate the selected Excel file.  " + ex.Message);
                StatusBar = "Failed to validate the selected Excel file.  See Session Log for more.";
            }
            finally
            {
                Application.UseWaitCursor = false;
            }

            // Every unsuccessful path closes the workbook, so it is not left open in Excel. This
            // includes a failed open, an "Error:" reply, a wrong version and an exception.
            if (!success)
            {
                // if the Excel file is not current, go ahead and close it.
                try
                {
                    excelWrapper.CloseWorkbook(fileName);
                }
                catch (Exception)
                {
                    // do nothing.  Right now there is no way of testing to see if the Excel file is even open.
                }
            }

            return success;
        }
        #endregion

        #region BulkloadFile operations
        /// <summary>
        /// Remove a single bulkload file.
        /// </summary>
        /// <param name="fileInfo"></param>
        public void BulkloadFileRemove(BulkloadFileInfo fileInfo)
        {
            // Wraps the single entry in an array so it goes through the shared removal path.
            BulkloadFilesRemove(new BulkloadFileInfo[] { fileInfo });
        }

        /// <summary>
        /// Remove all bulkload files.
        /// </summary>
        public void BulkloadFilesRemoveAll()
        {
            // Passes the live Values collection; BulkloadFilesRemove snapshots it into an array
            // before it removes entries from bulkloadFileNames.
            BulkloadFilesRemove(bulkloadFileNames.Values);
        }

        /// <summary>
        /// Remove bulkload files.
        /// </summary>
        /// <param name="fileList"></param>
        public void BulkloadFilesRemove(ICollection fileList)
        {
            // An empty list returns at once, without touching the cursor or CurrentActivity.
            if (fileList.Count > 0)
            {
                try
                {
                    Application.UseWaitCursor = true;
                    CurrentActivity = BulkloadActivity.FileClose;

                    BulkloadFileInfo[] existingBulkloadFiles = new BulkloadFileInfo[fileList.Count];

                    // The snapshot is needed because the loop removes entries from
                    // bulkloadFileNames. When fileList is that table's own Values collection,
                    // enumerating it directly while removing would invalidate the enumeration.
                    fileList.CopyTo(existingBulkloadFiles, 0);

                    foreach (BulkloadFileInfo fileInfo in existingBulkloadFiles)
                    {
                        // Keys in bulkloadFileNames are lower-cased full paths, so the lookup must
                        // lower-case the name the same way.
                        if (bulkloadFileNames.Contains(fileInfo.FullFileName.ToLower()))
                            bulkloadFileNames.Remove(fileInfo.FullFileName.ToLower());

                        // Workbooks are closed in Excel. Any other file type is an XML file shown
                        // in the viewer, and it is closed there only while the viewer still
                        // exists.
                        if (fileInfo.Type == BulkloadFileType.Workbook)
                            CloseWorkbook(fileInfo.FullFileName);
                        else
                        {
                            if ((xmlFileViewer != null) && (!xmlFileViewer.IsDisposed))
                                xmlFileViewer.CloseFile(fileInfo.FullFileName);
                        }
                    }

                    // When the last XML tab is gone, the viewer is hidden rather than disposed, so
                    // AddXmlFileToViewer can reuse it later.
                    if ((xmlFileViewer != null) && (xmlFileViewer.TabCount <= 0))
                        BulkloadFileHideXmlViewer();
                }
                finally
                {
                    // CurrentActivity returns to Idle even if closing a workbook throws; the
                    // exception still propagates to the caller.
                    CurrentActivity = BulkloadActivity.Idle;
                }
            }
        }

        /// <summary>
        /// Logs before and after the close, so a failure inside excelWrapper.CloseWorkbook leaves
        /// only the "Closing" entry in the session log. A null or empty name does nothing.
        /// </summary>
        private void CloseWorkbook(string fileName)
        {
            string strStatus = "";

            if (!string.IsNullOrEmpty(fileName))
            {
                strStatus = string.Format("Closing Excel file: \"{0}\".", fileName);
                AddStatusEntry(DateTime.Now, "Close Excel File", strStatus);
                StatusBar = strStatus;
                // The file bar is cleared so no leftover progress from an earlier operation shows
                // during the close.
                progressBarFiles.Value = 0;
                excelWrapper.CloseWorkbook(fileName);
                strStatus = string.Format("Successfully closed Excel file \"{0}\".", fileName);
                AddStatusEntry(DateTime.Now, "Close Excel File", strStatus);
                StatusBar = strStatus;
            }
        }
        /// <summary>
        /// Open/Display the selected file.
        /// </summary>
        /// <param name="fileInfo"></param>
        /// <returns></returns>
        public bool BulkloadFileView(BulkloadFileInfo fileInfo)
        {
            // Returns false only when a workbook cannot be opened; a null fileInfo and any XML
            // file count as success.
            bool success = true;

            if (fileInfo != null)
            {
                if (fileInfo.Type == BulkloadFileType.Workbook)
                {
                    if (excelWrapper.OpenWorkbook(fileInfo.FullFileName))
                    {
                        excelWrapper.Visable = true;
                        ExcelVisible = true;
                    }
                    else
                        success = false;
                }
                else
                    AddXmlFileToViewer(fileInfo.FullFileName, true);
            }

            return success;
        }

        /// <summary>
        /// Creates the viewer on first use, or after it was disposed, seeded with this file;
        /// otherwise the existing window gets the file through DisplayFile. With show false the
        /// file is still loaded, but a new window stays hidden and an existing one keeps its
        /// current visibility.
        /// </summary>
        private void AddXmlFileToViewer(string filePath, bool show)
        {
            if ((xmlFileViewer == null) || (xmlFileViewer.IsDisposed))
            {
                xmlFileViewer = new ViewXmlFiles(new string[] { filePath });
                xmlFileViewer.StartPosition = FormStartPosition.CenterParent;
                // make it so the close button on the sub-form can't be clicked to close it.  Youse Bulkload window for that.
                xmlFileViewer.DisableClose = true;

                if (show)
                    xmlFileViewer.Show();
            }
            else
            {
                xmlFileViewer.DisplayFile(filePath);

                if (show)
                {
                    xmlFileViewer.Visible = true;
                    xmlFileViewer.BringToFront();
                }
            }
        }

        private void BulkloadFileHideExcel()
        {
            ExcelVisible = false;
        }

        /// <summary>
        /// Hides the viewer without disposing it, so the next AddXmlFileToViewer call reuses the
        /// same window.
        /// </summary>
        private void BulkloadFileHideXmlViewer()
        {
            if ((xmlFileViewer != null) && (!xmlFileViewer.IsDisposed))
                xmlFileViewer.Visible = false;
        }

        /// <summary>
        /// Import the xml data from the currently loaded files.
        /// </summary>
        /// <param name="importFileList">Collection of BulkloadFileInfo objects.</param>
        private void BulkloadImport(Hashtable importFileList, bool exportErrorsToExcel, string importType,
            string deletePolicy, bool compareResults,  bool skipWarnings, AdvancedImportOptions importOptions)
        {
            // Tracks whether the import got as far as starting its thread. While it stays true,
            // CurrentActivity is left at FileImport, or untouched, at the end of this method.
            bool success = true;

            // Only one import may run at a time; a non-null importThread refuses the request with
            // a message.
            if (importThread == null)
            {
                DialogResult dlgResult = DialogResult.OK;

                // After an earlier import in this session, a failed one blocks any new import
                // until a reload, and a clean one needs the user's OK to add more data.
                // skipWarnings bypasses both checks.
                if (dataImported && !skipWarnings)
                {
                    if (importErrorCount > 0)
                    {
                        MessageBoxShow(this, "There were errors encountered in the previous import. A reload must be done before a new import can be performed.", "Reload Required", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        dlgResult = DialogResult.Cancel;
                    }
                    else
                        dlgResult = MessageBoxShow(this, "An import has already been done.  Continuing will add to the existing data.  Select 'OK' to continue with the import. Otherwise select 'Cancel' and do a reload.", "Importing Additional Data", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                }

                if (dlgResult == DialogResult.OK)
                {
                    string strStatus = "Initialize";

                    try
                    {
                        Application.UseWaitCursor = true;
                        CurrentActivity = BulkloadActivity.FileImport;

                        // Per-file error writers are rebuilt for each run; entries are added only
                        // for workbooks, further down.
                        errorWriters.Clear();

                        string strFilePath;
                        string validationEntryText = "";

                        object objXml;
                        int filesIndex = 0;

                        // Set before any file is processed, so even a failed import makes the next
                        // attempt pass through the warnings above.
                        dataImported = true;
                        this.exportErrorsToExcel = exportErrorsToExcel;
                        validationExceptionViewer1.ValidationMode = ValidationMode.Validation;
                        // Validation results from an earlier run are cleared so only this run's
                        // entries are shown.
                        validationExceptionViewer1.ValidationExceptions = null;


                        dataTableValidation.Clear();

                        importErrorCount = 0;
                        validationErrors.Clear();
                        maxValidationErrorsReached = false;

                        // Both arrays are filled at the same filesIndex, following the Values
                        // order of importFileList, so entry i of the XML strings belongs to entry
                        // i of the paths. If the loop breaks on a failure, the remaining slots
                        // stay null.
                        string[] xmlDocStrings = new string[importFileList.Count];
                        string[] xmlDocFiles = new string[importFileList.Count];

                        foreach (BulkloadFileInfo bulkFileInfo in importFileList.Values)
                        {
                            xmlDocFiles[filesIndex] = bulkFileInfo.FullFileName;
                            strFilePath = bulkFileInfo.Name;

                            // The single false argument is passed to the GenerateXmlDoc macro
                            // below.
                            object[] parameters = new object[1];
                            parameters[0] = false;

                            strStatus = "Validating '" + bulkFileInfo.Name + "'";
                            StatusBar = "Import step: " + strStatus;

                            XmlTextReader readerXmlDocument = null;

                            if (bulkFileInfo.Type == BulkloadFileType.Workbook)
                            {
                                if (excelWrapper.OpenWorkbook(bulkFileInfo.FullFileName))
                                {
                                    // The error writer is keyed by bulkFileInfo.Name, and the
                                    // second phase looks it up by Path.GetFileName of the full
                                    // path, so the two must match for errors to reach this
                                    // workbook. XML files get no writer, so their slot stays null.
                                    errorWriters.Add(strFilePath, new ImportErrorWriter(strFilePath));
                                    //Attach this event to the Excel worksheet in order to change the Progress Bar propertly.
                                    AddExcelCellChangeEvent(strFilePath, "Import: Sheet: {0}");

                                    // The cell-change handler drives the progress bar while the
                                    // macro runs, and finally removes it even if the macro throws.
                                    try
                                    {
                                        objXml = excelWrapper.ExecuteMacro(strFilePath, "GenerateXmlDoc", parameters);
                                    }
                                    finally
                                    {
                                        RemoveExcelCellChangeEvent();
                                    }

                                    if (objXml is string)
                                    {
                                        // A reply starting with "Error" becomes a validation entry
                                        // and a log entry, and the break ends the whole import
                                        // without processing any later file.
                                        if (((string)objXml).StartsWith("Error"))
                                        {
                                            ImportValidationException ex = new ImportValidationException(null, bulkFileInfo.Name, (string)objXml);
                                            AddValidationEntry(ex, bulkFileInfo.Name);
                                            validationEntryText = string.Format("Failed to import Excel file \"{0}\".  {1}", bulkFileInfo.Name, (string)objXml);
                                            AddStatusEntry(DateTime.Now, "Import", validationEntryText);
                                            StatusBar = "Failed to import Excel file.  See Session Log for more.";
                                            success = false;
                                            break;
                                        }

                                        validationEntryText = "Finished generating XML file to import.";
                                        AddStatusEntry(DateTime.Now, "Import", validationEntryText);
                                        StatusBar = validationEntryText;
                                        xmlDocStrings[filesIndex] = (string)objXml;

                                        // This reader over the in-memory string serves only for
                                        // validation and is closed right after it; the import
                                        // itself uses fresh readers.
                                        readerXmlDocument = new XmlTextReader(new StringReader(xmlDocStrings[filesIndex]));
                                    }
                                    else
                                    {
                                        validationEntryText = string.Format("Failed to import Excel file \"{0}\".  An invalid XML document was generated by the Excel file.", bulkFileInfo.Name);
                                        AddStatusEntry(DateTime.Now, "Import", validationEntryText);
                                        StatusBar = "Failed to import Excel file.  See Session Log for more.";
                                        ImportValidationException ex = new ImportValidationException(null, bulkFileInfo.Name, validationEntryText);
                                        AddValidationEntry(ex, bulkFileInfo.Name);
                                        success = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    validationEntryText = string.Format("Failed to import Excel file \"{0}\".  Could not open the Excel file.", bulkFileInfo.Name);
                                    AddStatusEntry(DateTime.Now, "Import", validationEntryText);
                                    StatusBar = "Failed to import Excel file.  See Session Log for more.";
                                    ImportValidationException ex = new ImportValidationException(null, bulkFileInfo.Name, validationEntryText);
                                    AddValidationEntry(ex, bulkFileInfo.Name);
                                    success = false;
                                    break;
                                }
                            }
                            else
                            {
                                //Xml file case
                                TextReader readerFile = new StreamReader(bulkFileInfo.FullFileName);
                                // The whole XML file is read into memory so the same text can be
                                // validated now and parsed again by the importer later.
                                xmlDocStrings[filesIndex] = readerFile.ReadToEnd();

                                readerFile.Close();
                                readerXmlDocument = new XmlTextReader(new StringReader(xmlDocStrings[filesIndex]));
                            }

                            // With XmlResolver set to null, the reader fetches no external DTD or
                            // entity that the document refers to.
                            readerXmlDocument.XmlResolver = null;

                            try
                            {
                                // Validation exceptions are not caught here; they reach the outer
                                // catch, which logs the current step and counts an import error.
                                ValidateXmlFile(readerXmlDocument);
                            }
                            finally
                            {
                                readerXmlDocument.Close();
                            }

                            filesIndex++;
                        } // end of foreach

                        if (success)
                        {
                            // The workspace bar runs from 0 to 2000 for the import phase, and the
                            // progress counters are reset before the importer starts reporting.
                            progressBarFileWorkspace.Maximum = 2000;
                            progressBarFileWorkspace.Step = 1;
                            progressBarFileWorkspace.Value = 0;
                            strStatus = "Importing XML Data";
                            progressItemType = null;
                            progressCount = 0;
                            itemCount = 0;

                            SynchMode synchImportType = SynchMode.Add;
                            SynchDeleteMode deleteTransactionType = SynchDeleteMode.None;

                            // Any importType beginning with "sync", in any case, selects Synch,
                            // for example "Synchronize"; any other value keeps Add.
                            if (importType.ToLower().StartsWith("sync"))
                                synchImportType = SynchMode.Synch;

                            // The deletePolicy prefixes are case-sensitive: "Delete..." selects
                            // Delete and "Do..." selects DoNothing. Null, empty or any other text
                            // leaves None.
                            if (!string.IsNullOrEmpty(deletePolicy) && deletePolicy.StartsWith("Delete"))
                                deleteTransactionType = SynchDeleteMode.Delete;
                            else if (!string.IsNullOrEmpty(deletePolicy) && deletePolicy.StartsWith("Do"))  // Value for keeping items.
                                deleteTransactionType = SynchDeleteMode.DoNothing;

                            validationErrorsCanBeIgnored = false;

                            // The importer reports progress and errors back to this form through
                            // OnProgress and OnError.
                            importer = new XmlImportProcessor(ws, synchImportType, deleteTransactionType, new Belnelia.BPC.BulkLoad.Transaction.ProgressEventHandler(this.OnProgress),
                                new Belnelia.BPC.BulkLoad.Transaction.ErrorEventHandler(this.OnError), null, idAssignmentMode, importOptions);

                            bool checkImportTransactions = true;

                            // A true result from CheckImportTimes is handled as a user cancel;
                            // false lets the import go ahead.
                            if (!CheckImportTimes(importer, checkImportTransactions, xmlDocStrings))
                            {
                                Application.UseWaitCursor = true;

                                XmlTextReader[] readers = new XmlTextReader[xmlDocStrings.Length];
                                // This local array hides the errorWriters field, which is reached
                                // as this.errorWriters below. Slots for files without an
                                // ImportErrorWriter stay null.
                                XmlWriter[] errorWriters = new XmlWriter[xmlDocStrings.Length];

                                // ScenarioData to XML outputs
                                for (filesIndex = 0; filesIndex < xmlDocStrings.Length;filesIndex++)
                                {
                                    // The validation readers are already closed, so each document
                                    // string gets a new reader for the import thread.
                                    readers[filesIndex] = new XmlTextReader(new StringReader(xmlDocStrings[filesIndex]));
                                    readers[filesIndex].XmlResolver = null;
                                    // Strips the full path down to the file name, the form used as
                                    // the key when the writer was added for a workbook.
                                    strFilePath = Path.GetFileName(xmlDocFiles[filesIndex]);

                                    ImportErrorWriter errorWriter;
                                    // TryGetValue leaves errorWriter null for XML files, since
                                    // they were never given a writer.
                                    this.errorWriters.TryGetValue(strFilePath, out errorWriter);

                                    if (errorWriter != null)
                                    {
                                        errorWriters[filesIndex] = errorWriter.XmlWriter;

                                    }
                                }

                                // Readers, source paths and error writers are parallel arrays
                                // indexed by file, and all are handed over before the thread
                                // starts.
                                importer.InputXmlReaders(readers);
                                importer.InputSourceIdentification(xmlDocFiles);
                                // For generating the results, the original file is changing, so we can't pass the Hastable list (251543)
                                importer.ErrorWriters(errorWriters);

                                // this is to avoid GUI blocks meanwhile the importing is occurring
                                importThread = new Thread(new ThreadStart(importer.StartImport));
                                // As a background thread, the import does not keep the process
                                // alive if the application exits while it runs.
                                importThread.Name = "Bulk Load import thread";
                                importThread.IsBackground = true;
                                importThread.Start();
                            }
                            else
                            {
                                validationEntryText = "The import operation was cancelled by the user.";
                                AddStatusEntry(DateTime.Now, "Import", validationEntryText);
                                StatusBar = validationEntryText;

                                // No thread was started, so the cancel only clears dataImported
                                // and sets the form back to Idle.
                                BulkloadFilesImportCancel();
                            }
                        }
                        else
                        {
                            // A failed file counts as an import error, which makes the next import
                            // demand a reload.
                            importErrorCount++;
                        }
                    }
                    catch (Exception ex)
                    {
                        // strStatus holds the last step reached, such as "Validating 'data.xml'"
                        // or "Importing XML Data", so the log shows where the import failed.
                        string msg = string.Format("Failed to import files during step \"{0}\".  {1}", strStatus, ex.Message);
                        AddStatusEntry(DateTime.Now, "Import", msg);
                        StatusBar = "Failed to import files during step \"" + strStatus + "\".";
                        importErrorCount++;
                        // No import thread was started, so nothing else sets the form back to Idle.
                        success = false;
                    }
                    finally
                    {
                        Application.UseWaitCursor = false;
                    }
                }
            }
            else
            {
                MessageBoxShow("An import is already in progress.", "Action Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }


            // Idle is restored only when success is false. A started thread leaves FileImport in
            // place, while a refused request or a declined warning leaves CurrentActivity
            // untouched.
            if (!success)
            {
                CurrentActivity = BulkloadActivity.Idle;
            }
        }

        /// <summary>
        /// Cancel out of a BulkLoad import of XML files.
        /// </summary>
        private void BulkloadFilesImportCancel()
        {
            // CancelImport is requested only when a thread and an importer exist. dataImported is
            // cleared either way, so the next import shows no "already imported" warning.
            if ((importThread != null) && (importer != null))
                importer.CancelImport();

            dataImported = false;
            CurrentActivity = BulkloadActivity.Idle;
        }
        #endregion

        #region Common routines
        /// <summary>
        /// Determine if the specified file can be used.
        /// </summary>
        /// <param name="fileInfo"></param>
        /// <param name="forceFileOverwrite"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        private bool CheckFileUse(BulkloadFileInfo fileInfo, bool forceFileOverwrite, string operation)
        {
            // Starts at Yes, so a missing file, or an existing writable file with
            // forceFileOverwrite set, is accepted without a prompt. For example, an existing
            // read-only file with forceFileOverwrite false needs Yes to two prompts, after which
            // its read-only flag is cleared.
            DialogResult dlgResult = DialogResult.Yes;
            bool fileExists = File.Exists(fileInfo.FullFileName);

            if (fileExists && !forceFileOverwrite)
            {
                // No is the default button, so pressing Enter declines the overwrite.
                dlgResult = MessageBox.Show(this, string.Format("The export operation will overwrite any data in the file \"{0}\".\n\nDo you want to continue?", fileInfo.FullFileName),
                    "Confirm File Overwrite", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            }

            // The read-only question is asked only after an overwrite was accepted, even when
            // forceFileOverwrite is true. The bitwise AND tests just the ReadOnly flag among the
            // file's attributes.
            if ((dlgResult == DialogResult.Yes) && fileExists && ((File.GetAttributes(fileInfo.FullFileName) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly))
            {
                dlgResult = MessageBox.Show(this, "The file \"" + fileInfo.FullFileName + "\"\n\nis marked as read only.  Do you want to overwrite it anyway?", "Confirm File Overwrite", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (dlgResult == DialogResult.Yes)
                {
                    try
                    {
                        // Setting Normal clears all attributes, not only ReadOnly. If that fails,
                        // the result becomes Cancel and the caller gets false.
                        File.SetAttributes(fileInfo.FullFileName, System.IO.FileAttributes.Normal);
                    }
                    catch (Exception ex)
                    {
                        string msgPart1 = string.Format("Could not change read-only setting on the export file");
                        string msg = string.Format("\n{1} because of the following error:\n\n\"{0}\".\n\nPerhaps it is locked by another process.  The export operation cannot continue.", ex.Message, msgPart1);
                        MessageBox.Show(msg, "Export Cancelled");
                        AddStatusEntry(DateTime.Now, operation, msg);
                        StatusBar = msgPart1;
                        dlgResult = DialogResult.Cancel;
                    }
                }
            }

            return (dlgResult == DialogResult.Yes);
        }
        /// <summary>
        /// Export data from the workspace.
        /// </summary>
        /// <param name="fileInfo">file to write to.</param>
        /// <param name="exportDateTime">DateTime that the export is being done.</param>
        /// <param name="validateWorkspace">True indicates to validate the workspace prior to export.</param>
        /// <param name="validateXml">True indicates to validate the Xml after it is generated.</param>
        /// <param name="loadingNewWorkbook">True indicates a 'load' is occurring, not an 'export'.</param>
        /// <param name="forceFileOverwrite">True indicates to overwrite existing (read-only) files.</param>
        /// <param name="excludeAuditInfo">True indicates to excude all audit information.</param>
        /// <param name="notesAndComments">Notes and comments that need to be saved.</param>
        private void BulkloadExport(BulkloadFileInfo fileInfo, DateTime exportDateTime,
            bool validateWorkspace, bool validateXml, bool loadingNewWorkbook, bool forceFileOverwrite, bool excludeAuditInfo,
            string notesAndComments, bool partialExport = false, List<IRepositoryItem> partialItems = null)
        {
            // Exports the workspace, or loads it into a new workbook, along one of two paths. When
            // the file supports ImportXmlFile, the XML is written to a file and the workbook's
            // ImportXmlFile macro reads that path. Otherwise the XML is built in a MemoryStream
            // and is then either passed as text to ImportXmlDoc or written to the target XML file.
            object objRC = "";
            bool success = true;
            exportErrorCount = 0;
            string strExportOrLoad = (loadingNewWorkbook) ? "Load" : "Export";
            string strExcelFileExportOrLoad = (loadingNewWorkbook) ? "Load Excel file" : "Export";
            bool writeXmlDirectlyToExcel;

            // A file with an empty name is skipped entirely, leaving exportErrorCount at zero and
            // CurrentActivity unchanged.
            if (!string.IsNullOrEmpty(fileInfo.Name))
            {
                // give the system a moment to catch its breath between exports (when ..
                // ..doing a lrage number of successivive exports).
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();

                // A failed workspace validation stops the export before any file is created and
                // counts one export error.
                if (validateWorkspace)
                    success = ValidateWorkspaceData(ws);

                if (success)
                {
                    string tempFile = null;

                    // Workbooks get a temporary file from Path.GetTempFileName, which creates it
                    // empty. XML files are written straight to their own path, so in that case
                    // tempFile names the real target.
                    if (fileInfo.Type == BulkloadFileType.Workbook)
                        tempFile = Path.GetTempFileName();
                    else
                        tempFile = fileInfo.FullFileName;

                    // the memory and XmlWriter are used for exporting to Excel files
                    MemoryStream memStream = null;
                    XmlTextWriter writer = null;

                    // write directly, when case created in 8.6 or earlier, the Excel file didn't have the XML Document to write to
                    writeXmlDirectlyToExcel = fileInfo.SupportsImportXmlFile;

                    // we always use a writer for external XMLDoc, also other Excel versions that not support XML doc
                    if (!writeXmlDirectlyToExcel)
                    {
                        // The MemoryStream and writer exist only on the in-memory path; on the
                        // direct-file path both stay null and the null checks below skip them.
                        memStream = new MemoryStream();
                        // A null encoding makes XmlTextWriter write UTF-8. That matches the UTF-8
                        // declaration written below and the UTF-8 reader used on the workbook
                        // path.
                        writer = new XmlTextWriter(memStream, null);
                    }

                    try
                    {
                        Application.UseWaitCursor = true;
                        Application.DoEvents();
                        ProgressBar progressBar = null;

                        if (loadingNewWorkbook)
                        {
                            progressBar = progressBarFiles;
                        }
                        else
                        {
                            // During an export, the workspace bar is mirrored so it fills from
                            // right to left; a load into a new workbook uses the file bar instead.
                            progressBar = progressBarFileWorkspace;
                            progressBar.RightToLeftLayout = true;
                            progressBar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                        }

                        progressBar.Maximum = 40; // generate xml progress is 0-40%, stay withing that range.

                        progressBar.Step = 1;
                        progressBar.Value = 0;

                        StatusBar = string.Format("{0}ing file {1}.", strExportOrLoad, fileInfo.Name);
                        Application.DoEvents();

                        if (writer != null)
                        {
                            writer.Formatting = Formatting.Indented;
                            writer.Indentation = 4; // default is 2, bump up to 4 for better readability.
                            // The XML declaration is written by hand as a processing instruction,
                            // before any element.
                            writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                        }

                        UpdateProgressBar(0); // reset progress counter
                        UpdateProgressBar(progressBar, 0); // reset progress counter

                        // Reset so that only the generator's own result decides whether the file
                        // gets written.
                        success = false;

                        // generate XML export doc from Workspace, return in data or error message.
                        if (writeXmlDirectlyToExcel)
                            success = GenerateExportXmlFile(tempFile, exportDateTime, validateXml,
                                excludeAuditInfo, notesAndComments, partialExport, partialItems);
                        else
                            success = GenerateExportXmlDoc(writer, memStream, exportDateTime, validateXml,
                                excludeAuditInfo, notesAndComments, partialExport, partialItems);

                        // When generation fails, nothing is written to the target, though a
                        // workbook's temp file is still removed in finally.
                        if (success)
                        {
                            UpdateProgressBar(progressBar, 0); // reset progress counter

                            // Flush pushes buffered output into memStream, so its Length covers
                            // the whole document before it is read.
                            if (writer != null)
                                writer.Flush();

                            if (fileInfo.Type == BulkloadFileType.Workbook)
                            {
                                object[] parameters = new object[2];
                                string msg;

                                if (memStream != null)
                                {
                                    // GetBuffer can return an array longer than the data, so the
                                    // view is bounded by memStream.Length; the same bound is used
                                    // when an XML file is written below.
                                    MemoryStream memReader = new MemoryStream(memStream.GetBuffer(), 0, (int)memStream.Length);
                                    StreamReader customReader = new StreamReader(memReader, System.Text.Encoding.UTF8);
                                    parameters[0] = customReader.ReadToEnd();
                                    customReader.Close();
                                }
                                else
                                    parameters[0] = tempFile;

                                // parameters[0] holds the XML text for ImportXmlDoc or the
                                // temp-file path for ImportXmlFile, and parameters[1] is true for
                                // both macros.
                                parameters[1] = true;

                                // Existing input data is cleared only on export; a load targets a
                                // new workbook, so no clearing is done.
                                if (!loadingNewWorkbook)
                                {
                                    StatusBar = "Clearing data in Excel file: " + fileInfo.Name;
                                    excelWrapper.ExecuteMacro(fileInfo.Name, "ClearInputData", null);
                                }

                                UpdateProgressBar(0); // reset progress counter
                                UpdateProgressBar(progressBar, 0); // reset progress counter

                                Application.DoEvents();

                                //Attach this event to the Excel worksheet in order to change the Progress Bar propertly.
                                AddExcelCellChangeEvent(fileInfo.Name, "Writing data to Excel file: " + fileInfo.Name + ". Sheet: {0}");
                                msg = string.Format("Writing data to Excel file: {0}.", fileInfo.Name);
                                AddStatusEntry(DateTime.Now, strExcelFileExportOrLoad, msg + "  This could take a while.");

                                StatusBar = msg;

                                try
                                {
                                    if (memStream != null)
                                        objRC = excelWrapper.ExecuteMacro(fileInfo.Name, "ImportXmlDoc", parameters);
                                    else
                                        objRC = excelWrapper.ExecuteMacro(fileInfo.Name, "ImportXmlFile", parameters);

                                    UpdateProgressBar(0); // reset progress counter
                                    UpdateProgressBar(progressBar, 0); // reset progress counter
                                }
                                finally
                                {
                                    RemoveExcelCellChangeEvent();
                                }
                                ProgressBar.Value = ProgressBar.Maximum;
                                progressBar.Value = progressBar.Maximum;

                                Application.DoEvents();

                                // The macro result is read as a string: null or empty means
                                // success, and any other text is logged as the error.
                                if ((objRC == null) || (((string)objRC).Length == 0))
                                {
                                    msg = string.Format("Successfully {0}ed workspace to file \"{1}\".", strExportOrLoad.ToLower() , fileInfo.Name);
                                    AddStatusEntry(DateTime.Now, strExcelFileExportOrLoad, msg);
                                    StatusBar = msg;
                                }
                                else
                                {
                                    msg = string.Format("Failed to {2} Excel file {0}.  {1} Error", fileInfo.Name, (string)objRC, strExportOrLoad.ToLower());
                                    AddStatusEntry(DateTime.Now, strExcelFileExportOrLoad, msg);
                                    StatusBar = string.Format("Failed to {0} workspace.  See Session Log for more.", strExportOrLoad.ToLower());
                                }

                            }
                            else
                            {
                                UpdateProgressBar(progressBar, 0); // reset progress counter
                                Application.DoEvents();

                                // On the direct-file path for an XML target, GenerateExportXmlFile
                                // has already written the file, so only progress and status are
                                // updated here.
                                if (memStream != null)
                                {
                                    // write the xml file (was in memory)
                                    int length = (int)(memStream.Length);
                                    // FileMode.Create replaces any existing file, and
                                    // FileShare.None keeps other processes out until the stream is
                                    // closed.
                                    FileStream writeStream = new FileStream(tempFile, FileMode.Create, FileAccess.Write, FileShare.None);
                                    byte[] bytes = memStream.GetBuffer();

                                    writeStream.Write(bytes, 0, length);
                                    writeStream.Close();
                                }

                                progressBar.Value = progressBar.Maximum;
                                string msg = string.Format("Successfully {0}ed workspace to file \"{1}\".", strExportOrLoad.ToLower(), tempFile);
                                AddStatusEntry(DateTime.Now, strExcelFileExportOrLoad, msg);
                                StatusBar = msg;
                                Application.DoEvents();
                            }
                        }
                        else
                        {
                            StatusBar = "Error generating export data. See the Status tab for errors.";
                            exportErrorCount++;
                        }
                    }
                    finally
                    {
                        // Closing the XmlTextWriter also closes the MemoryStream under it.
                        if (writer != null)
                            writer.Close();

                        // The temporary file of a workbook export is deleted on every path.
                        if (fileInfo.Type == BulkloadFileType.Workbook && File.Exists(tempFile))
                            File.Delete(tempFile);

                        // Idle is set after every export that got past validation, whether it
                        // succeeded, failed or threw.
                        CurrentActivity = BulkloadActivity.Idle;
                    }
                }
                else
                {
                    StatusBar = "Workspace validation failed. See Validation tab for errors.";
                    exportErrorCount++;
                }
            }
        }
        #endregion

        #region Workspace operations
        /// <summary>
        /// Opens the specified workspace alias.
        /// </summary>
        /// <param name="workspaceAlias">Alias of workspace to open.</param>
        /// <param name="workOffline">True puts workspace in offline mode.</param>
        /// <returns></returns>
        public bool WorkspaceOpen(string workspaceAlias, IWorkspaceVersionInformation workspaceVersionIdentifier, bool workOffline)
        {

            // A version identifier, when given, supplies the name used in messages and stored as
            // the alias; otherwise the plain alias is used.
            string selectedAlias;
            if (workspaceVersionIdentifier != null)
            {
                selectedAlias = workspaceVersionIdentifier.Name;
            }
            else
            {
                selectedAlias = workspaceAlias;
            }
            // CheckNonCommittedData must be true to go on; when it is false nothing is closed and
            // the user is told the workspace is already open.
            bool success = CheckNonCommittedData;

            if (success)
            {
                // The current workspace is closed before the new alias and offline flag are
                // stored. Both are stored before the private overload runs because it reads
                // workOffline when creating the connection.
                WorkspaceClose(false);
                this.workspaceAlias = selectedAlias;
                this.workOffline = workOffline;
                success = WorkspaceOpen(workspaceAlias, workspaceVersionIdentifier);
            }
            else
                MessageBoxShow(string.Format("Workspace \"{0}\" is already open.", selectedAlias), "Open Workspace", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return success;
        }

        /// <summary>
        /// Connects to the workspace and loads it: the connection loads on its own thread and
        /// reports through WsInitEvent, then the working copy is built. Failures are written to
        /// the session log. Returns true when a workspace is open.
        /// </summary>
        private bool WorkspaceOpen(string workspaceAlias, IWorkspaceVersionInformation workspaceVersionIdentifier)
        {
            string status;
            try
            {
                Application.UseWaitCursor = true;
                CurrentActivity = BulkloadActivity.WorkspaceOpen;
                StatusBar = string.Format("Opening workspace \"{0}\".", workspaceAlias);
                AddStatusEntry(DateTime.Now, "Open Workspace", StatusBar);

                // The flags are reset before Open so the wait loop below cannot end on a result
                // left from an earlier connection.
                connectionComplete = false;
                loadError = false;
                connectionStatus = null;
                wsConnection = Connection.Create(workspaceAlias, workspaceVersionIdentifier, workOffline);
                // Handlers are attached before Open so events raised during the load reach this
                // form.
                wsConnection.WorkspaceInitialized += WsInitEvent;
                wsConnection.EnterpriseEvents += EnterpriseEventsListener;
                wsConnection.VersionChanged += WsVersionChangeEvent;
                wsConnection.Open();

                // ConnectEvent sets connectionComplete on this thread once the load has ended.
                while (!connectionComplete)
                {
                    // Sleeping briefly and pumping messages keeps the form responsive while it
                    // waits. There is no timeout, so the loop ends only when connectionComplete is
                    // set.
                    Thread.Sleep(100);
                    Application.DoEvents();
                }

                // A load error skips building the working copy; the outcome below is then judged
                // by ws alone.
                if (!loadError)
                {
                    connectedWs = wsConnection.Workspace;
                    invalidDataAllowedToBeSaved = wsConnection.InvalidDataAllowedToBeSaved;
                    NewWorkspaceShell(false);
                }

                if (ws != null)
                {
                    // A batch run opens through here directly, without the overload that sets the alias.
                    if (string.IsNullOrEmpty(WorkspaceAlias))
                    {
                        WorkspaceAlias = workspaceAlias;
                    }
                    // The window title shows the opened alias followed by the application name.
                    wsIdentificationText = string.Format("{0} - {1}", workspaceAlias, ApplicationName);
                    this.Text = wsIdentificationText;
                    status = string.Format("Successfully opened workspace \"{0}\".", workspaceAlias);
                }
                else
                {
                    // NewWorkspaceShell has already logged why a loaded workspace could not be used.
                    status = string.Format("Failed to open workspace \"{0}\". {1}", workspaceAlias, connectionStatus);
                    // On failure, the connection, the connected workspace and the alias are all
                    // cleared, so nothing from the failed open stays attached to the form.
                    wsConnection.Close();
                    wsConnection = null;
                    connectedWs = null;
                    WorkspaceAlias = "";
                }
                AddStatusEntry(DateTime.Now, "Open Workspace", status);
                StatusBar = status;
            }
            finally
            {
                // Idle is restored even if opening throws; the exception still reaches the caller.
                CurrentActivity = BulkloadActivity.Idle;
            }
            return ws != null;
        }

        /// <summary>
        /// Performs Workspace data validation and entries any failures into the validation tab.
        /// </summary>
        private void WorkspaceValidate()
        {
            // ValidateWorkspaceData records any failures on the validation tab, and only a summary
            // line is logged here. CurrentActivity returns to Idle afterwards, even when
            // validation throws.
            try
            {
                Application.UseWaitCursor = true;
                AddStatusEntry(DateTime.Now, "Manual Workspace Validation", "Workspace validation started...");

                if (ValidateWorkspaceData(ws))
                    AddStatusEntry(DateTime.Now, "Manual Workspace Validation", "Validation complete. No errors.");
                else
                    AddStatusEntry(DateTime.Now, "Manual Workspace Validation", "Validation complete with errors.");
            }
            finally
            {
                CurrentActivity = BulkloadActivity.Idle;
            }

        }
        #endregion
    }
}
