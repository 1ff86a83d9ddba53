/*
 * Manages the files behind a feature track: the initial document snapshot in a per-instance
 * temporary folder, the block and parameter chains written with DataContractSerializer, and the
 * block thumbnails written with BinaryFormatter. Saving walks the block chain from the manager's
 * start block (or start parameter) and writes persistence data, while loading rebuilds view
 * models, relinks them and hands them back to the manager. Loading the initial file takes one of
 * two routes depending on ApplicationHelper.Instance.IsDisco, and both use the shared temporary
 * folder that SetTemporaryDirectory creates and Dispose deletes. A nested static helper owns the
 * common temp root and removes stale feature-track folders in the background.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Scripting_Legacy;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script.ReplayData.V2;
using ReplayParameterData = OblaLio.ViewModels.Script.ReplayData.V2.ReplayParameterData;
using BinaryFormatter = System.Runtime.Serialization.Formatters.Binary.BinaryFormatter;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Melmedex.Tracking.Managers;

namespace Melmedex.HistoryTracking.Managers
{
    public class FeatureTrackFileManager : Disposable, IFeatureTrackFileManager
    {
        /// <summary>
        /// Source of the document, start blocks, block factory and loading flag that every
        /// operation here reads from.
        /// </summary>
        private readonly IOblaLioFeatureTrackManager _manager;
        /// <summary>
        /// Folder that receives initial-file copies and snapshots for this instance. It is null if
        /// GetTemporaryDirectory hit an existing folder name, and Dispose deletes it recursively.
        /// </summary>
        private  DirectoryInfo _initialFileTempDirectory;

        public FeatureTrackFileManager(IOblaLioFeatureTrackManager manager)
        {
            _manager = manager;
            SetTemporaryDirectory();
        }

        private IDocument Document => _manager.Document;

        /// <summary>
        /// Both accessors use "as", so they yield null when the manager's block is not the OblaLio
        /// view model type, and callers that dereference them then throw.
        /// </summary>
        private IOblaLioFeatureTrackBlockViewModel StartBlock => _manager.StartBlock as IOblaLioFeatureTrackBlockViewModel;
        private IOblaLioFeatureTrackBlockViewModel StartParameter => _manager.StartParameter as IOblaLioFeatureTrackBlockViewModel;

        /// <summary>
        /// Writes the incoming stream to the temp folder and returns the full path of the copy. In
        /// tester mode it returns an empty string and leaves the stream untouched.
        /// </summary>
        public string CopyInitialFile(Stream file, string name)
        {
            if (_manager.FromTester)
            {
                return string.Empty;
            }

            // With no name supplied, the current document's file name is reused, so
            // "C:\work\Bracket.scdoc" yields "<temp>\Bracket.scdoc". An existing copy with that
            // name is overwritten by Create.
            if (string.IsNullOrEmpty(name) && Document != null)
            {
                name = Path.GetFileName(DocManager.Instance.GetDocumentPath(Document));
            }

            var file2 = new FileInfo(Path.Combine(_initialFileTempDirectory.FullName, name));

            using (var fileStream = file2.Create())
            {
                file.CopyTo(fileStream);
            }

            // The caller's stream is closed here, so it cannot be read again after this call.
            file.Close();
            return file2.FullName;
        }

        /// <summary>
        /// Dispatches on the stored format version: 0 goes through the legacy migration, and 1 uses
        /// the persistence-data path with empty rename and id maps. Any other version returns false
        /// with null models. A null result from either reader means the stream could not be parsed
        /// and also gives false, while an empty list still returns true.
        /// </summary>
        public bool Deserialize(Stream stream, byte version, out List<IFeatureTrackUpdateable> models)
        {
            switch (version)
            {
                case 0:
                    models = DoDeserializeBlocksV0(stream);
                    break;
                case 1:
                    models = GetBlocksFromStream(stream, new Dictionary<string, string>(), new Dictionary<Guid, Guid>());
                    break;
                default:
                    models = null;
                    return false;
            }

            if (models == null)
            {
                return false;
            }

            foreach (var model in models)
            {
                var block = model as IOblaLioFeatureTrackBlockViewModel;
                if (block == null)
                {
                    ApplicationManager.Application.ReportStatus("Unable to load feature track blocks", StatusMessageType.Information, null);
                    continue;
                }

                // Each block's Loaded flag follows its state: true for any state other than
                // UndoState.Normal. Models that aren't block view models are reported and skipped.
                block.Loaded = block.State != UndoState.Normal;
            }

            ((models.FirstOrDefault() as IOblaLioFeatureTrackBlockViewModel))?.OnStateChange(signalNext: true);
            // The last block in Normal state is captured now, and the document is updated from it
            // only once the document signals completion, with a fresh tracker.
            var last = models.OfType<IOblaLioFeatureTrackBlockViewModel>().LastOrDefault(m => m.State == UndoState.Normal);
            Document.WhenCompleted(d =>
            {
                if (last != null)
                {
                    last.UpdateDocumentState(new ScriptObjectTracker<IEvaluation>());
                }
            });

            return true;
        }

        /// <summary>
        /// Loads a block chain and hands its head to the manager. It fails if parsing fails or the
        /// first model is not a block view model, for example an empty stream list.
        /// </summary>
        public bool DeserializeBlocks(Stream stream, byte version)
        {
            List<IFeatureTrackUpdateable> blocks;
            if (!Deserialize(stream, version, out blocks))
            {
                return false;
            }

            var block = blocks.FirstOrDefault() as IOblaLioFeatureTrackBlockViewModel;
            if (block == null)
            {
                return false;
            }

            block.Loaded = true;
            _manager.CompleteDeserialization(block, false);
            return true;
        }

        /// <summary>
        /// Reads version-0 parameter data, in which only ReplayParameterData entries wrapping
        /// numeric parameter blocks are used. A parse error returns false, and a list without
        /// parameter entries returns true with nothing changed.
        /// </summary>
        public bool DeserializeLegacyParameters(Stream stream)
        {
            List<IFeatureTrackBlockData> datas;
            try
            {
                datas = (List<IFeatureTrackBlockData>)new DataContractSerializer(typeof(List<IFeatureTrackBlockData>), ReplayTypeHelper.GetTypes(Session.Current.ScriptingContext.FeatureTrackViewModel.ScriptEnvironment.ApiVersion)).ReadObject(stream);
            }
            catch (Exception)
            {
                return false;
            }

            var replayParameterDatas = datas?.OfType<ReplayParameterData>();
            if (replayParameterDatas == null || !replayParameterDatas.Any())
            {
                return true;
            }
            
            // Insertion starts after the start parameter, and each new block becomes the anchor
            // for the next one, so parameters keep their stored order. Entries whose block cannot
            // be created are skipped without breaking the chain.
            var block = _manager.StartParameter as IOblaLioFeatureTrackBlockViewModel;
            foreach (var replayParameterData in replayParameterDatas)
            {
                var replay = replayParameterData.Block as IReplayNumericParameterBlock;
                if (replay != null)
                {
                    IFeatureTrackBlockViewBase viewModel;
                    IBlockBase  model;
                    if (_manager.Context.BlockFactory.TryCreateParameterBlock(replay.Script, replay.Name, null, out viewModel, out model))
                    {
                        var vm = viewModel as IOblaLioFeatureTrackBlockViewModel;
                        if (vm != null)
                        {
                            Commands.InsertBlockCommand.UndoThenExecuteCommand(vm, model, block,false, _manager,false);
                            block = vm;
                        }
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Version 0 uses the legacy parameter format. Later versions reuse Deserialize, after
        /// which every returned block is marked Loaded. On failure the list is null and the loop
        /// body doesn't run.
        /// </summary>
        public bool DeserializeParameters(Stream stream, byte version)
        {
            if (version == 0)
            {
                return DeserializeLegacyParameters(stream);
            }

            List<IFeatureTrackUpdateable> blocks;
            bool ret;
            ret = Deserialize(stream, version, out blocks);
            foreach (var block in blocks?.OfType<IFeatureTrackBlockViewModel>() ?? Enumerable.Empty<IFeatureTrackBlockViewModel>())
            {
                block.Loaded = true;
            }

            return ret;
        }

        /// <summary>
        /// Collects the input script objects of every updateable block reachable from the start
        /// block. The set removes duplicates shared between blocks. With onlySelected, unselected
        /// blocks add nothing.
        /// </summary>
        public ISet<IScriptObject> GetUsedScriptObjects(bool onlySelected = false)
        {
            var set = new HashSet<IScriptObject>();
            foreach (var block in StartBlock.GetForwardFlattened(false, false, true))
            {
                if (!(block is IFeatureTrackUpdateable updatedable))
                {
                    continue;
                }

                if (onlySelected && !block.Selected)
                {
                    continue;
                }

                foreach (var input in updatedable.Block.__InputScriptObjects)
                {
                    set.Add(input);
                }
            }
            return set;
        }
        /// <summary>
        /// Restores thumbnails saved by SaveImages, matching them to current blocks by view
        /// moniker. Stored images whose moniker is no longer in the chain are ignored.
        /// </summary>
        public bool LoadImages(Stream stream)
        {
            // ToDictionary throws if two blocks in the chain share a view moniker.
            var dictionary = StartBlock.GetForwardFlattened(includeSelf: false).Where(b => b is IFeatureTrackUpdateable).ToDictionary(b => ((IFeatureTrackUpdateable)b).ViewMoniker, b => b);
            // The binder passed here decides how types named in the image stream are resolved
            // during BinaryFormatter deserialization.
            var binaryFormatter = new BinaryFormatter { Binder = new FeatureTrackImagesDeserializationBinder() };
            // Anything other than the moniker-to-bytes dictionary written by SaveImages makes "as"
            // return null, and the method reports failure.
            var dictionary2 = binaryFormatter.Deserialize(stream) as Dictionary<IFeatureTrackBlockViewMoniker, byte[]>;
            if (dictionary2 == null)
            {
                return false;
            }

            foreach (var item in dictionary2)
            {
                if (!dictionary.TryGetValue(item.Key, out var viewBase))
                {
                    continue;
                }

                viewBase.Bitmap = new System.Windows.Media.Imaging.BitmapImage();
                viewBase.Bitmap.BeginInit();
                // The byte array is wrapped in a MemoryStream that the bitmap decodes between
                // BeginInit and EndInit.
                viewBase.Bitmap.StreamSource = new MemoryStream(item.Value);
                viewBase.Bitmap.EndInit();
            }

            return true;
        }

        /// <summary>
        /// The manager is refreshed whether or not loading succeeded, but the undo manager is bound
        /// to the active document only on success. An exception from DoLoadInitialFile skips both.
        /// </summary>
        public bool LoadInitialFile(string loadPath, object commandData, bool prompt)
        {
            var val = DoLoadInitialFile(loadPath, commandData, prompt);
            _manager.Refresh(false);

            if (val)
            {
                UndoManagerBase.Instance.SetFeatureTrackManager(_manager, InteractionWindow.ActiveWindow.Document);
            }

            return val;
        }

        /// <summary>
        /// Resolves the initial file path, then loads it either through the history-track context
        /// proxy (Disco) or through the scripting context's file manager. It throws
        /// ArgumentException when the file cannot be found.
        /// </summary>
        public bool DoLoadInitialFile(string loadPath, object commandData, bool prompt)
        {
            var originalPath = loadPath;
            // When the path doesn't exist and isn't a part-manager import, the search starts
            // beside the active document and then checks an "import_files" folder in each
            // ancestor. For example, with a document in C:\a\b and file x.stp, it tries
            // C:\a\b\x.stp, C:\a\import_files\x.stp and C:\import_files\x.stp, until the root's
            // null Parent makes the loop throw.
            if (!File.Exists(loadPath) && !FileName.DoesFileRequiresPartManagerImport(loadPath))
            {
                try
                {
                    var directory = new DirectoryInfo(Path.GetDirectoryName(DocManager.Instance.GetDocumentPath(InteractionWindow.ActiveWindow.Document)));
                    var file = Path.GetFileName(loadPath);
                    loadPath = Path.Combine(directory.FullName, file);
                    while (!File.Exists(loadPath))
                    {
                        directory = directory.Parent;
                        loadPath = Path.Combine(directory.FullName, "import_files", file);
                    }
                }
                catch
                {
                    // Any failure of the search, including reaching the root, is fatal unless the
                    // command data is import persistence data carrying settings. In that case
                    // loadPath keeps its last tried value.
                    if (!(commandData is ImportFilePersistenceData data) || data.Settings == null)
                    {
                        throw new ArgumentException("Unable to find file: " + originalPath);
                    }
                }
            }

            var importFilePersistenceData = commandData as ImportFilePersistenceData;
            if (importFilePersistenceData != null)
            {
                // Any error left from an earlier update is cleared before the new load.
                importFilePersistenceData.UpdateError = null;
            }

            if (ApplicationHelper.Instance.IsDisco)
            {
                // Everything that loading replaces is captured first: view projection, document
                // id, version lists, path and named selections by caption. ToDictionary throws if
                // two named selections share a caption.
                var proxy = ScriptAPIContextManager.HistoryTrackContextProxy;
                var m = InteractionWindow.ActiveWindow.ActiveView.Projection;
                var documentId = InteractionWindow.ActiveWindow.Document.Id;

                var ignoreWindowChange = Session.Current.ScriptingContext.FeatureTrackViewModel.IgnoreWindowChange;
                var versions = (InteractionWindow.ActiveWindow.Document as IReplayDocument)?.GetVersions();
                var revs = (InteractionWindow.ActiveWindow.Document as IReplayDocument)?.GetPrevVersions();
                var path = DocManager.Instance.GetDocumentPath(InteractionWindow.ActiveWindow.Document);
                // These static version lists are visible to the load only for its duration, and
                // the finally block resets them to null.
                OblaLio.Document.FTVersions = versions;
                OblaLio.Document.FTPrevVersions = revs;
                var selectionMap =
                    DocManager.Instance.GetContext(InteractionWindow.ActiveWindow.Document)
                        .WalkEvaluations<INamedSelection>()
                        .ToDictionary(s=>CaptionHelper.GetName(s,true), s => s.Moniker);
                try
                {
                    // Window-change handling is suppressed while the proxy swaps documents, and
                    // the finally block restores it even if loading throws.
                    Session.Current.ScriptingContext.FeatureTrackViewModel.IgnoreWindowChange = true;

                    // The existence check repeats here because the fallback search may have ended
                    // in the catch without finding the file.
                    if (!File.Exists(loadPath) && !FileName.DoesFileRequiresPartManagerImport(loadPath))
                    {
                        throw new ArgumentException("Unable to find file: " + originalPath);
                    }

                    // FileLoading stays set only for the proxy load and the path and id remapping,
                    // and it is reset when the using block ends.
                    using (new SetFlag(_manager.FileLoading, true))
                    {
                        proxy?.LoadInitial(loadPath, importFilePersistenceData);
                        if (!string.IsNullOrEmpty(path))
                        {
                            DocManager.Instance.SetDocumentPath(InteractionWindow.ActiveWindow.Document, path);
                        }

                        // Maps from the old document id to the id of the document now active after
                        // the load.
                        Session.Current.ScriptingContext.FeatureTrackViewModel.UpdateDocumentMaps(documentId, InteractionWindow.ActiveWindow.Document.Id);
                    }

                    (_manager.StartBlock as IStartBlockViewModel)?.OnLoad();
                    _manager.Document = InteractionWindow.ActiveWindow.Document;
                    Session.Current.ScriptingContext.FeatureTrackViewModel.IgnoreWindowChange = ignoreWindowChange;
                    InteractionWindow.ActiveWindow.ActiveView.Projection = m;
                    
                    // Named selections in the new document are matched by caption to the saved
                    // ones, and each match logs the old moniker as replaced by the new one so
                    // existing references can follow it.
                    foreach (var selection in DocManager.Instance
                        .GetContext(InteractionWindow.ActiveWindow.Document)
                        .WalkEvaluations<INamedSelection>())
                    {
                        if (selectionMap.TryGetValue(CaptionHelper.GetName(selection,true), out var moniker))
                        {
                            InteractionWindow.ActiveWindow.Document.LogReplacement(moniker, new List<IMoniker>{selection.Moniker});
                        }
                    }
                    return true;
                }
                finally
                {
                    OblaLio.Document.FTVersions = null;
                    OblaLio.Document.FTPrevVersions = null;
                    Session.Current.ScriptingContext.FeatureTrackViewModel.IgnoreWindowChange = ignoreWindowChange;
                }
            }
            else
            {
                // Outside Disco, loading is handed to the scripting context's file manager along
                // with this manager and its start block.
                return Session.Current.ScriptingContext.OblaLioFeatureTrackFileManager.LoadInitialFile(loadPath,
                    importFilePersistenceData, prompt, _manager, StartBlock);
            }
        }


        /// <summary>
        /// Prepares undo history after an initial file has loaded: it purges the feature-track undo
        /// manager, trims every non-document undoable up to its current mark, records a no-op
        /// command under the FileLoading flag, refreshes body displays, purges again and tells the
        /// manager the document is loaded.
        /// </summary>
        public static void RunAfterLoadInitialFile(IOblaLioFeatureTrackManager manager)
        {
            UndoManagerBase.Instance.FeatureTrackPurgeUndoManger(null);

            foreach (var undoable in UndoManagerBase.Instance.WalkDocumentsAndRelatedUndoables)
            {
                try
                {
                    // Document undoables are skipped, and failures on any other undoable are
                    // swallowed so one bad undoable doesn't stop the rest.
                    if (undoable is OblaLio.Document)
                    {
                        continue;
                    }
                    undoable.DeleteMarkAndOlder(undoable.CurrentUndoMark);

                    var mark = undoable.CurrentUndoMark as BasicUndoMark;
                    mark?.Clear();
                }
                catch (Exception)
                {
                    // ignore
                }
            }

            using (new SetFlag(manager.FileLoading, true))
            {
                // Runs a command whose only action is a TempUndoAction, so an undo step is
                // recorded while FileLoading is set.
                Session.Current.ExecuteCommand("Test",
                    () => UndoManagerBase.Instance.AddUndoAction(new TempUndoAction()));
            }
            GraphicsSceneContext.UpdateBodyDisplaysOnly(true);
            UndoManagerBase.Instance.FeatureTrackPurgeUndoManger(null);
            manager.OnInitDocLoaded();
        }

        /// <summary>
        /// Encodes each block's bitmap as JPEG and writes a moniker-to-bytes dictionary with
        /// BinaryFormatter, the format LoadImages reads back. Blocks without a bitmap, and those
        /// that aren't updateable, add no entry, and a repeated moniker keeps the last image.
        /// </summary>
        public bool SaveImages(Stream stream)
        {
            var dictionary = new Dictionary<IFeatureTrackBlockViewMoniker, byte[]>();
            foreach (var item in StartBlock.GetForwardFlattened(includeSelf: false))
            {
                if (item.Bitmap == null)
                {
                    continue;
                }

                var jpegBitmapEncoder = new System.Windows.Media.Imaging.JpegBitmapEncoder();
                jpegBitmapEncoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(item.Bitmap));
                using (var memoryStream = new MemoryStream())
                {
                    jpegBitmapEncoder.Save(memoryStream);
                    if (!(item is IFeatureTrackUpdateable featureTrackUpdateable))
                    {
                        continue;
                    }

                    dictionary[featureTrackUpdateable.ViewMoniker] = memoryStream.ToArray();
                }
            }

            var binaryFormatter = new BinaryFormatter();
            binaryFormatter.Serialize(stream, dictionary);
            return true;
        }

        /// <summary>
        /// Records how to recreate the initial document and stores that as the start block's
        /// script. It prefers the original imported file and otherwise writes a snapshot into the
        /// temp folder.
        /// </summary>
        public void SaveInitial()
        {
            FeatureTrackOpenCommandInitializer openCommandInitializer = null;
            // The imported file is reused only for a part with no undo steps yet, when its import
            // data names a file that exists or needs a part-manager import.
            if (InteractionWindow.ActiveWindow.RootContext.Object is IPart part && UndoManagerBase.Instance.UndoSteps.Count == 0)
            {
                if (Session.CommandDataManager.GetData(part) is ImportFilePersistenceData importFilePersistenceData && importFilePersistenceData.FileName != null && (File.Exists(importFilePersistenceData.FileName) || FileName.DoesFileRequiresPartManagerImport(importFilePersistenceData.FileName)))
                {
                    openCommandInitializer = new FeatureTrackOpenCommandInitializer(importFilePersistenceData.FileName, importFilePersistenceData);

                }
			}

            if (openCommandInitializer == null)
			{
                if (ApplicationHelper.Instance.IsDisco)
                {
                    var path = DocManager.Instance.GetDocumentPath(InteractionWindow.ActiveWindow.Document);
                    var activeRootPart = InteractionWindow.ActiveWindow?.GetActiveContext<IDesignContext>()
                        .RootPart;
                    // The script file name falls back from the document's saved file name, to the
                    // root part's caption plus ".dsco", to "Design" plus the runtime key. An
                    // ".scdoc" name is then switched to ".dsco", so "Bracket.scdoc" becomes
                    // "Bracket.dsco".
                    var documentNameForScript = "Design" + Document.RuntimeKey + ".dsco";
                    if (!string.IsNullOrEmpty(path))
                    {
                        documentNameForScript = Path.GetFileName(path);
                    }
                    else if (activeRootPart != null && !string.IsNullOrEmpty(CaptionHelper.GetName(activeRootPart,true)))
                    {
                        documentNameForScript = CaptionHelper.GetName(activeRootPart,true) + ".dsco";
                    }
                    if (Path.GetExtension(documentNameForScript).Equals(".scdoc", StringComparison.InvariantCultureIgnoreCase))
                    {
                        documentNameForScript = Path.GetFileNameWithoutExtension(documentNameForScript) + ".dsco";
                    }
                    string fileName = System.IO.Path.Combine(_initialFileTempDirectory.FullName, documentNameForScript);
                    ScriptAPIContextManager.HistoryTrackContextProxy?.SaveInitial(fileName);
                    openCommandInitializer = new FeatureTrackOpenCommandInitializer(fileName);
                    // The document's path is set back to the value read before the save, or
                    // removed if it had none.
                    if (string.IsNullOrEmpty(path))
                    {
                        DocManager.Instance.RemoveDocumentPath(InteractionWindow.ActiveWindow.Document);
                    }
                    else
                    {
                        DocManager.Instance.SetDocumentPath(InteractionWindow.ActiveWindow.Document, path);
                    }
                }
                else
                {
                    var extension = FileName.GetNativeFileExtension();
                    var fileName = System.IO.Path.Combine(_initialFileTempDirectory.FullName, Document.RuntimeKey + extension);
                    // Non-Disco saves a native snapshot named after the runtime key, then checks
                    // that the file exists before logging it.
                    ApplicationManager.Application.SaveDocumentAsSnapshotFromAPI(Document, fileName);
                    var file = new FileInfo(fileName);
                    if (!file.Exists)
                    {
                        ApplicationManager.Application.ReportStatus("Unable to save feature track initial file, feature tracking may not function properly", StatusMessageType.Information, null);
                        // If the snapshot is missing, the start block keeps its previous script
                        // and options.
                        return;
                    }
                    Session.Current.ScriptingContext.LogFeatureTrackFile(file.FullName);
                    openCommandInitializer = new FeatureTrackOpenCommandInitializer(fileName);
                }

            }

            // The generated open-command script becomes the start block's script, and the run is
            // marked complete with empty undo steps.
            Session.Current.ScriptingContext.ScriptRecordManager.GenerateScript(openCommandInitializer);
            StartBlock.Block.__TrySetScript(openCommandInitializer.Script, true, true, _manager.Context);
            StartBlock.ShowOptions = true;
            StartBlock.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), false);
        }

        /// <summary>
        /// Walks the flattened chain from startBlock and writes each chosen block's persistence
        /// data. The walk stops at the first next block that is not an OblaLio block view model.
        /// </summary>
        public bool Serialize(Stream stream, IOblaLioFeatureTrackBlockViewModel startBlock, bool onlySelected = false, bool includeStart = true)
        {
            var list = new List<IFeatureTrackPersistenceData>();
            for (IFeatureTrackBlockViewModel featureTrackBlockViewModel = startBlock; featureTrackBlockViewModel != null; featureTrackBlockViewModel = featureTrackBlockViewModel.GetNextBlockFlattened() as IOblaLioFeatureTrackBlockViewModel)
            {
                // With onlySelected, only selected blocks are written and includeStart has no
                // effect. Otherwise every block is written, except start blocks when includeStart
                // is false.
                if (onlySelected && featureTrackBlockViewModel.Selected || !onlySelected && (includeStart || !(featureTrackBlockViewModel is IStartBlockViewModel)))
                {
                    // Every block written must be IFeatureTrackUpdateable, or this cast throws.
                    IFeatureTrackPersistenceData featureTrackPersistenceData = ((IFeatureTrackUpdateable)featureTrackBlockViewModel).CreatePersistenceDataData();
                    list.Add(featureTrackPersistenceData);
                }
            }
            // Known types come from the current script API version, so the reader must resolve the
            // same types to read the stream back.
            var serializer = new DataContractSerializer(typeof(List<IFeatureTrackBlockData>), ReplayTypeHelper.GetTypes(Session.Current.ScriptingContext.FeatureTrackViewModel.ScriptEnvironment.ApiVersion));
            serializer.WriteObject(stream, list);
            return true;
        }
        public bool SerializeBlocks(Stream stream, bool onlySelected = false, bool includeStart = true)
        {
            return Serialize(stream, StartBlock, onlySelected, includeStart);
        }
        public bool SerializeParameters(Stream stream)
        {
            return Serialize(stream, StartParameter);
        }

        /// <summary>
        /// Gives this instance a new uniquely named folder under the shared temp root, or null if
        /// that name already existed.
        /// </summary>
        public void SetTemporaryDirectory()
        {
            _initialFileTempDirectory = InitialFileManager.GetTemporaryDirectory();

            _initialFileTempDirectory?.Exists.ToString();
        }

        /// <summary>
        /// Deletes the temp folder and everything in it. An IOException, such as a file still in
        /// use, is ignored so disposal finishes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    _initialFileTempDirectory?.Delete(true);
                }
                catch (IOException)
                {
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Migrates version-0 data. Legacy entries are converted through the scripting context,
        /// each is recreated as a script block, and the blocks are linked by id into a chain that
        /// follows the start block. The list begins with the start block itself, while null means a
        /// parse failure and an empty list means no data.
        /// </summary>
        private List<IFeatureTrackUpdateable> DoDeserializeBlocksV0(Stream stream)
        {
            List<IFeatureTrackBlockData> datas;
            try
            {
                datas = (List<IFeatureTrackBlockData>)new DataContractSerializer(typeof(List<IFeatureTrackBlockData>), ReplayTypeHelper.GetTypes(Session.Current.ScriptingContext.FeatureTrackViewModel.ScriptEnvironment.ApiVersion)).ReadObject(stream);
            }
            catch (Exception)
            {
                return null;
            }

            if (datas == null || !datas.Any())
            {
                return datas == null? null : new List<IFeatureTrackUpdateable>();
            }

            var block = _manager.StartBlock as IOblaLioFeatureTrackBlockViewModel;
            var models = new List<IFeatureTrackUpdateable>{block};
            var blocks = new List<object>();
            foreach (var data in datas)
            {
                AddBlock(data, blocks);
            }

            foreach (var rawData in blocks)
            {
                var data = rawData as LegacyReplayBlockData;
                var script = data.Block.Script;
                IOblaLioFeatureTrackBlockViewModel blockModel;
                IFeatureTrackBlockViewBase viewBase;
                IBlockBase model;
                // A block that cannot be created or isn't an OblaLio view model is reported and
                // skipped, and the next block links to the last good one.
                if (!_manager.Context.BlockFactory.TryCreateScriptBlock(script, data.Description, out viewBase,  out model))
                {
                    ApplicationManager.Application.ReportStatus("Error migrating feature track block.  Feature Tracks may not replay correctly", StatusMessageType.Information, null);
                    continue;
                }

                blockModel = viewBase as IOblaLioFeatureTrackBlockViewModel;
                if (blockModel == null)
                {
                    ApplicationManager.Application.ReportStatus("Error migrating feature track block.  Feature Tracks may not replay correctly", StatusMessageType.Information, null);
                    continue;
                }

                if (viewBase is IFeatureTrackBlockViewModel vm)
                {
                    vm.Title = data.Description;
                    vm.ImageKey = data.ImageKey;
                    blockModel.State = data.State;
                }
                models.Add(viewBase as IFeatureTrackUpdateable);

                // Next and previous ids are set on both sides so the chain can be walked in either
                // direction.
                block.NextBlockId = blockModel.ViewMoniker;
                blockModel.PreviousBlockId = block.ViewMoniker;
                block = blockModel;
            }

            return models;
        }

        /// <summary>
        /// The scripting context decides which legacy entries become objects in blocks, and the
        /// loop above reads them as LegacyReplayBlockData.
        /// </summary>
        private void AddBlock(IFeatureTrackBlockData data, List<object> blocks)
        {
            Session.Current.ScriptingContext.AddLegacyBlock(data, blocks);
        }

        /// <summary>
        /// Undo action with no effect that returns itself as its redo. It gives
        /// RunAfterLoadInitialFile an undo step to record.
        /// </summary>
        private class TempUndoAction : IUndoAction
        {
            public IUndoAction GetRedoAction()
            {
                return this;
            }

            public void Apply()
            {
            }
        }

        /// <summary>
        /// Read-only holder for one legacy block's script, caption, image key, import data and undo
        /// state during migration.
        /// </summary>
        public class LegacyReplayBlockData
        {
            public LegacyReplayBlockData(IReplayBlockBase_Legacy block, string description, string imageKey, ImportFilePersistenceData importData, UndoState state)
            {
                Block = block;
                Description = description;
                ImageKey = imageKey;
                ImportData = importData;
                State = state;
            }

            public IReplayBlockBase_Legacy Block { get; }
            public string Description { get; }
            public string ImageKey { get; }
            public ImportFilePersistenceData ImportData { get; }
            public UndoState State { get; }
        }

        /// <summary>
        /// Reads persistence data with the current API version's known types and rebuilds view
        /// models, applying the caller's renames and guid map. It returns null on a parse error and
        /// an empty list for empty data.
        /// </summary>
        public List<IFeatureTrackUpdateable> GetBlocksFromStream(Stream stream, Dictionary<string, string> renames, Dictionary<Guid, Guid> guidMap)
        {
            List<IFeatureTrackPersistenceData> blockData;
            try
            {
                blockData = (List<IFeatureTrackPersistenceData>)new DataContractSerializer(typeof(List<IFeatureTrackPersistenceData>), ReplayTypeHelper.GetTypes(Session.Current.ScriptingContext.FeatureTrackViewModel.ScriptEnvironment.ApiVersion)).ReadObject(stream);
            }
            catch (Exception)
            {
                return null;
            }

            if (blockData == null || !blockData.Any())
            {
                return blockData == null? null : new List<IFeatureTrackUpdateable>();
            }

            return GetBlocksFromData(blockData, renames, guidMap);
        }

        /// <summary>
        /// Runs three passes over all blocks. StartDeserialize fills the old-to-new moniker map,
        /// UpdateId rewrites references using the completed map, and FinishDeserialize builds the
        /// models. A block that refers to a later block needs that block's entry in the map first,
        /// so the passes can't be merged.
        /// </summary>
        private List<IFeatureTrackUpdateable> GetBlocksFromData(List<IFeatureTrackPersistenceData> blockData, Dictionary<string, string> renames, Dictionary<Guid, Guid> guidMap)
        {
            if (blockData == null || !blockData.Any())
            {
                return blockData == null ? null : new List<IFeatureTrackUpdateable>();
            }

            var map = new Dictionary<IFeatureTrackScriptMoniker, IFeatureTrackScriptMoniker>();
            var models = new List<IFeatureTrackUpdateable>();
            foreach (var data in blockData)
            {
                data.StartDeserialize(_manager, renames, map, guidMap);
            }
            foreach (var blockDatum in blockData)
            {
                blockDatum.UpdateId(map);
            }
            foreach (var blockDatum in blockData)
            {
                models.Add(blockDatum.FinishDeserialize());
            }
            return models;
        }

        /// <summary>
        /// Process-wide owner of the "OblaLio" folder under the system temp path and the
        /// per-instance feature-track folders inside it.
        /// </summary>
        private static class InitialFileManager
        {
            private static DirectoryInfo _baseDirectory;

            private static readonly object ClassLock = new object();

            /// <summary>
            /// The root is created once under the lock, so concurrent first calls share one
            /// DirectoryInfo, and Refresh updates its cached Exists.
            /// </summary>
            private static DirectoryInfo BaseDirectory
            {
                get
                {
                    lock (ClassLock)
                    {
                        if (_baseDirectory == null)
                        {
                            _baseDirectory =
                                new DirectoryInfo(Path.Combine(Path.GetTempPath(), "OblaLio"));
                            if (!_baseDirectory.Exists)
                            {
                                _baseDirectory.Create();
                                _baseDirectory.Refresh();
                            }
                        }

                        return _baseDirectory;
                    }
                }
            }

            public static DirectoryInfo GetTemporaryDirectory()
            {
                // GetRandomFileName without its extension gives an eight-character name, so
                // folders look like "FeatureTrack_abcd1234". A name clash returns null rather than
                // sharing a folder.
                var directory =
                    new DirectoryInfo(Path.Combine(BaseDirectory.FullName,
                        "FeatureTrack_" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName())));

                if (directory.Exists)
                {
                    return null;
                }

                directory.Create();
                directory.Refresh();
                // The first folder created in the process starts the cleanup of old folders.
                DoClean();

                return directory;
            }

            private static bool _clearerStarted = false;

            /// <summary>
            /// Starts at most one background thread per process, which deletes subfolders of the
            /// root created more than three days ago. Whole days are compared, so a folder 4 days
            /// old is removed while one 3 days and 20 hours old stays.
            /// </summary>
            private static void DoClean()
            {
                if (_clearerStarted)
                {
                    return;
                }
                _clearerStarted = true;

                new Thread(() =>
                {
                    Thread.CurrentThread.IsBackground = true;

                    if (!BaseDirectory.Exists)
                    {
                        return;
                    }

                    var dirs = BaseDirectory.GetDirectories();
                    foreach (var dir in dirs)
                    {
                        if ((DateTime.Now - dir.CreationTime).Days <= 3)
                        {
                            continue;
                        }
                        dir.Delete(true);
                    }
                }).Start();
            }
        }
    }
}
