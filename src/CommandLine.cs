using System;
using System.Globalization;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
    /// <summary>
    /// The batch-mode command line, read through <see cref="Arguments"/>. Every switch has the
    /// short and the long name that the help text of ProcessBatchMode lists; names are matched
    /// without regard to case, and "/", "-" and "--" all start a switch.
    /// </summary>
    public class CommandLine
    {
        private readonly Arguments arguments;

        public CommandLine(string[] args)
        {
            arguments = new Arguments(args);
        }

        /// <summary>/l or /log: the command log file; null when not given.</summary>
        public string Log
        {
            get { return Value("l", "log"); }
        }

        /// <summary>/w or /workspace: the workspace alias; null when not given.</summary>
        public string WorkSpace
        {
            get { return Value("w", "workspace"); }
        }

        /// <summary>/f or /file: the Excel or XML file; null when not given.</summary>
        public string File
        {
            get { return Value("f", "file"); }
        }

        public bool Import
        {
            get { return Has("i", "import"); }
        }

        public bool Export
        {
            get { return Has("e", "export"); }
        }

        public bool Help
        {
            get { return Has("h", "help"); }
        }

        /// <summary>
        /// "DocumentOrder" for /d, "ProcessingOrder" for /p, and null when neither is given, so
        /// the form keeps its own setting.
        /// </summary>
        public string IdAssignmentMode
        {
            get
            {
                if (Has("d", "documentOrder"))
                {
                    return "DocumentOrder";
                }
                if (Has("p", "processingOrder"))
                {
                    return "ProcessingOrder";
                }
                return null;
            }
        }

        /// <summary>
        /// /dp or /deletePolicy. The documented values AsSpecified, WhenMissingInSource and
        /// NeverDelete are handed on as the option texts that BulkloadImport tests by prefix; any
        /// other value is handed on as it is.
        /// </summary>
        public string DeletePolicy
        {
            get
            {
                string policy = Value("dp", "deletePolicy");
                if (string.Equals(policy, "AsSpecified", StringComparison.OrdinalIgnoreCase))
                {
                    return "As specified in file";
                }
                if (string.Equals(policy, "WhenMissingInSource", StringComparison.OrdinalIgnoreCase))
                {
                    return "Delete if missing in file";
                }
                if (string.Equals(policy, "NeverDelete", StringComparison.OrdinalIgnoreCase))
                {
                    return "Do not delete anything";
                }
                return policy;
            }
        }

        /// <summary>
        /// /t or /time, given in local time (month first, as in the help example) and returned in
        /// UTC, the form's time base. DateTime.MinValue when the switch is absent or unreadable.
        /// </summary>
        public DateTime ActiveTime
        {
            get
            {
                DateTime time;
                string text = Value("t", "time");
                if (!string.IsNullOrEmpty(text)
                    && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out time))
                {
                    return time.ToUniversalTime();
                }
                return DateTime.MinValue;
            }
        }

        /// <summary>"Standard" for /st, "Synchronize" for /sy, and null when neither is given.</summary>
        public string SynchMode
        {
            get
            {
                if (Has("st", "standard"))
                {
                    return "Standard";
                }
                if (Has("sy", "synch"))
                {
                    return "Synchronize";
                }
                return null;
            }
        }

        private bool Has(string shortName, string longName)
        {
            return arguments.ContainsKey(shortName) || arguments.ContainsKey(longName);
        }

        private string Value(string shortName, string longName)
        {
            return arguments[shortName] ?? arguments[longName];
        }
    }
}
