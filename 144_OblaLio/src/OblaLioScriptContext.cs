using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using RalvoLio.ViewModels.Script;
using ScriptEditorContracts.ViewModels;
using ScriptFoundation.Services;
using OblaLio.AddIns;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.Scripting.Legacy;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels;
using OblaLio.ViewModels.Toolkit.Options;
using APICommandInfo = OblaLio.UserInterface.APICommandInfo;
using FeatureTrackEditorViewModel = OblaLio.ViewModels.Script.FeatureTrackEditorViewModel;
using FeatureTrackBlockViewModel = OblaLio.ViewModels.Script.FeatureTrackBlockViewModel;

namespace OblaLio
{
    /// <summary>
    /// The scripting context of the main window: the script editor, the feature track editor, the
    /// script managers and the panels of the main form stand behind it.
    /// </summary>
    public class OblaLioScriptContext : ScriptContext
    {
        /// <summary>
        /// Gets a tool interface by name (used by the scripting api only).
        /// </summary>
        public override object GetTool(string name)
        {
            if (name == "ProjectToSketch")
                return new ProjectToSketchTool(InteractionWindow.ActiveWindow);

            return null;
        }

        /// <summary>
        /// Shows the script editor panels; the editor's environment is the scripting environment.
        /// </summary>
        protected override void OpenScriptEditor()
        {
            MainForm.Instance.OpenScriptPanel();
            ScriptingEnvironment = ((IHasScripting)IdeViewModel).ScriptEnvironment;
        }

        protected override IScriptIDEViewModelBase IdeViewModel => ScriptIDEViewModel.Instance;

        protected override void InitializeHistoryTrack()
        {
            FeatureTrackEditorViewModel.InitializeForDocumentOpen();
        }

        protected override void OpenHistoryTrack()
        {
            MainForm.OpenReplayPanel();
        }

        protected override IHistoryTrackViewModel HistoryTrackViewModel => FeatureTrackEditorViewModel.Instance;

        /// <summary>
        /// The restored tracks change which blocks can run, so the editor's enabled state is read
        /// again.
        /// </summary>
        public override void OnHistoryTracksRestored()
        {
            HistoryTrackViewModel.RefreshEnabled();
        }

        /// <summary>
        /// The start block's options in legacy mode: the initial file, with a button to browse for
        /// another, on one line.
        /// </summary>
        public override object InitializeStartBlockLegacy(int journalId, object hasIsActive)
        {
            var startBlock = hasIsActive as FeatureTrackBlockViewModel;

            var fileBrowseContainerViewModel = new MelmedexOptionContainerViewModel()
            {
                Orientation = OptionLayoutOrientation.Horizontal,
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Options = new System.Collections.ObjectModel.ObservableCollection<IOptionBaseViewModel>()
            };

            // The option key includes the journal id, for example "ReplayBlockFile_0" when the id is 0.
            var fileTextBox = new MelmedexOptionTextBoxViewModel(@"Initial File",
                string.Format(@"ReplayBlockFile_{0}", journalId),
                (IHasIsActive)hasIsActive);

            fileTextBox.ValueChanged += (sender, args) =>
            {
                var block = startBlock?.Block as IStartBlock;
                if (block == null)
                    return;
                try
                {
                    if (File.Exists(fileTextBox.Value))
                    {
                        block.SetFileName(fileTextBox.Value, startBlock.FeatureTrackManager.Context);
                    }
                }
                catch
                {
                    Session.Current.StatusQueue.ReportStatus("Invalid file path", StatusMessageType.Warning);
                    // If setting the file fails, the text box goes back to the file name the block
                    // currently holds.
                    fileTextBox.SetValue(block.BlockFileName);
                }
            };

            fileBrowseContainerViewModel.Options.Add(fileTextBox);

            var cmd = ScriptParameterHelper.GetCommand(journalId, 1000, @"Browse", @"Replace initial state file.",
                () => BrowseStartFile(startBlock?.Block as IStartBlock, fileTextBox),
                null, baseName: @"ReplayBlockBrowse_");
            cmd.ImageResource = @"FileOpenIcon";
            var browseButton = new MelmedexOptionButtonViewModel(cmd.CommandName, false, true, false)
            {
                ImageKey = cmd.ImageResource
            };

            fileBrowseContainerViewModel.Options.Add(browseButton);

            return fileBrowseContainerViewModel;
        }

        private static void BrowseStartFile(IStartBlock block, MelmedexOptionTextBoxViewModel fileTextBox)
        {
            using (OpenFileDialogEx dlg = new OpenFileDialogEx())
            {
                try
                {
                    var fInfo = new FileInfo(block?.BlockFileName ?? "C:");
                    // The dialog opens in the current file's folder only when that file exists.
                    if (fInfo.Exists && fInfo.Directory != null)
                    {
                        dlg.InitialDirectory = fInfo.Directory.FullName;
                    }

                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Setting Value raises ValueChanged, which passes the new path on to the
                        // block.
                        fileTextBox.Value = dlg.FileName;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public override void SetUIEnabled(IFeatureTrackBlockViewModel vm, bool value)
        {
            ScriptUiAdapter.SetUIEnabled(vm, value);
        }

        public override object GetStructureViewPanel()
        {
            return MainForm.StructureDockItem.StructureViewPanel;
        }

        /// <summary>
        /// The one legacy script object manager of the session, made on first use; script documents
        /// that read legacy objects take it from here.
        /// </summary>
        public override IScriptObjectManager_Legacy ScriptObjectManagerLegacy
        {
            get { return _scriptObjectManagerLegacy ?? (_scriptObjectManagerLegacy = new ScriptObjectManager_Legacy()); }
        }

        /// <summary>
        /// The script commands the loaded add-ins register, by API version.
        /// </summary>
        public override Dictionary<int, ICollection<APICommandInfo>> APICommandInfos => AddInManager.Instance?.APICommandInfos;

        public override string AppDataFolder => Program.OblaLioAppDataDirectory();

        public override string ExecutableFolder => Application.ExecutableFolder;

        public override IScriptUIAdapter ScriptUiAdapter
        {
            get { return _scriptUiAdapter ?? (_scriptUiAdapter = new OblaLioUIAdapter()); }
            set { _scriptUiAdapter = value; }
        }

        public override IScriptFileManager ScriptFileManager => OblaLio.Scripting.ScriptFileManager.Instance;

        public override IScriptGroupManager ScriptGroupManager => OblaLio.Scripting.ScriptGroupManager.Instance;

        public override IScriptButtonManager ScriptButtonManager => OblaLio.Scripting.ScriptButtonManager.Instance;

        public override IScriptGalleryManager ScriptGalleryManager => OblaLio.Scripting.ScriptGalleryManager.Instance;

        public override string OblaLioAppDataDirectory => Program.OblaLioAppDataDirectory();

        /// <summary>
        /// An embedding host that listens for generated scripts has every command recorded.
        /// </summary>
        public override bool FullEmbeddedScriptRecord => FullEmbedding.IsRecordScriptEnabled;

        public override IOblaLioFeatureTrackFileManager OblaLioFeatureTrackFileManager => OblaLio.Scripting.Managers.OblaLioFeatureTrackFileManager.Instance;

        /// <summary>
        /// The selection All() gives in the active window: everything of the section mode when the
        /// seed is empty, else the seed widened to its like siblings.
        /// </summary>
        public override ICollection<IEvaluation> SelectAll(ICollection<IEvaluation> seed)
        {
            var window = InteractionWindow.ActiveWindow;
            return SelectAllHelper.SelectAll(window, window.RootContext, seed ?? new List<IEvaluation>());
        }

        public override void ScriptUndo(int count)
        {
            Session.Current.Undo(count);
        }

        /// <summary>
        /// The modeling module hands the active document's whole model to its model manager when
        /// this command completes.
        /// </summary>
        public override void ForceModelManagerUpdate()
        {
            IDocument document = InteractionWindow.ActiveWindow?.Document;
            if (document == null)
            {
                return;
            }

            Session.Current.ExecuteCommand(new ForceModelSynchronizationCommand(document));
        }

        public override void ActivateScriptEnvironment(IScriptEnvironment env)
        {
            ActiveEnvironment = env;
        }

        /// <summary>
        /// Every API version is built into this assembly; the hover descriptions come from the
        /// flyout data of the nearest version that holds one (V16 up to V19, V23 above).
        /// </summary>
        public override void GetApiAssemblies(int version, out Assembly core, out Assembly scripting, out IDescriptionResolver resolver)
        {
            if (version <= 19)
            {
                core = typeof(Api.V16.Window).Assembly;
                scripting = typeof(Api.V16.Scripting.DocObjectHelper).Assembly;
                resolver = new FlyoutResolver(new Api.V16.Scripting.Internal.FlyoutData());
                return;
            }

            core = typeof(Api.V23.Window).Assembly;
            scripting = typeof(Api.V23.Scripting.DocObjectHelper).Assembly;
            resolver = new FlyoutResolver(new Api.V23.Scripting.Internal.FlyoutData());
        }

        /// <summary>
        /// The image key of the recorded operation; the overload is picked by the scripter's runtime
        /// type.
        /// </summary>
        public override object GetImage(IScripter scripter)
        {
            return ReplayImageHelper.GetImage((dynamic)scripter);
        }

        public override void OnReplayParameterAdded()
        {
            ScriptUiAdapter.SelectParameterPanel();
        }

        public override void SetSelectionTool()
        {
            SelectionToolHelper.SetSelectTool(InteractionWindow.ActiveWindow);
        }

        /// <summary>
        /// Edits the parameter's selection with the replay selection tool in the active window.
        /// </summary>
        public override void OpenReplayTool(IScriptParameter parameter, IFeatureTrackBlockViewModel active, IFeatureTrackBlockContext context)
        {
            var tool = new ReplaySelectionTool(InteractionWindow.ActiveWindow, parameter, active, context);
            SetToolCommand.Execute(InteractionWindow.ActiveWindow, tool);
        }

        public override bool IsScriptEditorVisible()
        {
            return MainForm.Instance.IsScriptEditorVisible();
        }

        public override void ToggleFeatureTracking(UICommand command)
        {
            MainForm.Instance.ToggleReplay(command);
        }

        /// <summary>
        /// Loads the published script buttons.
        /// </summary>
        public override void InitializeScripting()
        {
            OblaLio.Scripting.ScriptButtonManager.Instance.Initialize();
        }

        public override void CloseScriptEditor()
        {
            MainForm.Instance.HideScriptEditorDockItem();
        }

        /// <summary>
        /// Pauses the script for the user's selection; recording is off meanwhile so that the
        /// selection made is not recorded as script.
        /// </summary>
        public override bool PauseAndGetInput(string title, IList<IScriptParameterGroup> parameter, out ICollection<IEvaluation> primarySelection, out ICollection<IEvaluation> secondarySelection)
        {
            var recordState = ActiveEnvironment.RecordEnabled;
            ActiveEnvironment.RecordEnabled = false;
            try
            {
                return InteractiveScriptInput.StartInteractiveInput(this, title, parameter, out primarySelection, out secondarySelection);
            }
            catch
            {
                primarySelection = new List<IEvaluation>();
                secondarySelection = new List<IEvaluation>();
                return false;
            }
            finally
            {
                ActiveEnvironment.RecordEnabled = recordState;
            }
        }

        /// <summary>
        /// Brings the script editor's current document forward, where the running line is marked.
        /// </summary>
        public override void ShowCurrentLine()
        {
            if (MainForm.MainFormManager.DockingManager.GetFirstScriptDocumentBar() == null)
                return;

            (ScriptIDEViewModel.Instance.GetCurrentDocument() as ISyntaxEditorBaseViewModel)?.SetActive();
        }
    }
}
