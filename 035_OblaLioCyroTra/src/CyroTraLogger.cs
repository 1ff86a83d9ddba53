using System;
using System.Diagnostics;
using System.IO;

namespace OblaLio.CyroTra
{
    public class CyroTraLogger : OblaLio.ElroNia.ICyroTraLogger
    {
        private readonly string _filePath;
        private readonly bool _loggingEnabled;
        private readonly object _lockObject = new object();
        
        public CyroTraLogger()
        {
            // Check the environment variable to see if logging is enabled 
            string loggingEnabled = Environment.GetEnvironmentVariable("ANS_MM_DEBUG");
            // Logging is on only when ANS_MM_DEBUG is exactly "1"; any other value, or no value,
            // leaves it off.
            _loggingEnabled = loggingEnabled != null && loggingEnabled.Equals("1");

            // Initialize the log file 
            if (_loggingEnabled)
            {
                // Create unique filename per process 
                uint processId = (uint)Process.GetCurrentProcess().Id;
                // The process id in the name gives each process its own log file, so two running
                // instances never append to the same file.
                string filename = "MM_DebugLog_" + processId + ".log";

                string directory = Path.Combine(Environment.GetEnvironmentVariable("TEMP"), "MM_DebugLogs");
                _filePath = Path.Combine(directory, filename);

                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }             
            }            
        }

        public bool IsLoggingEnabled
        {
            get { return _loggingEnabled; }
        }

        /// <summary>
        /// Each tab level indents by three spaces, so level 2 adds six. Leading newlines are moved
        /// in front of the indent, so "\n\nText" at level 1 is written as "\n\n   Text".
        /// </summary>
        public void WriteLogEntry(string entry, int tabLevel)
        {
            if (!_loggingEnabled)
            {
                return;
            }

            string tabString = "";
            // The loop stops on equality, so a negative tabLevel never ends on the intended count.
            for (int tabCount = 0; tabCount != tabLevel * 3; tabCount++)
            {
                tabString += " ";
            }

            string formattedMessage = entry.TrimStart('\n');

            string preceedingNewLines = "";
            foreach (char c in entry)
            {
                if (c != '\n')
                {
                    break;
                }
                else
                {
                    preceedingNewLines += '\n';
                }
            }

            // We do need to print the newlines as separate messages.  If we do not then 
            // Trace will write the output to the log file with "CyroTra Information: 0 : "
            // in front of every new line.  This makes the log files very difficult to read if
            // we write text in this manner.           
            lock (_lockObject)
            {
                StreamWriter file = new StreamWriter(_filePath, true);
                file.Write(preceedingNewLines + tabString + formattedMessage);
                file.Close();

            }
            Trace.Write(preceedingNewLines + tabString + formattedMessage);

        }

        public void WriteLogEntry(string entry)

        {
            WriteLogEntry(entry, 0);
        }

        public void WriteLogEntryLine(string entry, int tabLevel)
        {
            WriteLogEntry(entry + "\n", tabLevel);
        }

        public void WriteLogEntryLine(string entry)
        {
            WriteLogEntry(entry + "\n");
        }
    }
}
