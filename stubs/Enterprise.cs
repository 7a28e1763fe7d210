// Stand-in for the maker's enterprise core library (namespace Belnelia.Enterprise): facts about
// the installation, the transaction runner used by Save, the exceptions that validation and the
// import engine raise, the event marker interface, the advanced import options and a trace helper.
// Written from the program's calls; only the members it uses are here.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Win32;

namespace Belnelia.Enterprise
{
    /// <summary>
    /// Versions, copyright and folders of the installed product. Versions come from the
    /// assembly attributes that the build sets; the install directory from the
    /// BULKLOAD_INSTALL_DIR environment variable, else the folder the program runs from.
    /// </summary>
    public static class InstallationLocator
    {
        private static Assembly Product
        {
            get { return typeof(InstallationLocator).Assembly; }
        }

        private static Version AssemblyVersion
        {
            get { return Product.GetName().Version; }
        }

        private static Version FileVersion
        {
            get
            {
                AssemblyFileVersionAttribute attribute = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(Product, typeof(AssemblyFileVersionAttribute));
                return attribute == null ? AssemblyVersion : new Version(attribute.Version);
            }
        }

        public static string DisplayVersion
        {
            get { return MajorMinorVersion; }
        }

        public static string DisplayMajorVersion
        {
            get { return AssemblyVersion.Major.ToString(); }
        }

        public static string MajorMinorVersion
        {
            get { return AssemblyVersion.ToString(2); }
        }

        public static string FullVersion
        {
            get { return AssemblyVersion.ToString(); }
        }

        public static string ApplicationVersion
        {
            get { return AssemblyVersion.ToString(); }
        }

        public static string FileMajorMinorVersion
        {
            get { return FileVersion.ToString(2); }
        }

        public static string FileFullVersion
        {
            get { return FileVersion.ToString(); }
        }

        /// <summary>The copyright line, which names the first and last years as "yyyy-yyyy".</summary>
        public static string DisplayCopyrightString
        {
            get
            {
                AssemblyCopyrightAttribute attribute = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Product, typeof(AssemblyCopyrightAttribute));
                return (attribute == null ? "" : attribute.Copyright) + "\n";
            }
        }

        public static string AspenInstallDirectory64
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("BULKLOAD_INSTALL_DIR");
                return string.IsNullOrEmpty(folder) ? AppDomain.CurrentDomain.BaseDirectory : folder;
            }
        }

        /// <summary>
        /// A help setting of one application, from HKEY_CURRENT_USER\Software\Belnelia\&lt;application&gt;
        /// or, failing that, the same key under HKEY_LOCAL_MACHINE. Null when it is not set.
        /// </summary>
        public static string GetHelpStringFromRegistry(string appShortName, string valueName)
        {
            foreach (RegistryKey root in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (RegistryKey key = root.OpenSubKey(@"Software\Belnelia\" + appShortName, false))
                {
                    string value = key == null ? null : key.GetValue(valueName) as string;
                    if (!string.IsNullOrEmpty(value))
                    {
                        return value;
                    }
                }
            }
            return null;
        }
    }

    public delegate void VoidOperation();

    /// <summary>
    /// A party to a transaction: it prepares its changes (and may refuse), then either commits or
    /// rolls them back.
    /// </summary>
    internal interface ITransactionParticipant
    {
        void Prepare();
        void Commit();
        void Rollback();
    }

    /// <summary>
    /// Runs an operation as one transaction: the participants that enlist while it runs are
    /// committed together when it ends, and none of them is when it throws or runs past the
    /// timeout.
    /// </summary>
    public static class TransactedConnection
    {
        [ThreadStatic]
        private static List<ITransactionParticipant> participants;

        public static void TransactedOperation(VoidOperation operation, TimeSpan timeout)
        {
            if (participants != null)
            {
                // Nested operations join the transaction that is already running.
                operation();
                return;
            }
            List<ITransactionParticipant> enlisted = participants = new List<ITransactionParticipant>();
            List<ITransactionParticipant> prepared = new List<ITransactionParticipant>();
            Stopwatch watch = Stopwatch.StartNew();
            try
            {
                operation();
                if (watch.Elapsed > timeout)
                {
                    throw new TimeoutException(string.Format("The transaction ran longer than {0} and was rolled back.", timeout));
                }
                foreach (ITransactionParticipant participant in enlisted)
                {
                    participant.Prepare();
                    prepared.Add(participant);
                }
            }
            catch
            {
                foreach (ITransactionParticipant participant in enlisted)
                {
                    participant.Rollback();
                }
                throw;
            }
            finally
            {
                participants = null;
            }
            foreach (ITransactionParticipant participant in prepared)
            {
                participant.Commit();
            }
        }

        /// <summary>
        /// Adds a participant to the running transaction; false when none runs, and the caller
        /// then commits on its own.
        /// </summary>
        internal static bool Enlist(ITransactionParticipant participant)
        {
            if (participants == null)
            {
                return false;
            }
            if (!participants.Contains(participant))
            {
                participants.Add(participant);
            }
            return true;
        }
    }

    /// <summary>A rule broken by the data of a workspace.</summary>
    public class ValidationException : Exception
    {
        public ValidationException(string identifier, string message, bool canBeIgnored) : base(message)
        {
            Identifier = identifier;
            CanBeIgnored = canBeIgnored;
        }

        /// <summary>The item that breaks the rule, as "Component/Name".</summary>
        public string Identifier { get; private set; }

        /// <summary>True when the data may still be committed where the workspace allows invalid data.</summary>
        public bool CanBeIgnored { get; private set; }
    }

    /// <summary>Marks that no more errors are reported because the limit was reached.</summary>
    public class ValidationErrorLimitException : Exception
    {
        public ValidationErrorLimitException(int limit)
            : base(string.Format("More than {0} errors were found; the rest are not reported.", limit))
        {
        }
    }

    /// <summary>An error found while importing a bulk-load file.</summary>
    public class ImportProcessException : Exception
    {
        public ImportProcessException(string importExceptionType, string definitionSource, string message, Exception innerException = null)
            : base(message, innerException)
        {
            ImportExceptionType = importExceptionType;
            DefinitionSource = definitionSource;
        }

        public string ImportExceptionType { get; private set; }

        /// <summary>The file the error was found in.</summary>
        public string DefinitionSource { get; private set; }
    }

    /// <summary>An item of a bulk-load file that breaks a rule.</summary>
    public class ImportValidationException : ImportProcessException
    {
        public ImportValidationException(string identifier, string definitionSource, string message)
            : base("Validation", definitionSource, message)
        {
            Identifier = identifier;
        }

        public ImportValidationException(string identifier, string definitionSource, string message, Exception innerException)
            : base("Validation", definitionSource, message, innerException)
        {
            Identifier = identifier;
        }

        /// <summary>The item, as "Component/Name".</summary>
        public string Identifier { get; private set; }
    }

    /// <summary>Marker of the events the workspace layer sends to its listeners.</summary>
    public interface IEnterpriseEvent
    {
    }

    public enum AdvancedImportTimeMode
    {
        useImportTime = 0,
        BeginAsDateTime = 1,
        EndAsMaxTime = 2,
        EndAsEndTime = useImportTime,
    }

    /// <summary>
    /// Advanced import settings: keep the IDs, GUIDs and begin/end times that the file gives its
    /// items instead of assigning new ones.
    /// </summary>
    public class AdvancedImportOptions
    {
        public AdvancedImportOptions(bool useImportIDs, bool useImportGuids, bool useImportTimes,
            bool timeBeginModeIsUseImportTime, bool timeEndModeIsUseImportTime)
        {
            UseImportIDs = useImportIDs;
            UseImportGuids = useImportGuids;
            UseImportTimes = useImportTimes;
            TimeBeginMode = timeBeginModeIsUseImportTime ? AdvancedImportTimeMode.useImportTime : AdvancedImportTimeMode.BeginAsDateTime;
            TimeEndMode = timeEndModeIsUseImportTime ? AdvancedImportTimeMode.EndAsEndTime : AdvancedImportTimeMode.EndAsMaxTime;
        }

        public bool UseImportIDs { get; private set; }

        public bool UseImportGuids { get; private set; }

        public bool UseImportTimes { get; private set; }

        public AdvancedImportTimeMode TimeBeginMode { get; private set; }

        public AdvancedImportTimeMode TimeEndMode { get; private set; }
    }

    /// <summary>Traces entry to and exit from a method through log4net.</summary>
    public static class LogHelper
    {
        public static void Entering(log4net.ILog log, log4net.Core.Level level, object context, string message)
        {
            Write(log, level, "Entering", message, null);
        }

        public static void Exiting(log4net.ILog log, log4net.Core.Level level, object context, string message, object result)
        {
            Write(log, level, "Exiting", message, result);
        }

        private static void Write(log4net.ILog log, log4net.Core.Level level, string what, string message, object result)
        {
            if (log.Logger.IsEnabledFor(level))
            {
                MethodBase method = new StackFrame(2).GetMethod();
                string text = string.Format("{0} {1}.{2} {3}{4}", what, method.DeclaringType, method.Name, message,
                    result == null ? "" : " result: " + result);
                log.Logger.Log(typeof(LogHelper), level, text.TrimEnd(), null);
            }
        }
    }
}
