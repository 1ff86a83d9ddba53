/*
 * Appends diagnostic reports to size-capped log files under a configurable root folder, and
 * separately offers a static trace writer that is switched on by an environment variable. Log
 * resolves its target through GetCurrentLogFile, which builds a company/product folder from the
 * request's support info (sanitized by GetSafeName), then picks the newest License*.log there or
 * rotates to a numbered one. Nothing is written while LogPath is null, so callers must set it on
 * the shared Instance first. The static trace method ignores the instance and its LogPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4 {
    internal class DefaultLicenseLogger {
        /// <summary>
        /// Created lazily on the first read of Instance and reused after that.
        /// </summary>
        private static DefaultLicenseLogger _instance;

        public static DefaultLicenseLogger Instance {
            get { return _instance ?? (_instance = new DefaultLicenseLogger()); }
        }

        public string LogPath { get; set; }

        public void Log(SecureLicenseContext context, string diagnosticReport) {
            if (context == null) throw new ArgumentNullException("context");
            if (diagnosticReport == null) throw new ArgumentNullException("diagnosticReport");

            // A null LogPath turns logging off, though the argument checks above still run first.
            if (LogPath == null) return;
            var logFile = GetCurrentLogFile(context);
            // Only IOException is retried, with a three-second wait after each failure. After
            // three failures the report is dropped without an exception reaching the caller, and
            // other exceptions propagate.
            for (int i = 0; i < 3; i++) { // Retry 3 times in case of sharing violation
                try {
                    using (StreamWriter writer = new StreamWriter(logFile, true, new UTF8Encoding(false))) {
                        writer.WriteLine(diagnosticReport);
                        writer.WriteLine();
                        writer.WriteLine("######################################################################");
                        writer.WriteLine();
                    }
                }
                catch (IOException) {
                    Thread.Sleep(3000);
                    continue; // Try again
                }
                // Reached only after a successful write, which ends the retry loop.
                break;
            }
        }

        /// <summary>
        /// Replaces each character that is invalid in a path or file name with an underscore, so
        /// "A/B" becomes "A_B".
        /// </summary>
        private string GetSafeName(string name) {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(name);
            // Both path and file-name invalid characters are replaced, so the name stays a single
            // folder name.
            List<char> invalidChars = new List<char>(Path.GetInvalidPathChars());
            invalidChars.AddRange(Path.GetInvalidFileNameChars());
            for (int i = 0; i < sb.Length; i++)
                if (invalidChars.Contains(sb[i]))
                    sb[i] = '_';
            return sb.ToString();
        }

        private string GetCurrentLogFile(SecureLicenseContext context) {
            FileInfo currentFile = null;
            String filePath = LogPath;
            if (context.RequestInfo.SupportInfo.Company != null)
                filePath = Path.Combine(filePath, GetSafeName(context.RequestInfo.SupportInfo.Company));
            if (context.RequestInfo.SupportInfo.Product != null)
                filePath = Path.Combine(filePath, GetSafeName(context.RequestInfo.SupportInfo.Product));
            // With no company or product, logs are grouped under the entry assembly's name, when
            // there is one, instead of landing in LogPath itself.
            if (filePath == LogPath && Assembly.GetEntryAssembly() != null)
                filePath = Path.Combine(filePath, Assembly.GetEntryAssembly().GetName().Name);
            // A freshly created folder holds no logs yet, so the default name is returned without
            // scanning.
            if (!Directory.Exists(filePath)) {
                Directory.CreateDirectory(filePath);
                return Path.Combine(filePath, "License.log");
            }
            List<FileInfo> allFiles = new List<FileInfo>();
            // The file with the latest write time becomes the current log, and every match is kept
            // in case rotation deletes it.
            foreach (var candidate in Directory.GetFiles(filePath, "License*.log"))
            {
                FileInfo candidateInfo = new FileInfo(candidate);
                allFiles.Add(candidateInfo);
                if (currentFile == null || currentFile.LastWriteTimeUtc < candidateInfo.LastWriteTimeUtc)
                    currentFile = candidateInfo;
            }
            if (currentFile == null)
                return Path.Combine(filePath, "License.log");
            // A file of up to 1 MiB (1048576 bytes) keeps receiving appends.
            if (currentFile.Length <= 1048576)
                return currentFile.FullName;
            int counter = 1;
            string currentNew;
            // The next number comes from the text after the first dash: "License-4" gives 5, while
            // "License" or a non-numeric suffix gives 1.
            string previous = Path.GetFileNameWithoutExtension(currentFile.FullName);
            int splitter = previous.IndexOf('-');
            if (splitter != -1) {
                if (!int.TryParse(previous.Substring(splitter + 1), out counter))
                    counter = 1;
                else
                    counter++;
            }
            currentNew = Path.Combine(filePath, "License-" + counter + ".log");
            // Skips numbers whose files already exist, so if License-1.log is present the result
            // becomes License-2.log.
            while (File.Exists(currentNew)) {
                counter++;
                currentNew = Path.Combine(filePath, "License-" + counter + ".log");
            }
            // Once rotating, every other License*.log is deleted. Only the oversized newest file
            // remains beside the new name, and that file is created by the caller's first write.
            foreach (var deleteThis in allFiles)
                if (!object.ReferenceEquals(deleteThis, currentFile))
                    deleteThis.Delete();
            return currentNew;
        }
        /// <summary>
        /// Appends the message and the local time to a fixed file under the user's application-data
        /// folder, but only when the environment variable is non-empty. Any exception is swallowed.
        /// </summary>
        public static void OurLog(string outString)
        {
            try
            {
                if (!string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("OBLALIO_LICENSE_LOGGER")))
                {
                    string logDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    logDir = logDir + Path.DirectorySeparatorChar + "PelteTia";
                    if (!Directory.Exists(logDir))
                    {
                        Directory.CreateDirectory(logDir);
                    }
                    string file = logDir + Path.DirectorySeparatorChar + "up.out";
                    // Append mode with FileShare.Read lets other processes read the file while
                    // this one writes to it.
                    using (FileStream fs = new FileStream(file,
                        FileMode.Append, FileAccess.Write, FileShare.Read))
                    using (StreamWriter m_streamWriter = new StreamWriter(fs))
                    {
                        m_streamWriter.WriteLine(outString + " at " + System.DateTime.Now);
                        m_streamWriter.Flush();
                        m_streamWriter.Close();
                    }
                }
            }
            catch { }
        }   
    }
}
