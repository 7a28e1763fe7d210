using System;
using System.Collections;
using System.Windows.Forms;

using Belnelia.Enterprise.Workspace;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
    /// <summary>
    /// GUI class for Bulkload form, used to import data
    /// </summary>
    public partial class BulkloadForm : Form
    {
        // Logging
        private static readonly log4net.ILog diagnosticLog = log4net.LogManager.GetLogger(typeof(BulkloadForm));

        // Delegates
#pragma warning disable IDE1006 // ActionCompleteDel
        private delegate void ActionCompleteDel(string results);
        private delegate void AsyncProgressBarUpdateDel(int count);
        private delegate void AutoConnectDel();
        private delegate void BatchRunDel();
        /// <summary>
        /// Activity states of the form, from Idle through the file and workspace operations.
        /// </summary>
        private enum BulkloadActivity
        {
            Idle, FileOpen, FileClose, FileImport, FileExport, FileLoad,
            WorkspaceOpen, WorkspaceValidate, WorkspaceSave, WorkspaceLoad, WorkspaceClose
        }
        private delegate IWorkspace CreateDisconnectedWorkspaceDel();
        private delegate void ImportStatusDel(string status);
        private delegate void StatusEntryDel(DateTime time, string action, string status);
        private delegate void ValidationErrorDel(Exception ex, string sourceIdentification);
        /// <summary>
        /// Wizard pages the form can show; Unknown is the value for a page outside this list.
        /// </summary>
        public enum Wizard
        {
            GettingStarted, NewExcelFile, Import, Export, Unknown
        }
#pragma warning restore IDE1006 // ActionCompleteDel
    }

    /// <summary>
    /// Used to give the status of bulkload open activity after the command has completed.
    /// This will help to determine what options to give the user to perform next (e.g. validate, import)
    /// </summary>
    public class BulkloadOpenFileStatistics
    {
        private int xmlFileCount;
        private int excelFileCount;
        /// <summary>
        /// Creates a simple statistics class with no initial analysis of file types.
        /// </summary>
        public BulkloadOpenFileStatistics() { }
        /// <summary>
        /// Automatically performs file type analysis.
        /// </summary>
        /// <param name="bulkloadFileNames">file list from bulkload outstanding file list</param>
        public BulkloadOpenFileStatistics(Hashtable bulkloadFileNames)
        {
            // Counts are ready as soon as the object is built; the parameterless constructor
            // leaves both at zero until AnalyzeFileTypes is called.
            AnalyzeFileTypes(bulkloadFileNames);
        }
        public int XmlFileCount
        {
            get { return xmlFileCount; }
        }
        public int ExcelFileCount
        {
            get { return excelFileCount; }
        }
        public int TotalFileCount
        {
            get { return excelFileCount + xmlFileCount; }
        }
        public bool HasFiles
        {
            get { return TotalFileCount > 0; }
        }
        public bool HasExcelFiles
        {
            get { return excelFileCount > 0; }
        }
        public bool HasXmlFiles
        {
            get { return xmlFileCount > 0; }
        }
        /// <summary>
        /// True only when both kinds are present, for example 2 Excel and 1 XML file; 3 Excel and 0
        /// XML gives false.
        /// </summary>
        public bool HasMixedFiles
        {
            get { return excelFileCount > 0 && xmlFileCount > 0; }
        }
        /// <summary>
        /// Mixed or not, any two entries make this true, for example 1 Excel and 1 XML gives a
        /// total of 2.
        /// </summary>
        public bool HasMultipleFiles
        {
            get { return TotalFileCount > 1; }
        }
        public void AnalyzeFileTypes(Hashtable bulkloadFileNames)
        {
            // Counts of each type of files being used for possible later decisions during the CRUD phase
            excelFileCount = 0;
            xmlFileCount = 0;
            // Counts are kept only for the values of the table; keys are ignored. A null table
            // throws, and an empty one leaves both counts at zero.
            foreach (BulkloadFileInfo info in bulkloadFileNames.Values)
            {
                // Every type other than Excel is counted as XML, so the two counts always add up
                // to the number of entries.
                if (info.Type == BulkloadFileType.Workbook)
                {
                    excelFileCount++;
                }
                else
                {
                    xmlFileCount++;
                }
            }
        }
    }
}
