using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using OblaLio.TranslatorUtilities;

namespace OblaLio.Translator
{
    public class TranslatorArguments
    {
        /// <summary>
        /// Shared by every instance in the process and only changed through Interlocked.Increment,
        /// so concurrent constructors each get a distinct count.
        /// </summary>
        private static int runCount;

        /// <summary>
        /// Fixed at construction. If it is neither IMPORT nor EXPORT, both ImportingToOblaLio
        /// and ExportingFromOblaLio are false.
        /// </summary>
        private readonly TranUtil.TranslationType translationType;

        public TranslatorArguments(TranUtil.TranslationType importOrExport, Translator translator)
        {
            AssemblyStructureOnly = false;
            PartDocumentHeaderInfoOnly = false;

            ImportVisualization = false;

            ProcessArguments = null;
            ProcessExecutable = null;

            DestinationUnits = null;
            OutputFormat = null;
            OutputFile = null;
            OutputFileVersion = null;

            SourceUnits = null;
            InputFormat = null;
            ConfigName = null;

            translationType = importOrExport;
            InputFile = null;
            OriginalFileNameInputFromUser = null;

            SmallUnitDesign = false;
            // The translator must be non-null. TempFilesFolder has to be set before the options,
            // log and session file names are built from it below.
            TempFilesFolder = translator.TempFilesFolder;
            OblaLioVersionInfo = null;

            var datetimestr = DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
            // The stamp, process ID, managed thread ID and run count are joined with underscores.
            // For example, process 4120, thread 7 and count 3 give the
            // suffix "_4120_7_3".
            JobId = $"{datetimestr}_" +
                    $"{Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture)}" +
                    $"_{Thread.CurrentThread.ManagedThreadId}" +
                    $"_{Interlocked.Increment(ref runCount).ToString(CultureInfo.InvariantCulture)}";

            // These names are derived from JobId, so they must follow its assignment. They are
            // settable, so they may later stop matching JobId.
            OptionsFile = TranslatorCommandLine.CreateOptionsFileName(TempFilesFolder, JobId);
            LogFile = TranslatorCommandLine.CreateLogFileName(TempFilesFolder, JobId);
            SessionFile = TranslatorCommandLine.CreateSessionFileName(TempFilesFolder, JobId);
        }

        public bool ImportingToOblaLio => translationType == TranUtil.TranslationType.IMPORT;
        public bool ExportingFromOblaLio => translationType == TranUtil.TranslationType.EXPORT;

        /// <summary>
        ///     The file name that should be used for status display.  This either contains the full name of the input CAD file
        ///     path, or it contains a special single-pathname format when there are extended-length (UNC) characters in the full
        ///     pathname.  This uses the file names with extended-length or long UNC formatting for internal use in the case that
        ///     these cannot be used in other places.
        /// </summary>
        public string FileNameForStatusDisplay
        {
            get
            {
                // The special-character check on InputFile runs first, so it overrides a name the
                // user supplied, even on export.
                if (FileName.DoesCadFilenameContainsSpecialChars(InputFile))
                {
                    return FileName.GetCadFilenameWithoutSpecialChars(InputFile);
                }
                else if (!string.IsNullOrEmpty(OriginalFileNameInputFromUser))
                {
                    return OriginalFileNameInputFromUser;
                }
                else if (translationType == TranUtil.TranslationType.EXPORT)
                {
                    return OutputFile;
                }
                else
                {
                    return InputFile;
                }
            }
        }

        /// <summary>
        ///     Used in the Save As context for an export to be able to build a filename for any other translator we call for
        ///     things like JT or shared topology.
        /// </summary>
        public string OriginalFileNameInputFromUser { get; set; }

        public bool ParallelTranslation { get; set; }

        // On export will either have the normal export parallel truck or be a write out of virutal tree from CAD to ACCLI
        public ProgressTrackerParallelTask ParallelProgressTask { get; set; }

        public string TempFilesFolder { get; }
        public string InputFile { get; set; }
        public string ConfigName { get; set; }

        public string InputFormat { get; set; }
        public string SourceUnits { get; set; }

        public string OutputFile { get; set; }
        public string OutputFormat { get; set; }
        public string OutputFileVersion { get; set; }

        public string DestinationUnits { get; set; }

        public string OptionsFile { get; set; }
        public string SessionFile { get; set; }
        public string LogFile { get; set; }

        public string JobId { get; }

        /// <summary>
        ///     Additional OblaLio process executable file name.
        /// </summary>
        public string ProcessExecutable { get; set; }

        /// <summary>
        ///     Additional OblaLio process arguments.
        /// </summary>
        public string ProcessArguments { get; set; }

        /// <summary>
        ///     Import CAD Visualization data.
        /// </summary>
        public bool ImportVisualization { get; set; }

        /// <summary>
        ///     Read only the Assembly Structure, if this option is true.
        ///     Otherwise read the full structure.
        /// </summary>
        public bool AssemblyStructureOnly { get; set; }

        /// <summary>
        ///     Read the all the Part Header Information for all parts in the Assembly.
        /// </summary>
        public bool PartDocumentHeaderInfoOnly { get; set; }

        /// <summary>
        ///     Indicates we are generating a small unit model in DesignXplorer.
        /// </summary>
        public bool SmallUnitDesign { get; set; }

        // this one gets set as part of executing the import or export.
        public string OblaLioVersionInfo { get; set; }
    }
}
