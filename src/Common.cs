using System;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
    #region Enums
    /// <summary>
    /// Defines the kind of file being used. 
    /// This is determined by looking at the cues inside the file -- 
    /// not by looking at the file name extension.
    /// </summary>
    public enum BulkloadFileType
    {
        /// <summary>
        /// An Excel Workbook file.
        /// </summary>
        Workbook,
        /// <summary>
        /// A BulkLoad XML file.
        /// </summary>
        Xml,
    }
    /// <summary>
    /// Defines the status of the file. Is it read-only or read-write, etc.
    /// </summary>
    public enum BulkloadFileStatus
    {
        /// <summary>
        /// Indicates that status of the file is that it is read-write.
        /// </summary>
        Writeable,
        /// <summary>
        /// Indicates that status of the file is that it is read-only.
        /// </summary>
        ReadOnly,
        /// <summary>
        /// Indicates that the file associated with the bulkload file 
        /// does not exist. This can happen when the BulkloadFile instance is
        /// not yet attached to a file, for example.
        /// </summary>
        DoesNotExist,
    }
    /// <summary>
    /// Console Mode Error messages.
    /// </summary>
    public enum ConsoleModeErrors
    {
        /// <summary>
        /// No problems encountered. 
        /// </summary>
        NormalExit = 0,

        /// <summary>
        /// Exited because of an unspecified problem.
        /// </summary>
        ErrorExit = 1,

        /// <summary>
        /// The specified file name on the command line was invalid.
        /// </summary>
        InvalidFileName = 2,

        /// <summary>
        /// The specified name of the workspace was invalid. Either the 
        /// user didn't provide one, the one provided doesn't not exist, or the
        /// user doesn't have access to it.
        /// </summary>
        InvalidWorkspace = 3,
        /// <summary>
        /// No file name was specified on the command line. 
        /// </summary>
        BlankFileName = 4,

        /// <summary>
        /// Error occurred while loading the file.
        /// </summary>
        ErrorLoadingExcelFile = 5,

        /// <summary>
        /// The actual import phase was not successful.
        /// </summary>
        ImportFailed = 6,

        /// <summary>
        /// An unrecognized command was given.
        /// </summary>
        UnKnownCommand = 10,
        /// <summary>
        /// The command log could not be written.
        /// </summary>
        CommandLogWriteError = 98,

        /// <summary>
        /// This is the catch-all when the exception handler did not have a
        /// more specific explanation.
        /// </summary>
        CaughtException = 99,
    }
    #endregion Enums
}
