/*
 * Runs the form's command-line batch mode and supplies helpers that batch mode and the interactive
 * form both use. BatchRun opens the named workspace and then runs one command. An export writes
 * workspace data to the named file, first copying an empty template when the target workbook is
 * missing. An import waits for the import thread and commits only when no errors were counted.
 * After the command, BatchRun writes the session and validation logs to an optional log file and
 * exits the application, passing the outcome out through the cmdlineErrorCode and
 * cmdlineErrorString fields. Other members read per-user options, step progress bars, build export
 * XML, load the workspace shell on a worker thread while pumping messages, and check the
 * transaction times in files before an import.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Generic;

using System.Threading;

using System.Windows.Forms;

using Belnelia.Enterprise;
using Belnelia.Enterprise.Repository;
using Belnelia.Enterprise.Workspace;

using Belnelia.BPC.BulkLoad.Transaction;
using Belnelia.BPC.Security;
using Belnelia.BPC.Version;

using Belnelia.BPC.Windows.Controls;


namespace Belnelia.Enterprise.BPC_BulkLoader
{
	public partial class BulkloadForm : System.Windows.Forms.Form
	{
		/* *************************************************
		 * Command line and batch mode routines
		 * *************************************************/

		private void BatchRun()
		{
			// Action label for status entries; the export and import branches replace it, so their
			// entries and the later log-file lines carry the operation name.
			string METHOD = "Batch Mode" ;

			// Connect to the workspace.
			// Read the XML or XLS file:  get the study path.
			// Set batch modes.
			// Run study.
			if (string.IsNullOrEmpty(cmdlineWorkspace) == false)
			{
				// An empty path from the configuration lookup means the alias is not configured,
				// which is reported as an unknown workspace without any attempt to open it.
				string workspacePath = WorkspaceConfigurationUtility.GetWorkspacePath(cmdlineWorkspace);
				if (!string.IsNullOrEmpty(workspacePath))
				{
					try
					{
						// The workspace is opened before the command is looked at, so a failed
						// open is reported even when the command itself is unknown.
						bool workspaceOpened = WorkspaceOpen(cmdlineWorkspace, null);

						// GetFullPath resolves a relative command-line path against the current
						// directory; it throws on a null or malformed path, and the outer catch
						// turns that into the caught-exception exit code.
						BulkloadFileInfo fileInfo = new BulkloadFileInfo(Path.GetFullPath(cmdlineFile));
						// The path is kept apart, since BulkloadFileAdd below may hand back null.
						string filePath = fileInfo.FullFileName;

						// A workspace that is configured but cannot be opened is reported like an unknown
						// one, rather than left for the export's validation to prompt for another.
						if (!workspaceOpened)
						{
							AddStatusEntry(DateTime.Now, METHOD, "Cannot open Workspace '" + cmdlineWorkspace + "'.");
							cmdlineErrorCode = (int)ConsoleModeErrors.InvalidWorkspace;
							cmdlineErrorString = "Cannot open Workspace '" + cmdlineWorkspace + "'.";
						}
						else if (cmdlineCommands == clCommands.ExportAllData)
						{
							METHOD = "Batch Mode - EXPORT";
							// Reset because this form field is checked after the export runs; a
							// count left from an earlier run would mark this export as failed.
							exportErrorCount = 0;
							AddStatusEntry(DateTime.Now, METHOD, "Begin export of file '" + fileInfo.FullFileName + "'.");
							// Only a workbook that does not exist yet gets a template copy; other
							// file types, and workbooks already present, go straight to the
							// export.
							if (fileInfo.Type == BulkloadFileType.Workbook && fileInfo.Status == BulkloadFileStatus.DoesNotExist)
							{
								AddStatusEntry(DateTime.Now, METHOD, "Export file '" + fileInfo.FullFileName + "' does not exist.");

								// The template matches the target's workbook format: a 2013
								// workbook gets the 2013 empty template, and any other workbook
								// gets the older one.
								string template = fileInfo.Is2013Workbook ? BulkloadTemplateFile2013Empty : BulkloadTemplateFileEmpty;
								if (!String.IsNullOrEmpty(template))
								{
									// Overwrite is true, so a file that appeared after the status
									// check is replaced rather than causing the copy to throw.
									File.Copy(template, fileInfo.FullFileName, true);
									// Normal clears attributes the copied template may carry, such
									// as read-only, so the export can write into the new file.
									File.SetAttributes(fileInfo.FullFileName, FileAttributes.Normal);

									AddStatusEntry(DateTime.Now, METHOD, "Copying Bulkload Template file to create export file '" + fileInfo.FullFileName + "'.");
								}
								else
								{
									AddStatusEntry(DateTime.Now, METHOD, String.Format("Bulkload Template file 'BPC_BulkLoadTemplate.xls' could not be found so the export file '{0}' could not be created.", fileInfo.FullFileName));
									// A count of one skips the export below, and the specific code
									// and text set here survive because the later fallback only
									// fills values that are still at their defaults.
									exportErrorCount = 1;
									cmdlineErrorCode = (int)ConsoleModeErrors.ErrorLoadingExcelFile;
									cmdlineErrorString = String.Format("Referenced export file '{0}' does not exist. Unable to locate Bulkload Template file used to create a Bulkload XLS file.", fileInfo.FullFileName);
								}
							}

							if (exportErrorCount == 0)
							{
								// The returned object replaces the local one; when it is null the
								// export is skipped and counted as one error.
								fileInfo = BulkloadFileAdd(fileInfo.FullFileName);
								// A file BulkloadFileAdd cannot open is an export error.
								if (fileInfo != null)
									BulkloadExport(fileInfo, activeDate, true,
										true, false, true, false,
										null, false, null);
								else
									exportErrorCount = 1;
								if (exportErrorCount != 0)
								{
									// Only a code still at NormalExit is overwritten, so a more
									// specific code set earlier, such as the missing-template one,
									// is kept.
									if (cmdlineErrorCode == (int)ConsoleModeErrors.NormalExit)
									{
										cmdlineErrorCode = (int)ConsoleModeErrors.ErrorExit;
									}
									if (string.IsNullOrEmpty(cmdlineErrorString))
									{
										cmdlineErrorString = "Export Error";
									}
								}
							}
							// Uses the saved path because fileInfo may be null by this point.
							AddStatusEntry(DateTime.Now, METHOD, "Finished export of file '" + filePath + "'.");
						}

						else if (cmdlineCommands == clCommands.Import)
						{
							METHOD = "Batch Mode - IMPORT";

							// A blank name or a missing file skips the import; the else branch
							// tells these two cases apart with different exit codes.
							if ((string.IsNullOrEmpty(fileInfo.FullFileName) == false) && File.Exists(fileInfo.FullFileName))
							{
								importErrorCount = 0;	// clear out any error count
	
								AddStatusEntry(DateTime.Now, METHOD, "Begin import of file '" + fileInfo.FullFileName + "'.");

								// Add the file to the Treeview.  If already there the file is returned, else null is returned.
								fileInfo = this.BulkloadFileAdd(fileInfo.FullFileName);

								// BulkloadFileAdd may return null; in that case the import is
								// reported as invalid and fails, since nothing was imported.
								if (fileInfo != null)
								{
									// The modes are logged before the import starts, so the
									// written log file records the settings the run used.
									AddStatusEntry(DateTime.Now, METHOD, String.Format("ID Assignment Mode: {0}", idAssignmentMode));
									AddStatusEntry(DateTime.Now, METHOD, String.Format("Import Mode: {0}", batchImportMode));
									AddStatusEntry(DateTime.Now, METHOD, String.Format("Delete Policy: {0}", batchDeletePolicy));
									if (importErrorCount == 0)
									{

										// Passes the form's whole file-name list rather than the
										// single file just added; progress is tracked through
										// importThread, which is why the wait loop follows.
										this.BulkloadImport(this.bulkloadFileNames, false, batchImportMode, batchDeletePolicy, false, false,null);
									}
									AddStatusEntry(DateTime.Now, METHOD, "Waiting for Import to complete.");
									// If the count is no longer zero after the call, no wait or
									// commit happens and the failure code is set below.
									if (importErrorCount == 0)
									{
										// wait for import to finish.
										do
										{
											// Pumping messages keeps the form responsive and lets
											// queued BeginInvoke calls, such as validation errors
											// from OnError, run on this thread; the loop ends only
											// when importThread is set back to null.
											Application.DoEvents();
											Thread.Sleep(10);
										}
										while (importThread != null);
										AddStatusEntry(DateTime.Now, METHOD, "Import complete.");
										// A cancelled import (the file's times could not be
										// checked) imported nothing, so it fails like one with
										// errors.
										if (!dataImported)
										{
											importErrorCount++;
										}
										// The commit runs only with zero errors, so an import that
										// raised any error leaves its data uncommitted.
										if (importErrorCount == 0)
										{
											AddStatusEntry(DateTime.Now, METHOD, "Calling Commit.");
											WorkspaceSave();
										}
										else
										{
											AddStatusEntry(DateTime.Now, METHOD, 
												String.Format("There were {0} Import errors. The data was not committed.", importErrorCount));
										}
									}
									// ImportFailed replaces any earlier code here, unlike the
									// export branch; the text is only set when nothing has set it
									// before.
									if (importErrorCount != 0)
									{
										cmdlineErrorCode = (int)ConsoleModeErrors.ImportFailed;
										if (string.IsNullOrEmpty(cmdlineErrorString))
										{
											cmdlineErrorString = "Import Failed";
										}
									}
									AddStatusEntry(DateTime.Now, METHOD, "Finished import of file '" + filePath + "'.");
								}
								else
								{
									// Reached when BulkloadFileAdd returns null for a file that
									// does exist.
									AddStatusEntry(DateTime.Now, METHOD, "Cannot complete import operation. File is not a valid bulkload file: '" + filePath + "'.");
									cmdlineErrorCode = (int)ConsoleModeErrors.ImportFailed;
									cmdlineErrorString = "Import Failed";
								}
							}
							else
							{
								if (string.IsNullOrEmpty(fileInfo.FullFileName))
								{
									AddStatusEntry(DateTime.Now, METHOD, "File name is blank");
									cmdlineErrorCode = (int)ConsoleModeErrors.BlankFileName;
									cmdlineErrorString = "File Name was blank.";
								}
								else
								{
									AddStatusEntry(DateTime.Now, METHOD, String.Format("File Not Found. '{0}'", fileInfo.FullFileName));
									cmdlineErrorCode = (int)ConsoleModeErrors.InvalidFileName;
									cmdlineErrorString = "Invalid File Name";
								}
							}
						}

						else
						{
							// Any command other than ExportAllData or Import lands here, after the
							// workspace has already been opened.
							AddStatusEntry(DateTime.Now, METHOD, "Unknown command");
							cmdlineErrorCode = (int)ConsoleModeErrors.UnKnownCommand;
							cmdlineErrorString = "Unknown Bulk Load command";
						}

						// Write out the command log file.
						if (cmdlineLogFile != null && cmdlineLogFile.Length > 0)
						{
							// A read-only log file is reported and the log step is skipped by
							// clearing the name; the run's exit code is left as it was.
							if (File.Exists(cmdlineLogFile))
							{
								if ((File.GetAttributes(cmdlineLogFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
								{
									AddStatusEntry(DateTime.Now, METHOD, "'" + cmdlineLogFile + "' is Read Only.");
									cmdlineLogFile = null;
								}
							}

							if (cmdlineLogFile != null)
							{
								// Declared outside the try so the finally block can close a stream
								// that was opened before a later write failed.
								FileStream fileStream = null;
								try
								{
									// Create truncates an existing log, so none of its old text
									// is left after the new text.
									fileStream = new FileStream(Path.GetFullPath(cmdlineLogFile), FileMode.Create, FileAccess.Write);
									// Writes a header, then the session log rows, then the
									// validation rows, each as quoted comma-separated text, then a
									// footer; the dates use the long date format with no time.
									AddText(fileStream, "Bulk Load Processing at " + DateTime.Now.ToLongDateString() + "\n\n");
									AddText(fileStream, "Processing file '" + cmdlineFile + "' on Workspace '" + cmdlineWorkspace + "'.\n\n");
									AddText(fileStream, "Status information\n\n");
									this.SessionLogStream(fileStream);
									AddText(fileStream, "\n\nValiation information\n\n");
									this.ValidationStream(fileStream);
									AddText(fileStream, "\n\nFinished Bulk Load Processing at " + DateTime.Now.ToLongDateString() + "\n");
									fileStream.Flush();
								}
								catch (Exception ex)
								{
									// A failed log write replaces the run's exit code and text,
									// even when the command itself succeeded.
									AddStatusEntry(DateTime.Now, METHOD, "Failed to write to '" + cmdlineLogFile + "'.");
									AddStatusEntry(DateTime.Now, METHOD, "Exception: " + ex.Message);
									cmdlineErrorCode = (int)ConsoleModeErrors.CommandLogWriteError;
									cmdlineErrorString = "Error writing Command Log File";
								}
								finally
								{
									if (fileStream != null)
									{
										fileStream.Close();
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						// Any exception from the workspace open or the export or import becomes
						// exit code 99; only the short string is kept as the message, and the
						// exception goes to the session log.
						AddStatusEntry(DateTime.Now, METHOD, "Exception: " + ex.ToString());
						cmdlineErrorCode = (int)ConsoleModeErrors.CaughtException;
						cmdlineErrorString = "Exception Caught: " + ex.ToString();
						cmdlineErrorString = "Caught Exception";
					}
				}
				else
				{
					AddStatusEntry(DateTime.Now, METHOD, "Unknown Workspace '" + cmdlineWorkspace + "'.");
					cmdlineErrorCode = (int)ConsoleModeErrors.InvalidWorkspace;
					cmdlineErrorString = "Unknown Workspace '" + cmdlineWorkspace + "'.";
				}
			}
			else
			{
				AddStatusEntry(DateTime.Now, METHOD, "File name is blank");
				cmdlineErrorCode = (int)ConsoleModeErrors.BlankFileName;
				cmdlineErrorString = "File name is blank";
			}

			// Exit the application.
			Application.Exit();

		}
		#region Read User Options
		/// <summary>
		/// Loads the per-user options once and copies each known value into its option field. Every
		/// field is first reset to its default and then replaced when the stored value is a
		/// non-empty string; flag options become true only for the exact USER_OPTION_TRUE text, so
		/// any other text reads as false.
		/// </summary>
		private void ReadUserOptions()
		{
			object obj;

			// get the user options
			if (this.userOptions == null)
			{
				// The object is assigned before loading, so after a failed load it stays set;
				// later calls skip the load and read from it as it is.
				this.userOptions = new PerUserOptions();
				try
				{
					this.userOptions.LoadConfigurationData();
				}
				catch ( Exception ex )
				{
					// On a load failure the method returns before any option field is touched, so
					// every field keeps the value it already had.
					MessageBoxShow(this, "Caught exception while reading user options file.\n\nSelect the Options menu and click OK to create a new options file.\n\nError:\n" + ex.Message, "Read User Option File.", MessageBoxButtons.OK);
					return;
				}
			}

			obj = this.userOptions.Values[OPT_WORKSPACE_OPEN_PROMPT];
			this.optionPromptToOpenWorkspace = false;
			if (obj != null)
			{
				if (obj is string && ((string)obj).Length > 0)
					this.optionPromptToOpenWorkspace = ((string)obj == USER_OPTION_TRUE);
			}
			// autoConnect is only read from the options while it is false, so a true value set
			// before this call is never turned off here.
			if (!this.autoConnect)
			{
				obj = this.userOptions.Values[AUTOMATICALLY_CONNECT];
				if (obj != null)
				{
					if (obj is string && ((string)obj).Length > 0)
						autoConnect = ((string)obj == USER_OPTION_TRUE);
				}
			}

			// The import type and delete policy are text values used as stored; nothing here
			// checks that the text is one of the known choices.
			this.optionImportDefaultImportType = ENUM_IMPORT_TYPE_SYNCH;
			obj = this.userOptions.Values[OPT_IMPORT_DFLT_IMPORT_TYPE];
			if (obj != null)
			{
				if (obj is string && ((string)obj).Length > 0)
					this.optionImportDefaultImportType = (string)obj;
			}

			this.optionImportDefaultDeletePolicy = "As specified in file";
			obj = this.userOptions.Values[OPT_IMPORT_DFLT_DELETE_POLICY];
			if (obj != null)
			{
				if (obj is string && ((string)obj).Length > 0)
					this.optionImportDefaultDeletePolicy = (string)obj;
			}

			this.optionImportWriteErrorsToExcel = false;
			obj = this.userOptions.Values[OPT_IMPORT_WRITE_ERRS_TO_EXCEL];
			if (obj != null)
			{
				if (obj is string && ((string)obj).Length > 0)
					this.optionImportWriteErrorsToExcel = ((string)obj == USER_OPTION_TRUE);
			}
          
            this.optionHideGettingStartedWizard = false;
            obj = this.userOptions.Values[OPT_SETTING_HIDE_START_WIZARD];
            if (obj != null)
            {
                if (obj is string && ((string)obj).Length > 0)
                    this.optionHideGettingStartedWizard = ((string)obj == USER_OPTION_TRUE);
            }

            this.optionUseColors = false;
            obj = this.userOptions.Values[OPT_SETTING_USE_COLOR];
            if (obj != null)
            {
                if (obj is string && ((string)obj).Length > 0)
                    this.optionUseColors = ((string)obj == USER_OPTION_TRUE);
            }        
           
		}
		#endregion

		#region New Member Functions
		/// <summary>
		/// Writes the text as UTF-8 at the stream's current position. GetBytes never includes the
		/// byte-order mark the encoding allows, so repeated calls append plain UTF-8 with no marker
		/// between the pieces.
		/// </summary>
		private static void AddText(FileStream fs, string value)
		{
			Encoding encoding = new UTF8Encoding(true);
			byte[] info = encoding.GetBytes(value);
			fs.Write(info,0,info.Length);
		}

		/// <summary>Callback method for notification of status from Excel's RefreshAll Method.</summary>
		bool ExcelRefreshCallback(string status, bool log)
		{
			// Set when the status is the known macro message; that message is then neither shown
			// nor logged, and the progress update is skipped as well.
			bool msgLocked = false;

			if (status != null)
			{
				if (status.Length > 0)
				{
					// This message is supressed so the form can be argument driven.
					// [Cannot run the macro 'AES_SAFIRE_DATA_SOURCE.xla!BPCBulkLoad.SupportsImportXmlFile'
					// bpctransaction, False, Data, Automatic, True,
					if (status.Contains("Cannot run the macro") && status.Contains("SupportsImportXmlFile"))
						msgLocked = true;
					else
					{
						// Non-empty status text goes to the status bar, and also to the session
						// log when log is true; DoEvents lets the bar repaint in the middle of the
						// refresh.
						StatusBar = status;
						if (log)
							AddStatusEntry(DateTime.Now, String.Format("Excel Error"), status);
						Application.DoEvents();
					}
				}
			}
			if (!msgLocked)
			{
				System.Windows.Forms.ProgressBar pb = null;
				// The file-load activity drives the file list's bar; every other activity steps
				// the workspace bar.
				if (CurrentActivity == BulkloadActivity.FileLoad)
				{
					pb = this.progressBarFiles;
				}
				else
				{
					pb = this.progressBarFileWorkspace;
				}
				this.UpdateProgressBar(pb, 0);
				// Repaints only when the new value ends in zero, so with a step of one the form
				// refreshes on every tenth call, at 10, 20, 30 and so on.
				if (pb.Value.ToString().EndsWith("0"))
				{
					// only update the form every 10 records.
					pb.Refresh();
					Application.DoEvents();
				}
			}
			// Returns false on every path.
			return false;
		}
        /// <summary>Updates the progress of one of the progress bars in the toolstrip</summary>
		void UpdateProgressBar(int count)
		{
			// A full bar is reset before stepping, so it wraps around instead of stopping; with
			// Maximum 100 and Value 100, the next call sets it to 0 and then steps it.
			if (ProgressBar.Value >= ProgressBar.Maximum)
			{
				ProgressBar.Value = 0;
			}
			// A count of zero means one PerformStep; any other count is added with Increment,
			// which clamps the value to the bar's limits.
			if (count == 0)
			{
				ProgressBar.PerformStep();
			}
			else
			{
				ProgressBar.Increment(count);
			}
		}
        
        /// <summary>Updates the progress of one of the progress bars in the multiple progress bar controls.</summary>
		void UpdateProgressBar(System.Windows.Forms.ProgressBar progressBar, int count)
		{
			if (progressBar.Value >= progressBar.Maximum)
			{
				progressBar.Value = 0;
			}
			if (count == 0)
			{
				progressBar.PerformStep();
			}
			else
			{
				progressBar.Increment(count);
			}
			// Unlike the overload above, this one repaints the bar at once, so progress shows
			// while long work runs on the UI thread.
			progressBar.Refresh();
		}
		#endregion
		#region Methods for RegisterTiming.
		private void RegisterTiming(String msg)
		{
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            TimeSpan span = timingEnd - timingStart;
            builder.AppendFormat(msg, span.ToString());
        }
		#endregion
		#region ExportBulkloadXML Excel Macro

        /// <summary>
        /// Writes the workspace export through the given writer and, when validation is asked for
        /// and a stream is supplied, validates what was written. Any exception is logged and the
        /// method returns false; the writer is flushed but not closed, so the caller still owns it.
        /// </summary>
        private bool GenerateExportXmlDoc(XmlWriter writer, MemoryStream stream, DateTime exportDateTime,
            bool validateXml, bool excludeAuditInfo, string notesAndComments, bool partialExport = false,
            List<Belnelia.Enterprise.Repository.IRepositoryItem> partialItems = null)
		{
            // partialExport is a flag that is used to check to determine if Partial Export is on or off.
            // if on (true) then partialItems must consist of a list of valid IRepositoryItems for export.
            //		otherwise an exception will be generated.

            bool success = true;
			BulkLoader bulkload;
			try
			{
				// The validation viewer and table are cleared first, so only findings from this
				// export are shown.
				validationExceptionViewer1.ValidationMode = ValidationMode.Export;
				validationExceptionViewer1.ValidationExceptions = null;
				dataTableValidation.Clear();

				// A new BulkLoader is made for each export and wired to this form's handlers;
				// OnError forwards each error to the UI thread.
				bulkload = new BulkLoader(this.ws, notesAndComments, new Belnelia.BPC.BulkLoad.Transaction.ProgressEventHandler(this.OnProgress), new Belnelia.BPC.BulkLoad.Transaction.ErrorEventHandler(this.OnError));
                bulkload.ExportXml(writer, exportDateTime, excludeAuditInfo, partialExport, partialItems);
                // Flushing moves all the XML into the stream before its buffer is read for
                // validation.
                writer.Flush();

				// Validation needs the in-memory stream; when the stream is null, as it is from
				// GenerateExportXmlFile, a skip message is logged instead.
				if ( validateXml == true && stream != null )
				{
					// The reader below wraps the stream's buffer in a new MemoryStream, so the
					// position of the caller's stream is left untouched.
					StatusBar = "Validating exported XML document...";

					// Validate the exported XML file.
					XmlTextReader reader = new XmlTextReader(new StreamReader(new MemoryStream(stream.GetBuffer()), System.Text.Encoding.UTF8));
					ValidateXmlFile(reader);
				}
				else
				{
					AddStatusEntry(DateTime.Now, "Export", "XML file validation was skipped.");
				}
			}
			catch (Exception ex)
			{
				AddStatusEntry(DateTime.Now, "Export", "Failed to generate XML file.  " + ex.ToString());
				StatusBar = "Failed to export file.  See Session Log for more.";
				success = false;
			}
			return success; 
		}

		/// <summary>
		/// Exports to a file on disk using a writer indented by four spaces that begins with an XML
		/// declaration. Any failure, whether returned or thrown, deletes the partly written file so
		/// no incomplete export is left behind.
		/// </summary>
		private bool GenerateExportXmlFile(String xmlFileName, DateTime exportDateTime,
			bool validateXml, bool excludeAuditInfo, string notesAndComments, bool partialExport = false,
            List<Belnelia.Enterprise.Repository.IRepositoryItem> partialItems = null)
		{
			// partialExport is a flag that is used to check to determine if Partial Export is on or off.
			// if on (true) then partialItems must consist of a list of valid IRepositoryItems for export.
			//		otherwise an exception will be generated.

			bool success = true;

			XmlTextWriter xtw = null;

			try
			{
				xtw = new XmlTextWriter(xmlFileName, null);
				xtw.Formatting = Formatting.Indented;
				xtw.Indentation = 4;
				xtw.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
				// Passes a null stream, so no validation runs on this path and only the skip
				// message is logged.
				success = this.GenerateExportXmlDoc(xtw, null, exportDateTime, validateXml, excludeAuditInfo, notesAndComments, partialExport, partialItems);
				xtw.Close();
				xtw = null;
			}
			catch (Exception ex)
			{
				AddStatusEntry(DateTime.Now, "Export", "Failed to generate XML file.  " + ex.ToString());
				StatusBar = "Failed to export file.  See Session Log for more.";
				success = false;
			}
			finally
			{
				// Runs after an exception too; success is false in both the returned-failure and
				// the thrown-failure cases.
				if (success == false)
					if (File.Exists(xmlFileName))
						File.Delete(xmlFileName);
			}
			return success;
		}
		#endregion
		#region Validate XML Method

		private void ValidateXmlFile(String xmlFileName)
		{
			// No validation tool is in place for the 2.2 compatible XML.
		}
		private void ValidateXmlFile(XmlTextReader reader)
		{
			// No validation tool is in place for the 2.2 compatible XML.
		}
		/// <summary>
		/// Logs a schema validation failure and rethrows its exception, so the first invalid node
		/// ends validation with an exception.
		/// </summary>
		private void OnSchemaValidationEvent(object s, ValidationEventArgs e)
		{
			AddStatusEntry(DateTime.Now, "Validate XML File", "Failed to valided XML file.  " + e.Message);
			throw e.Exception;
		}

		#endregion

		#region Namespace, URI, Version and ControllerDict Properties
		/// <summary>Property for returning a namespace to this form and its controls.</summary>
		private string NamespaceURI  { get { return "http://www.vendor.example/namespace/bpc/bulkload"; } }
		
		#endregion
		#region Commit, New, etc.
        /// <summary>
        /// True when there is unsaved work to commit. Imported data counts only once the form is
        /// idle and either all data validated or invalid data may be saved with ignorable errors;
        /// editor changes count unless imported data failed validation. For example, data imported
        /// and idle but unvalidated, with invalid saving not allowed, gives false even when the
        /// editor has changes.
        /// </summary>
        bool CommitNeeded
        {
            get
            {
                bool result = false;
                bool notValidated = false;

                // Latches the editor's modified flag, so once it has been seen it stays true here
                // even if the editor later closes.
                if (advancedEditorChanges == false)
                {
                    advancedEditorChanges = ((editorForm != null) && editorForm.Modified);
                }
                if ((dataImported == true) && (currentActivity == BulkloadActivity.Idle))
                {
                    notValidated = (validatedAllData == false);
                    result = ((notValidated == false) || ((invalidDataAllowedToBeSaved == true) && (validationErrorsCanBeIgnored == true)));
                }
                if ((result == false) && (notValidated == false))
                {
                    result = advancedEditorChanges;
                }
                return result;
            }
        }

        /// <summary>
        /// Builds the workspace shell for connectedWs, checks that the Version component is present
        /// and readable, then joins the repositories and installs the shell as ws. Each failure is
        /// gathered into one exception whose message, together with every inner message, goes to
        /// the session log; ws is only assigned on success.
        /// </summary>
        private void NewWorkspaceShell(bool reloading)
		{
			StatusBar = "Loading workspace...";

			// One progress step per configured component; this count becomes the bar's maximum
			// below.
			int countOfAllReposControllers = this.connectedWs.ComponentNameList.Count;
			Exception exception = null;
			WorkspaceShell wsShell = null;
			// This can take a while to initialize 0.25 seconds for each Reference controller.

			if ((this.connectedWs.Find(typeof(IVersionRepositoryController)) as IVersionRepositoryController) == null)
			{
				// Handles the situation when a required component is missing from the workspace configuration
				exception = new Exception("The required Version component is missing in the workspace configuration.");
			}
			else
			{
				// Load up the repository components first since tehre may be a 
				// few second delay before the RepositoryShell can be returned.
				this.progressBarWorkspaceDatastore.Enabled = true;
				// With right-to-left layout the bar fills from the right.
				this.progressBarWorkspaceDatastore.RightToLeftLayout = true;
				this.progressBarWorkspaceDatastore.RightToLeft = RightToLeft.Yes;

				this.progressBarWorkspaceDatastore.Maximum = countOfAllReposControllers;
				this.progressBarWorkspaceDatastore.Step = 1;
				this.progressBarWorkspaceDatastore.Value = 0;

				wsShell = new WorkspaceShell(this.connectedWs);

				// Initialize the WSShell and reference controllers.
				Thread wsInitThread = new Thread(new ThreadStart(wsShell.Initialize));
				if (wsInitThread != null)
				{
					wsInitThread.Name = "Bulk Load workspace shell initialization thread";
					wsInitThread.Start();

					// Initialize runs on its own thread while this UI thread polls every 100 ms
					// and pumps messages, so the form stays responsive and the bar can move during
					// the wait.
					while (wsInitThread.IsAlive)
					{
						Thread.Sleep(100);
						Application.DoEvents();
					}
				}
				// Any failure recorded by Initialize is read after the thread has ended and takes
				// the place of the null exception.
				exception = wsShell.InitializeException;
			}

			/* Resolve the access checks here; if done after WorkspaceShell creation thread,
			 * the progress bar may not reach 100% */
			if ( exception == null )
			{
				ControllerShell controller;
				// A missing Version entry in the shell, a reference controller that is not a
				// Version controller, and a denied read check each set a different exception.
				if ( (controller = wsShell.Find(typeof(IVersionRepositoryController)) as ControllerShell) != null)
				{
					IVersionRepositoryController verrepCtrl;
					if ((verrepCtrl = controller.ReferenceController as IVersionRepositoryController) != null)
					{
						if (verrepCtrl is IAccessControl access)
						{
							// Read access is only checked when access control is enabled; a
							// controller without IAccessControl passes.
							if (access.AccessControlEnabled && (!access.AccessCheck(verrepCtrl, StandardPermissionEnum.Read, false)))
								exception = new Exception("Cannot access the Version component. Please ensure the user account is granted READ access to the Version component.");
						}
					}
					else
						exception = new Exception("Cannot access the Version component. Unexpected error getting Version component.");
				}
				else
					exception = new Exception("Cannot access the Version component. Please ensure it is included in the workspace configuration.");
			}

			// Join all the repositories and set the 
			// references to InputSheet, Sensitivity
			// Virtual, HierarchyRoot, and ScenarioRoot Repositories.
			string message = "";
			if (exception == null && wsShell != null)
			{
				wsShell.JoinRepos();

				this.ws = wsShell;

				this.controlServices = null;
				this.ControlServices.HtmlHelpMan = htmlHelpMan;

				validationExceptionViewer1.ControlServices = this.ControlServices;
				validationExceptionViewer1.ValidationMode = ValidationMode.None;
				validationExceptionViewer1.ValidationExceptions = null;
				dataTableValidation.Clear();

                this.NotifyAdvancedEditor();
			}
			else
			{
				// Every inner exception message is appended in order, giving one line that holds
				// the outer message followed by each cause.
				message = string.Format("Failed to load workspace \"{0}\". {1}",this.WorkspaceAlias, exception.Message);
				Exception innerEx = exception.InnerException;
				while (innerEx != null)
				{
					message += " " + innerEx.Message;
					innerEx = innerEx.InnerException;
				}
			}
			if (!string.IsNullOrEmpty(message))
				AddStatusEntry( DateTime.Now, "Load Workspace", message);
		}
		#endregion
		#region Check Import Times
		/// <summary>
		/// Reads the transaction time from each XML string. When the times differ in date or are
		/// not at midnight, an interactive user may pick a replacement or cancel; batch mode only
		/// writes the times to the console. Returns true to cancel, which also covers any file
		/// whose time could not be read.
		/// </summary>
		private bool CheckImportTimes(XmlImportProcessor importer, bool runningBatchMode, string[] xmlStrings)
		{
			// In 2.1 all data exists in the system at the time that the data is imported.
			// One application though is that data can be stored in xls file's and the xml
			// file.

			// Issue understanding this is that each file has it's own TimeStamp.

			// We should attempt to warn the user when this state exists.

			bool cancel = false;

			// Its midnight time of day is used for the midnight tests, and a Yes answer for files
			// on different dates applies this whole value as the import time.
			DateTime defaultTime = new DateTime(2000, 1, 2);

			DateTime[] importTimes = GetImportTimes(xmlStrings);
			foreach (DateTime importTime in importTimes)
			{
				// MinValue marks a file whose time could not be read, and one such file cancels
				// the whole import.
				if (importTime == DateTime.MinValue)
				{
					return true;	// Just in case GetImportTimes fails at reading the time.
				}
			}

			StringBuilder sb = new StringBuilder();
			DateTime firstTime = importTimes[0];
			// A single file skips the comparisons between files, and only its time of day is
			// tested.
			if (importTimes.Length > 1)
			{
				bool sameTime = true;
				bool sameDate = true;
				bool onMidnight = true;

				// Test to see if all time stamps match.
				for (int i = 1; i < importTimes.Length; i++)
				{
					if (importTimes[i] != firstTime)
					{
						sameTime = false;
					}
					if (importTimes[i].Date != firstTime.Date)
					{
						sameDate = false;
					}
					if (importTimes[i].TimeOfDay != defaultTime.TimeOfDay)
					{
						onMidnight = false;
					}
				}
				// Different dates lead to the fixed default time; the same date with different
				// times, or identical times, fall to the midnight test. For example, two files on
				// the same day at 00:00 and 06:00 take the else branch and get the midnight
				// question.
				if (!sameTime && !sameDate)
				{
					if (!runningBatchMode)
					{
						// Ask the question about changing the import time to midnight.
						// Notify the user that the files do not share the same import time.
						sb.AppendFormat("The selected import files have import dates of\n");
						foreach (DateTime importTime in importTimes)
						{
							sb.AppendFormat("  {0} GMT\n", importTime.ToString());
						}
						sb.AppendFormat("\nAll of the imported data in each file will begin its existence at the time specified in the file. ");
						sb.AppendFormat("Most users would like the imported data to all begin at the same time.\n\n");
						sb.AppendFormat("If you would like to have the import time changed to a default date of 1/2/2000 select 'Yes'.\n");
						sb.AppendFormat("If you want to continue with the import time in the files then select 'No'");

						Application.UseWaitCursor = false;

						// The wait cursor is turned off before the dialog. Yes sets the importer's
						// time, Cancel sets the return flag, and No keeps the times in the files.
						DialogResult result = MessageBoxShow(this, sb.ToString(), "Import Times", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
						if (result == DialogResult.Yes)
						{
							importer.ImportTime = defaultTime;
						}
						else
						{
							if (result == DialogResult.Cancel)
							{
							cancel = true;
							}
					}
				}
				else
				{
						Console.WriteLine("Importing data at times that don't match midnight on the local machine.");
						foreach (DateTime importTime in importTimes)
						{
							Console.WriteLine("  " + importTime.ToString());
						}
					}

				}
				else
				{
					if (!onMidnight)
					{
						if (!runningBatchMode)
						{
							sb.AppendFormat("The selected import files have import dates of\n");
							foreach (DateTime importTime in importTimes)
							{
								sb.AppendFormat("  {0} GMT\n", importTime.ToString());
							}
							sb.AppendFormat("\nAll of the imported data in each file will begin its existence at the time specified in the file. ");
							sb.AppendFormat("Most users would like for the data to begin at midnight localtime on the day they are importing.\n\n");
							sb.AppendFormat("If you would like to have the import time changed to midnight select 'Yes'.\n");
							sb.AppendFormat("If you want to continue with the import time in the files then select 'No'");

							Application.UseWaitCursor = false;

							DialogResult result = MessageBoxShow(this, sb.ToString(), "Import Times", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
							if (result == DialogResult.Yes)
							{
								// Unlike the different-dates case, Yes here asks the importer to
								// move the time to midnight rather than setting a fixed time.
								importer.ConvertImportTimeToMidnight = true;
							}
							else
							{
								if (result == DialogResult.Cancel)
								{
									cancel = true;
								}
							}
					}
					else
					{
							Console.WriteLine("Importing data at times that don't match midnight on the local machine.");
						foreach (DateTime importTime in importTimes)
						{
							Console.WriteLine("  " + importTime.ToString());
					}
				}
					}
				}
			}
			else
			{
				// A single file at exactly midnight raises no question and writes no console
				// output.
				if (firstTime.TimeOfDay != defaultTime.TimeOfDay)
				{
					if (!runningBatchMode)
					{
						sb.AppendFormat("The selected import file has an import date of\n  {0} GMT\n\n", firstTime);
						sb.AppendFormat("All of the imported data will begin its existence at this time. ");
						sb.AppendFormat("Most users would like for the data to begin at midnight localtime on the day they are importing, ");
						sb.AppendFormat("which would be {0}.\n\nIf you would like to have the import time changed to {1} select 'Yes'.\n", DateTime.Today.Date, DateTime.Today.Date);
						sb.AppendFormat("If you want to continue with the import time in the file then select 'No'");

						Application.UseWaitCursor = false;

						DialogResult result = MessageBoxShow(this, sb.ToString(), "Import Times", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
						if (result == DialogResult.Yes)
						{
							importer.ConvertImportTimeToMidnight = true;
						}
						else
						{
							if (result == DialogResult.Cancel)
							{
								cancel = true;
							}
						}

					}
					else
					{
						Console.WriteLine("Importing data at times that don't match midnight on the local machine.");
						Console.WriteLine("  " + firstTime.ToString());
					}

				}
			}
			return cancel;
		}
		/// <summary>Read the repository shell export time from all imported files.</summary>
		private DateTime[] GetImportTimes(string[] xmlStrings)
		{
			XmlTextReader reader;
			// One entry per string, in the same order; a string whose root element gives no
			// readable time yields MinValue.
			DateTime[] times = new DateTime[xmlStrings.Length];
			int index = 0;
			foreach( string xmlString in xmlStrings )
			{
				reader = new XmlTextReader(new StringReader( xmlString));
				// A null resolver stops the reader from fetching external resources, such as a DTD
				// named in the string.
				reader.XmlResolver = null;
				try
				{
					// The finally block closes each reader even if CheckImportTime throws, for
					// example on malformed XML, and that exception still reaches the caller.
					times[index++] = this.CheckImportTime(reader);
				}
				finally
				{
					reader.Close();
					reader = null;
				}
			}
			return times;
		}
		/// <summary>
		/// Returns the Time attribute of the first element at the reader's starting depth when that
		/// element is a Transaction in a supported namespace. Any other first element, a missing or
		/// unparsable Time, or no element at all gives MinValue.
		/// </summary>
		private DateTime CheckImportTime(XmlTextReader reader)
		{
			int startDepth = reader.Depth;
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.EndElement)
				{
					// An end tag at or above the starting depth means that level is finished, so
					// the search stops.
					if (reader.Depth <= startDepth)
					{
						break;
					}
				}
				else if (reader.NodeType == XmlNodeType.Element && reader.Depth == startDepth)
				{
					if (TransactionReader.IsSupportedNamespace(reader.NamespaceURI) && reader.LocalName == "Transaction")
					{
						string timeString = reader.GetAttribute("Time", null);
						if (timeString != null)
						{
							try
							{
								// A FormatException from ParseTime is logged and becomes MinValue;
								// other exception types are not caught here.
								return TransactionReader.ParseTime(timeString, "Time");
							}
							catch (FormatException ex)
							{
								AddStatusEntry(DateTime.Now, "Check Import Time", 
									"Error parsing 'Time' attribute. Exception: " + ex.Message);
								return DateTime.MinValue;
							}
						}
						else
						{
							AddStatusEntry(DateTime.Now, "Check Import Time", "Missing 'Time' attribute in XML file.");
							return DateTime.MinValue;
						}
					}
					else
					{
						AddStatusEntry(DateTime.Now, "Check Import Time", "Unrecognized Element in XML file.");
						return DateTime.MinValue;
					}
				}
			}
			return DateTime.MinValue;
		}
		#endregion
		#region Validation and SessionLog

        /// <summary>
        /// Writes the validation table as comma-separated text: a header line, then the first four
        /// columns of each row, each value wrapped in double quotes in its default string form.
        /// </summary>
        private void ValidationStream(System.IO.FileStream fs)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("Type,Source,Identifier,Message\n");
			AddText(fs, sb.ToString());
			foreach (DataRow dr in dataTableValidation.Rows)
			{
				object[] v = dr.ItemArray;
				sb.Length = 0;
				sb.AppendFormat("\"{0}\",\"{1}\",\"{2}\",\"{3}\"\n",v[0], v[1], v[2], v[3]);
				AddText(fs, sb.ToString());
			}
		}

		/// <summary>For developmental/debug purposes.  The formatted string for the SessionLog.SelectedRows.</summary>
		String SessionLogSelectedRowAsString
		{
			get
			{
				// Uses the row of the first selected cell and reads that row's first three cells.
				if (dataGridViewSessionLog.SelectedCells.Count > 0 )
				{
					DataGridViewRow dgvr = dataGridViewSessionLog.SelectedCells[0].OwningRow;
					return string.Format("Time: {0}\nAction: {1}\nMessage: {2}",dgvr.Cells[0].Value.ToString(),dgvr.Cells[1].Value.ToString(),dgvr.Cells[2].Value.ToString());
				}
				return "No row selected.";
			}
		}

		/// <summary>
		/// Same layout as ValidationStream, but with the session log's first three columns: time,
		/// action and status.
		/// </summary>
		private void SessionLogStream(System.IO.FileStream fs)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("Time,Action,Status\n");
			AddText(fs, sb.ToString());
			foreach (DataRow dr in dataTableSessionLog.Rows)
			{
				object[] v = dr.ItemArray;
				sb.Length = 0;
				sb.AppendFormat("\"{0}\",\"{1}\",\"{2}\"\n",v[0], v[1], v[2]);
				AddText(fs, sb.ToString());
			}
		}
		#endregion
        #region Events

		#region OnValidationError event handler
		/// <summary>Event handler for Validation Errors</summary>
		void OnError(object  sender, ImportProcessException ex, string sourceIdentification)
		{
			// BeginInvoke queues LogValidationError on the form's UI thread and returns at once,
			// so the thread raising the error is not blocked; in batch mode the queued calls run
			// during the DoEvents wait loop.
			BeginInvoke(new ValidationErrorDel(LogValidationError), new Object[] {ex, sourceIdentification});
		}
		#endregion

		#region Async delegates
        /// <summary>
        /// The count argument is ignored; each call steps the workspace bar once, and only during
        /// an import or an export.
        /// </summary>
        private void AsyncProgressBarUpdate(int count)
        {
            if (this.currentActivity == BulkloadActivity.FileImport || this.currentActivity == BulkloadActivity.FileExport)
                this.UpdateProgressBar(this.progressBarFileWorkspace, 0);
        }

		private void UpdateImportStatus(string status)
		{
			// Status text that arrives after the form is back to idle is dropped, so a late
			// message does not overwrite the idle status bar.
			if (this.currentActivity != BulkloadActivity.Idle)
				StatusBar = status;
		}
		#endregion
        #endregion
    }
}
