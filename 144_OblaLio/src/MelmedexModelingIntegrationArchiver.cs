/*
 * Stores and restores the modeling model manager's data as two streams inside a document package
 * part. On save, the doc manager writes into a freshly emptied directory beside the target file.
 * Both files are then copied into package storages and that directory is deleted. On load, an
 * existing beside-file directory holding both files is used in place. Otherwise both storages are
 * extracted into a new temp folder and handed to a new model manager; the folder is removed when
 * the document completes, or at once if extraction fails. The document is read once in the
 * constructor and reused by every member.
 */
using System;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Commands;
using System.IO;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.ElroNia;
using OblaLio.ElroNia.StateManagement;

namespace OblaLio
{
    public class MelmedexModelingIntegrationArchiver : PackagePartArchiver
    {
        public MelmedexModelingIntegrationArchiver(PackagePartArchiverManager manager) : base(manager, DocPackagePartId.MelmedexModelingIntegrationPart)
        {
            this.document = manager.Document;
        }

        public override bool HasContentsToSave
        {   
            get
            {
                ICyroTra docManager = MelmedexSessionModelManager.Instance.GetDocModelManager(document);

                // For IsDisco or IsAIM only the options and an existing doc manager decide;
                // elsewhere a mesh must also exist, from the show-mesh flag, a block mesh or the
                // mesh modeler's own save decision.
                if (ApplicationHelper.Instance.IsDisco || ApplicationHelper.Instance.IsAIM)
                {
                    // Return if we have an instance of our doc manager (Mesh, Named Selection, Parts).
                    return (IncubatorOptions.MelmedexModelingIntegration || IncubatorOptions.MelmedexMeshingIntegration) && docManager != null;
                }
                
                ILorlaLin meshModeler = MelmedexSessionModelManager.Instance.GetDocModelingData(document).DocumentMeshModeler;

                IBlockModeler blockModeler = MelmedexSessionModelManager.Instance.GetDocBlockModeler(this.Manager.Document);

                // A missing block modeler or mesh modeler counts as having no mesh, so either may
                // be absent without stopping the check.
                bool hasBlockMesh = blockModeler == null ? false : blockModeler.HasBlockMesh();

                bool showMesh = meshModeler == null ? false : meshModeler.DoSaveMelmedexMesh();

                bool hasMeshToSave = MelmedexMeshingModule.GetShowMeshFlag || hasBlockMesh || showMesh;

                return (IncubatorOptions.MelmedexModelingIntegration || IncubatorOptions.MelmedexMeshingIntegration) &&
                        docManager != null && hasMeshToSave;
            }
        }

        public override void Save(IDocPackagePart part)
        {
            // A set module switch or a missing doc manager ends the save before any directory is
            // created or deleted.
            if (MelmedexModelingModule.DisableModelManagerSave)
            {
                return;
            }

            ICyroTra docManager = MelmedexSessionModelManager.Instance.GetDocModelManager(document);

            if (docManager == null)
            {
                return;
            }

            // The archive directory sits beside the target file, e.g. "C:\\work\\model.scdoc"
            // gives "C:\\work\\model.scdoc.MelmedexModeling\\".
            string archiveDir = GetArchiveDirectory(part);
            
            // Prepare for save.
            PrepareForSave(archiveDir);
            
            // Invoke save.
            docManager.Save(archiveDir);            
            
            // Save results to package stream.
            SaveToStream(part, archiveDir);
        }

        public override void Load(IDocPackagePart part)
        {
            // A legacy directory holding both files is loaded in place with cleanup false, so its
            // files stay on disk.
            string loadDir = LegacyLoad(part);

            if (!string.IsNullOrEmpty(loadDir))
            {
                InitializeModelManager(part, loadDir, false);
                 return;
            }

            // The package file name without its extension names the temp folder; for example,
            // "model.scdoc" gives "model".
            string id = Path.GetFileNameWithoutExtension(part.Package.Path);
            loadDir = CreateLoadDirectory(id);

            if (string.IsNullOrEmpty(loadDir))
            {
                return;
            }

            // The flag stays true on every early return or exception, so the finally block deletes
            // a partial extraction. It is cleared only after the model manager has taken the
            // folder, whose deletion then moves to the completion callback.
            bool cleanupFlag = true;
            try
            {
                // With no stored PartManager.pmdb, loading stops and the still-empty temp folder
                // is removed.
                var storage = part.GetStorage("PartManager.pmdb", false);
                
                if (storage == null)
                {
                    return;
                }

                string bodyPartFilePath = Path.Combine(loadDir, "PartManager.pmdb");
                
                // FileMode.CreateNew throws if the file already exists, so this copy relies on the
                // freshly created folder being empty.
                using (Stream source = new BufferedStream(storage.Open(FileMode.Open, FileAccess.Read)))
                using (FileStream dest = new FileStream(bodyPartFilePath, FileMode.CreateNew, FileAccess.Write))
                {
                    source.CopyTo(dest);
                }

                storage = part.GetStorage("ConnectivityData.bin", false);

                // Missing connectivity data also ends loading, and the .pmdb already copied is
                // deleted together with the folder.
                if (storage == null)
                {
                    return;
                }

                string nsPartFilePath = Path.Combine(loadDir, "ConnectivityData.bin");
                using (Stream source = new BufferedStream(storage.Open(FileMode.Open, FileAccess.Read)))
                using (FileStream dest = new FileStream(nsPartFilePath, FileMode.CreateNew, FileAccess.Write))
                {
                    source.CopyTo(dest);
                }

                InitializeModelManager(part, loadDir, true);
                cleanupFlag = false;
            }
            finally
            {
                if (cleanupFlag)
                {
                    CleanupExtractionDir(loadDir);
                }
            }
        }

        private string CreateLoadDirectory(string fileName)
        {
            // Result looks like "%TEMP%\\<random>\\model.MelmedexModeling"; an empty return means
            // the folder could not be made and loading stops.
            string parentFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), fileName);
            parentFolder += ".MelmedexModeling";
            try
            {
                // An existing folder is cleared first; CleanupExtractionDir also removes its
                // random parent if that becomes empty, and CreateDirectory then rebuilds the whole
                // path.
                if (Directory.Exists(parentFolder))
                {
                    CleanupExtractionDir(parentFolder);
                }
                Directory.CreateDirectory(parentFolder);
            }
            catch
            {
                // Any failure, in the cleanup or in the creation, is reported only through this
                // empty return.
                return string.Empty;
            }

            return parentFolder;
        }

        /// <summary>
        /// Make a save clean by removing existing archive directory.
        /// </summary>
        private void PrepareForSave(string saveDirectory)
        {
            try // we can safely nuke the folder if it exists because it does not store anything.
            {
                if (System.IO.Directory.Exists(saveDirectory))
                {
                    System.IO.Directory.Delete(saveDirectory, true);
                }
            }
            catch (Exception)
            {
                // do nothing, not a big deal.
            }

            // The directory is recreated whether or not the delete succeeded, so docManager.Save
            // gets an existing target unless creation itself throws.
            if (!Directory.Exists(saveDirectory))
            {
                Directory.CreateDirectory(saveDirectory);
            }
        }

        private string GetArchiveDirectory(IDocPackagePart part)
        {
            // The trailing backslash lets SaveToStream append file names by plain concatenation,
            // and GetFullPath turns a relative target into an absolute one.
            return Path.GetFullPath(part.Package.TargetPath) + ".MelmedexModeling" + "\\";
        }

        private void InitializeModelManager(IDocPackagePart part, string loadDirectory, bool cleanup)
        {
            //Guards against plugin not being loaded.
            if (MelmedexSessionModelManager.Instance.ModelManagerCore == null)
            {
                // Only extracted temp folders are deleted here; a legacy folder passed with
                // cleanup false stays.
                if (cleanup) CleanupExtractionDir(loadDirectory);
                return;
            }
            var model = MelmedexSessionModelManager.Instance.ModelManagerCore.CreateDocumentModelManager();
           
            model.Load(document, loadDirectory);
            MelmedexSessionModelManager.Instance.GetDocModelingData(document).DocumentModelManager = model;

            // The extracted folder is deleted in the document's completion callback, not right
            // after Load, and only when cleanup is set.
            document.WhenCompleted(a =>
                                       {
                                           if (cleanup) CleanupExtractionDir(loadDirectory);
                                       });
        }

        /// <summary>
        /// Cleanup temporary directory, given load directory
        /// </summary>
        private void CleanupExtractionDir(string loadDir)
        {
            if (!string.IsNullOrEmpty(loadDir))
            {
                if (System.IO.Directory.Exists(loadDir))
                {
                    System.IO.Directory.Delete(loadDir, true);
                }

                // Also removes the random parent made by CreateLoadDirectory once it is empty; for
                // example, deleting "%TEMP%\<random>\model.MelmedexModeling" leaves
                // "%TEMP%\<random>" to delete. A parent that still holds entries is kept.
                string parentDir = Path.GetDirectoryName(loadDir);
                if (!string.IsNullOrEmpty(parentDir) && Directory.Exists(parentDir) &&
                    Directory.GetFileSystemEntries(parentDir).Length == 0)
                {
                    Directory.Delete(parentDir);
                }
            }
        }
            
        private string LegacyLoad(IDocPackagePart part)
        {
            // Both files must exist; a directory with only one of them falls through to package
            // extraction.
            var archiveDir = GetArchiveDirectory(part);
            // If archive is in the older format adopt this location.
            if (Directory.Exists(archiveDir) &&
                File.Exists(Path.Combine(archiveDir, "PartManager.pmdb")) &&
                File.Exists(Path.Combine(archiveDir, "ConnectivityData.bin"))
                )
            {
                return archiveDir;
            }

            return string.Empty;
        }

        /// <summary>
        /// Save results of a full save to the package stream storage. Remove any files on disk after
        /// saving results to the stream.
        /// </summary>
        private void SaveToStream(IDocPackagePart part, string saveDirectory)
        {
            try
            {

                // This relies on GetArchiveDirectory ending with a separator, giving for example
                // "...model.scdoc.MelmedexModeling\PartManager.pmdb".
                string bodyPartFilePath = saveDirectory + "PartManager.pmdb";
                DocPackageStorage storage = part.GetStorage("PartManager.pmdb", true);
                // If the first storage is unavailable nothing is written, yet the finally block
                // still deletes the save directory.
                if (storage == null)
                {
                    return;
                }

                using (FileStream source = new FileStream(bodyPartFilePath, FileMode.Open, FileAccess.Read))
                using (Stream dest = new BufferedStream(storage.Open(FileMode.Create, FileAccess.Write)))
                {
                    source.CopyTo(dest);
                }

                string nsPartFilePath = saveDirectory + "ConnectivityData.bin";
                storage = part.GetStorage("ConnectivityData.bin", true);
                // A missing connectivity storage just skips that copy.
                if (storage != null)
                {
                    using (FileStream source = new FileStream(nsPartFilePath, FileMode.Open, FileAccess.Read))
                    using (Stream dest = new BufferedStream(storage.Open(FileMode.Create, FileAccess.Write)))
                    {
                        source.CopyTo(dest);
                    }
                }
            }
            finally
            {
                // The directory is deleted even when a copy throws, so after a save the files
                // exist only in the package; the exception still propagates.
                if (Directory.Exists(saveDirectory))
                {
                    Directory.Delete(saveDirectory, true);
                }
            }
        }

        /// <summary>
        /// Maintain a reference to the document that the manager is using.
        /// This prevents multiple getter calls on the same document to grab
        /// the document instance, there by re-using for subsequent calls.
        /// </summary>
        private readonly Document document;
    }
}
