using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking.Managers;
using RalvoLio.ViewModels.Script;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.ViewModels
{
  /// <summary>
  /// Placeholder slot in the history timeline that stands in for MainItem when steps are dragged
  /// onto it. Most members are fixed values or empty setters; only drop checking, the move and
  /// focus do any work.
  /// </summary>
  internal class FeatureTrackDropBlockViewModel : IFeatureTrackDropZoneBlockViewModel, IFeatureTrackBlockViewModel
  {
    private bool _showDrop;
    private bool _previewing;

    /// <summary>
    /// Options for the block.
    /// </summary>
    public ObservableCollection<object> Options { get; } = new();

    /// <summary>
    /// Status options for the block.
    /// </summary>
    public ObservableCollection<object> StatusOptions { get; } = new();

    /// <summary>
    /// Imported parameters of the block.
    /// </summary>
    public ObservableCollection<IImportedParameterViewModel> ImportedParameters { get; } = new();

    /// <summary>
    /// Current model state.
    /// </summary>
    public string CurrentModelState { get; } = string.Empty;

    /// <summary>
    /// Margin of the block.
    /// </summary>
    public Thickness Margin { get; set; } = new Thickness(0.0);

    /// <summary>
    /// Ctor.
    /// </summary>
    public FeatureTrackDropBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewModel? exeModel)
    {
      // exeModel may be null, but MainItem is never reassigned afterwards. Drop, CanDrop and
      // IsAncestor all read MainItem, so callers that use them must pass a non-null block.
      this.Manager = manager;
      // Kept as given, so identity checks such as Parent == MainItem and items.Contains compare
      // against the caller's own object.
      this.MainItem = exeModel!;
    }

    /// <summary>
    /// INotifyPropertyChanged implementation.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Nothing to dispose.
    /// </summary>
    public void Dispose()
    {
    }

    /// <summary>
    /// Notify a property has changed.
    /// </summary>
    public void Notify(string name)
    {
      // With no subscribers, nothing is raised.
      this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    /// <summary>
    /// Whether to show the drop block.
    /// </summary>
    public virtual bool ShowDrop
    {
      get
      {
        return _showDrop;
      }
      set
      {
        // Repeated sets with the same value raise no PropertyChanged, so frequent updates while
        // dragging do not cause bindings to refresh.
        if (_showDrop == value)
        {
          return;
        }
        _showDrop = value;
        this.Notify(nameof(ShowDrop));
      }
    }

    /// <summary>
    /// Find and replace command.
    /// </summary>
    public ICommand FindReplace { get; set; }

    /// <summary>
    /// Command to step through the script.
    /// </summary>
    public ICommand Step { get; }

    /// <summary>
    /// Continue the script.
    /// </summary>
    public ICommand Continue { get; }

    /// <summary>
    /// Command to edit the script.
    /// </summary>
    public ICommand FullEdit { get; set; }

    /// <summary>
    /// Output parameter options.
    /// </summary>
    public ObservableCollection<object> OutputParameterOptions => new();

    /// <summary>
    /// Error message.
    /// </summary>
    public string ErrorMessage => string.Empty;

    /// <summary>
    /// Warning message.
    /// </summary>
    public string WarningMessage => string.Empty;

    /// <summary>
    /// Whether the block is in edit mode.
    /// </summary>
    public bool InEdit => true;

    /// <summary>
    /// Focus event.
    /// </summary>
    public event EventHandler? FocusEvent;

    /// <summary>
    /// Command to cancel editing the sketch.
    /// </summary>
    public ICommand CancelSketchCommand => null!;

    /// <summary>
    /// Command to edit the sketch.
    /// </summary>
    public ICommand EditSketchCommand => null!;

    /// <summary>
    /// Command to accept changes to the sketch.
    /// </summary>
    public ICommand AcceptSketchCommand => null!;

    /// <summary>
    /// Related manager.
    /// </summary>
    public IFeatureTrackManager Manager { get; }

    /// <summary>
    /// Parent view model.
    /// </summary>
    public IFeatureTrackBlockViewModel? Parent { get; set; }

    /// <summary>
    /// Child view models.
    /// </summary>
    public ObservableCollection<IFeatureTrackBlockViewModel>? Children { get; set; }

    /// <summary>
    /// Previous view model.
    /// </summary>
    public IFeatureTrackBlockViewModel? PreviousBlock { get; set; }

    /// <summary>
    /// Next view model.
    /// </summary>
    public IFeatureTrackBlockViewModel? NextBlock { get; set; }

    /// <summary>
    /// Image for the block.
    /// </summary>
    public System.Drawing.Image Image { get; set; }

    /// <summary>
    /// Bitmap from the image.
    /// </summary>
    public BitmapImage Bitmap { get; set; }

    /// <summary>
    /// Whether the block is selected.
    /// </summary>
    public bool Selected { get; set; }

    /// <summary>
    /// Whether the block is enabled.
    /// </summary>
    public bool Enabled
    {
      get
      {
        // The slot always reports itself as enabled. Assignments are ignored.
        return true;
      }
      set
      {
      }
    }

    /// <summary>
    /// Whether the block is in preview mode.
    /// </summary>
    public bool Previewing
    {
      get
      {
        // Previewing reads true only while ShowDrop is also true. The stored flag is kept when
        // ShowDrop goes false and shows again once ShowDrop returns to true. Neither setter raises
        // a notification for Previewing.
        return this._previewing && this._showDrop;
      }
      set
      {
        // The setter stores the value without notifying, so a binding sees the new value only when
        // it re-reads the property.
        this._previewing = value;
      }
    }

    /// <summary>
    /// Block notes.
    /// </summary>
    public string BlockNotes { get; set; }

    /// <summary>
    /// Key for the image.
    /// </summary>
    public object ImageKey { get; set; }

    /// <summary>
    /// State of the block.
    /// </summary>
    public UndoState State
    {
      get
      {
        // A slot always reports UndoState.Normal, and assigned values are discarded. DisplayState
        // follows this value.
        return UndoState.Normal;
      }
      set
      {
      }
    }

    /// <summary>
    /// State shown for the block.
    /// </summary>
    public UndoState DisplayState
    {
      get
      {
        return this.State;
      }
    }

    /// <summary>
    /// Linked method.
    /// </summary>
    public IFeatureTrackBlockViewModel? LinkedMethod { get; set; }

    /// <summary>
    /// Color for the block.
    /// </summary>
    public Brush Color { get; set; }

    /// <summary>
    /// Whether the block is temporary.
    /// </summary>
    public bool Temp { get; set; }

    /// <summary>
    /// Whether the block is hidden.
    /// </summary>
    public bool Hidden { get; set; }

    /// <summary>
    /// Whether the block can be hidden.
    /// </summary>
    public bool CanHide { get; set; }

    /// <summary>
    /// Whether the block tracks changes.
    /// </summary>
    public bool TrackChanges { get; set; }

    /// <summary>
    /// Whether the block can be dragged.
    /// </summary>
    public bool CanDrag { get; set; }

    /// <summary>
    /// Whether to show the drag button.
    /// </summary>
    public bool ShowDragButton { get; set; }

    /// <summary>
    /// Journal ID for this block.
    /// </summary>
    public int JournalId
    {
      get
      {
        // Fixed value shared by every drop slot. Assignments are ignored.
        return -1000;
      }
      set
      {
      }
    }

    /// <summary>
    /// String for the edit command.
    /// </summary>
    public string EditText => Properties.Resources.BlockEditText;

    /// <summary>
    /// String for the edit script command
    /// </summary>
    public string EditScriptText => Properties.Resources.BlockEditScriptText;

    /// <summary>
    /// String for the accept changes command.
    /// </summary>
    public string AcceptChangesText => Properties.Resources.BlockAcceptChangesText;

    /// <summary>
    /// String for the cancel changes command.
    /// </summary>
    public string CancelChangesText => Properties.Resources.BlockCancelChangesText;

    /// <summary>
    /// String for the in edit command.
    /// </summary>
    public string InEditText => Properties.Resources.BlockInEditText;

    /// <summary>
    /// String for the edit sketch command.
    /// </summary>
    public string EditSketchText => Properties.Resources.BlockEditSketchText;

    /// <summary>
    /// String for the show output parameters command.
    /// </summary>
    public string ShowOutputParametersText => Properties.Resources.BlockShowOutputParametersText;

    /// <summary>
    /// Message for a suppressed block (empty).
    /// </summary>
    public string ScriptEditorReplayBlockSuppressedMessage => "";

    /// <summary>
    /// String for the sketch expanded command.
    /// </summary>
    public string SketchExpandedText => Properties.Resources.BlockSketchExpandedText;

    /// <summary>
    /// String for the drag hint.
    /// </summary>
    public string DragHint => Properties.Resources.BlockDragHint;

    /// <summary>
    /// Title of the view model.
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Hint for the view model.
    /// </summary>
    public string Hint { get; set; }

    /// <summary>
    /// Block ID.
    /// </summary>
    public int BlockId { get; set; }

    /// <summary>
    /// Block ID text.
    /// </summary>
    public string BlockIdText
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Title text.
    /// </summary>
    public string TitleText
    {
      get
      {
        // Title has no initial value, so this can return null until Title is assigned.
        return this.Title;
      }
    }

    /// <summary>
    /// Index of the block.
    /// </summary>
    public int Index { get; set; }

    /// <summary>
    /// Whether the block has a script.
    /// </summary>
    public bool HasScript
    {
      get
      {
        // The slot never has a script.
        return false;
      }
    }

    /// <summary>
    /// Whether the block has an error.
    /// </summary>
    public bool HasError { get; set; }

    /// <summary>
    /// Whether the block has a warning.
    /// </summary>
    public bool HasWarning { get; set; }

    /// <summary>
    /// Whether the block is expanded.
    /// </summary>
    public bool Expanded { get; set; }

    /// <summary>
    /// Whether the block is executing.
    /// </summary>
    public bool Executing { get; set; }

    /// <summary>
    /// Drop items.
    /// </summary>
    public void Drop(IList<IFeatureTrackBlockViewModel> item, bool copy)
    {
      // True only when Parent is set and is the same object as MainItem. The move itself always
      // targets MainItem, never this slot, and the copy argument does not change what happens.
      bool flag = Parent != null && Parent == MainItem;
      // The whole list is handed over in one call, so every dragged block moves in the same
      // operation.
      MoveBlockCommand.UndoThenExecuteCommand(item, MainItem, flag, Manager);
    }

    /// <summary>
    /// Set output parameters.
    /// </summary>
    public void SetOutputParameters()
    {
    }

    /// <summary>
    /// Check if an item is an ancestor.
    /// </summary>
    public bool IsAncestor(IFeatureTrackBlockViewModel item)
    {
      // The slot answers ancestry questions as the block it stands for.
      return MainItem.IsAncestor(item);
    }

    /// <summary>
    /// Check if items can be dropped here.
    /// </summary>
    public bool CanDrop(IList<IFeatureTrackBlockViewModel> items)
    {
      // A null list is accepted here. None of the rules below are applied to it.
      if (items == null)
      {
        return true;
      }
      IFeatureTrackToolBlockViewModel tb = MainItem as IFeatureTrackToolBlockViewModel;
      // A slot whose MainItem comes from the toolbox never accepts a drop.
      if (tb?.FromToolbox == true)
        return false;
      // Dropping a block onto its own slot is refused. This line reads MainItem.Parent without a
      // null check, so MainItem must be set by the time a real list arrives.
      if (items.Contains(MainItem) || MainItem.Parent is IFeatureTrackSketchBlockViewModel)
      {
        return false;
      }
      // Nothing moves into, out of, or within a sketch. The target's parent, each dragged block's
      // parent and this slot's own Parent are all checked.
      if (MainItem?.Parent is IFeatureTrackSketchBlockViewModel || items.Any(i => i?.Parent is IFeatureTrackSketchBlockViewModel) || this.Parent is IFeatureTrackSketchBlockViewModel)
      {
        return false;
      }
      // Every dragged block must have the same block type as MainItem. The first block that fails
      // either test below ends the check.
      FeatureTrackBlockHelper.BlockType blockType = FeatureTrackBlockHelper.GetBlockType(MainItem);
      foreach (IFeatureTrackBlockViewModel block in items)
      {
        if (FeatureTrackBlockHelper.GetBlockType(block) != blockType)
        {
          return false;
        }
        // A block for which MainItem.IsAncestor returns true stops the drop. With an empty list
        // the loop never runs, and the result is true.
        if (this.IsAncestor(block))
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Drop zone view model.
    /// </summary>
    public IFeatureTrackDropZoneBlockViewModel DropZone => this;

    /// <summary>
    /// Main item of the block.
    /// </summary>
    public IFeatureTrackBlockViewModel MainItem { get; }

    /// <summary>
    /// Check if input is accepted.
    /// </summary>
    public virtual bool AcceptInput(IFeatureTrackBlockViewModel item)
    {
      // Accepts no input. The method is virtual, so a subclass can change this.
      return false;
    }

    /// <summary>
    /// Whether to show input.
    /// </summary>
    public bool ShowInput { get; set; }

    /// <summary>
    /// Whether the block is executable.
    /// </summary>
    public bool IsExecutable => false;

    /// <summary>
    /// Whether the sketch has changes.
    /// </summary>
    public bool SketchHasChange { get; set; }

    /// <summary>
    /// Whether in sketch mode.
    /// </summary>
    public bool InSketch { get; set; }

    /// <summary>
    /// Whether currently sketching.
    /// </summary>
    public bool IsSketching => false;

    /// <summary>
    /// Whether a child requires regeneration.
    /// </summary>
    public bool ChildRegenerateRequired => false;

    /// <summary>
    /// Whether it's the start block.
    /// </summary>
    public bool IsStartBlock => false;

    /// <summary>
    /// Whether it has imported parameters.
    /// </summary>
    public bool HasImportedParameters => false;

    /// <summary>
    /// Whether it has children.
    /// </summary>
    public bool HasChildren => false;

    /// <summary>
    /// Whether the info is open.
    /// </summary>
    public bool InfoOpen { get; set; }

    /// <summary>
    /// Whether it's a variable block.
    /// </summary>
    public bool IsVariableBlock => false;

    /// <summary>
    /// Whether it's a normal block.
    /// </summary>
    public bool IsNormalBlock => false;

    /// <summary>
    /// Whether it's debugging.
    /// </summary>
    public bool IsDebugging { get; set; }

    /// <summary>
    /// Whether the script has changes.
    /// </summary>
    public bool HasScriptChange { get; set; }

    /// <summary>
    /// Whether it's a drop block.
    /// </summary>
    public bool IsDropBlock => true;

    /// <summary>
    /// Whether regeneration is required.
    /// </summary>
    public bool RegenerateRequired { get; set; }

    /// <summary>
    /// Whether the output parameters are open.
    /// </summary>
    public bool OutputParametersOpen { get; set; }

    /// <summary>
    /// Whether the parameter is open.
    /// </summary>
    public bool ParameterOpen { get; set; }

    /// <summary>
    /// Whether it's loaded.
    /// </summary>
    public bool Loaded
    {
      get
      {
        // Always reports itself as loaded.
        return true;
      }
      set
      {
      }
    }

    /// <summary>
    /// A slot has no script, so it is neither suppressed nor restored (no-op).
    /// </summary>
    public void Suppress()
    {
    }

    /// <summary>
    /// A slot has no script, so it is neither suppressed nor restored (no-op).
    /// </summary>
    public void UnSuppress()
    {
    }

    /// <summary>
    /// A slot keeps no state of its own, so a loaded state is not taken (no-op).
    /// </summary>
    public void OnDeserialize(UndoState state)
    {
    }

    /// <summary>
    /// A slot has no children whose state it shows (no-op).
    /// </summary>
    public void OnChildStateChange()
    {
    }

    /// <summary>
    /// A slot always reports the same state, so there is no change to show or pass on (no-op).
    /// </summary>
    public void OnStateChange(bool signalNext)
    {
    }

    /// <summary>
    /// A slot has nothing in the model to highlight (no-op).
    /// </summary>
    public void HighLight()
    {
    }

    /// <summary>
    /// Perform the focus action.
    /// </summary>
    public void DoFocus()
    {
      // Handlers run on the main thread, so they can touch WPF elements even when DoFocus is
      // called from another thread.
      ScriptHelper.ExecuteAllOnMainThread(delegate
      {
        FocusEvent?.Invoke(this, EventArgs.Empty);
      });
    }

    /// <summary>
    /// Refresh the block (no-op).
    /// </summary>
    public void Refresh(bool children = false)
    {
    }

    /// <summary>
    /// Create data object.
    /// </summary>
    public IFeatureTrackBlockData CreateDataObject()
    {
      // Returns null, because the return type is an interface. Callers get no data object from a
      // slot.
      return default;
    }

    /// <summary>
    /// Command to refresh.
    /// </summary>
    public ICommand RefreshCommand { get; set; }

    /// <summary>
    /// Command to insert snippet.
    /// </summary>
    public ICommand Snippet { get; set; }

    /// <summary>
    /// Selection command.
    /// </summary>
    public ICommand Selection { get; set; }

    /// <summary>
    /// Command for OK.
    /// </summary>
    public ICommand Ok { get; set; }

    /// <summary>
    /// Command for Cancel.
    /// </summary>
    public ICommand Cancel { get; set; }

    /// <summary>
    /// Command for Help.
    /// </summary>
    public ICommand Help { get; set; }

    /// <summary>
    /// Whether to show options.
    /// </summary>
    public bool ShowOptions
    {
      get
      {
        // Always false, so the slot never shows options. Assignments are ignored.
        return false;
      }
      set
      {
      }
    }

    /// <summary>
    /// Edit the block (no-op).
    /// </summary>
    public void Edit()
    {
    }

    /// <summary>
    /// Whether script can be edited.
    /// </summary>
    public bool CanEditScript => false;

    /// <summary>
    /// Whether parameter can be edited.
    /// </summary>
    public bool CanEditParameter => false;

    /// <summary>
    /// Whether changes have been made.
    /// </summary>
    public bool HasChange { get; set; }

    /// <summary>
    /// Whether full options should be shown.
    /// </summary>
    public bool ShowFullOptions => false;

    /// <summary>
    /// Whether script is open.
    /// </summary>
    public bool ScriptOpen { get; set; }

    /// <summary>
    /// Callback for saving the script dialog.
    /// </summary>
    public Func<bool?> SaveScriptDialogCallback { get; set; } = null!;

    /// <summary>
    /// Whether just options are shown.
    /// </summary>
    public bool JustOptions { get; set; }

    /// <summary>
    /// Whether info is available.
    /// </summary>
    public bool HasInfo { get; set; }
  }
}
