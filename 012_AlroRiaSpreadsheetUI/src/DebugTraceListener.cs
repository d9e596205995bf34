using System;
using System.Diagnostics;
using System.IO;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Appends the trace and debug output of the process to a log file in the temporary folder.
    /// The file is opened only for each write, so it can be read at any time.
    /// </summary>
    internal class DebugTraceListener : TraceListener
    {
        private static DebugTraceListener _instance;

        private DebugTraceListener()
        {
            FileName = Path.Combine(Path.GetTempPath(), "AlroRia.Spreadsheet.log");
            File.AppendAllText(FileName, "");
        }

        /// <summary>
        /// Made and added to the trace listeners on first use.
        /// </summary>
        public static DebugTraceListener Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DebugTraceListener();
                    Trace.Listeners.Add(_instance);
                }
                return _instance;
            }
        }

        public string FileName { get; private set; }

        public override void Write(string message)
        {
            lock (this)
                File.AppendAllText(FileName, message);
        }

        public override void WriteLine(string message)
        {
            Write(message + Environment.NewLine);
        }
    }
}
