/*
 * Completes an imported document that is not yet complete by importing its source file again.
 * CompleteDocument re-imports the file into the active design and passes the resulting document to
 * Document.Complete. The other two methods change nothing; they only report whether a document is
 * in the state that needs completing. A single shared instance is reached through Instance.
 */
using System;
using OblaLio.TranslatorUtilities;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class ImportedDocumentCompleter : IImportedDocumentCompleter
    {
        private ImportedDocumentCompleter()
        {
            // nothing
        }

        public static ImportedDocumentCompleter Instance { [System.Diagnostics.DebuggerStepThrough] get { return Singleton<ImportedDocumentCompleter>.Instance; } }

        /// <param name="doc"></param>
        public bool CompleteDocument(IDocument doc)
        {
            // A document that is already complete or is marked completable needs no work, and both
            // cases count as success.
            if (doc.IsComplete)
                return true;
            if (doc.IsCompletable)
                return true;
            ImportData importData = doc.ImportData;
            // With empty import data there is nothing to re-import, yet the method still reports
            // success after the legacy check.
            if (importData.IsEmpty)
            {
                LegacyBehavior.IsLegacy(1.165);
                return true;
            }

            if (FileHelper.IsImportDataCompletable(importData.Path))
            {
                TranUtil.SuffixAndType sat;
                // Works out the suffix and type of the source file from its path, for use by the
                // import.
                TranUtil.SuffixAndType.FindType(importData.Path, out sat);

                IDesign importedDesign;

                using (ImportDesignCommand importDesignCommand = FileHelper.ImportIntoActiveDesign(InteractionWindow.ActiveWindow, sat, importData.Path, importData.ComponentName, false, false, out importedDesign, null))
                {
                    // A null command means the import could not start. This is one of only two
                    // failure results; the other is a CommandException.
                    if (importDesignCommand == null)
                    {
                        return false;
                    }

                    try
                    {
                        importDesignCommand.Apply();

                        // An import that produces no part leaves nothing to complete from, and
                        // this counts as success.
                        if (importDesignCommand.ImportedPart == null)
                        {
                            return true;
                        }
                    }
                    catch (CommandException ex)
                    {
                        Error.DumpException(ex, string.Format("Failed to re-import {0} from file: \"{1}\"", doc, importData.Path));
                        return false;
                    }

                    IDocument importDoc = importDesignCommand.ImportedPart.Context.Document;
                    if (BackgroundLoading.IsBackgroundLoadingThread && !importDoc.CurrentUndoMark.IsEmpty)
                    {
                        // Force a new undo if the ImportDesignCommand added one. This will prevent our completion from being folded into the import.
                        // Without this there are problems undoing parts with a shrinkwrap body.
                        importDoc.CreateUndoMark();
                    }

                    ((Document)doc).Complete((Document)importDoc);
                }
            }
            // Also reached when the source file is not completable, which is likewise reported as
            // success.
            return true;
        }

        public bool ShouldStoreIncompleteRenderList(IDocument doc)
        {
            if (doc == null)
                return false;
            if (doc.IsComplete)
                return false;
            if (doc.IsCompletable)
                return false;

            // Unlike IsCompletableByReImport, a recorded source path is enough here; the file
            // itself is not checked.
            if (String.IsNullOrEmpty(doc.ImportData.Path))
                return false;

            return true;
        }

        public bool IsCompletableByReImport(IDocument doc)
        {
            if (doc == null)
                return false;
            if (doc.IsComplete)
                return false;
            if (doc.IsCompletable)
                return false;

            string sourceFile = doc.ImportData.Path;
            if (String.IsNullOrEmpty(sourceFile))
                return false;

            return FileHelper.IsImportDataCompletable(sourceFile);
        }
    }

}
