/*
 * Wraps one feature-track script block in bindable WPF state: the block is resolved through the
 * view moniker against the manager's context, and its events, error text and parameters are
 * mirrored into properties. Blocks link to previous, next, parent and child blocks either by
 * direct reference or by monikers resolved on each read. ScriptState is the previous block's
 * ScriptState plus this block's script. OnStateChange and ProcessStateChange rebuild it and pass
 * it down the chain. Refresh compares it with ModelState, which OnRunComplete records after a run,
 * to set RegenerateRequired. Undo bookkeeping keeps one step keyed by model state on the block and
 * one temporary step on the previous block, handled through the nested FeatureTrackUndoState.
 * CompleteInitialize must run before the block's events, state and parameters are wired.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using RalvoLio.ViewModels.Script;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Types;
using Microsoft.Scripting.Utils;
using ScriptFoundation.Services;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Commands.FeatureTracking.Context;
using OblaLio.Commands.Script;
using OblaLio.Components;
using OblaLio.Scripting;
using OblaLio.Translator;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels;
using OblaLio.ViewModels.Toolkit;
using OblaLio.ViewModels.Toolkit.Options;
using BaseViewModel = OblaLio.ViewModels.BaseViewModel;
using ICommandViewModel = RalvoLio.ViewModels.ICommandViewModel;
using IFeatureTrackBlockViewModel = RalvoLio.ViewModels.Script.IFeatureTrackBlockViewModel;
using IFeatureTrackDropZoneBlockViewModel = RalvoLio.ViewModels.Script.IFeatureTrackDropZoneBlockViewModel;
using IFeatureTrackGroupBlockViewModel = RalvoLio.ViewModels.Script.IFeatureTrackGroupBlockViewModel;
using IFeatureTrackManager = RalvoLio.ViewModels.Script.IFeatureTrackManager;
using IImportedParameterViewModel = RalvoLio.ViewModels.Script.IImportedParameterViewModel;
using Image = System.Drawing.Image;
using UndoState = RalvoLio.ViewModels.Script.UndoState;
using FeatureTrackDropBlockViewModel = Melmedex.HistoryTracking.ViewModels.FeatureTrackDropBlockViewModel;

namespace OblaLio.ViewModels.Script
{
    // Here, not at the top of the file: OblaLio.TypeHelper would hide it there.
    using TypeHelper = global::IronPythonTypeDerivationEngine.HelperTypes.TypeHelper;
    using Thickness = System.Windows.Thickness;

    internal abstract partial class FeatureTrackBlockViewModel : BaseViewModel, IOblaLioFeatureTrackBlockViewModel
    {
        /// <summary>
        /// Shared by every block instance. Ordinary blocks take ids counting up from 1 and legacy
        /// ones take ids counting down from -10, so the two ranges stay apart. Each id keys the
        /// replay actions that the UI toggles record.
        /// </summary>
        protected static int JournalIdCounter = 1;
        protected static int JournalLegacyIdCounter = -10;

        private BitmapImage _bitmap;
        private string _blockIdText;
        private bool _childRegenerateRequired;
        private ObservableCollection<IFeatureTrackBlockViewModel> _children;
        private bool _executing;
        private bool _expanded;
        private bool _hasError;
        private bool _hasImportedParameters;
        private bool _hasChildren;
        private string _hint;
        private Image _image;
        private bool _infoOpen;
        private bool _canDrag;
        private bool _showDragButton;
        private bool _inSketch;
        private bool _isDebugging;
        private bool _loaded;
        private bool _parameterOpen;
        private bool _previewing;
        private bool _regenerateRequired;
        private bool _selected;
        private bool _showOptions;
        private bool _showOutputParameters;
        private string _title;
        private IFeatureTrackBlockViewModel _nextBlock;
        private IFeatureTrackBlockViewModel _previousBlock;
        private IFeatureTrackBlockViewModel _parent;
        private ImportFilePersistenceData _importData;
        /// <summary>
        /// Set by SetEditParameter. While it is null, ParameterOpen refuses to open.
        /// </summary>
        protected IScriptParameter SelectedParameter;
        /// <summary>
        /// The block's own tracker. When TrackChanges is false, the DocumentState getter hands out
        /// the previous block's tracker instead and uses this one only as a fallback.
        /// </summary>
        private IScriptObjectTracker<IEvaluation> _documentState;
        /// <summary>
        /// Used only when Block is not an IReadonlyScriptBlock; for such blocks the flag lives on
        /// the block itself.
        /// </summary>
        private bool _trackChanges = true;

        public abstract IFeatureTrackPersistenceData CreatePersistenceDataData();

        /// <summary>
        /// The setter derives the margin from the depth, with left = 2 + indent × 20; for example,
        /// indent 3 gives a left margin of 62 and a right margin of 2. Indent itself raises no
        /// notification; only Margin does.
        /// </summary>
        public int Indent
        {
            get
            {
                return _indent;
            }
            set
            {
                _indent = value;

                Margin = new Thickness(2 + _indent * 20, 0, 2, 0);
            }
        }

        /// <summary>
        /// For readonly script blocks the getter reads the block's own tracking flag. The setter
        /// writes both that flag and the local field.
        /// </summary>
        public bool TrackChanges
        {
            get
            {
                if (Block is IReadonlyScriptBlock readonlyScriptBlock)
                {
                    return readonlyScriptBlock.__TrackingEnabled;
                }

                return _trackChanges;
            }
            set
            {
                if (Block is IReadonlyScriptBlock readonlyScriptBlock2)
                {
                    readonlyScriptBlock2.__TrackingEnabled = value;
                }
                _trackChanges = value;
            }
        }

        /// <summary>
        /// Setting a new image saves it as PNG into a memory stream and builds a BitmapImage from
        /// it. BitmapCacheOption.OnLoad makes EndInit read all the pixels at once, so the stream
        /// can be disposed when the using block ends. The result goes through Bitmap, so both
        /// properties notify.
        /// </summary>
        public virtual Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                if (_image == value)
                {
                    return;
                }

                _image = value;
                Notify(nameof(Image));
                using (var stream = new MemoryStream())
                {
                    _image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    stream.Position = 0;
                    var bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.StreamSource = stream;
                    bitmap.EndInit();
                    Bitmap = bitmap;
                }
            }
        }

        public virtual BitmapImage Bitmap
        {
            get
            {
                return _bitmap;
            }
            set
            {
                if (_bitmap == value)
                {
                    return;
                }

                _bitmap = value;
                Notify(nameof(Bitmap));
            }
        }

        /// <summary>
        /// The getter hides the flag while the block is in a sketch. The setter notifies on every
        /// set, even an unchanged one, and asks the parent to recompute its own flag from its
        /// children, so a change climbs the whole parent chain.
        /// </summary>
        public virtual bool ChildRegenerateRequired
        {
            get
            {
                return _childRegenerateRequired && !InSketch;
            }
            set
            {
                _childRegenerateRequired = value;
                Notify(nameof(ChildRegenerateRequired));
                (Parent as FeatureTrackBlockViewModel)?.RefreshChildRegenerate();
            }
        }

        /// <summary>
        /// Built lazily on first read from ChildrenIds; when ChildrenIds is null there is no child
        /// list and null is returned. Once built, the handler keeps ChildrenIds (view monikers of
        /// children that are IOblaLioFeatureTrackBlockViewModel) and the script block's child list
        /// in step with every change.
        /// </summary>
        public ObservableCollection<IFeatureTrackBlockViewModel> Children
        {
            get
            {
                if (_children != null)
                {
                    return _children;
                }
                if (ChildrenIds == null)
                {
                    return null;
                }

                _children = new ObservableCollection<IFeatureTrackBlockViewModel>();
                // Attached before the initial children are loaded, so later edits to the list
                // rewrite ChildrenIds and push the matching script monikers to an IScriptBlock.
                _children.CollectionChanged += (sender, args) =>
                {
                    // Only children that implement IOblaLioFeatureTrackBlockViewModel are kept
                    // in the ids.
                    ChildrenIds = _children
                        .OfType<IOblaLioFeatureTrackBlockViewModel>()
                        .Select(c => c.ViewMoniker)
                        .ToList();
                    if (Block is IScriptBlock scriptBlock)
                    {
                        scriptBlock.SetChildren(ChildrenIds.Select(i => i.GetScriptMoniker()).ToList());
                    }

                    HasChildren = _children.Count > 0;
                };
                // Each moniker is resolved against the manager's context. The `as` cast gives a
                // null entry for a moniker that does not resolve to a block view model.
                _children.AddRange(ChildrenIds.Select(m => m.Resolve(FeatureTrackManager.Context) as IFeatureTrackBlockViewModel));
                HasChildren = _children.Count > 0;
                return _children;
            }
            // Replacing the list rebuilds ChildrenIds from it and pushes the script monikers to
            // the script block right away. A null list clears ChildrenIds, so a later read of the
            // getter returns null.
            set
            {
                if (_children == value)
                {
                    return;
                }

                _children = value;
                if (_children == null)
                {
                    ChildrenIds = null;
                }
                else
                {
                    ChildrenIds = _children
                        .OfType<IOblaLioFeatureTrackBlockViewModel>()
                        .Select(c => c.ViewMoniker)
                        .ToList();
                    _children.CollectionChanged += (sender, args) =>
                    {
                        ChildrenIds = _children
                            .OfType<IOblaLioFeatureTrackBlockViewModel>()
                            .Select(c => c.ViewMoniker)
                            .ToList();
                        if (Block is IScriptBlock scriptBlock)
                        {
                            scriptBlock.SetChildren(ChildrenIds.Select(i => i.GetScriptMoniker()).ToList());
                        }

                        // Here `value` is the collection captured when the setter ran, and the
                        // count is read at each change.
                        HasChildren = value != null && value.Count > 0;
                    };

                    if (Block is IScriptBlock scriptBlock)
                    {
                        scriptBlock.SetChildren(ChildrenIds.Select(i => i.GetScriptMoniker()).ToList());
                    }
                }

                HasChildren = value != null && value.Count > 0;
                Notify(nameof(Children));
            }
        }

        private bool _enabled = true;

        public virtual bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                if (_enabled == value)
                {
                    return;
                }

                _enabled = value;
                Notify(nameof(Enabled));
            }
        }

        /// <summary>
        /// Never null: an unset block error reads as an empty string. The HasError setter raises
        /// this notification.
        /// </summary>
        public virtual string ErrorMessage
        {
            get
            {
                return Block.__Error ?? string.Empty;
            }
        }

        /// <summary>
        /// Every change also raises FocusEvent through DoFocus, which queues it on the main thread.
        /// </summary>
        public bool Executing
        {
            get
            {
                return _executing;
            }
            set
            {
                if (_executing == value)
                {
                    return;
                }

                _executing = value;
                Notify(nameof(Executing));
                DoFocus();
            }
        }

        /// <summary>
        /// Reads true only when the flag is set and the block has at least one child, so an empty
        /// group always shows collapsed. Changes are recorded for replay under JournalId.
        /// </summary>
        public virtual bool Expanded
        {
            get
            {
                return _expanded && Children != null && Children.Any();
            }
            set
            {
                if (_expanded == value)
                {
                    return;
                }

                _expanded = value;
                ReplayGroupExpandAction.Instance.Record(JournalId, value);
                Notify(nameof(Expanded));
            }
        }

        public virtual string TitleText
        {
            get
            {
                return Title;
            }
        }

        /// <summary>
        /// The value is pushed up to the parent even when it does not change here, so each
        /// ancestor's flag follows the last child that reported. Turning the flag on also unbinds
        /// the block's smart input variables.
        /// </summary>
        public virtual bool HasError
        {
            get
            {
                return _hasError;
            }
            set
            {
                if (_hasError == value)
                {
                    if (Parent != null)
                    {
                        Parent.HasError = value;
                    }
                    return;
                }

                _hasError = value;
                Notify(nameof(HasError));
                Notify(nameof(ErrorMessage));

                if (value)
                {
                    UnbindSmartVariables();
                }
                if (Parent != null)
                {
                    Parent.HasError = value;
                }
            }
        }

        /// <summary>
        /// Driven only by ImportedParametersOnCollectionChanged, so it is true exactly while at
        /// least one imported parameter exists.
        /// </summary>
        public bool HasImportedParameters
        {
            get
            {
                return _hasImportedParameters;
            }
            private set
            {
                if (value == _hasImportedParameters)
                {
                    return;
                }

                _hasImportedParameters = value;
                Notify(nameof(HasImportedParameters));
            }
        }

        public virtual bool HasChildren
        {
            get
            {
                return _hasChildren;
            }
            private set
            {
                if (value == _hasChildren)
                {
                    return;
                }

                _hasChildren = value;
                Notify(nameof(HasChildren));
            }
        }

        /// <summary>
        /// Notifies on every set. ScriptOpen reads it when the script closes to decide whether to
        /// ask about saving.
        /// </summary>
        public bool HasScriptChange
        {
            get
            {
                return _hasScriptChange;
            }
            set
            {
                _hasScriptChange = value;
                Notify(nameof(HasScriptChange));
            }
        }

        public virtual string Hint
        {
            get
            {
                return _hint;
            }
            set
            {
                if (_hint != value)
                {
                    _hint = value;

                    Notify(nameof(Hint));
                }
            }
        }

        public virtual bool HasInfo { get; } = true;

        /// <summary>
        /// Defaults to a resource key, and the getter falls back to the same key when the field is
        /// set to null.
        /// </summary>
        private object _imageKey = "ArrowCursorIcon2";

        public virtual object ImageKey
        {
            get
            {
                return _imageKey ?? "ArrowCursorIcon2";
            }
            set
            {
                if (_imageKey == value)
                {
                    return;
                }

                _imageKey = value;
                Notify(nameof(ImageKey));
            }
        }

        /// <summary>
        /// Whether the block's values may be made parameters of the track; the start block's may not.
        /// </summary>
        public bool IsParameterizable { get; protected set; } = true;

        /// <summary>
        /// Previewing resets the backing field directly when preview ends, so that reset raises no
        /// CanDrag notification.
        /// </summary>
        public virtual bool CanDrag
        {
            get
            {
                return _canDrag;
            }
            set
            {
                if (_canDrag == value)
                {
                    return;
                }

                _canDrag = value;
                Notify(nameof(CanDrag));
            }
        }

        public virtual bool ShowDragButton
        {
            get
            {
                return _showDragButton;
            }
            set
            {
                if (_showDragButton == value)
                {
                    return;
                }

                _showDragButton = value;
                Notify(nameof(ShowDragButton));
            }
        }

        public virtual bool InfoOpen
        {
            get
            {
                return _infoOpen;
            }
            set
            {
                if (_infoOpen == value)
                {
                    return;
                }

                _infoOpen = value;
                Notify(nameof(InfoOpen));
            }
        }

        /// <summary>
        /// Entering a sketch disables the block (Enabled follows the inverse) and also hides
        /// ChildRegenerateRequired.
        /// </summary>
        public bool InSketch
        {
            get
            {
                return _inSketch;
            }
            set
            {
                if (value == _inSketch)
                {
                    return;
                }

                _inSketch = value;
                Enabled = !_inSketch;
                Notify(nameof(InSketch));
            }
        }

        public bool IsDebugging
        {
            get
            {
                return _isDebugging;
            }
            set
            {
                _isDebugging = value;
                Notify(nameof(IsDebugging));
            }
        }

        public bool Loaded
        {
            get
            {
                return _loaded;
            }
            set
            {
                if (_loaded == value)
                {
                    return;
                }

                _loaded = value;
                Notify(nameof(Loaded));
            }
        }

        /// <summary>
        /// Opening is forced to false when no parameter is selected. Options are disabled while a
        /// parameter is open, and this is redone even when the value is unchanged. Replay is
        /// recorded only on a real change, and opening asks the manager to show SelectedParameter.
        /// </summary>
        public virtual bool ParameterOpen
        {
            get
            {
                return _parameterOpen;
            }
            set
            {
                if (SelectedParameter == null && value)
                {
                    value = false;
                }

                foreach (IOptionBaseViewModel x in Options)
                {
                    x.Enabled = !value;
                }

                if (_parameterOpen == value)
                {
                    return;
                }
                ReplayParameterScriptAction.Instance.Record(JournalId, value);

                _parameterOpen = value;
                if (value)
                {
                    FeatureTrackManager.OpenParameter(this, SelectedParameter);
                }

                Notify(nameof(ParameterOpen));
            }
        }

        /// <summary>
        /// A direct reference wins. Otherwise ParentId is resolved against the context on every
        /// read, and the result is not cached. The setter keeps ParentId only when the parent is an
        /// IFeatureTrackBlockViewBase; any other parent leaves ParentId null.
        /// </summary>
        public IFeatureTrackBlockViewModel Parent
        {
            get
            {
                if (_parent != null)
                {
                    return _parent;
                }
                if (ParentId == null)
                {
                    return null;
                }

                return ParentId.Resolve(FeatureTrackManager.Context) as IFeatureTrackBlockViewModel;
            }
            set
            {
                if (_parent == value)
                {
                    return;
                }

                _parent = value;
                ParentId = (_parent as IFeatureTrackBlockViewBase)?.ViewMoniker;
                Notify(nameof(Parent));
            }
        }

        /// <summary>
        /// Only one item previews at a time. Turning preview on clears it on this block's children,
        /// on every other block in the forward chain from StartBlock and on every other parameter
        /// from StartParameter. The drag button follows preview, and ending preview resets dragging
        /// without a notification.
        /// </summary>
        public virtual bool Previewing
        {
            get
            {
                return _previewing;
            }
            set
            {
                if (_previewing == value)
                {
                    return;
                }

                _previewing = value;
                Notify(nameof(Previewing));
                ShowDragButton = _previewing;
                if (!_previewing)
                {
                    _canDrag = false;
                    return;
                }

                if (Children != null)
                {
                    foreach (var child in Children)
                    {
                        child.Previewing = false;
                    }
                }

                foreach (var block in Manager.StartBlock.GetForwardFlattened(false, true, true))
                {
                    if (block != this)
                    {
                        block.Previewing = false;
                    }
                }

                foreach (var parameter in Manager.StartParameter.GetForwardFlattened(false, true, false))
                {
                    if (parameter != this)
                    {
                        parameter.Previewing = false;
                    }
                }
            }
        }

        /// <summary>
        /// Always false under a tool block, whose own state stands for its children. The setter
        /// notifies on every set and makes the parent recompute ChildRegenerateRequired.
        /// </summary>
        public virtual bool RegenerateRequired
        {
            get
            {
                return !(Parent is IOblaLioFeatureTrackToolBlockViewModel)
                    && _regenerateRequired;
            }
            set
            {
                _regenerateRequired = value;
                Notify(nameof(RegenerateRequired));
                (Parent as FeatureTrackBlockViewModel)?.RefreshChildRegenerate();
            }
        }

        private bool _scriptOpen;

        /// <summary>
        /// Options are disabled while a script is open, and this is redone even on an unchanged
        /// value. On close, unsaved changes prompt a Yes/No box; Yes accepts them through the
        /// manager. If a script is still running, closing only requests an abort and returns, so
        /// the block stays open and nothing is recorded or notified.
        /// </summary>
        public virtual bool ScriptOpen
        {
            get
            {
                return _scriptOpen;
            }
            set
            {
                foreach (var x in Options)
                {
                    x.Enabled = !value;
                }

                if (_scriptOpen == value)
                {
                    return;
                }

                if (!value)
                {
                    if (HasScriptChange)
                    {
                        if (System.Windows.Forms.MessageBox.Show(
                            Properties.Resources.SaveScriptChanges,
                            Properties.Resources.SaveScriptChangesCaption,
                            System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                        {
                            FeatureTrackManager.AcceptScriptChange();
                        }
                    }
                    // Returning here leaves _scriptOpen true, so a later close runs the prompt and
                    // the running check again.
                    if (ScriptHelper.IsScriptRunning)
                    {
                        ScriptHelper.RequestAbort();
                        return;
                    }
                    ReplayCloseScriptAction.Instance.Record(JournalId);
                }
                else
                {
                    ReplayOpenScriptAction.Instance.Record(JournalId);
                }

                // Opening asks the manager to show this block's script.
                _scriptOpen = value;
                if (value)
                {
                    Manager.OpenScript(this);
                }

                Notify(nameof(ScriptOpen));
            }
        }

        /// <summary>
        /// Selecting a block asks the scripting environment's description resolver to resolve the
        /// block. Both selecting and deselecting are recorded for replay after the notification.
        /// </summary>
        public virtual bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                if (_selected == value)
                {
                    return;
                }

                _selected = value;
                if (_selected)
                {
                    HighLight();
                }
                Notify(nameof(Selected));
                ReplaySelectAction.Instance.Record(JournalId, value);
            }
        }

        public virtual bool ShowFullOptions
        {
            get
            {
                return ShowOptions;
            }
        }

        /// <summary>
        /// Closing the output parameters also closes the script and collapses the block. Any change
        /// clears the manager's open script.
        /// </summary>
        public bool OutputParametersOpen
        {
            get
            {
                return _showOutputParameters;
            }
            set
            {
                if (_showOutputParameters == value)
                {
                    return;
                }

                _showOutputParameters = value;
                Notify(nameof(OutputParametersOpen));

                if (!value)
                {
                    ScriptOpen = false;
                    Expanded = false;
                }
                Manager.OpenScript(null);
            }
        }

        /// <summary>
        /// Opening or closing is recorded for replay. Closing cascades: the script, output
        /// parameters, expansion, parameter editor and info panel all close. The notifications sit
        /// in a try with an empty catch, so an exception thrown from a binding does not stop the
        /// cascade or the final OpenScript(null).
        /// </summary>
        public virtual bool ShowOptions
        {
            get
            {
                return _showOptions;
            }
            set
            {
                if (_showOptions == value)
                {
                    return;
                }

                if (!value)
                {
                    ReplayCloseOptionsAction.Instance.Record(JournalId);
                }
                else
                {
                    ReplayOpenOptionsAction.Instance.Record(JournalId);
                }

                _showOptions = value;

                try
                {
                    Notify(nameof(ShowOptions));
                    Notify(nameof(ShowFullOptions));
                }
                catch
                {
                }

                if (!value)
                {
                    ScriptOpen = false;
                    // The field is already false at this point, so this nested set returns at its
                    // equality check.
                    ShowOptions = false;
                    OutputParametersOpen = false;
                    Expanded = false;
                    ParameterOpen = false;
                    InfoOpen = false;
                }

                Manager.OpenScript(null);
            }
        }

        private UndoState _undoState;

        /// <summary>
        /// DisplayState is derived from this value, so it is notified too. The setter notifies even
        /// when the state does not change.
        /// </summary>
        public virtual UndoState State
        {
            get
            {
                return _undoState;
            }
            set
            {
                _undoState = value;
                Notify(nameof(State));
                Notify(nameof(DisplayState));
            }
        }

        /// <summary>
        /// A child of a tool block shows the tool block's state instead of its own.
        /// </summary>
        public virtual UndoState DisplayState
        {
            get
            {
                if (Parent is IOblaLioFeatureTrackToolBlockViewModel)
                {
                    return Parent.DisplayState;
                }

                return _undoState;
            }
        }

        /// <summary>
        /// Matches the margin that Indent gives for depth 0: 2 + 0 × 20 = 2 on the left.
        /// </summary>
        private Thickness _margin = new Thickness(2, 0, 2, 0);

        public Thickness Margin
        {
            get
            {
                return _margin;
            }
            set
            {
                if (_margin == value)
                {
                    return;
                }

                _margin = value;
                Notify(nameof(Margin));
            }
        }

        public virtual string Title
        {
            get
            {
                return _title;
            }
            set
            {
                if (_title == value)
                {
                    return;
                }

                _title = value;
                Notify(nameof(Title));
            }
        }

        public virtual string BlockIdText
        {
            get
            {
                return _blockIdText;
            }
            set
            {
                if (_blockIdText == value)
                {
                    return;
                }

                _blockIdText = value;
                Notify(nameof(BlockIdText));
            }
        }

        /// <summary>
        /// Base defaults: ShowDrop ignores sets and always reads false, and the sketch commands
        /// below are null.
        /// </summary>
        public virtual bool ShowDrop
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public bool IsDropBlock
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsVariableBlock
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsNormalBlock
        {
            get
            {
                return true;
            }
        }

        public virtual bool IsSketching
        {
            get
            {
                return false;
            }
        }

        public virtual bool JustOptions { get; }

        public virtual ICommandViewModel AcceptSketchCommand
        {
            get
            {
                return null;
            }
        }

        public virtual ICommandViewModel CancelSketchCommand
        {
            get
            {
                return null;
            }
        }

        public virtual ICommandViewModel EditSketchCommand
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// These editor commands are forwarded from the editor view model's shared instance, read
        /// again on every access.
        /// </summary>
        public System.Windows.Input.ICommand Cancel
        {
            get
            {
                return FeatureTrackEditorViewModel.Instance.Cancel;
            }
        }

        public System.Windows.Input.ICommand Continue
        {
            get
            {
                return FeatureTrackEditorViewModel.Instance.ScriptContinue;
            }
        }

        public System.Windows.Input.ICommand Ok
        {
            get
            {
                return FeatureTrackEditorViewModel.Instance.Ok;
            }
        }

        public System.Windows.Input.ICommand Step
        {
            get
            {
                return FeatureTrackEditorViewModel.Instance.ScriptStep;
            }
        }

        public ICommandViewModel FindReplace
        {
            get
            {
                return FeatureTrackEditorViewModel.Instance.Find as ICommandViewModel;
            }
        }

        public System.Windows.Input.ICommand Selection
        {
            get
            {
                return FeatureTrackEditorViewModel.Instance.Selection;
            }
        }

        public ICommandViewModel Snippet
        {
            get
            {
                return FeatureTrackEditorViewModel.Instance.OpenSnippets as ICommandViewModel;
            }
        }

        public System.Windows.Input.ICommand Help
        {
            get
            {
                return FeatureTrackEditorViewModel.Instance.Help;
            }
        }

        // The block interface asks for plain WPF commands and object option lists; these hand out
        // the view models' own (a copy of the option lists, for reading).
        System.Windows.Input.ICommand IFeatureTrackBlockViewModel.AcceptSketchCommand => AcceptSketchCommand;
        System.Windows.Input.ICommand IFeatureTrackBlockViewModel.CancelSketchCommand => CancelSketchCommand;
        System.Windows.Input.ICommand IFeatureTrackBlockViewModel.EditSketchCommand => EditSketchCommand;
        System.Windows.Input.ICommand IFeatureTrackBlockViewModel.FindReplace => FindReplace;
        System.Windows.Input.ICommand IFeatureTrackBlockViewModel.Snippet => Snippet;
        ObservableCollection<object> IFeatureTrackBlockViewModel.Options => new ObservableCollection<object>(Options);
        ObservableCollection<object> IFeatureTrackBlockViewModel.OutputParameterOptions => new ObservableCollection<object>(OutputParameterOptions);

        public Func<bool?> SaveScriptDialogCallback { get; set; }
        public IFeatureTrackBlockViewModel LinkedMethod { get; set; }
        public System.Windows.Media.Brush Color { get; set; }
        public bool Temp { get; set; }
        public bool Hidden { get; set; }
        public bool CanHide { get; set; }
        public bool HasWarning { get; set; }
        public virtual string WarningMessage => string.Empty;
        public string DragHint => OblaLio.Properties.Resources.BlockDragHint;
        public string SketchExpandedText => OblaLio.Properties.Resources.BlockSketchExpandedText;
        public string InEditText => OblaLio.Properties.Resources.BlockInEditText;
        public string EditText => OblaLio.Properties.Resources.BlockEditText;
        public string EditSketchText => OblaLio.Properties.Resources.BlockEditSketchText;
        public string EditScriptText => OblaLio.Properties.Resources.BlockEditScriptText;
        public string AcceptChangesText => OblaLio.Properties.Resources.BlockAcceptChangesText;
        public string CancelChangesText => OblaLio.Properties.Resources.BlockCancelChangesText;
        public string ShowOutputParametersText => OblaLio.Properties.Resources.BlockShowOutputParametersText;

        /// <summary>
        /// These monikers stand for the links when no direct reference is held. The relation
        /// getters resolve them against the manager's context.
        /// </summary>
        public IList<IFeatureTrackBlockViewMoniker> ChildrenIds { get; set; }
        public IFeatureTrackBlockViewMoniker NextBlockId { get; set; }
        public IFeatureTrackBlockViewMoniker PreviousBlockId { get; set; }
        public IFeatureTrackBlockViewMoniker ParentId { get; set; }

        /// <summary>
        /// The manager is stored only if it is an IOblaLioFeatureTrackManger; otherwise
        /// FeatureTrackManager is null and any member that resolves through Context fails. This
        /// constructor creates the option and parameter collections and the drop zone, and starts
        /// the block in the Undone state.
        /// </summary>
        protected FeatureTrackBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker, bool legacyCounter = false)
        {
            FeatureTrackManager = manager as IOblaLioFeatureTrackManger;
            Executing = false;
            // With legacyCounter set, the first legacy block gets -10 and the next gets -11.
            // Otherwise ids run 1, 2, 3 and so on.
            JournalId = legacyCounter ? JournalLegacyIdCounter-- : JournalIdCounter++;
            ViewMoniker = moniker;
            DropZone = new FeatureTrackDropBlockViewModel(manager, this);
            Loaded = true;
            Options = new ObservableCollection<IOptionBaseViewModel>();
            StatusOptions = new ObservableCollection<IOptionBaseViewModel>();
            ImportedParameters = new ObservableCollection<IImportedParameterViewModel>();
            State = UndoState.Undone;
            // Hooked after the collection exists, so every import sync updates
            // HasImportedParameters.
            ImportedParameters.CollectionChanged += ImportedParametersOnCollectionChanged;
            OutputParameterOptions = new ObservableCollection<IOptionBaseViewModel>();
        }

        /// <summary>
        /// Sets only the journal id, a moniker built from -1, Loaded and the state. The manager,
        /// drop zone and every collection stay null here.
        /// </summary>
        protected FeatureTrackBlockViewModel()
        {
            Executing = false;
            JournalId = JournalIdCounter++;
            ViewMoniker = new FeatureTrackBlockViewMoniker(-1);
            Loaded = true;
            State = UndoState.Undone;
        }

        /// <summary>
        /// Imported parameters are prefixed to the context's full state as name then value, in list
        /// order. For example, parameters (w, 5) and (h, 2) with state "S" give "w5h2S". A change
        /// to an imported value therefore changes ScriptState and can raise RegenerateRequired.
        /// </summary>
        public virtual string BlockScriptState
        {
            get
            {
                var state = FeatureTrackManager.Context.GetFullState(Block) ?? string.Empty;
                if (ImportedParameters.Count <= 0)
                {
                    return state;
                }

                return ImportedParameters?.Aggregate(string.Empty,
                        (acc, p) => acc + p.Name + p.Value)
                    + state;
            }
        }

        /// <summary>
        /// Null when the constructor's manager was not an IOblaLioFeatureTrackManger, or when the
        /// parameterless constructor was used.
        /// </summary>
        public IOblaLioFeatureTrackManger FeatureTrackManager { get; }

        /// <summary>
        /// True when the block carries import data.
        /// </summary>
        public bool HasData => ImportData != null;

        /// <summary>
        /// An update error in the new data is applied even when the same object is assigned again.
        /// Null clears every imported parameter, and data without Parameters leaves the current
        /// list untouched.
        /// </summary>
        public virtual ImportFilePersistenceData ImportData
        {
            get
            {
                return _importData;
            }
            set
            {
                if (!string.IsNullOrEmpty(value?.UpdateError))
                {
                    SetError(value.UpdateError);
                }

                if (_importData == value)
                {
                    return;
                }

                _importData = value;
                if (value == null)
                {
                    ImportedParameters?.Clear();
                    return;
                }
                if (_importData.Parameters == null)
                {
                    return;
                }

                // The sync keeps view models by name. Suppose the old list holds a and b and the
                // new data holds b and c: a is marked not added and removed, b takes the new
                // value, and c is appended.
                var usedByName = new Dictionary<string, IImportedParameterViewModel>();
                foreach (var parameter in new List<IImportedParameterViewModel>(ImportedParameters))
                {
                    if (!_importData.Parameters.TryGetValue(parameter.Name, out ICADParameter importData))
                    {
                        parameter.Added = false;
                        ImportedParameters.Remove(parameter);
                    }
                    else
                    {
                        usedByName[parameter.Name] = parameter;
                        parameter.Value = importData.Value;
                    }
                }
                foreach (var pair in _importData.Parameters)
                {
                    if (!usedByName.ContainsKey(pair.Key))
                    {
                        ImportedParameters.Add(new FeatureTrackImportedParameterViewModel(pair.Key, pair.Value, Manager, this));
                    }
                }
            }
        }

        /// <summary>
        /// The state recorded by the last run (see OnRunComplete). It is null after
        /// ClearModelState.
        /// </summary>
        public virtual string ModelState { get; protected set; }
        /// <summary>
        /// The stored undo step counts only while its key still equals the current ModelState. A
        /// new model state makes it null until UpdateModel or MergeToLast rekeys it.
        /// </summary>
        protected IFeatureTrackUndoStep ModelUndoStep
        {
            get
            {
                if (StateUndoStep?.Item1 != ModelState)
                {
                    return null;
                }

                return StateUndoStep?.Item2;
            }
        }

        public event EventHandler FocusEvent;
        public IFeatureTrackManager Manager => FeatureTrackManager;

        /// <summary>
        /// A direct reference wins; otherwise NextBlockId is resolved on each read. Assigning null
        /// clears both the reference and the moniker and always notifies.
        /// </summary>
        public IFeatureTrackBlockViewModel NextBlock
        {
            get
            {
                if (_nextBlock != null)
                {
                    return _nextBlock;
                }
                if (NextBlockId == null)
                {
                    return null;
                }

                return NextBlockId.Resolve(FeatureTrackManager.Context) as IFeatureTrackBlockViewModel;
            }
            set
            {
                if (value == null)
                {
                    NextBlockId = null;
                    _nextBlock = null;
                    Notify(nameof(NextBlock));
                    return;
                }
                if (_nextBlock == value)
                {
                    return;
                }

                _nextBlock = value;
                NextBlockId = (_nextBlock as IFeatureTrackBlockViewBase)?.ViewMoniker;
                Notify(nameof(NextBlock));
            }
        }

        public ObservableCollection<IOptionBaseViewModel> OutputParameterOptions { get; private set; }
        public ObservableCollection<IImportedParameterViewModel> ImportedParameters { get; }
        public IFeatureTrackDropZoneBlockViewModel DropZone { get; }
        public ObservableCollection<IOptionBaseViewModel> Options { get; }

        /// <summary>
        /// Works like NextBlock: a direct reference first, then PreviousBlockId resolved on each
        /// read, and null clears both.
        /// </summary>
        public IFeatureTrackBlockViewModel PreviousBlock
        {
            get
            {
                if (_previousBlock != null)
                {
                    return _previousBlock;
                }
                if (PreviousBlockId == null)
                {
                    return null;
                }

                return PreviousBlockId.Resolve(FeatureTrackManager.Context) as IFeatureTrackBlockViewModel;
            }
            set
            {
                if (value == null)
                {
                    PreviousBlockId = null;
                    _previousBlock = null;
                    Notify(nameof(PreviousBlock));
                    return;
                }
                if (_previousBlock == value)
                {
                    return;
                }

                _previousBlock = value;
                PreviousBlockId = (_previousBlock as IFeatureTrackBlockViewBase)?.ViewMoniker;
                Notify(nameof(PreviousBlock));
            }
        }

        public ObservableCollection<IOptionBaseViewModel> StatusOptions { get; }

        /// <summary>
        /// Base blocks accept no drops, and Drop does nothing.
        /// </summary>
        public virtual bool CanDrop(IList<IFeatureTrackBlockViewModel> item)
        {
            return false;
        }

        public virtual void DoFocus()
        {
            ScriptHelper.ExecuteAllOnMainThread(new OblaLio.Task(() =>
            {
                FocusEvent?.Invoke(this, EventArgs.Empty);
            }));
        }

        public virtual void Drop(IList<IFeatureTrackBlockViewModel> blocks, bool drop)
        {
        }

        /// <summary>
        /// Toggles the options panel, so closing it takes the ShowOptions cascade.
        /// </summary>
        public virtual void Edit()
        {
            if (Options != null)
            {
                ShowOptions = !ShowOptions;
            }
        }

        /// <summary>
        /// Does nothing without a resolved block. Otherwise the active environment's description
        /// resolver service is asked to resolve it.
        /// </summary>
        public virtual void HighLight()
        {
            if (Block == null)
            {
                return;
            }
            Session.Current.ScriptingContext.ActiveEnvironment.ApiContext.ServiceProvider.RequestService<IDescriptionResolver>().Resolve(Block);
        }

        /// <summary>
        /// Rebuilds the output-parameter options from the current block. For a value block its
        /// type's members are listed; for a readonly script block its output parameters are listed.
        /// The replay action is recorded before the build, even when no block resolves or no type
        /// is found.
        /// </summary>
        public void SetOutputParameters()
        {
            if (OutputParameterOptions == null)
            {
                OutputParameterOptions = new ObservableCollection<IOptionBaseViewModel>();
            }
            OutputParameterOptions.Clear();

            ReplayOpenOutputParametersAction.Instance.Record(JournalId);

            var block = Block;
            if (block != null)
            {
                switch (block)
                {
                    case IHasValueBlock hasValueBlock:
                        // The block's name is parsed as a script to get a scope, whose
                        // DocumentNamespace filters the member listing. With no environment the
                        // namespace is null.
                        var scopeNameless = Session.Current.ScriptingContext
                            .FeatureTrackEnvironment
                            ?.ParseScript(Block.__Name);
                        // The reflected type is preferred. When both types exist and the reflected
                        // one is not a selection type, the runtime type is used instead, so only
                        // selection types keep their reflected type.
                        var pt = hasValueBlock.__ReflectedType ?? hasValueBlock.__RuntimeType;
                        if (pt == null)
                        {
                            return;
                        }

                        if (hasValueBlock.__ReflectedType != null
                            && hasValueBlock.__RuntimeType != null
                            && !new ReflectedInstanceType(typeof(IScriptSelectionBase)).IsAssignableFrom(pt))
                        {
                            pt = hasValueBlock.__RuntimeType;
                        }

                        var members = pt.GetMembers(scopeNameless?.DocumentNamespace).ToList();
                        var properties = new List<Tuple<ReflectedMemberInfo, PropertyInfo>>();
                        var methods = new List<Tuple<ReflectedMemberInfo, MethodInfo>>();

                        var groups =
                            new Dictionary<string, List<Tuple<ReflectedMemberInfo, MemberInfo>>>();

                        // Each member proxy is resolved first. A group whose first member is a
                        // property collapses to that single property, so overloaded or shadowed
                        // properties appear once.
                        foreach (var proxy in members)
                        {
                            var memberType = proxy.Resolve();
                            if (memberType is ReflectedMemberGroup groupMembers)
                            {
                                var pinfo = groupMembers.First as PropertyInfo;
                                if (pinfo != null)
                                {
                                    memberType = new ReflectedMemberInfo(pinfo, null, true);
                                }
                            }

                            switch (memberType)
                            {
                                // Any group that has a member declared on object or ValueType is
                                // dropped whole.
                                case ReflectedMemberGroup groupMember when groupMember.MemberInfos.Any(m =>
                                        m.DeclaringType == typeof(object) ||
                                        m.DeclaringType == typeof(ValueType)):
                                    continue;
                                // From the remaining groups only methods are taken. Unlike single
                                // methods, these are not filtered for void or generic signatures.
                                case ReflectedMemberGroup groupMember:
                                    {
                                        foreach (var info in groupMember.GetGroupMembers().OfType<ReflectedMemberInfo>())
                                        {
                                            switch (info.MemberInfo)
                                            {
                                                case MethodInfo method:
                                                    {
                                                        // The second item of the attribute filters names a
                                                        // group. A non-empty name sends the member to its
                                                        // own expander, and an empty one sends it to the
                                                        // plain Methods list.
                                                        var item = TypeHelper.GetFiltersFromAttribute(method, true);
                                                        if (!string.IsNullOrEmpty(item.Item2))
                                                        {
                                                            if (!groups.TryGetValue(item.Item2, out var members2))
                                                            {
                                                                groups[item.Item2] = members2 = new List<Tuple<ReflectedMemberInfo, MemberInfo>>();
                                                            }
                                                            members2.Add(new Tuple<ReflectedMemberInfo, MemberInfo>(info, method));
                                                        }
                                                        else
                                                        {
                                                            methods.Add(new Tuple<ReflectedMemberInfo, MethodInfo>(info, method));
                                                        }

                                                        break;
                                                    }
                                            }
                                        }

                                        break;
                                    }

                                // Single members declared on object or ValueType are skipped.
                                // Methods must return a value and not be generic, and properties
                                // must take no index and have a public getter.
                                case ReflectedMemberInfo member when member.MemberInfo?.DeclaringType != typeof(object)
                                    && member.MemberInfo?.DeclaringType != typeof(ValueType):
                                    switch (member.MemberInfo)
                                    {
                                        case MethodInfo method when method.ReturnType != typeof(void) && !method.IsGenericMethod:
                                            {
                                                var type = TypeHelper.GetFiltersFromAttribute(method, true);
                                                if (!string.IsNullOrEmpty(type.Item2))
                                                {
                                                    if (!groups.TryGetValue(type.Item2, out var members2))
                                                    {
                                                        groups[type.Item2] = members2 = new List<Tuple<ReflectedMemberInfo, MemberInfo>>();
                                                    }
                                                    members2.Add(new Tuple<ReflectedMemberInfo, MemberInfo>(member, method));
                                                }
                                                else
                                                {
                                                    methods.Add(new Tuple<ReflectedMemberInfo, MethodInfo>(member, method));
                                                }

                                                break;
                                            }

                                        case PropertyInfo property when property.GetIndexParameters().Length == 0 && property.GetGetMethod() != null:
                                            {
                                                var type = TypeHelper.GetFiltersFromAttribute(property, true);
                                                if (!string.IsNullOrEmpty(type.Item2))
                                                {
                                                    if (!groups.TryGetValue(type.Item2, out var members2))
                                                    {
                                                        groups[type.Item2] = members2 = new List<Tuple<ReflectedMemberInfo, MemberInfo>>();
                                                    }
                                                    members2.Add(new Tuple<ReflectedMemberInfo, MemberInfo>(member, property));
                                                }
                                                else
                                                {
                                                    properties.Add(new Tuple<ReflectedMemberInfo, PropertyInfo>(member, property));
                                                }

                                                break;
                                            }
                                    }

                                    break;
                            }
                        }

                        // Named groups come first, in the dictionary's enumeration order. They are
                        // followed by a Properties expander and then a Methods expander, each
                        // added only when it has entries.
                        foreach (var child in groups)
                        {
                            var expander = new OptionExpanderViewModel { Text = child.Key };
                            OutputParameterOptions.Add(expander);
                            foreach (var outputNext in child.Value)
                            {
                                var prop = outputNext.Item2;

                                var method = outputNext.Item1;
                                expander.Options.Add(ParameterViewModelHelper.CreateOutputParameterViewModel(prop, method.GetDocumentation(), this, Manager));
                            }
                        }

                        if (properties.Count > 0)
                        {
                            var expander = new OptionExpanderViewModel { Text = "Properties" };
                            OutputParameterOptions.Add(expander);
                            foreach (var outputNext in properties)
                            {
                                var prop = outputNext.Item2;

                                var next = outputNext.Item1;
                                expander.Options.Add(ParameterViewModelHelper.CreateOutputParameterViewModel(prop, next.GetDocumentation(), this, Manager));
                            }
                        }

                        if (methods.Count > 0)
                        {
                            var expander = new OptionExpanderViewModel { Text = "Methods" };
                            OutputParameterOptions.Add(expander);

                            foreach (var outputNext in methods)
                            {
                                var method = outputNext.Item2;

                                var next = outputNext.Item1;
                                expander.Options.Add(ParameterViewModelHelper.CreateOutputParameterViewModel(method, next.GetDocumentation(), this, Manager));
                            }
                        }

                        break;
                    // A parameter is skipped only when it resolves to something other than an
                    // output script parameter. Names that TryGetParameter cannot find still go on,
                    // and they get an option only if the block reports a PropertyInfo as their
                    // member type.
                    case IReadonlyScriptBlock readonlyScriptBlock:
                        foreach (var parameter in readonlyScriptBlock.__ParameterNames)
                        {
                            if (readonlyScriptBlock.TryGetParameter(parameter, out IFeatureTrackObject feature))
                            {
                                if (!(feature is IScriptBlockParameter sbp) || !sbp.IsOutput)
                                    continue;
                            }
                            var pd = (readonlyScriptBlock as TypeDerivationContracts.HelperTypes.ITypeResolver)?.GetMemberType(parameter) as PropertyInfo;

                            if (pd != null)
                            {
                                OutputParameterOptions.Add(ParameterViewModelHelper.CreateOutputParameterViewModel(parameter, pd.PropertyType, this, Manager));
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Walks up the Parent chain recursively and returns false once a block with no parent is
        /// reached.
        /// </summary>
        public bool IsAncestor(IFeatureTrackBlockViewModel block)
        {
            if (Parent == null)
            {
                return false;
            }

            return Parent == block || Parent.IsAncestor(block);
        }

        /// <summary>
        /// The state is written to the field without notification before CompleteInitialize wires
        /// the block. A Done block then replays a run completion with empty undo steps, so
        /// ModelState and the undo keys are rebuilt. onCreate is true only for the last block in
        /// the chain. Output options start empty afterwards.
        /// </summary>
        public virtual void OnDeserialize(UndoState state)
        {
            _undoState = state;
            CompleteInitialize();
            if (state == UndoState.Done)
            {
                OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), NextBlock == null);
            }
            OutputParameterOptions = new ObservableCollection<IOptionBaseViewModel>();
        }

        /// <summary>
        /// A block with neither a previous block nor a parent has nothing to chain from and is left
        /// alone. Otherwise ScriptState is rebuilt, regenerate and undo flags are refreshed, and
        /// the error is cleared. Then the parent is told, unless it is a group, with signalNext
        /// false so the parent does not re-signal the chain below it.
        /// </summary>
        public virtual void OnStateChange(bool signalNext)
        {
            if (PreviousBlock == null && Parent == null)
            {
                return;
            }
            ProcessStateChange(signalNext);
            Refresh();
            HasError = false;

            if (Parent == null || Parent is IFeatureTrackGroupBlockViewModel)
            {
                return;
            }

            Parent.OnStateChange(false);
        }

        /// <summary>
        /// Suppressed blocks never need a regenerate. For loaded blocks the state reads Done only
        /// when the stored model step is undoable. A regenerate is needed whenever ModelState
        /// differs from ScriptState, for example after a script edit since the last run. Children
        /// are refreshed only on request, and without recursing further.
        /// </summary>
        public virtual void Refresh(bool refreshChildren = false)
        {
            if (State == UndoState.Suppressed)
            {
                RegenerateRequired = false;
                return;
            }

            if (Loaded)
            {
                State = ModelUndoStep?.Undoable == true ? UndoState.Done : UndoState.Undone;
            }

            RegenerateRequired = ModelState != ScriptState;

            if (Children == null || !refreshChildren)
            {
                return;
            }

            foreach (var child in Children)
            {
                child.Refresh(false);
            }
        }

        /// <summary>
        /// ProcessStateChange drops a suppressed block's script from the chain. Suppressing or
        /// unsuppressing therefore recomputes this block and signals the blocks after it.
        /// </summary>
        public void Suppress()
        {
            State = UndoState.Suppressed;
            OnStateChange(true);
        }

        public void UnSuppress()
        {
            State = UndoState.Undone;
            OnStateChange(true);
        }

        public virtual bool AddBlockToInterpreter
        {
            get
            {
                return true;
            }
        }

        private int _indent;
        private bool _hasScriptChange;

        /// <summary>
        /// Resolved through the context on every read; nothing is cached.
        /// </summary>
        public virtual IBlockBase Block => ViewMoniker.GetScriptMoniker().Resolve(FeatureTrackManager.Context);

        public int JournalId { get; set; }
        public bool Complete { get; protected set; }

        /// <summary>
        /// A block that does not track changes shares the previous block's tracker, found through
        /// the flattened chain, and falls back to its own when there is none.
        /// </summary>
        public virtual IScriptObjectTracker<IEvaluation> DocumentState
        {
            get
            {
                if (TrackChanges)
                {
                    return _documentState;
                }

                var prev = this.GetPreviousBlockFlattened(true, false) as IFeatureTrackUpdateable;
                return prev?.DocumentState
                       ?? _documentState;
            }
            set
            {
                _documentState = value;
            }
        }

        public IFeatureTrackBlockContext Context => FeatureTrackManager.Context;

        public bool IsActive
        {
            get
            {
                return true;
            }
        }

        public bool IsApplied
        {
            get
            {
                return State == UndoState.Done;
            }
        }

        public virtual string BlockTitle => Title;

        public string BlockType { get; protected set; }
        public string BlockBaseType { get; protected set; }
        public IFeatureTrackMoniker Moniker => ViewMoniker;

        public virtual string ScriptState { get; protected set; }

        /// <summary>
        /// Subscribes to the block's script-updated and execute events, sets the id text and info
        /// panel, and seeds ScriptState from the previous block. OnStateChange(false) settles this
        /// block without signalling the next one. Parameters are built last, once the state is
        /// known.
        /// </summary>
        public virtual bool CompleteInitialize()
        {
            Block.__ScriptUpdated += (s, a) =>
            {
                OnScriptChanged(a);
            };
            Block.__ExecuteStarted += BlockOnExecuteStarted;
            Block.__ExecuteComplete += BlockOnExecuteComplete;
            BlockIdText = "(" + Block.__Name + ")";
            InitializeInfo();

            if (PreviousBlock != null)
            {
                // When the previous block is not an IFeatureTrackUpdateable, the prefix is null
                // and the state starts with a bare newline.
                ScriptState = ((IFeatureTrackObject)(PreviousBlock as IFeatureTrackUpdateable))?.ScriptState + "\n"
                              + Block.ScriptState;
            }
            else
            {
                ScriptState = Block.ScriptState;
            }
            OnStateChange(false);
            InitializeParameters();
            return true;
        }

        /// <summary>
        /// Rebuilds ScriptState the same way as CompleteInitialize, but signals the blocks after
        /// it. The parameter options are rebuilt only when the change asks for a UI update.
        /// </summary>
        public virtual void OnScriptChanged(ScriptChangedArgs args)
        {
            if (PreviousBlock != null)
            {
                ScriptState = ((IFeatureTrackObject)(PreviousBlock as IFeatureTrackUpdateable))?.ScriptState + "\n"
                              + Block.ScriptState;
            }
            else
            {
                ScriptState = Block.ScriptState;
            }
            OnStateChange(true);
            if (!args.RequiresUIUpdate)
            {
                return;
            }

            InitializeParameters();
        }

        public IFeatureTrackBlockViewMoniker ViewMoniker { get; }

        protected Tuple<string, IFeatureTrackUndoStep> StateUndoStep { get; set; }

        /// <summary>
        /// HasError is raised first, which unbinds smart variables and marks the parents; then the
        /// message is stored on the block.
        /// </summary>
        public void SetError(string errorMessage)
        {
            HasError = true;
            Block.__Error = errorMessage;
        }

        /// <summary>
        /// A UI command tied to this block is enabled only while the block is enabled and the
        /// manager is neither sketching nor running. Senders that are not UICommand are ignored.
        /// </summary>
        public virtual void CommandUpdate(object sender, EventArgs args)
        {
            if (!(sender is UICommand uiCommand))
            {
                return;
            }

            uiCommand.Enabled = Enabled && !FeatureTrackManager.IsSketching && !FeatureTrackManager.IsRunning;
        }

        public virtual IFeatureTrackUndoState GetUndoState()
        {
            return new FeatureTrackUndoState(this);
        }

        /// <summary>
        /// Needs a previous block view model in the flattened chain; without one nothing is
        /// recorded. ModelState is the previous block's model state (when loaded) or script state,
        /// a newline, then BlockScriptState, trimmed. For example, "a=1" and "b=2" give "a=1\nb=2".
        /// The undo step is keyed by that state, and the temporary step is merged into an undoable
        /// one already held by the previous block under the same key.
        /// </summary>
        public virtual void OnRunComplete(IFeatureTrackUndoStep tempStep, IFeatureTrackUndoStep undoStep, bool onCreate)
        {
            if (!(this.GetPreviousBlockFlattened(true, false) is IOblaLioFeatureTrackBlockViewModel prev))
            {
                return;
            }

            var state = prev.Loaded ? prev.ModelState + "\n" + BlockScriptState : prev.ScriptState + "\n" + BlockScriptState;
            state = state.Trim();
            ModelState = state;
            StateUndoStep = new Tuple<string, IFeatureTrackUndoStep>(state, undoStep);
            var step = prev.GetTempStep(ModelState);
            prev.SetTempStep(ModelState, step?.Undoable == true ? step.Merge(tempStep) : tempStep);
            Complete = true;
            // Only a run that creates the block goes on to refresh the model and let a readonly
            // script block record the state with the previous block's document state.
            if (!onCreate)
            {
                return;
            }

            UpdateAfterRun();
            if (Block is IReadonlyScriptBlock readonlyScriptBlock)
            {
                readonlyScriptBlock.OnRecord(state, prev.DocumentState);
            }
        }

        /// <summary>
        /// When the previous block's script matches its model, this block's model is set to its
        /// current script state with undo kept. Either way, the block then gets a fresh, empty
        /// document tracker.
        /// </summary>
        public virtual void UpdateAfterRun()
        {
            if (!(this.GetPreviousBlockFlattened(true, false) is IOblaLioFeatureTrackBlockViewModel prev))
            {
                return;
            }

            var undoState = GetUndoState();
            if (prev.ScriptState == prev.ModelState)
            {
                undoState.UpdateModel(undoState.BlockState, true);
            }
            DocumentState = new ScriptObjectTracker<IEvaluation>(null);
        }

        /// <summary>
        /// The first progenitors, or any when clear is set, replace the current ones. Passing the
        /// same instance again is ignored; anything else is merged into the current value.
        /// </summary>
        public virtual void RecordProgenitors(IProgenitorInfo progenitors, bool clear = false)
        {
            var documentState = DocumentState;

            if (documentState.Progenitors == null || clear)
            {
                documentState.Progenitors = progenitors;
                return;
            }
            if (documentState.Progenitors == progenitors)
            {
                return;
            }

            documentState.Progenitors.Merge(progenitors);
        }

        /// <summary>
        /// Writes to the tracker DocumentState returns, which for a non-tracking block belongs to
        /// the previous block.
        /// </summary>
        public void RecordCreatedOverride(ICollection<IEvaluation> created)
        {
            DocumentState.CreatedOverride = created;
        }

        public IBlockBase GetParentBlock()
        {
            return Block?.__Parent;
        }

        public void SetComplete()
        {
            Complete = true;
        }

        public void SetEditParameter(IScriptParameter parameter)
        {
            SelectedParameter = parameter;
        }

        public virtual void OnChildStateChange()
        {
        }

        /// <summary>
        /// Rebuilds the options from the block's script info. Names containing an underscore are
        /// skipped. Only input IScriptBlockParameter entries with no member list produce an option,
        /// and only when the helper returns a view model.
        /// </summary>
        protected virtual void InitializeParameters()
        {
            var scriptInfo = Block?.__ScriptInfo;
            if (scriptInfo == null)
            {
                return;
            }

            Options.Clear();
            foreach (var parameter in scriptInfo.ParameterNames.Where(parameter => !parameter.Contains("_")))
            {
                if (scriptInfo.TryGetParameter(parameter, out IScriptBlockParameterBase blockParameter))
                {
                    var sbp = blockParameter as IScriptBlockParameter;
                    if (sbp == null || sbp.IsOutput)
                    {
                        continue;
                    }
                    if (blockParameter.Members?.Count > 0)
                    {
                        continue;
                    }
                    else
                    {
                        var viewModel = ParameterViewModelHelper.CreateParameterViewModel(blockParameter.Parameter, this, true, Context, null, null, true);
                        if (viewModel != null)
                        {
                            Options.Add(viewModel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a name row and a title text box. Edits in the text box write straight back to
        /// Title. The text box id embeds JournalId so its edits can be replayed per block.
        /// </summary>
        protected virtual void InitializeInfo()
        {
            StatusOptions.Clear();

            var expander = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Left,
                Orientation = OptionLayoutOrientation.Horizontal
            };
            const string api = "Expression name";
            var toolTip = new MelmedexOptionToolTipViewModel
            {
                Text = api,
            };
            expander.Options.Add(
                new OptionLabelViewModel
                {
                    Text = "Name ",
                    ToolTip = toolTip,
                });

            expander.Options.Add(new OptionLabelViewModel
            {
                Text = Block.__Name,
                ToolTip = toolTip
            });
            StatusOptions.Add(expander);

            expander = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Orientation = OptionLayoutOrientation.Horizontal,
            };
            var titleParameter = new MelmedexOptionTextBoxViewModel("Description", $"ReplayDescriptionBlock_{JournalId}", this)
            {
                Value = Title,
                Hint = "Block title"
            };

            titleParameter.ValueChanged += (s, a) =>
            {
                Title = titleParameter.Value;
            };
            expander.Options.Add(titleParameter);
            StatusOptions.Add(expander);
        }

        /// <summary>
        /// An import update error overrides the block's own error. On any error the message goes to
        /// the environment and the status bar, and UpdateAfterRun is skipped. The "Script Aborted"
        /// text clears the error flag but is still reported.
        /// </summary>
        protected virtual void BlockOnExecuteComplete(object sender, IFeatureTrackExecutingContext e)
        {
            Executing = false;
            if (Block != null && ImportData != null && !string.IsNullOrEmpty(ImportData.UpdateError))
            {
                Block.__Error = ImportData.UpdateError;
            }
            HasError = !string.IsNullOrEmpty(Block?.__Error);
            if (HasError)
            {
                if (Block?.__Error == "Script Aborted")
                {
                    HasError = false;
                }
                Session.Current.ScriptingContext.FeatureTrackEnvironment.ErrorMessage(Block?.__Error);
                ApplicationManager.Application.ReportStatus("Feature Track update failed: " + Block?.__Error, StatusMessageType.Information, null);
                return;
            }

            UpdateAfterRun();
        }

        /// <summary>
        /// Each run registers an undo action for this block and logs its title and id. It then
        /// hands ScriptState to the run, together with the previous block's document state, or null
        /// for the first block.
        /// </summary>
        protected virtual void BlockOnExecuteStarted(object sender, IFeatureTrackExecutingContext e)
        {
            Executing = true;
            HasError = false;
            Session.Current.AddUndoAction(new RunBlockUndoAction(this));
            Manager.RunManager.LogStart(Title + " " + BlockIdText);

            if (this.GetPreviousBlockFlattened(true, false) is IOblaLioFeatureTrackBlockViewModel prev)
            {
                e.SetState(ScriptState, prev.DocumentState);
                return;
            }

            e.SetState(ScriptState, null);
        }

        private Tuple<string, IFeatureTrackUndoStep> _tempStep;

        /// <summary>
        /// This temporary step is kept on behalf of the next block and keyed by that block's model
        /// state. A different key returns null.
        /// </summary>
        public IFeatureTrackUndoStep GetTempStep(string state)
        {
            if (_tempStep?.Item1 != state)
            {
                return null;
            }

            return _tempStep?.Item2;
        }

        public void SetTempStep(string state, IFeatureTrackUndoStep step)
        {
            _tempStep = new Tuple<string, IFeatureTrackUndoStep>(state, step);
        }

        /// <summary>
        /// The first block keeps its state, because no previous view model supplies one. Otherwise
        /// ScriptState becomes the previous state plus this block's script, trimmed; a suppressed
        /// block passes the previous state on unchanged. With signalNext, a next view model is
        /// recomputed directly, which continues down the chain without refreshing it. Other next
        /// blocks get OnStateChange(true).
        /// </summary>
        public virtual void ProcessStateChange(bool signalNext)
        {
            var previous = this.GetPreviousBlockFlattened(true, false) as IOblaLioFeatureTrackBlockViewModel;
            var scriptState = (previous as IFeatureTrackObject)?.ScriptState;
            if (scriptState == null)
            {
                return;
            }

            ScriptState = scriptState;
            if (State != UndoState.Suppressed)
            {
                ScriptState = (ScriptState + "\n" + BlockScriptState).Trim();
            }

            if (!signalNext)
            {
                return;
            }

            var next = this.GetNextBlockFlattened(true, false);
            if (!(next is IOblaLioFeatureTrackBlockViewModel nextBlock))
            {
                next?.OnStateChange(true);
            }
            else
            {
                nextBlock.ProcessStateChange(true);
            }
        }

        public void UpdateDocumentState(IScriptObjectTracker<IEvaluation> state)
        {
            DocumentState = state;
        }

        /// <summary>
        /// Unbinds every smart variable among the block's input objects; a block with no input list
        /// is left as is.
        /// </summary>
        protected void UnbindSmartVariables()
        {
            if (Block.__InputScriptObjects == null)
            {
                return;
            }

            foreach (var item in Block.__InputScriptObjects.OfType<IScriptSmartVariable>())
            {
                item.Unbind();
            }
        }

        protected virtual void OnStartDeserialize(UndoState state)
        {
            Complete = true;
        }

        /// <summary>
        /// Keeps HasImportedParameters equal to "the list is non-empty" after every change,
        /// including Clear.
        /// </summary>
        private void ImportedParametersOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            HasImportedParameters = ImportedParameters.Count > 0;
        }

        /// <summary>
        /// A block without children leaves its flag unchanged. Otherwise the flag is true when any
        /// child needs a regenerate itself or has a descendant that does.
        /// </summary>
        private void RefreshChildRegenerate()
        {
            if (Children == null || Children.Count == 0)
            {
                return;
            }

            ChildRegenerateRequired = Children.Any(b => b.RegenerateRequired || b.ChildRegenerateRequired);
        }

        /// <summary>
        /// Rekeys an existing undo step to the new model state, so ModelUndoStep still returns it
        /// afterwards.
        /// </summary>
        private void UpdateModel(string newValue)
        {
            ModelState = newValue;
            if (StateUndoStep == null)
            {
                return;
            }

            StateUndoStep = new Tuple<string, IFeatureTrackUndoStep>(newValue, StateUndoStep.Item2);
        }

        protected partial class FeatureTrackUndoState : IFeatureTrackUndoState
        {
            /// <summary>
            /// The live view model. The properties below are a snapshot taken at construction,
            /// while the methods act on the current values.
            /// </summary>
            private readonly FeatureTrackBlockViewModel _vm;

            /// <summary>
            /// The block's undo state as it stands now: its script state (the model state a run
            /// gives it), its model state and undo step, the temporary step the previous block keeps
            /// for that model state, and its neighbours.
            /// </summary>
            public FeatureTrackUndoState(FeatureTrackBlockViewModel vm)
            {
                _vm = vm;
                Block = vm as IFeatureTrackUpdateable;
                BlockState = vm.ScriptState;
                ModelState = vm.ModelState;
                ModelStep = vm.ModelUndoStep;
                PreviousBlock = vm.GetPreviousBlockFlattened(true, false) as IFeatureTrackUpdateable;
                NextBlock = vm.NextBlock as IFeatureTrackUpdateable;
                ModelTemp = (PreviousBlock as IOblaLioFeatureTrackBlockViewModel)?.GetTempStep(vm.ModelState);
                RegenerateRequired = vm.RegenerateRequired;
            }

            public IFeatureTrackUpdateable Block { get; }
            public string BlockState { get; }
            public string ModelState { get; }
            public IFeatureTrackUndoStep ModelStep { get; }
            public IFeatureTrackUndoStep ModelTemp { get; }
            public IFeatureTrackUpdateable NextBlock { get; }
            public IFeatureTrackUpdateable PreviousBlock { get; }
            public bool RegenerateRequired { get; }

            /// <summary>
            /// An undoable model step is kept unless forced. Otherwise the model state and its step
            /// are cleared, and preservePostState stops there. An undoable own temporary step also
            /// stops the clear unless forced. The previous block's temporary step, keyed by the
            /// snapshot's ModelState, is cleared only when forced, or when that step exists and is
            /// not undoable.
            /// </summary>
            public void ClearModelState(bool force = false, bool preservePostState = false)
            {
                if (_vm.ModelUndoStep != null && _vm.ModelUndoStep.Undoable && !force)
                {
                    return;
                }

                _vm.StateUndoStep = null;
                _vm.ModelState = null;
                if (preservePostState)
                {
                    return;
                }

                if (_vm?._tempStep?.Item2 != null && _vm._tempStep.Item2.Undoable && !force)
                {
                    return;
                }
                _vm._tempStep = null;
                if (!(PreviousBlock is IOblaLioFeatureTrackBlockViewModel prev)
                    || (prev.GetTempStep(ModelState)?.Undoable ?? true) && !force)
                {
                    return;
                }

                prev.SetTempStep(ModelState, null);
            }

            /// <summary>
            /// Applies only when the block's own model step is not undoable. The previous block's
            /// temporary step for the snapshot's model state is passed to the callback only if it
            /// is undoable and differs from the one captured at construction, meaning a newer step
            /// was stored since.
            /// </summary>
            public void PrepareRedo(Action<IList<IFeatureTrackUndoStep>> undo)
            {
                if (ModelStep?.Undoable == true)
                {
                    return;
                }

                if (!(PreviousBlock is IOblaLioFeatureTrackBlockViewModel prev))
                {
                    return;
                }

                var step = prev.GetTempStep(ModelState);
                if (step == null
                    || !step.Undoable
                    || step == ModelTemp)
                {
                    return;
                }
                undo(ListHelper.List<IFeatureTrackUndoStep>(step));
            }

            /// <summary>
            /// The model step joins the block's undo step for its model state, and the temporary
            /// step joins the one the previous block keeps for that state (an undoable step there is
            /// merged, as OnRunComplete does; otherwise the new one takes its place).
            /// </summary>
            public void MergeToLast(IFeatureTrackUndoStep temp, IFeatureTrackUndoStep modelStep)
            {
                if (modelStep != null)
                {
                    var current = _vm.ModelUndoStep;
                    _vm.StateUndoStep = new Tuple<string, IFeatureTrackUndoStep>(_vm.ModelState, current?.Undoable == true ? current.Merge(modelStep) : modelStep);
                }

                if (temp != null && PreviousBlock is IOblaLioFeatureTrackBlockViewModel prev)
                {
                    var step = prev.GetTempStep(_vm.ModelState);
                    prev.SetTempStep(_vm.ModelState, step?.Undoable == true ? step.Merge(temp) : temp);
                }
            }

            /// <summary>
            /// The model is rekeyed through the view model. Without keepUndo the stored steps are
            /// then cleared unforced, so undoable steps survive.
            /// </summary>
            public void UpdateModel(string newModelState, bool keepUndo)
            {
                _vm.UpdateModel(newModelState);
                if (!keepUndo)
                {
                    ClearModelState();
                }
            }
        }
    }
}
