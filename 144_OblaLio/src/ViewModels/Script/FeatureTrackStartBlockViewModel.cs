/*
 * Acts as the start block of a feature track script. When execution starts, it stores a fresh
 * tracker in the context under its script state. It builds its option list either from the
 * script's input parameters or, in legacy mode, as one file text box with a browse button. After a
 * run or a failed import, it records the undo step, marks itself complete and can re-apply the
 * model from the undo state. A state change resets its script state and passes the signal to the
 * next flattened block.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using OblaLio.Commands;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Commands.Script;
using OblaLio.Commands.Scripting;
using OblaLio.Scripting;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script.ReplayData.V2;
using OblaLio.ViewModels.Toolkit.Options;

namespace OblaLio.ViewModels.Script
{
    internal sealed class FeatureTrackStartBlockViewModel : FeatureTrackBlockViewModel, IStartBlockViewModel
    {
        #region fields

        /// <summary>
        /// Created only by InitializeOptionsLegacy; FileTextBoxOnValueChanged and Browse
        /// dereference it, so both rely on the legacy options having been built first.
        /// </summary>
        private MelmedexOptionTextBoxViewModel _fileTextBox;

        #endregion

        #region constructors

        public FeatureTrackStartBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker) :
            base(manager, moniker, false)
        {
            Title = @"Start";
            ImageKey = @"HomeIcon";

            // In legacy mode the journal id is pinned to 0, and that id also keys the legacy
            // controls, giving names such as ReplayBlockFile_0.
            if (FeatureTrackEditorViewModel.LegacyBehavior)
            {
                JournalId = 0;
            }
        }

        #endregion

        #region properties
        public override string ScriptState => BlockScriptState;

        #endregion

        #region methods
        #region public

        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new ReplayStartData(this);
        }

        /// <summary>
        /// An empty tracker is registered under ScriptState at execution start, so evaluation
        /// begins with nothing carried over from earlier runs.
        /// </summary>
        protected override void BlockOnExecuteStarted(object sender, IFeatureTrackExecutingContext e)
        {
            e.SetState(ScriptState, new ScriptObjectTracker<IEvaluation>());
        }

        /// <summary>
        /// The setter discards any assignment, so the start block stays undraggable whatever
        /// callers set; ShowDragButton below follows the same rule.
        /// </summary>
        public override bool CanDrag
        {
            get => false;
            set
            {
                //no-op
            }
        }

        public override bool ShowDragButton
        {
            get => false;
            set
            {
                //no-op
            }
        }

        public IReplayState StartState { get; set; }

        /// <summary>
        /// JournalId is forced to 0 before the legacy options are built, because both the text box
        /// key and the browse command are derived from it.
        /// </summary>
        public void SetLegacy()
        {
            JournalId = 0;
            InitializeOptionsLegacy();
        }

        public void OnLoad()
        {
            // On an import update error, the block is completed with empty undo steps and onCreate
            // true, which also runs UpdateAfterRun, and only then is the error shown.
            if (!string.IsNullOrEmpty(ImportData?.UpdateError))
            {
                OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), true);
                SetError(ImportData.UpdateError);
            }
        }
        

        public override void OnRunComplete(IFeatureTrackUndoStep tempStep, IFeatureTrackUndoStep undoStep, bool onCreate)
        {
            // Pairs the current ModelState with the undo step so both are stored together in
            // StateUndoStep.
            StateUndoStep = new Tuple<string, IFeatureTrackUndoStep>(ModelState, undoStep);
            Complete = true;
            if (onCreate)
            {
                UpdateAfterRun();
            }
        }

        /// <summary>
        /// Re-applies the block state taken from the undo state, then resets DocumentState to an
        /// empty tracker.
        /// </summary>
        public override void UpdateAfterRun()
        {
            var block = GetUndoState();
            block.UpdateModel(block.BlockState, true);
            DocumentState = new ScriptObjectTracker<IEvaluation>();
        }

        #region IBlockViewModel

        public override void OnStateChange(bool signalNext)
        {
            ProcessStateChange(signalNext);
            Refresh();
            // The error flag is cleared only after propagation and refresh have finished.
            HasError = false;
        }
        
        public override void ProcessStateChange(bool signalNext)
        {
            // Reset before the signal is passed on, so downstream blocks receive the start block's
            // own state.
            ScriptState = BlockScriptState;

            if (!signalNext) return;

            var next = this.GetNextBlockFlattened();

            // OblaLio blocks get only ProcessStateChange and carry the signal on themselves.
            // Other blocks get the full OnStateChange, which also refreshes them.
            if (next is IOblaLioFeatureTrackBlockViewModel nextScBlock)
            {
                nextScBlock.ProcessStateChange(true);
            }
            else
            {
                next?.OnStateChange(true);
            }
        }

        #endregion

        #region private

        /// <summary>
        /// Non-legacy path rebuilds Options from the script parameters; when there is no script
        /// info, it returns before Clear and the existing options stay as they are.
        /// </summary>
        protected override void InitializeParameters()
        {
            if (FeatureTrackEditorViewModel.LegacyBehavior)
            {
                InitializeOptionsLegacy();
            }
            else
            {
                var scriptInfo = Block?.__ScriptInfo;
                if (scriptInfo is null)
                {
                    return;
                }

                Options.Clear();

                foreach (string pName in scriptInfo.ParameterNames)
                {
                    // Any name containing an underscore is skipped; for example, a name like a_b
                    // never gets an option.
                    if (pName.Contains(@"_"))
                    {
                        continue;
                    }

                    if (!scriptInfo.TryGetParameter(pName, out var parameter))
                    {
                        continue;
                    }

                    // Non-script parameters and output parameters are excluded, so only inputs
                    // become options.
                    if (!(parameter is IScriptBlockParameter scParam) ||
                        scParam.IsOutput)
                    {
                        continue;
                    }

                    // Parameters with one or more members are skipped; a null Members list yields
                    // false here, so such a parameter is kept.
                    if (parameter.Members?.Count > 0)
                    {
                        continue;
                    }

                    // Expressions are disabled for start inputs, and a null result from the helper
                    // is simply dropped.
                    var option =
                        ParameterViewModelHelper.CreateParameterViewModel(parameter.Parameter, this, allowExpressions:false, Context);
                    if (option is not null)
                    {
                        Options.Add(option);
                    }
                }
            }
        }

        private void InitializeOptionsLegacy()
        {
            Options.Clear();

            //Container view model for browse so it appears one line
            var fileBrowseContainerViewModel = new MelmedexOptionContainerViewModel()
            {
                Orientation = OptionLayoutOrientation.Horizontal,
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Options = new System.Collections.ObjectModel.ObservableCollection<IOptionBaseViewModel>()
            };

            // The key includes JournalId, e.g. ReplayBlockFile_0 after SetLegacy.
            _fileTextBox = new MelmedexOptionTextBoxViewModel(@"Initial File",
                string.Format(@"ReplayBlockFile_{0}", JournalId),
                this);

            _fileTextBox.ValueChanged += FileTextBoxOnValueChanged;

            //Add to container
            fileBrowseContainerViewModel.Options.Add(_fileTextBox);

            // The Browse command is wired to the Browse method below, which writes the chosen path
            // into _fileTextBox.
            var cmd = ScriptParameterHelper.GetCommand(JournalId, 1000, @"Browse", @"Replace initial state file.", Browse,
                null, baseName: @"ReplayBlockBrowse_");
            cmd.ImageResource = @"FileOpenIcon";
            var browseButton = new MelmedexOptionButtonViewModel(cmd.CommandName, false, true, false)
            {
                ImageKey = cmd.ImageResource
            };

            //Adds button to container
            fileBrowseContainerViewModel.Options.Add(browseButton);

            Options.Add(fileBrowseContainerViewModel);
        }

        private void FileTextBoxOnValueChanged(object sender, EventArgs eventArgs)
        {
            // Only a path that exists is passed to the block; a missing path is ignored silently.
            // If SetFileName throws, a warning is reported and the text box reverts to the block's
            // current file name.
            try
            {
                if (File.Exists(_fileTextBox.Value))
                {
                    (Block as IStartBlock).SetFileName(_fileTextBox.Value, Context);
                }
            }
            catch
            {
                OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus("Invalid file path", StatusMessageType.Warning);
                _fileTextBox.SetValue((Block as IStartBlock).BlockFileName);
            }
        }

        private void Browse()
        {
            using (OpenFileDialogEx dlg = new OpenFileDialogEx())
            {
                try
                {
                    // Falls back to "C:" when the block has no file name; the initial directory is
                    // set only when that file exists.
                    var fInfo = new FileInfo((Block as IStartBlock).BlockFileName ?? "C:");
                    if (fInfo.Exists && fInfo.Directory is not null)
                    {
                        dlg.InitialDirectory = fInfo.Directory.FullName;
                    }

                    // A confirmed choice is written to the text box; any exception from the file
                    // lookup or the dialog is swallowed.
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        _fileTextBox.Value = dlg.FileName;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        #endregion
        #endregion
    }
}
