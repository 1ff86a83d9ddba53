/*
 * Saves and restores a document's meshing state as four named files: MeshingStateEngine.bin,
 * MeshingContext.bin, HydraMesh.hyd and SelectiveMeshing.mdrv. Save has the document's mesh
 * modeler write into a directory next to the package target path, copies the files into storages
 * of the same names, and then deletes that directory. Load first looks for such a sidecar
 * directory and uses it in place; otherwise it extracts the four storages into a fresh temporary
 * directory. In both cases a new mesh modeler is built over the directory, its post-load actions
 * run once the document completes, and only an extracted directory is removed afterwards.
 */
using System;
using System.IO;

using OblaLio.ElroNia;
using OblaLio.Commands;

namespace OblaLio
{
    internal class MelmedexMeshingIntegrationArchiver : PackagePartArchiver
    {
        Document doc;

        public MelmedexMeshingIntegrationArchiver(PackagePartArchiverManager manager)
            : base(manager, DocPackagePartId.MelmedexMeshingState)
        {
            doc = manager.Document;
        }

        public override bool HasContentsToSave
        {
            get
            {
                var documentModelingData = MelmedexSessionModelManager.Instance.GetDocModelingData(doc);
                var meshModeler = documentModelingData.DocumentMeshModeler;

                IBlockModeler blockModeler = MelmedexSessionModelManager.Instance.GetDocBlockModeler(this.Manager.Document);
                bool hasBlockMesh = blockModeler != null ? blockModeler.HasBlockMesh() : false;
                bool hasSaveMelmedexMesh = meshModeler != null ? meshModeler.DoSaveMelmedexMesh() : false;
                // There is mesh content when the module's show-mesh flag is set, the block modeler
                // has a block mesh, or the mesh modeler asks for its mesh to be saved; any one of
                // these is enough, but only with integration on and a mesh modeler present.
                bool hasMesh = MelmedexMeshingModule.GetShowMeshFlag || hasBlockMesh || hasSaveMelmedexMesh;

                return IncubatorOptions.MelmedexMeshingIntegration && meshModeler != null && hasMesh;
            }
        }

        public override void Save(IDocPackagePart part)
        {
            // This is the same path LegacyLoad checks first, so once SaveToStream deletes it, that
            // sidecar directory is gone and later loads read the package storages.
            string saveDirectory = Path.GetFullPath(part.Package.TargetPath) + ".MelmedexModeling\\";

            if (!Directory.Exists(saveDirectory))
                Directory.CreateDirectory(saveDirectory);

            var documentModelingData = MelmedexSessionModelManager.Instance.GetDocModelingData(doc);
            var meshModeler = documentModelingData.DocumentMeshModeler;
            // Write must produce the four files that SaveToStream copies; without a mesh modeler
            // nothing is written, and the copy below fails on the first file.
            if (meshModeler != null)
                meshModeler.Write(saveDirectory);

            SaveToStream(part, saveDirectory);
        }

        public override void Load(IDocPackagePart part)
        {
            // With integration off, any stored meshing state is left unread.
            if (!IncubatorOptions.MelmedexMeshingIntegration)
            {
                return;
            }

            // A sidecar directory next to the target path takes precedence over the storages in
            // the package.
            string loadDir = LegacyLoad(part);

            if (!String.IsNullOrEmpty(loadDir))
            {
                // Passing false keeps the sidecar directory after the post-load actions, because
                // it is not a temporary extraction.
                InitializeMeshModeler(part, loadDir, false);
            }
            else
            {
                string fileName = Path.GetFileNameWithoutExtension(part.Package.Path);
                loadDir = CreateLoadDirectory(fileName);
                if (String.IsNullOrEmpty(loadDir))
                {
                    return;
                }

                // Stays true until the modeler is built, so any early return or exception below
                // removes the partly filled directory.
                bool cleanup = true;
                try
                {
                    // The four files are required in this fixed order; the first missing storage
                    // returns without building a modeler.
                    DocPackageStorage itemData = part.GetStorage("MeshingStateEngine.bin");

                    if (itemData != null)
                    {
                        string fileLocation = Path.Combine(loadDir, "MeshingStateEngine.bin");

                        using (Stream source = new BufferedStream(itemData.Open(FileMode.Open, FileAccess.Read)))
                        using (FileStream dest = new FileStream(fileLocation, FileMode.CreateNew, FileAccess.Write))
                        {
                            source.CopyTo(dest);
                        }
                    }
                    else
                    {
                        return;
                    }

                    itemData = part.GetStorage("MeshingContext.bin");

                    if (itemData != null)
                    {
                        string fileLocation = Path.Combine(loadDir, "MeshingContext.bin");

                        using (Stream source = new BufferedStream(itemData.Open(FileMode.Open, FileAccess.Read)))
                        using (FileStream dest = new FileStream(fileLocation, FileMode.CreateNew, FileAccess.Write))
                        {
                            source.CopyTo(dest);
                        }
                    }
                    else
                    {
                        return;
                    }

                    itemData = part.GetStorage("HydraMesh.hyd");
                    if (itemData != null)
                    {
                        string fileLocation = Path.Combine(loadDir, "HydraMesh.hyd");
                        using (Stream source = new BufferedStream(itemData.Open(FileMode.Open, FileAccess.Read)))
                        using (FileStream dest = new FileStream(fileLocation, FileMode.CreateNew, FileAccess.Write))
                        {
                            source.CopyTo(dest);
                        }
                    }
                    else
                    {
                        return;
                    }

                    itemData = part.GetStorage("SelectiveMeshing.mdrv");
                    if (itemData != null)
                    {
                        string fileLocation = Path.Combine(loadDir, "SelectiveMeshing.mdrv");
                        using (Stream source = new BufferedStream(itemData.Open(FileMode.Open, FileAccess.Read)))
                        using (FileStream dest = new FileStream(fileLocation, FileMode.CreateNew, FileAccess.Write))
                        {
                            source.CopyTo(dest);
                        }
                    }
                    else
                    {
                        return;
                    }

                    // From here the directory belongs to the deferred post-load callback, which
                    // deletes it after the modeler's actions have used it.
                    InitializeMeshModeler(part, loadDir, true);

                    // prevent cleanup
                    cleanup = false;
                }
                finally
                {
                    if (cleanup)
                        CleanupExtractionDir(loadDir);
                }
            }
        }

        private string CreateLoadDirectory(string fileName)
        {
            // For a package named "Part.ext" this gives TEMP\<random>\Part.LorlaLin; the random
            // level keeps loads of packages with the same name apart, and CleanupExtractionDir
            // removes it once it is empty.
            string loadDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), fileName);

            loadDir += ".LorlaLin";

            try
            {
                // Leftovers at this path are wiped so that CreateNew in Load does not hit existing
                // files.
                if (Directory.Exists(loadDir))
                {
                    CleanupExtractionDir(loadDir);
                }
                Directory.CreateDirectory(loadDir);
            }

            catch (Exception)
            {
                return "";
            }

            return loadDir;
        }

        private void SaveToStream(IDocPackagePart part, string saveDirectory)
        {
            try
            {
                string file = saveDirectory + "MeshingStateEngine.bin";
                // A null storage at any step stops the remaining copies without raising an error.
                DocPackageStorage itemData = (DocPackageStorage)part.GetStorage("MeshingStateEngine.bin", true);

                if (itemData == null)
                    return;

                // A file that Write did not produce makes FileStream throw FileNotFoundException,
                // which propagates once the finally has run.
                using (FileStream source = new FileStream(file, FileMode.Open, FileAccess.Read))
                using (Stream buffDest = new BufferedStream(itemData.Open(FileMode.Create, FileAccess.Write)))
                {
                    source.CopyTo(buffDest);
                }

                file = saveDirectory + "MeshingContext.bin";
                itemData = (DocPackageStorage)part.GetStorage("MeshingContext.bin", true);

                if (itemData == null)
                    return;

                using (FileStream source = new FileStream(file, FileMode.Open, FileAccess.Read))
                using (Stream buffDest = new BufferedStream(itemData.Open(FileMode.Create, FileAccess.Write)))
                {
                    source.CopyTo(buffDest);
                }

                file = saveDirectory + "HydraMesh.hyd";
                itemData = (DocPackageStorage)part.GetStorage("HydraMesh.hyd", true);

                if (itemData == null)
                    return;

                using (FileStream source = new FileStream(file, FileMode.Open, FileAccess.Read))
                using (Stream buffDest = new BufferedStream(itemData.Open(FileMode.Create, FileAccess.Write)))
                {
                    source.CopyTo(buffDest);
                }

                file = saveDirectory + "SelectiveMeshing.mdrv";
                itemData = (DocPackageStorage)part.GetStorage("SelectiveMeshing.mdrv", true);

                if (itemData == null)
                    return;

                using (FileStream source = new FileStream(file, FileMode.Open, FileAccess.Read))
                using (Stream buffDest = new BufferedStream(itemData.Open(FileMode.Create, FileAccess.Write)))
                {
                    source.CopyTo(buffDest);
                }
            }
            finally
            {
                // The directory is deleted recursively whether or not every copy succeeded.
                if (Directory.Exists(saveDirectory))
                    Directory.Delete(saveDirectory, true);
            }
        }

        private string LegacyLoad(IDocPackagePart part)
        {
            // ".MelmedexModeling" is checked before ".Melmedex"; each counts only if both state files
            // are present.
            string loadDir = Path.GetFullPath(part.Package.TargetPath);
            string temp = loadDir + ".Melmedex";
            loadDir += ".MelmedexModeling";

            bool bLegacyFilesExist = false;

            if (Directory.Exists(loadDir) &&
                File.Exists(Path.Combine(loadDir, "MeshingStateEngine.bin")) &&
                File.Exists(Path.Combine(loadDir, "MeshingContext.bin")))
            {
                bLegacyFilesExist = true;
            }
            else if (Directory.Exists(temp) &&
                File.Exists(Path.Combine(temp, "MeshingStateEngine.bin")) &&
                File.Exists(Path.Combine(temp, "MeshingContext.bin")))
            {
                loadDir = temp;
                bLegacyFilesExist = true;
            }

            // An empty string tells Load to fall back to the package storages.
            if (!bLegacyFilesExist)
                return String.Empty;

            return loadDir;
        }

        private void CleanupExtractionDir(string loadDir)
        {
            // Removes the extraction directory, then its parent if that is left empty; for a
            // directory from CreateLoadDirectory, the parent is the random folder above it.
            if (!String.IsNullOrEmpty(loadDir) && Directory.Exists(loadDir))
                Directory.Delete(loadDir, true);

            string parentDir = String.IsNullOrEmpty(loadDir) ? null : Path.GetDirectoryName(loadDir);
            if (!String.IsNullOrEmpty(parentDir) && Directory.Exists(parentDir) && Directory.GetFileSystemEntries(parentDir).Length == 0)
                Directory.Delete(parentDir);
        }

        /// <summary>
        /// Creates a new LorlaLin instance for the document
        /// </summary>
        private void InitializeMeshModeler(IDocPackagePart part, string loadDir, bool cleanup)
        {
            var documentModelingData = MelmedexSessionModelManager.Instance.GetDocModelingData(doc);
            ICyroTra modelManager = documentModelingData.DocumentModelManager;

            LorlaLin.LorlaLin meshModeler = new LorlaLin.LorlaLin(loadDir, modelManager);
            // Assigned at once, so the modeler is in place before the document completes; the
            // post-load actions need loadDir to still exist when the callback runs.
            documentModelingData.DocumentMeshModeler = meshModeler;

            this.doc.WhenCompleted(delegate(IDocument a)
            {
                try
                {
                    meshModeler.ExecutePostLoadActions(loadDir);

                    AmiMeshHelper.UpdateSectionCutPlanesAfterResume(this.doc);
                    AmiMeshHelper.LoadMeshDisplay(this.doc, false /*ignoreDisplayState*/);
                }
                finally
                {
                    // In the finally, so an extracted directory is removed even if a post-load
                    // action throws; sidecar directories pass false and are kept.
                    if (cleanup)
                        CleanupExtractionDir(loadDir);
                }
            });
        }
    }
}
