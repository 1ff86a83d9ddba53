namespace OblaLio.Scripting.Managers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Threading;
    using System.Windows.Media.Imaging;

    using RalvoLio.ViewModels;
    using RalvoLio.ViewModels.Script;

    using OblaLio;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Journal;
    using OblaLio.Replay.V1;
    using OblaLio.Scripting.Replay.Commands;
    using OblaLio.Scripting_Legacy;
    using OblaLio.UserInterface;
    using OblaLio.ViewModels;
    using OblaLio.ViewModels.Script;
    using OblaLio.ViewModels.Script.ReplayData.V2;

    using ReplayTypeHelper = OblaLio.Replay.V1.ReplayTypeHelper;
    using ReplayTypeHelperV2 = OblaLio.ViewModels.Script.ReplayData.V2.ReplayTypeHelper;
    using InsertBlockCommand = OblaLio.Scripting.Replay.Commands.InsertBlockCommand;
    using ReplayGroupData = OblaLio.Replay.V1.ReplayGroupData;
    using ReplayParameterData = OblaLio.Replay.V1.ReplayParameterData;
    using ReplayStartData = OblaLio.Replay.V1.ReplayStartData;

    /// <summary>
    /// Manager the serialization of feature track data
    /// </summary>
    public class FeatureTrackFileManager : Disposable, IFeatureTrackFileManager
    {
        /// <summary>
        /// The <see cref="IFeatureTrackBlockManager"/> referenced by this instance.
        /// </summary>
        private readonly IOblaLioFeatureTrackManger _manager;

        /// <summary>
        /// The <see cref="DirectoryInfo"/> that contains all of the initial file copies
        /// </summary>
        private DirectoryInfo _initialFileTempDirectory;

        /// <summary>
        /// Initializes a new instance of the <see cref="OblaLio.Scripting.Managers.FeatureTrackFileManager"/> class.
        /// </summary>
        /// <param name="manager">
        /// The manager.
        /// </param>
        public FeatureTrackFileManager(IOblaLioFeatureTrackManger manager)
        {
            this._manager = manager;
            this.SetTemporaryDirectory();
        }

        /// <summary>
        /// Gets the document.
        /// </summary>
        private IDocument Document => this._manager.Document;

        /// <summary>
        /// Gets the script root block.
        /// </summary>
        private IOblaLioFeatureTrackBlockViewModel StartBlock => this._manager.StartBlock as IOblaLioFeatureTrackBlockViewModel;

        /// <summary>
        /// Gets the parameter root block.
        /// </summary>
        private IOblaLioFeatureTrackBlockViewModel StartParameter => this._manager.StartParameter as IOblaLioFeatureTrackBlockViewModel;

        /// <summary>
        /// Copies the initial file to the temporary directory
        /// </summary>
        /// <param name="file">
        /// The file.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <returns>
        /// The assigned file name.
        /// </returns>
        public string CopyInitialFile(Stream file, string name)
        {
            if (this._manager.FromTester)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(name) && this.Document != null)
            {
                name = this.Document.RuntimeKey.ToString();
            }

            FileInfo temp = new FileInfo(Path.Combine(this._initialFileTempDirectory.FullName, name + ".scdoc"));
            using (FileStream output = temp.Create())
            {
                file.CopyTo(output);
            }

            file.Close();

            return temp.FullName;
        }

        /// <summary>
        /// Deserializes all of the blocks
        /// </summary>
        /// <param name="stream">
        /// The stream.
        /// </param>
        /// <param name="version">
        /// The version.
        /// </param>
        /// <param name="models">
        /// The deserialized blocks.
        /// </param>
        /// <returns>
        /// Whether the blocks were deserialized
        /// </returns>
        public bool Deserialize(Stream stream, byte version, out List<IFeatureTrackUpdateable> models)
        {
            switch (version)
            {
                case 0:
                    models = this.DoDeserializeBlocksV0(stream);
                    break;
                case 1:
                    models = this.DoDeserializeBlocksV1(stream);
                    break;
                default:
                    models = null;
                    return false;
            }

            if (models == null)
            {
                return false;
            }

            // set 'loaded' status for all blocks that are not in the normal state
            foreach (var owner in models)
            {
                if (!(owner is IOblaLioFeatureTrackBlockViewModel block))
                {
                    OblaLio.ApplicationManager.Application.ReportStatus("Unable to load feature track blocks", StatusMessageType.Information, null);
                }
                else
                {
                    block.Loaded = block.State != UndoState.Normal;
                }
            }

            (models.FirstOrDefault() as IOblaLioFeatureTrackBlockViewModel)?.OnStateChange(true);

            var last = models.OfType<IOblaLioFeatureTrackBlockViewModel>()
                             .LastOrDefault(m => m.State == UndoState.Normal);
            last?.UpdateDocumentState(new ScriptObjectTracker<IEvaluation>(null));

            return true;
        }

        /// <summary>
        /// Reconstructs the blocks from a stream
        /// </summary>
        /// <param name="stream">
        /// The stream.
        /// </param>
        /// <param name="version">
        /// The version of data.
        /// </param>
        /// <returns>
        /// The blocks have been reconstructed
        /// </returns>
        public bool DeserializeBlocks(Stream stream, byte version)
        {
            if (!this.Deserialize(stream, version, out var models))
            {
                return false;
            }

            if (!(models.FirstOrDefault() is IOblaLioFeatureTrackBlockViewModel block))
            {
                return false;
            }

            block.Loaded = true;
            this._manager.CompleteDeserialization(block, false);
            return true;
        }

        /// <summary>
        /// Reads parameter block data from a stream
        /// </summary>
        /// <param name="stream">
        /// The stream.
        /// </param>
        /// <returns>
        /// Whether the parameter block data could be read.
        /// </returns>
        public bool DeserializeLegacyParameters(Stream stream)
        {
            IEnumerable<ReplayParameterData> parameterData;
            try
            {
                var dataContractSerializer =
                    new DataContractSerializer(
                        typeof(List<IFeatureTrackBlockData>),
                        ReplayTypeHelper.GetTypes(FeatureTrackEditorViewModel.Instance.ScriptEnvironment.ApiVersion));
                var data = dataContractSerializer.ReadObject(stream) as List<IFeatureTrackBlockData>;
                parameterData = data?.OfType<ReplayParameterData>();
            }
            catch (Exception)
            {
                return false;
            }

            if (parameterData == null || !parameterData.Any())
            {
                return true;
            }

            IOblaLioFeatureTrackBlockViewModel previous = this._manager.StartParameter as IOblaLioFeatureTrackBlockViewModel;

            foreach (ReplayParameterData parameter in parameterData)
            {
                if (!(parameter.Block is IReplayNumericParameterBlock oldModel))
                {
                    continue;
                }

                // try to create a new block of the correct type
                var block = ((IReplayBlockBase_Legacy)oldModel).Script;
                if (!this._manager.Context.BlockFactory.TryCreateParameterBlock(block, oldModel.Name, out IFeatureTrackBlockViewBase node, out IBlockBase model))
                {
                    continue;
                }

                if (!(node is IOblaLioFeatureTrackBlockViewModel viewModel))
                {
                    continue;
                }

                // insert the block
                InsertBlockCommand.UndoThenExecuteCommand(viewModel, model, previous, false, this._manager, false);

                // set current to previous
                previous = viewModel;
            }

            return true;
        }

        /// <summary>
        /// Reconstructs the blocks from a stream
        /// </summary>
        /// <param name="stream">
        /// The stream.
        /// </param>
        /// <param name="version">
        /// The version of data.
        /// </param>
        /// <returns>
        /// The blocks have been reconstructed
        /// </returns>
        public bool DeserializeParameters(Stream stream, byte version)
        {
            if (version == 0)
            {
                return this.DeserializeLegacyParameters(stream);
            }

            var result = this.Deserialize(stream, version, out var models);
            foreach (var parameter in models?.OfType<IFeatureTrackBlockViewModel>() ?? Enumerable.Empty<IFeatureTrackBlockViewModel>())
            {
                parameter.Loaded = true;
            }

            return result;
        }

        /// <summary>
        /// Gets all of the blocks that are used in the script.
        /// </summary>
        /// <returns>
        /// The <see cref="ISet{T}"/>.
        /// </returns>
        public ISet<IScriptObject> GetUsedScriptObjects()
        {
            var models = new HashSet<IScriptObject>();

            var blocks = this.StartBlock.GetForwardFlattened(false, false, true);
            foreach (var node in blocks.OfType<IFeatureTrackUpdateable>())
            {
                foreach (var obj in node.Block.InputScriptObjects)
                {
                    models.Add(obj);
                }
            }

            return models;
        }

        /// <summary>
        /// Reads block previews from a stream
        /// </summary>
        /// <param name="stream">
        /// The stream.
        /// </param>
        /// <returns>
        /// The blocks have imagery
        /// </returns>
        public bool LoadImages(Stream stream)
        {
            var blockFromMoniker = this.StartBlock.GetForwardFlattened(false, false).Where(b => b is IFeatureTrackUpdateable).ToDictionary(b => ((IFeatureTrackUpdateable)b).ViewMoniker, b => b);

            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new Melmedex.HistoryTracking.Managers.FeatureTrackImagesDeserializationBinder();
            if (!(formatter.Deserialize(stream) is Dictionary<IFeatureTrackBlockViewMoniker, byte[]> previews))
            {
                return false;
            }

            foreach (var item in previews)
            {
                if (blockFromMoniker.TryGetValue(item.Key, out var block))
                {
                    block.Bitmap = new BitmapImage();
                    block.Bitmap.BeginInit();
                    block.Bitmap.StreamSource = new MemoryStream(item.Value);
                    block.Bitmap.EndInit();
                }
            }

            return true;
        }

        /// <summary>
        /// Loads the initial file
        /// </summary>
        /// <param name="prompt">
        /// Whether or not to prompt to keep changes to the currently open file
        /// </param>
        public void LoadInitialFile(bool prompt = true, bool updateParameters = true)
        {
            var importData = (this.StartBlock as FeatureTrackStartBlockViewModel)?.ImportData;
            if (importData != null)
            {
                importData.UpdateError = null;
                importData.UpdateParameters = updateParameters;
            }

            var originalProjection = InteractionWindow.ActiveWindow.ActiveView.Projection;
            var previousIgnoreChange = FeatureTrackEditorViewModel.Instance.IgnoreWindowChange;
            FeatureTrackEditorViewModel.Instance.IgnoreWindowChange = true;

            using (new SetFlag(this._manager.FileLoading))
            {
                try
                {
                    FeatureTrackEditorViewModel.Instance.SetEnvironmentOverride();

                    // deserialize undo's break the back reference if it's part of a model
                    // the easiest thing to do is to clear all state for the history
                    // then they will be re-initialized when they are 'dirty'
                    foreach (IFeatureTrackBlockViewModel node in (this.StartBlock).GetForwardFlattened(false, false))
                    {
                        var undoState = (node as IFeatureTrackUpdateable)?.GetUndoState();
                        if (undoState == null)
                        {
                            continue;
                        }

                        undoState.ClearModelState(true);
                    }

                    Session.Current.ExecuteCommand(new ShowSectionCommand(InteractionWindow.ActiveWindow, SectionMode.Solid));

                    // get block file name before starting command so we know (and replay expects) if this is an assembly
                    var fileName = (this.StartBlock.Block as IStartBlock)?.BlockFileName;

                    Session.Current.StartCommand("Load Initial File", false, false, false);

                    using (Session.Current.SuspendGraphics())
                    {
                        var window = InteractionWindow.ActiveWindow;
                        var oldDoc = window.Document as Document;

                        // if the active document is modified prompt save and close it
                        if (prompt && oldDoc.IsModified)
                        {
                            var node = this.StartBlock?.GetForwardFlattened(true, false).FirstOrDefault(b => b.Loaded);
                            {
                                if (node != null)
                                {
                                    MainForm.Instance.SaveHandler(new List<IDocument> { oldDoc }, null);
                                }
                            }
                        }

                        // save original document's id and evaluations
                        var docId = oldDoc.Id;
                        foreach (var part in new List<Part>(DocManager.Instance.EvalContexts.FirstOrDefault(e => e.Document == oldDoc).WalkEvaluations<Part>()))
                        {
                            Commands.DeleteHelper.DeleteObjects(part.GetChildren<IEvaluation>());
                        }

                        // close document before importing to stop duplicates and make sure edits to that file are loaded
                        // don't delete any entries from DocManager here, because we need to use that window to move the MainDocument for graphics window
                        // when we remove the previous one later

                        // if it isn't an oblalio file don't want to close it since we've just modified it, so would prompt to save changes
                        var sc = FileName.IsOblaLioFile(fileName, true);
                        if (sc)
                        {
                            var suppress = JournalManager.Instance.SuppressWindowCloseJournaling;
                            try
                            {
                                JournalManager.Instance.SuppressWindowCloseJournaling = true;
                                CloseWindowCommand command =
                                    new CloseWindowCommand(window, false, false);
                                Session.Current.ExecuteCommand(command);
                            }
                            catch
                            {
                            }
                            finally
                            {
                                JournalManager.Instance.SuppressWindowCloseJournaling = suppress;
                            }
                        }

                        IInteractionWindow replayWindow = null;
                        IPart newPart;
                        if (!sc)
                        {
                            // SCM-644, open document command does not return the correct object (some reason it changes after?)
                            // get window info from window that opens file, so we correctly close window afterwards
                            OpenDocumentCommand command = new OpenDocumentCommand(ListHelper.List(fileName), importData, null);
                            Session.Current.ExecuteCommand(command);
                            replayWindow = InteractionWindow.ActiveWindow;
                            newPart = replayWindow.GetActiveContext<IDesignContext>().RootPart;
                        }
                        else
                        {
                            newPart = FileHelper.LoadPart(replayWindow, fileName, true, false, importData, null);
                        }

                        Session.Current.CompleteDocumentTreeInBackground(newPart.Context.Document);

                        // complete the part before checking replayId map, see #190017
                        PartHelper.CompletePart(newPart, true);

                        var def = newPart.Definition as PartDef;
                        var newDoc = def.Document as Document;

                        // advance the replay id map state of the original document
                        var map = ReplayIdMap.Instance(oldDoc);
                        if (map != null)
                        {
                            ++map.UpdateState;
                        }

                        // close window
                        if (!sc)
                        {
                            CloseWindowCommand command = new CloseWindowCommand(window, false, false);
                            Session.Current.ExecuteCommand(command);
                        }

                        // map evaluations to the original document definitions
                        // create context for where this replay document corresponds to our original document
                        IEvalContext context = ((IReplayDocument)oldDoc)?.ReAssignContents(newDoc, () =>
                        {
                            if (replayWindow != null)
                            {
                                (DocManager.Instance.GetContext(newDoc) as IReplayEvalContext)?.SetDocument(oldDoc);

                                // after executing the next command this window will close and we need it for the next go round
                                MainForm.Instance.CloseWindow(replayWindow);
                            }

                            // redo using close window closes the window, and removes the document, so document time-stamp no longer available to set
                            DocManager.Instance.RemoveDocument(newDoc);
                        });

                        // clear caches to free up memory after load
                        Presentation.ClearCache();

                        // recreate the feature track graphics window
                        using (new GraphicsWindow.WindowCreationUndoBlock())
                        {
                            DesignWindow feature;
                            using (new Document.TraversalLock())
                            {
                                IPart newPart2 = context.GetEvaluation(def) as IPart;
                                feature = MainForm.Instance.CreateDesignWindow(new CreateDesignWindowInfo(newPart2), false);
                            }

                            using (new Document.TraversalLock())
                            {
                                // zoom extents when we create the window
                                feature.ZoomExtents(false, false, false);

                                // keep the zoom extents unless legacy behavior is requested
                                if (!LegacyBehavior.IsLegacy(1.149))
                                {
                                    feature.KeepZoomExtents(true);
                                }
                            }
                        }

                        // signal the start block that data has been loaded
                        (this._manager.StartBlock as IStartBlockViewModel)?.OnLoad();

                        Session.Current.EndCommand(false, false);

                        // remove undo to the load
                        // we don't actually want to be able to undo loading the doc
                        // one would expect to just undo whatever change caused the reload
                        UndoManagerBase.Instance.Purge();

                        FeatureTrackEditorViewModel.Instance.UpdateDocumentMaps(docId, oldDoc.Id);
                    }

                    // reset all state after pulling in new document, in case there's something left open
                    Session.Current.ScriptingContext.FeatureTrackEnvironment.Document.Manager.ClearEvalFeatureMap();
                }
                catch (Exception ex)
                {
                    OblaLio.ApplicationManager.Application.ReportStatus("Unable to load feature track initial file: " + ex.Message, StatusMessageType.Information, null);
                    Session.Current.EndCommand(false, false);
                    UndoManagerBase.Instance.Purge();
                }
                finally
                {
                    FeatureTrackEditorViewModel.Instance.RemoveEnvironmentOverride();
                    FeatureTrackEditorViewModel.Instance.IgnoreWindowChange = previousIgnoreChange;

                    InteractionWindow.ActiveWindow.ActiveView.Projection = originalProjection;
                }
            }

            this._manager.Refresh(false);
        }

        /// <summary>
        /// Write preview images out to a stream
        /// </summary>
        /// <param name="stream">
        /// The stream.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool SaveImages(Stream stream)
        {
            var models = new Dictionary<IFeatureTrackBlockViewMoniker, byte[]>();

            var blocks = this.StartBlock.GetForwardFlattened(false, false);
            foreach (var node in blocks)
            {
                if (node.Bitmap == null)
                {
                    continue;
                }

                JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(node.Bitmap));

                using (MemoryStream ms = new MemoryStream())
                {
                    encoder.Save(ms);
                    if (!(node as IFeatureTrackUpdateable is IFeatureTrackUpdateable update))
                    {
                        continue;
                    }

                    models[update.ViewMoniker] = ms.ToArray();
                }
            }

            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, models);

            return true;
        }

        /// <summary>
        /// Saves the model the first time it is loaded
        /// </summary>
        /// <remarks>
        /// This can make it so you can place blocks and remain in read-only mode
        /// And then risk loading the doc at this current state if it's been changed externally
        /// </remarks>
        public void SaveInitial()
        {
            if (!(((IFeatureTrackBlockViewBase)this.StartBlock).Block is IStartBlock startBlock))
            {
                return;
            }

            var snapshot = Path.Combine(this._initialFileTempDirectory.FullName, this.Document.RuntimeKey + ".scdoc");
            OblaLio.ApplicationManager.Application.SaveDocumentAsSnapshotFromAPI(this.Document, snapshot);
            if (!new FileInfo(snapshot).Exists)
            {
                OblaLio.ApplicationManager.Application.ReportStatus("Unable to save feature track initial file, feature tracking may not function properly", StatusMessageType.Information, null);
            }
            else
            {
                startBlock.Initialize(snapshot, this._manager.Context);
            }
        }

        /// <summary>
        /// Serializes all of the blocks
        /// </summary>
        /// <param name="stream">
        /// The stream.
        /// </param>
        /// <param name="startBlock">
        /// The start Block.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/> indicating success.
        /// </returns>
        public bool Serialize(Stream stream, IOblaLioFeatureTrackBlockViewModel startBlock)
        {
            List<IFeatureTrackPersistenceData> blocks = new List<IFeatureTrackPersistenceData>();
            for (IOblaLioFeatureTrackBlockViewModel next = startBlock; next != null; next = next.GetNextBlockFlattened(false, false) as IOblaLioFeatureTrackBlockViewModel)
            {
                var block = next.CreatePersistenceDataData();
                blocks.Add(block);
            }

            var dataContractSerializer = new DataContractSerializer(
                typeof(List<IFeatureTrackPersistenceData>),
                ReplayTypeHelperV2.GetTypes(FeatureTrackEditorViewModel.Instance.ScriptEnvironment.ApiVersion));
            dataContractSerializer.WriteObject(stream, blocks);
            return true;
        }

        /// <summary>
        /// Serializes all blocks to a stream.
        /// </summary>
        /// <param name="stream">
        /// The stream.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool SerializeBlocks(Stream stream)
        {
            return this.Serialize(stream, this.StartBlock);
        }

        /// <summary>
        /// Serializes all parameter blocks to a stream.
        /// </summary>
        /// <param name="stream">
        /// The stream.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool SerializeParameters(Stream stream)
        {
            return this.Serialize(stream, this.StartParameter);
        }

        /// <summary>
        /// Sets a temporary directory
        /// </summary>
        public void SetTemporaryDirectory()
        {
            this._initialFileTempDirectory = InitialFileManager.GetTemporaryDirectory();

            if (this._initialFileTempDirectory != null)
            {
                _ = this._initialFileTempDirectory.Exists;
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this._initialFileTempDirectory?.Delete(true);
                }
                catch (IOException)
                {
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Deserialize V0 blocks
        /// </summary>
        /// <param name="stream">
        /// The stream.
        /// </param>
        /// <returns>
        /// The blocks have been reconstructed
        /// </returns>
        private List<IFeatureTrackUpdateable> DoDeserializeBlocksV0(Stream stream)
        {
            List<IFeatureTrackBlockData> blockData;
            try
            {
                var dataContractSerializer =
                    new DataContractSerializer(
                        typeof(List<IFeatureTrackBlockData>),
                        ReplayTypeHelper.GetTypes(FeatureTrackEditorViewModel.Instance.ScriptEnvironment.ApiVersion));
                blockData = dataContractSerializer.ReadObject(stream) as List<IFeatureTrackBlockData>;
            }
            catch (Exception)
            {
                return null;
            }

            if (blockData == null || !blockData.Any())
            {
                return blockData == null ? null : new List<IFeatureTrackUpdateable>();
            }

            var previous = this._manager.StartBlock as IOblaLioFeatureTrackBlockViewModel;
            var list = new List<IFeatureTrackUpdateable>() { previous };

            // map element types and dependencies
            var blocks = new List<LegacyReplayBlockData>();
            foreach (IFeatureTrackBlockData item in blockData)
            {
                if (item is ReplayStartData data)
                {
                    // read importData from the start block and stick it on the block
                    previous.ImportData = data.ImportData;
                }

                // recursive add block, for groups, we add all the children at once rather than parenting them
                this.AddBlock(item, blocks);
            }

            foreach (var item in blocks)
            {
                // translate elements to parameters
                string block = item.Block.Script;
                if (!this._manager.Context.BlockFactory.TryCreateScriptBlock(block, item.Description, out IFeatureTrackBlockViewBase node, out IBlockBase model, true, "B")
                    || !(node is IOblaLioFeatureTrackBlockViewModel viewModel))
                {
                    OblaLio.ApplicationManager.Application.ReportStatus("Error migrating feature track block.  Feature Tracks may not replay correctly", StatusMessageType.Information, null);
                    continue;
                }

                // update the block's title
                if (node is FeatureTrackBlockViewModel scriptBlock)
                {
                    scriptBlock.Title = item.Description;
                    scriptBlock.ImageKey = item.ImageKey;
                    viewModel.ImportData = item.ImportData;

                    // try to clone tester saved state
                    viewModel.State = item.State;
                }

                // add the block to the set of deserialized blocks
                list.Add(node as IFeatureTrackUpdateable);

                // add the block to the ref via next block from previous
                previous.NextBlockId = viewModel.ViewMoniker;

                // set previous next block viewmoniker, and current previous block
                viewModel.PreviousBlockId = previous.ViewMoniker;
                previous = viewModel;
            }

            return list;
        }

        /// <summary>
        /// The add block.
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        /// <param name="blocks">
        /// The blocks.
        /// </param>
        private void AddBlock(IFeatureTrackBlockData data, List<LegacyReplayBlockData> blocks)
        {
            if (data is ReplayGroupData group)
            {
                // get a list of children blocks and ignore the group block
                foreach (var common in group.GetChildren())
                {
                    this.AddBlock(common, blocks);
                }

                return;
            }

            if (!(data is IExecutableReplayBlockViewModelData blockdata))
            {
                // shouldn't happen, start block not handled with this function
                return;
            }

            blocks.Add(new LegacyReplayBlockData 
                (blockdata.Block,
                 data.BaseTitle,
                 data.ImageKey,
                 (data as ReplayItemData)?.ImportData,
                 (data as ReplayItemData)?.State ?? UndoState.Normal));
        }

        /// <summary>
        /// Deserialize V1 blocks
        /// </summary>
        /// <param name="stream">
        /// The stream.
        /// </param>
        /// <returns>
        /// The blocks have been reconstructed
        /// </returns>
        private List<IFeatureTrackUpdateable> DoDeserializeBlocksV1(Stream stream)
        {
            List<IFeatureTrackPersistenceData> blockData;
            try
            {
                var dataContractSerializer =
                    new DataContractSerializer(
                        typeof(List<IFeatureTrackPersistenceData>),
                        ReplayTypeHelperV2.GetTypes(FeatureTrackEditorViewModel.Instance.ScriptEnvironment.ApiVersion));
                blockData = dataContractSerializer.ReadObject(stream) as List<IFeatureTrackPersistenceData>;
            }
            catch (Exception)
            {
                return null;
            }

            if (blockData == null || !blockData.Any())
            {
                return blockData == null ? null : new List<IFeatureTrackUpdateable>();
            }

            return this.GetBlocksFromData(blockData);
        }

        /// <summary>
        /// The get blocks from data.
        /// </summary>
        /// <param name="blockData">
        /// The block data.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        private List<IFeatureTrackUpdateable> GetBlocksFromData(List<IFeatureTrackPersistenceData> blockData)
        {
            if (blockData == null || !blockData.Any())
            {
                return blockData == null ? null : new List<IFeatureTrackUpdateable>();
            }

            // start creating new models
            var list = new List<IFeatureTrackUpdateable>();

            // create associated blocks and layout inputs/parameter refs
            foreach (IFeatureTrackPersistenceData persist in blockData)
            {
                persist.StartDeserialize(this._manager);
            }

            // add blocks
            foreach (IFeatureTrackPersistenceData persist in blockData)
            {
                list.Add(persist.FinishDeserialize());
            }
            
            return list;
        }

        /// <summary>
        /// Class designed to create a temporary copy of a directory
        /// So each time the document is saved, we get a new 'import document' and 
        /// if the tree changes (user edits) we don't accidentally break the ties
        /// </summary>
        private static class InitialFileManager
        {
            private static readonly object ClassLock = new object();

            private static DirectoryInfo _baseDirectory;
            private static bool _clearerStarted;

            private static DirectoryInfo BaseDirectory
            {
                get
                {
                    lock (ClassLock)
                    {
                        if (_baseDirectory == null)
                        {
                            _baseDirectory = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "OblaLio"));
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

            /// <summary>
            /// Returns a temporary directory to store initial file copies
            /// </summary>
            /// <returns></returns>
            public static DirectoryInfo GetTemporaryDirectory()
            {
                var temp = new DirectoryInfo(Path.Combine(BaseDirectory.FullName, "FeatureTrack_" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName())));
                if (temp.Exists)
                {
                    return null;
                }

                temp.Create();
                temp.Refresh();

                DoClean();
                return temp;
            }

            private static void DoClean()
            {
                if (!_clearerStarted)
                {
                    _clearerStarted = true;

                    new Thread(() =>
                    {
                        Thread.CurrentThread.IsBackground = true;
                        if (!BaseDirectory.Exists)
                        {
                            return;
                        }

                        foreach (var directory in BaseDirectory.GetDirectories())
                        {
                            if ((DateTime.Now - directory.CreationTime).Days > 3)
                            {
                                try
                                {
                                    directory.Delete(true);
                                }
                                catch (IOException)
                                {
                                }
                                catch (UnauthorizedAccessException)
                                {
                                }
                            }
                        }
                    }).Start();
                }
            }
        }

        private class LegacyReplayBlockData
        {
            public LegacyReplayBlockData(IReplayBlockBase_Legacy block, string description, string imageKey, ImportFilePersistenceData importData, UndoState state)
            {
                this.Block = block;
                this.Description = description;
                this.ImageKey = imageKey;
                this.ImportData = importData;
                this.State = state;
            }

            public IReplayBlockBase_Legacy Block { get; }

            public string Description { get; }

            public string ImageKey { get; }

            /// <summary>
            /// Gets the importData.
            /// </summary>
            public ImportFilePersistenceData ImportData { get; }

            public UndoState State { get; }
        }
    }
}
