/*
 * Implements IStartBlockViewModel as a placeholder block whose members are mostly fixed. The
 * command properties return null, most flags are constants, and many operations throw
 * NotSupportedException while others do nothing. The one member with real logic is NextBlock. It
 * keeps both an object reference and a moniker, so the link can be resolved through the manager's
 * context when the reference is absent. FeatureTrackGroupBlockViewModel.CanDrop rejects any item
 * implementing IStartBlockViewModel, so this block cannot be dropped into a group. The block
 * persists as ReplayParameterStartData.
 */
namespace OblaLio.ViewModels.Script
{
    using RalvoLio.ViewModels.Script;
    using System;
    using System.Windows.Media.Imaging;
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
    using RalvoLio.ViewModels;
    using OblaLio.UserInterface;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using OblaLio.Commands;
    using OblaLio.Commands.Scripting;
    using OblaLio.Scripting;
    using OblaLio.ViewModels.Script.ReplayData.V2;

#region Using Directives
#endregion

    public class FeatureTrackParameterStartBlockViewModel : BaseViewModel, IStartBlockViewModel
    {
        /// <summary>
        /// Holds the cached reference to the next block. When it is null, NextBlock falls back to
        /// resolving NextBlockId.
        /// </summary>
        private IFeatureTrackBlockViewModel _nextBlock;
        /// <summary>
        /// Every command property returns null, so this block exposes no commands.
        /// </summary>
        public ICommandViewModel CancelSketchCommand => null;
        public ICommandViewModel EditSketchCommand => null;

        public ICommandViewModel AcceptSketchCommand => null;

        public ICommandViewModel Snippet => null;

        public ICommandViewModel Selection => null;

        public ICommandViewModel Help => null;

        public ICommandViewModel FindReplace => null;

        public ICommandViewModel Step => null;

        public ICommandViewModel Continue => null;

        public ICommandViewModel Ok => null;

        public ICommandViewModel Cancel => null;
        public ObservableCollection<IOptionBaseViewModel> Options => null;
        /// <summary>
        /// Unlike Options, which is null, this returns a new empty collection on every read. Items
        /// added to the returned collection are therefore not kept.
        /// </summary>
        public ObservableCollection<IOptionBaseViewModel> OutputParameterOptions => new ObservableCollection<IOptionBaseViewModel>();

        public ObservableCollection<IOptionBaseViewModel> StatusOptions => null;
        public ObservableCollection<IImportedParameterViewModel> ImportedParameters => null;
        /// <summary>
        /// Manager, DropZone, ViewMoniker and Block are get-only with no initializer, and the class
        /// declares no constructor, so they keep their default null. Moniker returns ViewMoniker
        /// and is therefore null as well.
        /// </summary>
        public IFeatureTrackManager Manager { get; }
        public IFeatureTrackBlockViewModel Parent { get; set; }
        public ObservableCollection<IFeatureTrackBlockViewModel> Children { get; set; }
        public IFeatureTrackBlockViewModel PreviousBlock { get; set; }

        /// <summary>
        /// Checks the cached reference first, then resolves NextBlockId, and returns null when
        /// neither is set.
        /// </summary>
        public IFeatureTrackBlockViewModel NextBlock
        {
            get
            {
                if (this._nextBlock != null)
                {
                    return this._nextBlock;
                }

                if (this.NextBlockId == null)
                {
                    return null;
                }

                // This yields null if the manager is not an IOblaLioFeatureTrackManger.
                return this.NextBlockId.Resolve((this.Manager as IOblaLioFeatureTrackManger)?.Context) as IFeatureTrackBlockViewModel;
            }
            // Assigning the same reference does nothing and raises no notification. Otherwise
            // NextBlockId becomes the value's ViewMoniker when the value is an
            // IFeatureTrackBlockViewBase, and null in every other case. Assigning null clears both
            // the reference and the moniker.
            set
            {
                if (this._nextBlock == value)
                {
                    return;
                }
                this._nextBlock = value;
                this.NextBlockId = (this._nextBlock as IFeatureTrackBlockViewBase)
                    ?.ViewMoniker;
                this.Notify(nameof(this.NextBlock));
            }
        }

        public IFeatureTrackDropZoneBlockViewModel DropZone { get; }
        public UndoState State { get; set; }
        /// <summary>
        /// Always returns the default value of UndoState, and ignores State.
        /// </summary>
        public UndoState DisplayState => default(UndoState);
        public Thickness Margin { get; set; }
        public bool TrackChanges { get; set; }
        /// <summary>
        /// Both setters discard the value, so these two properties read false no matter what is
        /// assigned.
        /// </summary>
        public bool CanDrag { get => false; set { } }
        public bool ShowDragButton { get => false; set { } }
        /// <summary>
        /// Returns -1 as this block's journal id.
        /// </summary>
        public int JournalId => -1;
        public bool InSketch { get; set; }
        public bool IsSketching => false;
        public bool ChildRegenerateRequired => false;
        public bool HasImportedParameters => false;
        public bool HasChildren => false;
        public bool InfoOpen { get; set; }
        public bool IsVariableBlock => false;
        public bool IsNormalBlock => false;
        public bool IsDebugging { get; set; }
        public bool HasScriptChange { get; set; }
        public bool IsDropBlock => false;
        public bool RegenerateRequired { get; set; }
        public bool ShowOptions { get; set; }
        public bool ShowFullOptions => false;
        public bool ScriptOpen { get; set; }
        public bool OutputParametersOpen { get; set; }
        public bool ParameterOpen { get; set; }
        public bool Loaded { get; set; }
        public bool ShowDrop { get; set; }
        public bool Selected { get; set; }
        public bool Previewing { get; set; }
        public event EventHandler FocusEvent;
        public bool HasInfo => false;
        public bool JustOptions => false;
        public object ImageKey { get; set; }
        public string Title { get; set; }
        public string Hint { get; set; }
        public string ErrorMessage => null;
        public string BlockIdText => null;
        /// <summary>
        /// TitleText and BlockTitle both mirror Title, so setting Title changes all three.
        /// </summary>
        public string TitleText => Title;
        public bool HasError { get; set; }
        public bool Expanded { get; set; }
        public bool Executing { get; set; }
        public bool Enabled { get; set; }
        public BitmapImage Bitmap { get; set; }
        public bool IsActive => false;
        public IFeatureTrackMoniker Moniker => this.ViewMoniker;
        public string ScriptState => null;
        public IFeatureTrackBlockViewMoniker ViewMoniker { get; }
        public IBlockBase Block { get; }
        public bool AddBlockToInterpreter => false;
        /// <summary>
        /// IsApplied and Complete are always true, while IsActive, IsNormalBlock and HasChildren
        /// are always false.
        /// </summary>
        public bool IsApplied => true;
        public string BlockTitle => Title;
        public string BlockType => null;
        public string BlockBaseType => null;
        public IList<IFeatureTrackBlockViewMoniker> ChildrenIds { get; set; }
        public IFeatureTrackBlockViewMoniker NextBlockId { get; set; }
        public IFeatureTrackBlockViewMoniker PreviousBlockId { get; set; }
        public IFeatureTrackBlockViewMoniker ParentId { get; set; }
        public ImportFilePersistenceData ImportData { get; set; }

        /// <summary>
        /// Throws NotSupportedException, as the parameterless overload at the end of the class also
        /// does.
        /// </summary>
        public void ProcessStateChange(bool signalNext)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Discards the given state, so DocumentState stays null.
        /// </summary>
        public void UpdateDocumentState(IScriptObjectTracker<IEvaluation> state)
        {
        }

        public IReplayState StartState { get; set; }

        public void SetLegacy()
        {
        }

        public void OnLoad()
        {
        }

        public string InitialFilePath { get; set; }
        public string ModelFilePath { get; set; }
        public string BlockFilePath { get; set; }
        public string ModelState => null;
        public bool Complete => true;
        public IScriptObjectTracker<IEvaluation> DocumentState => null;
        public IFeatureTrackBlockContext Context => null;
        public int Indent { get; set; }

        public void Suppress()
        {
            throw new NotSupportedException();
        }

        public void UnSuppress()
        {
            throw new NotSupportedException();
        }

        public void DoFocus()
        {
            throw new NotSupportedException();
        }

        public void OnDeserialize(UndoState state)
        {
            throw new NotSupportedException();
        }

        public void OnChildStateChange()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// OnStateChange, Refresh, HighLight and SetOutputParameters do nothing, so callers can
        /// invoke them on this block without effect. ProcessStateChange and OnChildStateChange
        /// throw instead.
        /// </summary>
        public void OnStateChange(bool signalNext)
        {
        }

        public void Refresh(bool refreshChildren = false)
        {
        }

        public void HighLight()
        {
        }

        public void SetOutputParameters()
        {
        }

        public bool IsAncestor(IFeatureTrackBlockViewModel block)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Drop and CanDrop both throw, so callers must not offer this block as a drop target.
        /// </summary>
        public void Drop(IList<IFeatureTrackBlockViewModel> item, bool copy)
        {
            throw new NotSupportedException();
        }

        public bool CanDrop(IList<IFeatureTrackBlockViewModel> item)
        {
            throw new NotSupportedException();
        }

        public void Edit()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws, so this block must not be passed through CompleteInitialize the way other blocks
        /// are.
        /// </summary>
        public bool CompleteInitialize()
        {
            throw new NotSupportedException();
        }

        public void OnScriptChanged(ScriptChangedArgs args)
        {
            throw new NotSupportedException();
        }

        public void UpdateAfterRun()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Raises FocusEvent, and does nothing if there are no subscribers. DoFocus throws instead.
        /// </summary>
        public void Focus()
        {
            FocusEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns a new EmptyFeatureTrackUndoStep on every call and ignores modelState.
        /// SetTempStep, by contrast, throws.
        /// </summary>
        public IFeatureTrackUndoStep GetTempStep(string modelState)
        {
            return new EmptyFeatureTrackUndoStep(true);
        }

        public void SetTempStep(string modelState, IFeatureTrackUndoStep step)
        {
            throw new NotSupportedException();
        }

        public void OnRunComplete(IFeatureTrackUndoStep temp, IFeatureTrackUndoStep step, bool onCreate)
        {
            throw new NotSupportedException();
        }

        public void SetComplete()
        {
            throw new NotSupportedException();
        }

        public void RecordProgenitors(IProgenitorInfo progenitors, bool clear = false)
        {
            throw new NotSupportedException();
        }

        public void SetEditParameter(IScriptParameter parameter)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns null, so callers must not dereference the result the way
        /// FeatureTrackGroupBlockViewModel.UpdateAfterRun does for its own undo state.
        /// </summary>
        public IFeatureTrackUndoState GetUndoState()
        {
            return null;
        }

        public void SetError(string errorMessage)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Persists as ReplayParameterStartData, which receives this instance.
        /// </summary>
        public IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new ReplayParameterStartData(this);
        }

        /// <summary>
        /// Ignores command updates.
        /// </summary>
        public void CommandUpdate(object sender, EventArgs args)
        {
        }

        public void ProcessStateChange()
        {
            throw new NotSupportedException();
        }
    }
}
