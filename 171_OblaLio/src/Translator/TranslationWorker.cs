/*
 * Runs one translation job in an external translator process and turns what the process reports
 * into progress updates, user prompts, status messages and a TranslatorExitCode. StartTranslation
 * either reuses the live process, sending it a job message, or disposes it and starts a new one.
 * RunTranslatorProcess then polls GetProgress, which reads one standard-error line per call, until
 * the stream ends, the process dies, the parallel finish token arrives or the session is
 * interrupted. Afterwards the log file is read twice: once to copy it to Trace, and once through
 * ParseTranslationLog, whose line checks can prompt about missing components or report errors. The
 * process field persists between jobs and is released in Dispose.
 */
namespace OblaLio.Translator
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    using OblaLio.TranslatorUtilities;
    using OblaLio.UserInterface;

    public class TranslationWorker : Disposable
    {
        #region Fields

        // .NET seems to have a 520 MB memory use threshold, beyond which the process is killed.
        // Reusing a process instance whose memory use is close to that threshold causes unsock to be killed.
        // Since unsock never reduces its memory use, it's better to kill it before it gets too big
        // to avoid losing a whole assembly translation job because it exceeded the total memory threshold.
        private const long memThresholdMb = 500;

        /// <summary>
        /// Custom command ids for the missing-component task dialog; CancelIfFileNotFound compares
        /// the selected button id against them, so each must stay distinct.
        /// </summary>
        private const int ignoreButtonId = 2001;
        private const int cancelButtonId = 2002;
        private const int ignoreAllButtonId = 2003;

        /// <summary>
        /// When false, CancelIfFileNotFound shows no dialog, so log parsing never stops for missing
        /// components.
        /// </summary>
        private readonly bool isInteractive;
        /// <summary>
        /// Kept across calls to RunTranslatorProcess so one process can serve several jobs;
        /// StartTranslation replaces it and Dispose releases it.
        /// </summary>
        private TranslationProcess translationProcess;
        /// <summary>
        /// Built once in the constructor, handed to every process start and disposed together with
        /// the worker.
        /// </summary>
        private readonly TranslationEnvironment translationEnvironment;

        #endregion

        #region Constructors

        public TranslationWorker(string translatorDirectory, string catEnvFileName, bool cgrImport, ExeType exeType, FileTypes fileType, bool interactive, bool bSetIOPPath,bool isModelerParasolid)
        {
            this.isInteractive = interactive;

            this.translationEnvironment = new TranslationEnvironment(translatorDirectory, catEnvFileName, cgrImport, exeType, fileType, bSetIOPPath,isModelerParasolid);
        }

        /// <summary>
        /// Returns true while polling should go on, with progressStep clamped to 0..99; returns
        /// false when there is no live process, standard error has ended, or, in parallel mode, the
        /// line equals finishToken. Blank or non-numeric lines keep prevProgressStep. Examples:
        /// "42" gives 42, "150" gives 99, "-5" gives 0, "abc" keeps the previous value.
        /// </summary>
        private bool GetProgress(bool parallel, string finishToken, int prevProgressStep, out int progressStep)
        {
            progressStep = prevProgressStep;

            if (this.translationProcess == null || !this.translationProcess.IsAlive())
            {
                return false;
            }

            // ReadLine waits until the process writes a line or closes the stream, so each call
            // takes exactly one reply.
            string strProgressStep = this.translationProcess.StandardError.ReadLine();
            if (strProgressStep == null)
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(strProgressStep))
            {
                return true;
            }

            // The finish token is recognized only in parallel mode; in sequential mode the same
            // text fails to parse and leaves the step unchanged.
            if (parallel && string.Compare(strProgressStep, finishToken, false, CultureInfo.InvariantCulture) == 0)
            {
                return false;
            }

            try
            {
                if (!int.TryParse(strProgressStep, out progressStep))
                {
                    progressStep = prevProgressStep;
                }
                
                if (progressStep < 0)
                {
                    progressStep = 0;
                }

                // 100 is left for the caller, which steps to 100 itself after the loop in parallel
                // mode.
                if (progressStep > 99)
                {
                    progressStep = 99;
                }
            }
            catch (Exception)
            {
                progressStep = prevProgressStep;

                // A valid but otherwise corrupted reply from process pipe is silently ignored.
            }

            return true;
        }
        #endregion

        #region Other methods

        /// <summary>
        /// Returns true when a job was either handed to the existing process or a new process was
        /// started; returns false only when TranslationProcess.StartProcess returns null.
        /// </summary>
        private bool StartTranslation(TranslatorArguments transArgs, string runArguments)
        {
            // Check possible memory leak
            if (this.translationProcess != null)
            {
                // Try to use the existing process instance, if any
                if (this.translationProcess.IsAlive())
                {
                    // Check the process's memory use
                    long virtMemUseMb = this.translationProcess.PeakVirtualMemorySize64 / (1024 * 1024);
                    // Peak size is in bytes and is divided with integer division, so 524,287,999
                    // bytes gives 499 and the process is reused, while 524,288,000 bytes gives 500
                    // and it is replaced.
                    if (virtMemUseMb < TranslationWorker.memThresholdMb)
                    {
                        // Memory use is under the threshold. Let's reuse this instance.
                        string fileNames = transArgs.InputFile + "|" + transArgs.OutputFile;
                        // The job message is JobId, input file, output file and FinishStr joined
                        // by '|'; if sending fails, the process falls through to disposal and a
                        // fresh start.
                        if (this.translationProcess.SendMessage(transArgs.JobId + "|" + fileNames + "|" + this.translationProcess.FinishStr))
                        {
                            return true;
                        }

                        this.translationProcess.DebugMessage("Could not send message - disposing translation process object.");
                    }
                    else
                    {
                        this.translationProcess.DebugMessage($"Process peak memory use ({virtMemUseMb} MB) > limit ({TranslationWorker.memThresholdMb} MB) - disposing translation process object.");
                    }
                }

                // Either a new process is to be used or we could not use the existing process instance for some reason.
                // Dispose of the existing process instance, if any.
                this.translationProcess.Dispose();
                // Reached for a dead process as well, so a new process is always started after any
                // failed reuse.
                this.translationProcess = null;
            }

            // Initialize process info and start the process
            this.translationProcess = TranslationProcess.StartProcess(transArgs.ProcessExecutable, runArguments, transArgs.JobId, transArgs.ParallelTranslation, this.translationEnvironment, transArgs.LogFile);

            return this.translationProcess != null;
        }

        /// <summary>
        /// False when no process has been started yet or after Dispose.
        /// </summary>
        public bool IsAlive { get { return this.translationProcess?.IsAlive() == true; } }

        /// <summary>
        /// Returns FailedToStartTranslator when no process starts or a Win32Exception is thrown,
        /// Aborted when the session is interrupted, and otherwise the process exit code mapped by
        /// ConvertToTranslatorExitCode, or Success if the process is still alive. A false result
        /// from ParseTranslationLog overrides every one of these with Failed.
        /// </summary>
        public TranslatorExitCode RunTranslatorProcess(TranslatorArguments transArgs, string runArguments, bool importMissingComponents)
        {
            bool success = true;
            TranslatorExitCode exitCode = TranslatorExitCode.Success;

            try
            {
                var startTime3 = SwissClock.SecondsTick;
                var startTime = DateTime.Now;

                if (!this.StartTranslation(transArgs, runArguments))
                {
                    return TranslatorExitCode.FailedToStartTranslator;
                }

                // Create progress messages and context for Parallel translation
                string inputFileName = transArgs.InputFile;
                // File names with special characters are shown in their cleaned form; all others
                // are shown as the bare name without directory.
                string fileNameOrPath = FileName.DoesCadFilenameContainsSpecialChars(inputFileName)
                    ? FileName.GetCadFilenameWithoutSpecialChars(inputFileName)
                    : Path.GetFileName(transArgs.InputFile);

                bool parallel = transArgs.ParallelTranslation;

                var progressTitle = transArgs.ImportingToOblaLio
                    ? string.Format(Properties.Resources.ImportingProgressTitleWithFilename, fileNameOrPath)
                    : Properties.Resources.ExportingProgressTitle;

                // In parallel mode the caller's tracker from transArgs is used; otherwise a
                // 100-step popup tracker is created. The using block disposes whichever one is
                // chosen.
                using (var parallelProgressTask = parallel
                    ? (IProgressTrackerTask)transArgs.ParallelProgressTask
                    : new ProgressTrackerTask(progressTitle, 100, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    bool abort = false;
                    string progressText = string.Empty;
                    int progressStep = 0;

                    // Built without a separator, so GetProgress matches only a line that is
                    // exactly JobId followed by FinishStr.
                    string finishToken = transArgs.JobId + this.translationProcess.FinishStr;

                    while (this.GetProgress(parallel, finishToken, progressStep, out int curStep))
                    {
                        string line = this.GetTranslatorPromptLine(transArgs, startTime, curStep);

                        // The tracker is updated only when the step or the status text changes, so
                        // repeated lines with the same value do not redraw it.
                        if ((progressStep != curStep) || (line.CompareTo(progressText) != 0))
                        {
                            progressStep = curStep;
                            progressText = line;

                            if (parallelProgressTask != null)
                            {
                                // Parallel jobs label the step with the file name; sequential jobs
                                // use the full status line.
                                parallelProgressTask.Step(curStep, parallel ? fileNameOrPath : line);
                            }
                        }

                        Pinger.Ping();

                        // On a worker thread in sequential mode the interruption check is skipped,
                        // so only a process exit or the end of the stream ends the loop there.
                        if (!ThreadHelper.IsMainThread && !transArgs.ParallelTranslation)
                        {
                            continue;
                        }

                        if (Session.Current.Interrupted)
                        {
                            // Cancels the process and leaves the loop; the log file is then not
                            // read, and the exit code becomes Aborted.
                            this.translationProcess.SetCancel();
                            abort = true;
                            break;
                        }
                    }

                    if (parallel && parallelProgressTask != null)
                    {
                        parallelProgressTask.Step(100);
                    }

                    double duration = SwissClock.SecondsTick - startTime3;
                    if (abort)
                    {
                        Trace.WriteLine("Translation process aborted by user");
                        exitCode = TranslatorExitCode.Aborted;
                    }
                    else
                    {
                        // A process still alive after the loop is one that announced the end of
                        // the job and stays available for reuse, so its state counts as Success.
                        if (!this.translationProcess.IsAlive())
                        {
                            exitCode = this.ConvertToTranslatorExitCode(this.translationProcess.ExitCode);
                        }
                        else
                        {
                            exitCode = TranslatorExitCode.Success;
                        }

                        // Output .log file to the Trace streams.
                        if (!string.IsNullOrEmpty(transArgs.LogFile) && File.Exists(transArgs.LogFile))
                        {
                            // Parse log file for any errors
                            try
                            {
                                using (var logReader = new StreamReader(transArgs.LogFile))
                                {
                                    this.DumpLogFileToTraceStreams(logReader);
                                    logReader.Close();
                                }

                                // Opened a second time because the first reader has already been
                                // read to the end.
                                using (var logReader = new StreamReader(transArgs.LogFile))
                                {
                                    success = this.ParseTranslationLog(logReader, importMissingComponents, exitCode, transArgs.InputFormat, runArguments);
                                    logReader.Close();
                                }
                            }
                            catch (Exception)
                            {
                                // There can be read problems while trying to read/parse С12 log files
                                // which are locked for Read even after translator process is killed
                                // This could happen if the system is low on memory and unable to allocate
                                // memory for FileStream in StreamReader.
                                // Reading the .log files is not vital for developer log
                                // So no need to abort translation, just ignore these errors and continue
                            }

                            // Written only when the log file exists and only in the non-aborted
                            // path.
                            Trace.WriteLine(string.Format("Translated {0}  in {1:F3} s.\n", runArguments, duration));
                        }
                    }
                }
            }
            catch (Win32Exception w)
            {
                // The system cannot find the file specified?
                Trace.WriteLine(w.ToString());
                // success stays true here, so FailedToStartTranslator is what the method returns.
                exitCode = TranslatorExitCode.FailedToStartTranslator;
            }

            if (!success)
            {
                return TranslatorExitCode.Failed;
            }

            return exitCode;
        }

        /// <summary>
        /// Returns true when there is no live process; otherwise returns whatever
        /// TranslationProcess.Exit reports.
        /// </summary>
        public bool ExitTranslationProcess()
        {
            if (this.translationProcess == null || !this.translationProcess.IsAlive())
            {
                // Nothing to exit
                return true;
            }

            return this.translationProcess.Exit();
        }

        /// <summary>
        /// Progress 0 or below selects the opening or saving text without a percentage; higher
        /// values select the status-line text that includes the step.
        /// </summary>
        private string GetTranslatorPromptLine(TranslatorArguments transArgs, DateTime startTime, int progressStep)
        {
            // Sequential translation (Shared mode flow), localized string popped-up on the Status Bar
            string fileNameOrPath = Path.GetFileName(transArgs.FileNameForStatusDisplay);

            string line;
            if (transArgs.ImportingToOblaLio)
            {
                line = progressStep <= 0
                    ? string.Format(Properties.Resources.FileOpening, fileNameOrPath)
                    : string.Format(Properties.Resources.FileOpeningStatusLine, fileNameOrPath, progressStep);
            }
            else
            {
                line = progressStep <= 0
                    ? string.Format(Properties.Resources.FileSaving, fileNameOrPath)
                    : string.Format(Properties.Resources.FileSavingStatusLine, fileNameOrPath, progressStep);
            }

            return line;
        }

        /// <summary>
        /// Searches the enum values for one whose integer value equals the process exit code; a
        /// code that no member has is traced with the process id and mapped to Failed.
        /// </summary>
        private TranslatorExitCode ConvertToTranslatorExitCode(int processExitCode)
        {
            foreach (TranslatorExitCode translatorExitCode in Enum.GetValues(typeof(TranslatorExitCode)))
            {
                if ((int)translatorExitCode == processExitCode)
                {
                    return translatorExitCode;
                }
            }

            Trace.WriteLine("Translator process: " + (this.translationProcess == null ? "null" : this.translationProcess.Id.ToString(CultureInfo.InvariantCulture)) + " Unexpected exit code:" + processExitCode);
            return TranslatorExitCode.Failed;
        }

        /// <summary>
        /// Copies the log in 4096-character chunks until Read returns 0, so lines may be split
        /// across Trace.Write calls but reach Trace whole and in order.
        /// </summary>
        private void DumpLogFileToTraceStreams(StreamReader logReader)
        {
            char[] buffer = new char[4096];

            int charsRead = logReader.Read(buffer, 0, 4096);
            while (charsRead > 0)
            {
                Trace.Write(new string(buffer, 0, charsRead));
                charsRead = logReader.Read(buffer, 0, 4096);
            }
        }

        /// <summary>
        /// Returns false when the reader is null, when the user cancels at a missing-component
        /// prompt, or when a line reports an unsupported Inventor assembly or, on a failed TIN run,
        /// an unsupported curve or surface type; every other path returns true. The order of the
        /// else-if checks matters: for TIN input, every line that is not caught by the first two
        /// checks goes to the TIN branch, so the Inventor read-error check further down is never
        /// reached.
        /// </summary>
        private bool ParseTranslationLog(StreamReader logReader, bool importMissingComponents, TranslatorExitCode exitCode, string inputFileFormat, string runArguments)
        {
            if (logReader == null)
            {
                return false;
            }

            string line;
            // Only the last prompted file is remembered, so a log naming a, a, b, a prompts for a,
            // b and then a again.
            string lastReportedMissingFile = string.Empty;
            // Set to true by choosing Ignore All, which turns off both missing-file checks for the
            // rest of the log.
            bool ignoreMissingComponents = importMissingComponents;

            bool importFacesIndependently = false;
            if (!string.IsNullOrEmpty(inputFileFormat))
            {
                // The faces-independently flag only changes the advice added to the
                // discarded-bodies warning.
                if (inputFileFormat.Equals("TIN") && IsICEMCFDImportFacesIndependentlyOptionActivated(runArguments))
                {
                    importFacesIndependently = true;
                }
            }

            while ((line = logReader.ReadLine()) != null)
            {
                // A warning line that names the same file as the last prompt matches here and is
                // not checked by the branches below.
                if (!ignoreMissingComponents && IsNotFoundWarning(line, out string fileName))
                {
                    if (fileName != lastReportedMissingFile)
                    {
                        if (this.CancelIfFileNotFound(fileName, out ignoreMissingComponents))
                        {
                            Trace.WriteLine("User canceled.");
                            return false;
                        }

                        lastReportedMissingFile = fileName;
                    }
                }
                else if (UnsupportedInventorAssemblyError(line))
                {
                    Session.Current.StatusQueue.ReportStatus(Properties.Resources.InvalidInputFile, StatusMessageType.Error);
                    return false;
                }
                else if (string.Equals(inputFileFormat, "TIN"))
                {
                    string discardedBodiesMessage;

                    // Check for localized warning message from ICEM CFD for discarded bodies.
                    if (IsDiscardedBodysWarning(line, importFacesIndependently, out discardedBodiesMessage))
                    {
                        Session.Current.StatusQueue.ReportStatus(discardedBodiesMessage, StatusMessageType.Warning);
                    }
                    else
                    {
                        // Check for messages pertaining to unsupported curve and surface type errors.
                        // Report to the user only if exitCode != 0 (Success return code)
                        if (exitCode != TranslatorExitCode.Success)
                        {
                            if (IsUnsupportedCurveTypeError(line))
                            {
                                Session.Current.StatusQueue.ReportStatus(Properties.Resources.ICEMUnsupportedCurveType, StatusMessageType.Error);
                                return false;
                            }

                            if (IsUnsupportedSurfaceTypeError(line))
                            {
                                Session.Current.StatusQueue.ReportStatus(Properties.Resources.ICEMUnsupportedSurfaceType, StatusMessageType.Error);
                                return false;
                            }
                        }
                    }
                }
                else if (!ignoreMissingComponents && ErrorWhileReadingInventroFile(line, out fileName))
                {
                    // A named file that exists is reported as an invalid input file, but parsing
                    // goes on and the result can still be true.
                    if (!File.Exists(fileName))
                    {
                        if (fileName != lastReportedMissingFile)
                        {
                            if (this.CancelIfFileNotFound(fileName, out ignoreMissingComponents))
                            {
                                Trace.WriteLine("User canceled.");
                                return false;
                            }

                            lastReportedMissingFile = fileName;
                        }
                    }
                    else
                    {
                        Session.Current.StatusQueue.ReportStatus(Properties.Resources.InvalidInputFile, StatusMessageType.Error);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Tried in order; the first one found after the start of the file name ends it.
        /// </summary>
        private static readonly string[] errorIndications = { " referred in assembly not found", " not found in the directory" };
        /// <summary>
        /// The second entry has a trailing period, so either form of the phrase is stripped.
        /// </summary>
        private static readonly string[] suffixesToRemove = { "as per the AssemblyPathPref value", "as per the AssemblyPathPref value." };

        /// <summary>
        /// Needs a line that starts with "Warning", contains "not found" and yields a file name
        /// through TryParseMissingFileName.
        /// </summary>
        private static bool IsNotFoundWarning(string line, out string fileName)
        {
            fileName = string.Empty;

            return !string.IsNullOrEmpty(line)
                   && line.StartsWith("Warning")
                   && line.Contains("not found")
                   && TryParseMissingFileName(line, out fileName);
        }

        /// <summary>
        /// Takes the text between the first "file " and the first error phrase found after it,
        /// trims it, and then strips the known suffixes repeatedly until none matches. Example:
        /// "Warning: file C:\p\a.ipt as per the AssemblyPathPref value not found in the directory"
        /// gives "C:\p\a.ipt".
        /// </summary>
        private static bool TryParseMissingFileName(string line, out string fileName)
        {
            const string start = "file ";

            int fileNamePos = line.IndexOf(start);

            if (fileNamePos >= 0)
            {
                fileNamePos += start.Length;

                foreach (string ending in errorIndications)
                {
                    int endPos = line.IndexOf(ending);
                    // IndexOf returns -1 when the phrase is missing, which fails this test, so the
                    // next phrase is tried.
                    if (endPos > fileNamePos)
                    {
                        // Get the actual filename
                        fileName = line.Substring(fileNamePos, endPos - fileNamePos).Trim();
                        bool removedSuffix;

                        do
                        {
                            removedSuffix = false;

                            foreach (string suffix in suffixesToRemove)
                            {
                                if (fileName.EndsWith(suffix))
                                {
                                    int endIndex = fileName.LastIndexOf(suffix);
                                    // Requiring a position above 0 leaves a name that is nothing
                                    // but the suffix unchanged and stops the loop.
                                    if (endIndex > 0)
                                    {
                                        // Remove the provided suffix if exists
                                        fileName = fileName.Remove(endIndex).Trim();
                                        removedSuffix = true;
                                        // Restarts the scan after each removal, so a suffix
                                        // repeated several times is removed every time.
                                        break;
                                    }
                                }
                            }
                        }
                        while (removedSuffix);

                        return true;
                    }
                }
            }

            // Reached when "file " is missing or when no error phrase appears after it.
            return TryGetHelper.Failed(out fileName);
        }

        private static bool UnsupportedInventorAssemblyError(string line)
        {
            return !string.IsNullOrEmpty(line)
                   && line.StartsWith("Error : Unsupported Inventor Assembly version:");
        }

        /// <summary>
        /// Matches on the line's exact start and end text; the status code between them is not
        /// read.
        /// </summary>
        private static bool IsUnsupportedCurveTypeError(string line)
        {
            string failedConvertToACISUnsupportedCurveTypeErrorStart = @"Failed with status code :";
            string failedConvertToACISUnsupportedCurveTypeErrorEnd = @"(ConvertToACISUnsupportedCurveTypeError).";
            return !string.IsNullOrEmpty(line) &&
                line.StartsWith(failedConvertToACISUnsupportedCurveTypeErrorStart) &&
                line.EndsWith(failedConvertToACISUnsupportedCurveTypeErrorEnd);
        }

        private static bool IsUnsupportedSurfaceTypeError(string line)
        {
            string failedConvertToACISUnsupportedSurfaceTypeErrorStart = @"Failed with status code :";
            string failedConvertToACISUnsupportedSurfaceTypeErrorEnd = @"(ConvertToACISUnsupportedSurfaceTypeError).";
            return !string.IsNullOrEmpty(line) &&
                line.StartsWith(failedConvertToACISUnsupportedSurfaceTypeErrorStart) &&
                line.EndsWith(failedConvertToACISUnsupportedSurfaceTypeErrorEnd);
        }

        /// <summary>
        /// For a matching line, strips the start and end text and all spaces, then splits on the
        /// letters of "outof" and takes the first and last pieces as the counts. Example:
        /// "[Warning] 3 out of 10 bodies are discarded due to serious topological problems." gives
        /// "3outof10", then "3" and "10". The advice added to the message depends on
        /// importFacesIndependently.
        /// </summary>
        private static bool IsDiscardedBodysWarning(string line, bool importFacesIndependently, out string warningMessage)
        {
            string discardedBodiesWarningStart = @"[Warning]";
            string discardedBodiesWarningEnd = "bodies are discarded due to serious topological problems.";
            warningMessage = string.Empty;
            if (!string.IsNullOrEmpty(line) &&
                line.StartsWith(discardedBodiesWarningStart) &&
                line.EndsWith(discardedBodiesWarningEnd))
            {
                line = line.TrimStart(discardedBodiesWarningStart.ToCharArray());
                line = line.TrimEnd(discardedBodiesWarningEnd.ToCharArray());
                line = line.Replace(" ", string.Empty);
                var separator = "outof";
                var separators = separator.ToCharArray();

                string[] parts = line.Split(separators);
                string discardedBodies = parts[0];
                string totalBodies = parts[parts.Length - 1];

                warningMessage += string.Format(Properties.Resources.ICEMDiscardedBodies, discardedBodies, totalBodies);

                if (!importFacesIndependently)
                {
                    warningMessage += " " + Properties.Resources.ICEMImportFacesIndependetly;
                }
                else
                {
                    warningMessage += " " + Properties.Resources.ICEMBuildTopology;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// A plain substring test, so the option must appear with exactly this spacing and
        /// capitalization.
        /// </summary>
        private static bool IsICEMCFDImportFacesIndependentlyOptionActivated(string runArguments)
        {
            string importFacesIndependentlyOption = @"-separateOutRemainingEntities True";
            return runArguments.Contains(importFacesIndependentlyOption);
        }

        /// <summary>
        /// Returns the text between the fixed start and the end text. Example: "Error : Error while
        /// reading a.ipt Inventor file " gives "a.ipt". The end text includes a trailing space, so
        /// a line without that space does not match.
        /// </summary>
        private static bool ErrorWhileReadingInventroFile(string line, out string fileName)
        {
            fileName = string.Empty;

            if (string.IsNullOrEmpty(line))
            {
                return false;
            }

            string start = "Error : Error while reading ";
            string end = " Inventor file ";
            if (line.StartsWith(start) && line.EndsWith(end))
            {
                fileName = line.Substring(start.Length, line.Length - end.Length - start.Length);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK and Cancel was chosen. ignore is true
        /// only for Ignore All, while plain Ignore leaves both false, so the next different missing
        /// file prompts again. In non-interactive mode both are false without any dialog.
        /// </summary>
        private bool CancelIfFileNotFound(string fileName, out bool ignore)
        {
            ignore = false;

            // This function can be used only in interactive mode!
            if (!this.isInteractive)
            {
                return false;
            }

            var customCommands = new System.Collections.Generic.List<TaskDialogButton>();
            customCommands.Add(new TaskDialogButton(ignoreButtonId, StringHelper.ProcessEscapes(Properties.Resources.FileNotFoundIgnore)));
            customCommands.Add(new TaskDialogButton(cancelButtonId, StringHelper.ProcessEscapes(Properties.Resources.FileNotFoundCancel)));
            customCommands.Add(new TaskDialogButton(ignoreAllButtonId, StringHelper.ProcessEscapes(Properties.Resources.FileNotFoundIgnoreAll)));

            int selectedButtonId;
            var anchor = UITaskDialog.ShowCommandBox(null, Properties.Resources.AssemblyComponentMissing, string.Format(Properties.Resources.FileNotFound, fileName), Properties.Resources.FileNotFoundContinueQuestion, string.Empty, string.Empty, string.Empty, customCommands, false, TaskDialogIcon.Warning, TaskDialogIcon.Information, out selectedButtonId);

            ignore = selectedButtonId == ignoreAllButtonId;
            bool cancel = selectedButtonId == cancelButtonId;
            return anchor == DialogResult.OK && cancel;
        }

        /// <summary>
        /// The process is released only on the disposing path, but the environment is disposed in
        /// finally, so that runs even if disposing the process throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.translationProcess != null)
                {
                    this.translationProcess.Dispose();
                    this.translationProcess = null;
                }
            }
            finally
            {
                this.translationEnvironment.Dispose();
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
