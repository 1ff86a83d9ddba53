/*
 * Saves and restores hexa blockings as named storages inside a document package part. On save,
 * each blocking writes itself to temporary files beside the package, and each file is copied into
 * a storage whose name BlockingHelper builds from the blocking's version index and item id. On
 * load, those ids are read back from the storage names, the storages are extracted to temporary
 * files, and BlockingHelper initializes each blocking from them before the files are deleted.
 * HasContentsToSave must run before Save, because it fills the blocking collection that Save
 * walks. A successful load registers this archiver so that later saves write the blocking data
 * again.
 */
using System;
using System.IO;

using System.Collections.Generic;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.BlockModeler;


using System.Linq;

using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Collections.Concurrent;
using OblaLio.Properties;
using OblaLio.ElroNia;

namespace OblaLio
{
    public class MelmedexBlockingsArchiver : PackagePartArchiver
    {
        /// <summary>
        /// Document of the manager that built this archiver; Load initializes blockings against it,
        /// and the deferred post-open step works on it.
        /// </summary>
        private readonly Document doc;

        /// <summary>
        /// Filled by HasContentsToSave and read by Save, so Save throws NullReferenceException if
        /// it runs before that property has ever been read.
        /// </summary>
        private ICollection<IHexaBlocking> hexaBlockings;

        /// <summary>
        /// Set for each loaded blocking in Load and read later by the deferred post-open callback,
        /// so that callback sees the value left by the last blocking initialized.
        /// </summary>
        bool reIntializeMeshing;

        public MelmedexBlockingsArchiver(PackagePartArchiverManager manager) :
            base( manager, DocPackagePartId.MelmedexBlockingData )
        {
            doc = manager.Document;
        }

        public override bool HasContentsToSave
        {
            get
            {
                // With no block modeler the document has nothing to save, and the cached
                // collection keeps whatever it held before.
                IBlockModeler blockModeler = MelmedexSessionModelManager.Instance.GetDocBlockModeler(this.Manager.Document);
                if ( blockModeler == null )
                    return false;

                // Cached in the field so that Save walks the same collection this check counted.
                hexaBlockings = blockModeler.HexaBlockings(this.Manager.Document);

                // Content is reported only when meshing integration is enabled and the document
                // has at least one blocking; an empty collection gives false.
                if ( IncubatorOptions.MelmedexMeshingIntegration &&
                    ( hexaBlockings.Count > 0 ) )
                    return true;

                return false;
            }
        }

        public override void Save(IDocPackagePart part)
        {
            // For each blocking, up to four temporary files share one random base path R beside
            // the package: R.tin, R.blk, R.asf_uns when that option is on, and R itself for the
            // blocking mesh.
            foreach (IHexaBlocking blocking in hexaBlockings)
            {
                int versionIndex;
                int itemId;

                // The version index and item id pick the storage names, and Load later parses them
                // back out of those names.
                blocking.GetScmBlockingId(out versionIndex, out itemId);

                string tetinFileName = "";
                string blockingFileName = "";
                string asfMeshFileName = "";
                string blockingMeshFileName = "";

                try
                {
                    string tetinPath = Path.Combine(Path.GetDirectoryName(part.Package.Path), Path.GetRandomFileName());
                    tetinFileName = tetinPath + ".tin";
                    // Each break in this loop leaves the whole foreach, so blockings after a
                    // failed write or a missing storage are not saved; the finally still deletes
                    // this blocking's temporary files.
                    if (!blocking.WriteTetin(tetinFileName)) break;

                    string scmTetinName = BlockingHelper.GetTetinFileName(versionIndex, itemId, false /*isTempFile*/);
                    DocPackageStorage storage = part.GetStorage(scmTetinName, true);
                    if (storage == null) break;

                    // The inner buffered stream is disposed first, which flushes it into the
                    // storage before the source file is closed and later deleted.
                    using (FileStream source = new FileStream(tetinFileName, FileMode.Open, FileAccess.Read))
                    using (Stream buffDest = new BufferedStream(storage.Open(FileMode.Create, FileAccess.Write)))
                    {
                        source.CopyTo(buffDest);
                    }

                    blockingFileName = tetinPath + ".blk";
                    if (!blocking.WriteBlocking(blockingFileName)) break;

                    string scmBlockingName = BlockingHelper.GetBlockingFileName(versionIndex, itemId, false /*isTempFile*/);

                    storage = part.GetStorage(scmBlockingName, true);
                    if (storage == null) break;

                    using (FileStream source = new FileStream(blockingFileName, FileMode.Open, FileAccess.Read))
                    using (Stream buffDest = new BufferedStream(storage.Open(FileMode.Create, FileAccess.Write)))
                    {
                        source.CopyTo(buffDest);
                    }

                    // The ASF reference mesh is optional: it is written only when the option is
                    // on, and it is copied only if the write actually produced a file.
                    if (IncubatorOptions.BlockingSaveResumeAsfMesh)
                    {
                        asfMeshFileName = tetinPath + ".asf_uns";
                        if (!blocking.WriteASFRefMesh(asfMeshFileName)) break;

                        if (File.Exists(asfMeshFileName))
                        {
                            string scmAsfMeshName = BlockingHelper.GetAsfMeshFileName(versionIndex, itemId, false /*isTempFile*/);

                            storage = part.GetStorage(scmAsfMeshName, true);
                            if (storage == null) break;

                            using (FileStream source = new FileStream(asfMeshFileName, FileMode.Open, FileAccess.Read))
                            using (Stream buffDest = new BufferedStream(storage.Open(FileMode.Create, FileAccess.Write)))
                            {
                                source.CopyTo(buffDest);
                            }
                        }
                    }

                    // The blocking mesh is written to the bare base path, and the file must appear
                    // there because it is opened under exactly that name below.
                    blockingMeshFileName = tetinPath;
                    if (!blocking.WriteBlockingMesh(blockingMeshFileName)) break;

                    if (IncubatorOptions.BlockingSaveHydraMesh)
                    {
                        // The region mesh is built from the tetin file already written for this
                        // blocking, before the finally deletes that file.
                        BlockingHelper.WriteToRegionMesh(this.Manager.Document, blocking, tetinFileName);
                    }

                    string scmBlockingMeshName = BlockingHelper.GetBlockingMeshFileName(versionIndex, itemId, false /*isTempFile*/);

                    storage = part.GetStorage(scmBlockingMeshName, true);
                    if (storage == null) break;

                    using (FileStream source = new FileStream(blockingMeshFileName, FileMode.Open, FileAccess.Read))
                    using (Stream buffDest = new BufferedStream(storage.Open(FileMode.Create, FileAccess.Write)))
                    {
                        source.CopyTo(buffDest);
                    }
                }
                finally
                {
                    // An empty name marks a file this iteration never reached, so only files that
                    // were named are checked and deleted.
                    if (!String.IsNullOrEmpty(tetinFileName) && File.Exists(tetinFileName))
                        File.Delete(tetinFileName);

                    if (!String.IsNullOrEmpty(blockingFileName) && File.Exists(blockingFileName))
                        File.Delete(blockingFileName);

                    if (!String.IsNullOrEmpty(asfMeshFileName) && File.Exists(asfMeshFileName))
                        File.Delete(asfMeshFileName);

                    if (!String.IsNullOrEmpty(blockingMeshFileName) && File.Exists(blockingMeshFileName))
                        File.Delete(blockingMeshFileName);
                }
            }
        }
        public override void Load(IDocPackagePart part)
        {
            bool showLoadedBlockingArcihveMessage = false;
            var blockingIds = new List<ObjectId>();

            foreach (var storage in part.Storages)
            {
                // The last two dot-separated parts of each storage name are read as version index
                // and item id; a name ending in ".2.5" gives ObjectId(2, 5). Convert.ToInt32
                // throws FormatException when either part is not an integer, and that ends the
                // whole load.
                var tokens = storage.Name.Split(".".ToCharArray());

                int len = tokens.Length;

                // A name with no dot yields a single token and is skipped.
                if (len >= 2)
                {
                    int scmVersionIndex = Convert.ToInt32(tokens[len - 2]);
                    int scmItemId = Convert.ToInt32(tokens[len - 1]);

                    // A negative version index is ignored.
                    if (-1 < scmVersionIndex)
                    {
                        ObjectId blockingId = new ObjectId(scmVersionIndex, scmItemId);
                        // AddUnique keeps a single id even when several storages end in the same
                        // two numbers.
                        blockingIds.AddUnique(blockingId);
                    }
                }
            }

            // With integration disabled, no blocking is loaded; the method only checks whether
            // blocking data exists, so it can warn that the data is being skipped.
            if (!IncubatorOptions.MelmedexMeshingIntegration)
            {
                // block archive loading if no native blockings could be loaded
                if (!blockingIds.Any())
                    return;

                bool bAnyBlockings = false;

                foreach (ObjectId id in blockingIds)
                {
                    // An exception while looking up one id's storages is swallowed, and the next
                    // id is tried.
                    try
                    {
                        string scmTetinName = BlockingHelper.GetTetinFileName(id.VersionIndex, id.Value, false /*isTemp*/);
                        string scmBlockingName = BlockingHelper.GetBlockingFileName(id.VersionIndex, id.Value, false /*isTemp*/);

                        var storage = part.GetStorage(scmTetinName);
                        // Finding either a tetin or a blocking storage for any id is enough to
                        // post the warning once.
                        if (storage != null)
                        {
                            bAnyBlockings = true;
                            break;
                        }

                        storage = part.GetStorage(scmBlockingName);
                        if (storage != null)
                        {
                            bAnyBlockings = true;
                            break;
                        }
                    }
                    catch
                    {
                    }
                }

                if (bAnyBlockings)
                {
                    Session.Current.StatusQueue.ReportStatus(Resources.WarningSkipLoadingOfBlockingData, StatusMessageType.Warning);
                }
                return;
            }

            var failedFiles = new List<string>();
            int loadedBlockings = 0;

            // Each id's storages are extracted to random names in the system temp folder; an
            // absent storage leaves its file name empty.
            foreach (ObjectId id in blockingIds)
            {
                string tetinFileName = "";
                string blockingFileName = "";
                string blockingAsfMeshFileName = "";
                string blockingMeshFileName = "";

                try
                {
                    string tempPath = Path.GetDirectoryName(part.Package.Path);
                    string dir = Path.GetTempPath();

                    //tetin file
                    string scmTetinName = BlockingHelper.GetTetinFileName(id.VersionIndex, id.Value, false /*isTemp*/);
                    var storage = part.GetStorage(scmTetinName);

                    if (storage != null)
                    {
                        tetinFileName = Path.Combine(dir, Path.GetRandomFileName());

                        // FileMode.CreateNew throws IOException if the random name already exists,
                        // rather than overwriting that file.
                        using (Stream source = new BufferedStream(storage.Open(FileMode.Open, FileAccess.Read)))
                        using (FileStream dest = new FileStream(tetinFileName, FileMode.CreateNew, FileAccess.Write))
                        {
                            source.CopyTo(dest);
                        }
                    }

                    //blocking file
                    string scmBlockingName = BlockingHelper.GetBlockingFileName(id.VersionIndex, id.Value, false /*isTemp*/);
                    storage = part.GetStorage(scmBlockingName);

                    if (storage != null)
                    {
                        blockingFileName = Path.Combine(dir, Path.GetRandomFileName());

                        using (Stream source = new BufferedStream(storage.Open(FileMode.Open, FileAccess.Read)))
                        using (FileStream dest = new FileStream(blockingFileName, FileMode.CreateNew, FileAccess.Write))
                        {
                            source.CopyTo(dest);
                        }

                        //asf ref mesh
                        if (IncubatorOptions.BlockingSaveResumeAsfMesh)
                        {
                            string scmAsfMeshName = BlockingHelper.GetAsfMeshFileName(id.VersionIndex, id.Value, false /*isTemp*/);
                            storage = part.GetStorage(scmAsfMeshName);

                            if (storage != null)
                            {
                                blockingAsfMeshFileName = Path.Combine(dir, Path.GetRandomFileName());

                                using (Stream source = new BufferedStream(storage.Open(FileMode.Open, FileAccess.Read)))
                                using (FileStream dest = new FileStream(blockingAsfMeshFileName, FileMode.CreateNew, FileAccess.Write))
                                {
                                    source.CopyTo(dest);
                                }
                            }
                        }
                    }

                    //blocking mesh
                    string scmBlockingMeshName = BlockingHelper.GetBlockingMeshFileName(id.VersionIndex, id.Value, false /*isTemp*/);
                    storage = part.GetStorage(scmBlockingMeshName);

                    if (storage != null)
                    {
                        blockingMeshFileName = Path.Combine(dir, Path.GetRandomFileName());

                        using (Stream source = new BufferedStream(storage.Open(FileMode.Open, FileAccess.Read)))
                        using (FileStream dest = new FileStream(blockingMeshFileName, FileMode.CreateNew, FileAccess.Write))
                        {
                            source.CopyTo(dest);
                        }
                    }

                    // A blocking is initialized only when both its blocking file and its tetin
                    // file were extracted; the mesh and ASF names may still be empty and are
                    // passed as they are.
                    if ( !String.IsNullOrEmpty(blockingFileName) &&
                         File.Exists(blockingFileName) &&
                         !String.IsNullOrEmpty(tetinFileName) &&
                         File.Exists(tetinFileName) )
                    {
                        // Reset for each blocking; only the branches below set it back to true.
                        reIntializeMeshing = false;

                        Document documentForBlocking = doc;
                        IModelingData modelingData = MelmedexSessionModelManager.Instance.GetDocModelingData(documentForBlocking);
                        OblaLio.ElroNia.ICyroTra modelManager = modelingData.DocumentModelManager;

                        // If this is opened from ADPL or RSM, and this document has loaded manager from the session, initialize the blocking on a new document
                        if ( showLoadedBlockingArcihveMessage && modelManager == null && InteractionWindow.ActiveWindow != null)
                        {
                            reIntializeMeshing = true;

                            documentForBlocking = InteractionWindow.ActiveWindow.Document as Document;
                            modelingData = MelmedexSessionModelManager.Instance.GetDocModelingData(documentForBlocking);
                            modelManager = modelingData.DocumentModelManager;

                            if ( modelManager != null )
                                MelmedexSessionModelManager.Instance.RemoveDocModelingData(doc);

                            if ( modelingData.DocumentMeshDataContainer != null )
                                modelingData.DocumentMeshDataContainer = null;
                        }

                        if ( showLoadedBlockingArcihveMessage && modelManager == null )
                        {
                            reIntializeMeshing = true;

                            OblaLio.ElroNia.ICyroTra newManager = MelmedexSessionModelManager.Instance.ModelManagerCore.CreateDocumentModelManager();
                            modelManager = newManager;
                            modelingData.DocumentModelManager = newManager;

                            MelmedexSessionModelManager.Instance.RemoveDocModelingData(doc);

                            if ( modelingData.DocumentMeshDataContainer != null )
                                modelingData.DocumentMeshDataContainer = null;
                        }

                        // If the modeling data has no block modeler, one is created over the model
                        // manager, so InitializeBlocking has one to work with.
                        if (modelingData.DocumentBlockModeler == null)
                        {
                            modelingData.DocumentBlockModeler = new OblaLio.BlockModeler.BlockModeler(modelManager);
                        }

                        // The finally deletes the temporary files right after this call, so
                        // initialization must have read them by the time it returns.
                        BlockingHelper.InitializeBlocking(documentForBlocking, id, tetinFileName, blockingFileName, blockingMeshFileName, blockingAsfMeshFileName, false /*isTempFile*/);

                        if (showLoadedBlockingArcihveMessage)
                        {
                            Session.Current.StatusQueue.ReportStatus(
                                Resources.WarningLoadingExternalBlockingData, StatusMessageType.Warning);
                        }

                        // Register the blocking part archiver
                        if (!BlockingArchiverRequested)
                        {
                            PackagePartArchiverManager.ArchiversRequested += delegate(PackagePartArchiverManager manager)
                                                                             {
                                                                                 return
                                                                                     new MelmedexBlockingsArchiver[]
                                                                                         { new MelmedexBlockingsArchiver(manager) };
                                                                             };
                            BlockingArchiverRequested = true;
                        }

                        // Counted only when initialization ran; the count decides whether the
                        // post-open step is scheduled.
                        ++loadedBlockings;
                    }

                }
                finally
                {
                    // An IOException from File.Delete is recorded in failedFiles instead of being
                    // thrown, so cleanup goes on with the remaining files; other exceptions from
                    // File.Delete propagate.
                    if (!String.IsNullOrEmpty(blockingFileName) && File.Exists(blockingFileName))
                    {
                        try
                        {
                            File.Delete(blockingFileName);
                        }
                        catch (IOException)
                        {
                            failedFiles.Add(blockingFileName);
                        }
                    }

                    if (!String.IsNullOrEmpty(blockingMeshFileName) && File.Exists(blockingMeshFileName))
                    {
                        try
                        {
                            File.Delete(blockingMeshFileName);
                        }
                        catch (IOException)
                        {
                            failedFiles.Add(blockingMeshFileName);
                        }
                    }

                    if (!String.IsNullOrEmpty(tetinFileName) && File.Exists(tetinFileName))
                    {
                        try
                        {
                            File.Delete(tetinFileName);
                        }
                        catch (IOException)
                        {
                            failedFiles.Add(tetinFileName);
                        }
                    }
                }
            }

            failedFiles.IsEmpty();

            // When at least one blocking was initialized, PostReadBlocking and the cached topology
            // update are deferred until the document completes, and they use the value of
            // reIntializeMeshing as it stands at that time.
            if (loadedBlockings > 0)
            {
                // post open clean up
                this.doc.WhenCompleted(delegate(IDocument a)
                {
                    BlockingHelper.PostReadBlocking(doc);
                    BlockingHelper.UpdateCachedBlockedTopos(doc, reIntializeMeshing, false);

                    AmiToolRibbonHelper.SetAmiMeshingTabVisible();
                });
            }
        }

        /// <summary>
        /// Register to save archive on save.
        /// </summary>
        public static void RequestRegister()
        {
            // Same once-only guard that Load uses, so calling this after a load, or more than
            // once, adds no second handler.
            if (!BlockingArchiverRequested)
            {
                PackagePartArchiverManager.ArchiversRequested += delegate(PackagePartArchiverManager manager)
                                                                 {
                                                                     return
                                                                         new MelmedexBlockingsArchiver[]
                                                                             { new MelmedexBlockingsArchiver(manager) };
                                                                 };
                BlockingArchiverRequested = true;
            }
        }

        /// <summary>
        /// Shared by RequestRegister and Load; while it is true, neither of them attaches another
        /// ArchiversRequested handler.
        /// </summary>
        public static bool BlockingArchiverRequested = false;
    }
}
