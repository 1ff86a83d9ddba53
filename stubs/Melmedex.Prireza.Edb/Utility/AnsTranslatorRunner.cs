// Stand-in for the electronics layout database library's AnsTranslatorRunner: it runs the outside translator program
// that turns a board design file into a layout database. No translator is here, so a translation fails and writes
// nothing.
namespace Melmedex.Prireza.Edb.Utility
{
    public class AnsTranslatorRunner
    {
        public AnsTranslatorRunner(string inputFile, string outputEdb, string logFile, string workingDir)
        {
            InputFile = inputFile;
            OutputEdb = outputEdb;
            LogFile = logFile;
            WorkingDir = workingDir;
        }

        public string InputFile { get; }

        public string OutputEdb { get; }

        public string LogFile { get; }

        public string WorkingDir { get; }

        /// <summary>
        /// Runs the translator on the input file: no translator program is here, so false.
        /// </summary>
        public bool Translate()
        {
            return false;
        }
    }
}
