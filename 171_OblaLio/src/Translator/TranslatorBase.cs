/*
 * Base class for translators that owns a per-instance temporary directory and an optional
 * TranslationWorker, with virtual members whose defaults report failure or do nothing. The
 * constructor creates the directory, and Dispose deletes it unless the preserve option is set,
 * after disposing the worker. The static helpers and the delete methods serve derived translators;
 * the delete methods show a file-in-use message only when the instance is interactive.
 */
namespace OblaLio.Translator
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    using OblaLio.Geometry;
    using OblaLio.TranslatorUtilities;
    using OblaLio.UserInterface;

    public class TranslatorBase : Disposable
    {
        #region members

        private readonly bool interactive;
        private string tempFilesDirectory;

        public TranslatorBase(bool interactive)
        {
            this.interactive = interactive;
            this.tempFilesDirectory = TranslationEnvironment.CreateTempDirectory();
            // The trailing backslash lets TempFilesFolder be joined directly with a file name.
            this.tempFilesDirectory += "\\";
        }

        public TranslationWorker TranslationWorker { get; set; }

        /// <summary>
        /// Asks the process to exit before disposing the worker, then clears the property so later
        /// calls do nothing.
        /// </summary>
        public void DisposeTranslationWorker()
        {
            var worker = this.TranslationWorker;
            if (worker != null)
            {
                worker.ExitTranslationProcess();
                worker.Dispose();
                this.TranslationWorker = null;
            }
        }

        public bool Interactive => this.interactive;

        /// <summary>
        /// The default reports Failed, so a translator that does not override Run never reports
        /// success.
        /// </summary>
        public virtual TranslatorExitCode Run(TranslatorArguments transArgs)
        {
            return TranslatorExitCode.Failed;
        }

        /// <summary>
        /// Create a standard Translator Labeler. Relevant to Import only.
        /// </summary>
        /// <returns>
        /// The labeler.
        /// </returns>
        public virtual OblaLio.ITranslatorLabeler CreateAndSetTranslatorLabeler()
        {
            return null;
        }

        /// <summary>
        /// Get Translator Labeler.
        /// </summary>
        /// <returns>
        /// The translator labeler.
        /// </returns>
        public virtual OblaLio.ITranslatorLabeler GetTranslatorLabeler()
        {
            return null;
        }

        /// <summary>
        /// Set Translator Labeler.
        /// </summary>
        /// <param name="labeler">
        /// The label.
        /// </param>
        public virtual void SetTranslatorLabeler(OblaLio.ITranslatorLabeler labeler)
        {
            // Optional to implement.
        }

        /// <summary>
        /// Two nulls count as equal and a single null as unequal; otherwise strings are compared
        /// ignoring case under the current culture.
        /// </summary>
        internal static bool StringsEqual(string stringOne, string stringTwo)
        {
            if (stringOne == null && stringTwo == null)
            {
                return true;
            }

            if (stringOne == null || stringTwo == null)
            {
                return false;
            }

            return stringOne.Equals(stringTwo, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Copies file from source to target directory
        /// </summary>
        /// <param name="sourceFile">Source filename</param>
        /// <param name="targetFolder">Target folder name</param>
        internal static void CopyFile(string sourceFile, string targetFolder)
        {
            try
            {
                string fileName = Path.GetFileName(sourceFile);
                string targetFile = targetFolder + "/" + fileName;

                if (File.Exists(sourceFile))
                {
                    // Overwrites an existing target; a missing source file is skipped without any
                    // trace.
                    File.Copy(sourceFile, targetFile, true);
                }
            }
            catch (Exception e)
            {
                // The callers only capture files for diagnosis, so one failed copy is traced and
                // the other files are still copied.
                System.Diagnostics.Trace.WriteLine("Could not copy " + sourceFile + ": " + e.Message);
            }
        }

        /// <summary>
        /// Returns false when TranslatorHelper.DeleteFile fails, and in interactive mode first
        /// shows the file-in-use message.
        /// </summary>
        public bool DeleteFile(string fileName)
        {
            if (TranslatorHelper.DeleteFile(fileName))
            {
                return true;
            }

            if (this.interactive)
            {
                UIMessageBox.Show(string.Format(Properties.Resources.FileInUse, fileName), MessageBoxIcon.Exclamation);
            }

            return false;
        }

        public bool DeleteEmptyDirectory(string directoryPath)
        {
            if (TranslatorHelper.DeleteEmptyDirectory(directoryPath))
            {
                return true;
            }

            if (this.interactive)
            {
                UIMessageBox.Show(string.Format(Properties.Resources.FileInUse, directoryPath), MessageBoxIcon.Exclamation);
            }

            return false;
        }

        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Dispose translation worker
                    if (this.TranslationWorker != null)
                    {
                        this.TranslationWorker.Dispose();
                    }

                    // Left in place when PreserveTemporaryTranslatorFiles is set; files are
                    // deleted one by one before the recursive directory delete.
                    if (!IncubatorOptions.PreserveTemporaryTranslatorFiles && Directory.Exists(this.TempFilesFolder))
                    {
                        foreach (string file in Directory.GetFiles(this.TempFilesFolder))
                        {
                            File.Delete(file);
                        }

                        Directory.Delete(this.TempFilesFolder, true);
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }

            // Cleared after base disposal on both the disposing and the finalizer paths.
            this.TranslationWorker = null;
        }

        #endregion

        #region Properties

        public string TempFilesFolder => this.tempFilesDirectory;

        #endregion
    }
}
