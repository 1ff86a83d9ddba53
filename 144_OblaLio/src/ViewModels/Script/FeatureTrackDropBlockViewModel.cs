/*
 * Stands in the feature track as a drop target for dragged blocks and acts for the block held in
 * MainItem. CanDrop decides whether a list of dragged blocks may land here. Drop passes them,
 * MainItem and Manager to MoveBlockCommand.UndoThenExecuteCommand, so the move runs as an undoable
 * command. Most other block members return fixed values or discard what is set, because the zone
 * has no script, parameters or state of its own. ShowDrop raises PropertyChanged when it changes,
 * and Previewing reads as true only while ShowDrop is also set.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Media.Imaging;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Collections;
using OblaLio.Commands.Scripting;
using OblaLio.Scripting;
using OblaLio.Scripting.Replay.Commands;
using OblaLio.UserInterface;
using MainForm = OblaLio.UserInterface.MainForm;
using OblaLio.Scripting.Nodes;
using OblaLio.Translator;
using static OblaLio.ViewModels.Script.ReplayData.FeatureTrackBlockHelper;

namespace OblaLio.ViewModels.Script
{
    internal class FeatureTrackDropBlockViewModel : IFeatureTrackDropZoneBlockViewModel
    {
        /// <summary>
        /// Backs ShowDrop and also gates Previewing, so hiding the drop zone hides its preview as
        /// well.
        /// </summary>
        private bool _showDrop;
        private bool _previewing;

        public event PropertyChangedEventHandler PropertyChanged;

        public void Dispose()
        {
        }

        /// <summary>
        /// Raises PropertyChanged for the given member name. ShowDrop is the only setter here that
        /// calls it, so bindings to the other settable properties are not told of changes.
        /// </summary>
        public void Notify(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        public virtual bool ShowDrop
        {
            get => _showDrop;
            set
            {
                // Returning early on an equal value keeps bindings from getting redundant change
                // notifications.
                if (_showDrop == value)
                    return;
                _showDrop = value;
                Notify(nameof(ShowDrop));
            }
        }

        public ICommandViewModel FindReplace { get; set; }

        public ICommandViewModel Step { get; }

        public ICommandViewModel Continue { get; }

        public IOptionButtonViewModel Accept { get; set; }

        public IOptionButtonViewModel AcceptRun { get; set; }

        public IOptionButtonViewModel CancelParam { get; set; }

        public ICommandViewModel FullEdit { get; set; }


        public ObservableCollection<IOptionBaseViewModel> Options { get; }

        /// <summary>
        /// Builds a fresh empty collection on each read, so items added to it are not kept from one
        /// read to the next.
        /// </summary>
        public ObservableCollection<IOptionBaseViewModel> OutputParameterOptions => new ObservableCollection<IOptionBaseViewModel>();

        public ObservableCollection<IOptionBaseViewModel> StatusOptions { get; }

        public ObservableCollection<IImportedParameterViewModel> ImportedParameters { get; }

        public string CurrentModelState { get; }

        public string ErrorMessage => string.Empty;

        public bool InEdit => true;

        public event System.EventHandler FocusEvent;

        public ICommandViewModel CancelSketchCommand => null;

        public ICommandViewModel EditSketchCommand => null;

        public ICommandViewModel AcceptSketchCommand => null;

        public IFeatureTrackManager Manager { get; }

        public IFeatureTrackBlockViewModel Parent { get; set; }

        public ObservableCollection<IFeatureTrackBlockViewModel> Children { get; set; }

        public IFeatureTrackBlockViewModel PreviousBlock { get; set; }

        public IFeatureTrackBlockViewModel NextBlock { get; set; }

        public System.Drawing.Image Image { get; set; }

        public System.Windows.Media.Imaging.BitmapImage Bitmap { get; set; }

        public bool Selected { get; set; }

        /// <summary>
        /// Always reports enabled, and the setter discards any value.
        /// </summary>
        public bool Enabled { get => true; set { } }

        /// <summary>
        /// Reads true only when both the stored preview flag and ShowDrop are set. For example, a
        /// stored true with ShowDrop false reads as false. Setting it raises no notification.
        /// </summary>
        public bool Previewing
        {
            get
            {
                return _previewing && _showDrop;
            }
            set
            {
                _previewing = value;
            }
        }

        public string BlockNotes { get; set; }

        public object ImageKey { get; set; }

        /// <summary>
        /// Fixed at UndoState.Normal and the setter ignores input, so DisplayState, which mirrors
        /// it, is always Normal too.
        /// </summary>
        public UndoState State { get => UndoState.Normal; set { } }

        public UndoState DisplayState => State;

        public System.Windows.Thickness Margin { get; set; }

        public bool TrackChanges { get; set; }

        public bool CanDrag { get; set; }

        public bool ShowDragButton { get; set; }

        /// <summary>
        /// The same constant for every drop zone rather than a per-instance journal id.
        /// </summary>
        public int JournalId => -1000;

        public string Title { get; set; }

        public string Hint { get; set; }

        public int BlockId { get; set; }

        public string BlockIdText => string.Empty;

        public string TitleText => Title;

        public int Index { get; set; }

        public bool HasScript => false;

        public bool HasError { get; set; }


        public bool Expanded { get; set; }
        public bool Executing { get; set; }

        public IFeatureTrackBlockViewModel FindForward(System.Predicate<IFeatureTrackBlockViewModel> method)
        {
            throw new System.NotImplementedException();
        }

        public IList<IFeatureTrackBlockViewModel> MatchForward(System.Predicate<IFeatureTrackBlockViewModel> method)
        {
            throw new System.NotImplementedException();
        }

        public IFeatureTrackBlockViewModel FindForwardTop(System.Predicate<IFeatureTrackBlockViewModel> method)
        {
            throw new System.NotImplementedException();
        }

        public IFeatureTrackBlockViewModel FindBackwardTop(System.Predicate<IFeatureTrackBlockViewModel> method)
        {
            throw new System.NotImplementedException();
        }

        public IList<IFeatureTrackBlockViewModel> MatchForwardTop(System.Predicate<IFeatureTrackBlockViewModel> method)
        {
            throw new System.NotImplementedException();
        }

        public IList<IFeatureTrackBlockViewModel> MatchBackwardTop(System.Predicate<IFeatureTrackBlockViewModel> method)
        {
            throw new System.NotImplementedException();
        }

        public IFeatureTrackBlockViewModel FindForwardLeaf(System.Predicate<IFeatureTrackBlockViewModel> method)
        {
            throw new System.NotImplementedException();
        }

        public IList<IFeatureTrackBlockViewModel> MatchForwardLeaf(System.Predicate<IFeatureTrackBlockViewModel> method)
        {
            throw new System.NotImplementedException();
        }

        public void Remove()
        {
            throw new System.NotImplementedException();
        }

        public void InsertBlock(IFeatureTrackBlockViewModel block)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// insertSame is true only when this zone's Parent is the very MainItem and is not null, so
        /// with both null it stays false. The move always targets MainItem.
        /// </summary>
        public void Drop(IList<IFeatureTrackBlockViewModel> item, bool copy)
        {
            var insertSame = (Parent == MainItem) && (Parent != null);
            MoveBlockCommand.UndoThenExecuteCommand(item, MainItem, insertSame, Manager);
        }

        public void HighLight()
        {
            throw new System.NotImplementedException();
        }

        public void SetOutputParameters()
        {
        }

        /// <summary>
        /// Delegates to MainItem, so the answer concerns the block the zone acts for, not the zone
        /// itself.
        /// </summary>
        public bool IsAncestor(IFeatureTrackBlockViewModel item)
        {
            return MainItem.IsAncestor(item);
        }

        /// <summary>
        /// The checks run in order, and any failed check returns false at once. Toolbox blocks,
        /// dragging MainItem onto itself, and anything under a sketch block are refused before
        /// block kinds are compared.
        /// </summary>
        public bool CanDrop(IList<IFeatureTrackBlockViewModel> items)
        {
            // A null list counts as droppable and skips every other check.
            if (items == null)
                return true;
            //if From Toolbox, can not move
            if (MainItem is IFeatureTrackToolBlockViewModel block && block.FromToolbox)
                return false;
            // Refuses when MainItem is among the dragged blocks or its parent is a sketch block.
            if (items.Contains(MainItem) || MainItem.Parent is IFeatureTrackSketchBlockViewModel)
            {
                return false;
            }

            // Also refuses when any dragged block, or this zone's own Parent, sits under a sketch
            // block.
            if (MainItem?.Parent is IFeatureTrackSketchBlockViewModel || items.Any(i => i?.Parent is IFeatureTrackSketchBlockViewModel) || Parent is IFeatureTrackSketchBlockViewModel)
                return false;

            // support move to:
            // Variable -> Variable
            // Executable -> Executable
            // Parameter -> Parameter
            var blockType = GetBlockType(MainItem);
            // Every dragged block must share MainItem's kind and must not satisfy IsAncestor. For
            // example, a FeatureTrackParameterBlockViewModel dropped where MainItem is executable
            // yields Parameter against ExecutableBlock and is refused.
            foreach (var i in items)
            {
                if (GetBlockType(i) != blockType)
                    return false;
                if (IsAncestor(i))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The zone serves as its own drop zone.
        /// </summary>
        public IFeatureTrackDropZoneBlockViewModel DropZone => this;

        public IFeatureTrackBlockViewModel MainItem { get; }

        /// <summary>
        /// Refuses every item as input.
        /// </summary>
        public virtual bool AcceptInput(IFeatureTrackBlockViewModel item)
        {
            return false;
        }

        public IFeatureTrackBlockData GetSerializableData()
        {
            throw new System.NotImplementedException();
        }

        public bool ShowInput { get; set; }

        public void EditScript(object editorControl)
        {
            throw new System.NotImplementedException();
        }

        public void EditComplete(object editorControl)
        {
            throw new System.NotImplementedException();
        }

        public System.Guid Id => throw new System.NotImplementedException();

        public bool IsExecutable => false;

        public bool SketchHasChange { get; set; }

        public bool InSketch { get; set; }

        public bool IsSketching => false;

        public bool ChildRegenerateRequired => false;

        public bool IsStartBlock => false;

        public bool HasImportedParameters => false;

        public bool HasChildren => false;

        public bool InfoOpen { get; set; }

        public bool IsVariableBlock => false;

        public bool IsNormalBlock => false;


        public bool IsDebugging { get; set; }

        public bool HasScriptChange { get; set; }

        public bool IsDropBlock => true;

        public bool RegenerateRequired { get; set; }

        public bool OutputParametersOpen { get; set; }

        public bool ParameterOpen { get; set; }

        public bool Loaded { get => true; set => throw new System.NotImplementedException(); }

        public void Suppress()
        {
            throw new System.NotImplementedException();
        }

        public void UnSuppress()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// FocusEvent is raised inside a task handed to ScriptHelper.ExecuteAllOnMainThread rather
        /// than invoked directly, so handlers run when that helper runs the task.
        /// </summary>
        public void DoFocus()
        {
            ScriptHelper.ExecuteAllOnMainThread(new System.Threading.Tasks.Task(() => { FocusEvent?.Invoke(this, System.EventArgs.Empty); }));
        }

        public void OnDeserialize(UndoState state)
        {
            throw new System.NotImplementedException();
        }

        public void OnChildStateChange()
        {
            throw new System.NotImplementedException();
        }

        public void OnStateChange(bool signalNext)
        {
            throw new System.NotImplementedException();
        }

        public void Refresh(bool children = false)
        {
        }

        public void OnDocChange()
        {
            throw new System.NotImplementedException();
        }

        public IFeatureTrackBlockData CreateDataObject() => null;

        public ICommandViewModel RefreshCommand { get; set; }

        public ICommandViewModel Snippet { get; set; }

        public ICommandViewModel Selection { get; set; }

        public ICommandViewModel Ok { get; set; }

        public ICommandViewModel Cancel { get; set; }

        public ICommandViewModel Help { get; set; }
        /// <summary>
        /// Always false, and assignments are dropped.
        /// </summary>
        public bool ShowOptions { get => false; set { } }

        public void Edit()
        {

        }

        public void EditSelection()
        {
            throw new System.NotImplementedException();
        }

        public bool CanEditScript => false;

        public bool CanEditParameter => false;

        public bool HasChange { get; set; }

        public bool ShowFullOptions => false;

        public bool ScriptOpen { get; set; }

        public bool JustOptions { get; set; }

        public bool HasInfo { get; set; }
    }
}
