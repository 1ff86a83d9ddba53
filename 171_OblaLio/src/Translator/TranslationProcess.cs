namespace OblaLio.Translator
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// A translator executable running as a child process for one job or, in a parallel
    /// translation, for a run of jobs. The translator reports its progress on its standard error,
    /// one step (0..100) a line, and, between jobs of a parallel run, the job id followed by
    /// FinishStr when a job is done; further jobs, a cancel and the exit go to it as lines on its
    /// standard input ("JobId|input|output|FinishStr", CancelStr, ExitStr).
    /// </summary>
    public sealed class TranslationProcess : IDisposable
    {
        private const string CancelStr = "CANCEL";
        private const string ExitStr = "EXIT";

        // How long Exit waits for the translator to end on its own before it is killed.
        private const int exitTimeoutMs = 5000;

        private readonly Process process;
        private readonly string jobId;
        private readonly string logFile;

        private TranslationProcess(Process process, string jobId, string logFile)
        {
            this.process = process;
            this.jobId = jobId;
            this.logFile = logFile;
        }

        /// <summary>The text that follows a job's id on the translator's standard error when the job is done.</summary>
        public string FinishStr
        {
            get { return "_FINISHED"; }
        }

        public StreamReader StandardError
        {
            get { return this.process.StandardError; }
        }

        public long PeakVirtualMemorySize64
        {
            get
            {
                this.process.Refresh();
                return this.process.PeakVirtualMemorySize64;
            }
        }

        public int ExitCode
        {
            get { return this.process.ExitCode; }
        }

        public int Id
        {
            get { return this.process.Id; }
        }

        /// <summary>
        /// Starts the translator with the arguments, in the translation environment (its PATH and
        /// variables) and the environment's folder; null when it cannot be started.
        /// </summary>
        public static TranslationProcess StartProcess(string executable, string arguments, string jobId, bool parallel,
            TranslationEnvironment environment, string logFile)
        {
            if (string.IsNullOrEmpty(executable))
            {
                return null;
            }

            var startInfo = new ProcessStartInfo(executable, arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
                WorkingDirectory = Environment.CurrentDirectory
            };

            if (environment != null)
            {
                foreach (KeyValuePair<string, string> variable in environment.EnvironmentVariables)
                {
                    startInfo.EnvironmentVariables[variable.Key] = variable.Value;
                }
            }

            try
            {
                Process process = Process.Start(startInfo);
                if (process == null)
                {
                    return null;
                }

                var translationProcess = new TranslationProcess(process, jobId, logFile);
                translationProcess.DebugMessage(string.Format(CultureInfo.InvariantCulture, "Started {0} {1}{2}",
                    executable, arguments, parallel ? " (parallel)" : string.Empty));
                return translationProcess;
            }
            catch (Exception e) when (e is System.ComponentModel.Win32Exception || e is InvalidOperationException || e is FileNotFoundException)
            {
                Trace.WriteLine("Translator process not started: " + executable + ": " + e.Message);
                return null;
            }
        }

        public bool IsAlive()
        {
            try
            {
                return !this.process.HasExited;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>Writes one line to the translator's standard input; false when it cannot be written.</summary>
        public bool SendMessage(string message)
        {
            if (!IsAlive())
            {
                return false;
            }

            try
            {
                this.process.StandardInput.WriteLine(message);
                this.process.StandardInput.Flush();
                return true;
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                DebugMessage("Message not sent: " + e.Message);
                return false;
            }
        }

        /// <summary>Asks the translator to stop the job it runs; one that cannot be asked is ended.</summary>
        public void SetCancel()
        {
            if (!SendMessage(CancelStr))
            {
                Kill();
            }
        }

        /// <summary>
        /// Asks the translator to end and waits for it; one that does not end in time is killed.
        /// True when the process has ended.
        /// </summary>
        public bool Exit()
        {
            if (!IsAlive())
            {
                return true;
            }

            if (SendMessage(ExitStr) && this.process.WaitForExit(exitTimeoutMs))
            {
                return true;
            }

            Kill();
            return !IsAlive();
        }

        /// <summary>Writes a line about this translator process to the trace and its log file.</summary>
        public void DebugMessage(string message)
        {
            string line = string.Format(CultureInfo.InvariantCulture, "Translator process {0} (job {1}): {2}",
                IsAlive() ? this.process.Id.ToString(CultureInfo.InvariantCulture) : "-", this.jobId, message);
            Trace.WriteLine(line);
            if (!string.IsNullOrEmpty(this.logFile))
            {
                try
                {
                    File.AppendAllText(this.logFile, line + Environment.NewLine);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    // The log is the translator's own; when it holds the file the line is only traced.
                }
            }
        }

        private void Kill()
        {
            try
            {
                if (!this.process.HasExited)
                {
                    this.process.Kill();
                    this.process.WaitForExit(exitTimeoutMs);
                }
            }
            catch (Exception e) when (e is InvalidOperationException || e is System.ComponentModel.Win32Exception)
            {
                Trace.WriteLine("Translator process not killed: " + e.Message);
            }
        }

        /// <summary>Ends the translator if it still runs and releases the process.</summary>
        public void Dispose()
        {
            if (IsAlive())
            {
                Exit();
            }

            this.process.Dispose();
        }
    }
}
