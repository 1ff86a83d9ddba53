/*
 * Two extension methods convert between the script's value types and the published units, and a
 * third maps published units to the option value type with the same name. The rest is the view
 * model for the block that starts a parameter section. It stores its manager and moniker and wraps
 * an empty placeholder block. Most of its members return fixed values, have no command or do
 * nothing, and many block actions throw NotSupportedException. Only the link to the next block has
 * real logic: it uses a stored reference first and otherwise resolves the stored moniker against
 * the manager's context.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Melmedex.HistoryTracking.Managers;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;

using ScriptFoundation.Services;

using OblaLio.Scripting;
using OblaLio.Translator;
using OblaLio.UserInterface;

using IScriptEnvironment = OblaLio.UserInterface.IScriptEnvironment;
using Image = System.Drawing.Image;
using OblaLio.ViewModels.Script.ReplayData.V2;
using ScriptFoundation;

using OblaLio.Api.V18.Scripting;

namespace OblaLio.ViewModels.Script
{
    using Properties = global::OblaLio.Properties;

    internal static class ScriptValueTypeHelper
    {
        /// <summary>
        /// Maps each listed script value type to the published unit of the same name. Null and any
        /// value not handled by the switch both give None, so this direction never throws.
        /// </summary>
        public static PublishedUnits GetExternal( this ScriptValueType? units )
        {
            if ( units == null )
                return PublishedUnits.None;

            switch ( units )
            {
                case ScriptValueType.Length:
                    return PublishedUnits.Length;

                case ScriptValueType.Area:
                    return PublishedUnits.Area;

                case ScriptValueType.Volume:
                    return PublishedUnits.Volume;

                case ScriptValueType.Angle:
                    return PublishedUnits.Angle;

                case ScriptValueType.Percentage:
                    return PublishedUnits.Percentage;

                case ScriptValueType.Curvature:
                    return PublishedUnits.Curvature;

                case ScriptValueType.Double:
                    return PublishedUnits.Double;

                case ScriptValueType.PositiveLength:
                    return PublishedUnits.PositiveLength;

                case ScriptValueType.PositiveInteger:
                    return PublishedUnits.PositiveInteger;

                case ScriptValueType.PositiveDouble:
                    return PublishedUnits.PositiveDouble;

                case ScriptValueType.NonNegativeDouble:
                    return PublishedUnits.NonNegativeDouble;
            }

            // Reached by any value with no case above. Together with the null check, this makes
            // None the catch-all result.
            return PublishedUnits.None;
        }

        /// <summary>
        /// Inverse of GetExternal. For each of the eleven shared members,
        /// GetInternal(GetExternal(x)) gives x back. None maps to null, matching GetExternal's
        /// treatment of null.
        /// </summary>
        public static ScriptValueType? GetInternal( this PublishedUnits units )
        {
            switch ( units )
            {
                case PublishedUnits.Length:
                    return ScriptValueType.Length;

                case PublishedUnits.Area:
                    return ScriptValueType.Area;

                case PublishedUnits.Volume:
                    return ScriptValueType.Volume;

                case PublishedUnits.Angle:
                    return ScriptValueType.Angle;

                case PublishedUnits.Percentage:
                    return ScriptValueType.Percentage;

                case PublishedUnits.Curvature:
                    return ScriptValueType.Curvature;

                case PublishedUnits.Double:
                    return ScriptValueType.Double;

                case PublishedUnits.PositiveLength:
                    return ScriptValueType.PositiveLength;

                case PublishedUnits.PositiveInteger:
                    return ScriptValueType.PositiveInteger;

                case PublishedUnits.PositiveDouble:
                    return ScriptValueType.PositiveDouble;

                case PublishedUnits.NonNegativeDouble:
                    return ScriptValueType.NonNegativeDouble;

                case PublishedUnits.None:
                    return null;
            }

            // Unlike GetExternal, an unlisted value throws here and carries the value in the
            // exception. For example, an integer cast to PublishedUnits that matches no member
            // ends up here.
            throw new ArgumentOutOfRangeException( nameof( units ), units, null );
        }

        /// <summary>
        /// The option value type of the same name (as the script context maps an option's type to
        /// the expression's); None, which no option value type is named, maps to null.
        /// </summary>
        public static OptionValueType? GetOptionValueType( this PublishedUnits units )
        {
            return Enum.TryParse( units.ToString(), out OptionValueType valueType ) ? valueType : (OptionValueType?)null;
        }
    }


    /// <summary>
    /// The ViewModel for the start of parameter block.
    /// </summary>
    public partial class FeatureTrackParameterStartBlockViewModel : BaseViewModel, IOblaLioFeatureTrackBlockViewModel, IFeatureTrackParameterStartBlockViewModel, IStartBlockViewModel
    {
        /// <summary>
        /// Holds a block assigned directly. When it is null, the NextBlock getter falls back to
        /// resolving NextBlockId.
        /// </summary>
        private IFeatureTrackBlockViewModel _nextBlock;
        
        public System.Windows.Thickness Margin { get; set; } = new System.Windows.Thickness( 2, 2, 2, 2 );
        /// <summary>
        /// The first argument of FromArgb is alpha, so an alpha of 1 out of 255 makes this brush
        /// almost fully transparent.
        /// </summary>
        public Brush Color { get; set; } = new SolidColorBrush( System.Windows.Media.Color.FromArgb( 1, 45, 93, 135 ) );
        public bool TrackChanges { get; set; } = true;

        public event EventHandler FocusEvent;
        
        /// <summary>
        /// The placeholder EmptyBlock takes its script moniker from the view moniker. The drop zone
        /// is bound to this block, so items can be dropped after the start of the section even
        /// though Drop here throws.
        /// </summary>
        public FeatureTrackParameterStartBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker id)
        {
            ViewMoniker = id;
            Manager = manager;

            Block = new EmptyBlock(id.GetScriptMoniker(), "__startParam__");
            DropZone = new Melmedex.HistoryTracking.ViewModels.FeatureTrackDropBlockViewModel(manager, this);
        }
        
        /// <summary>
        /// None of the block's commands exist, so bound controls get null commands.
        /// </summary>
        public ICommand CancelSketchCommand => null;

        public ICommand EditSketchCommand => null;

        public ICommand AcceptSketchCommand => null;

        public ICommand Snippet => null;
        public ICommand Selection => null;
        public ICommand Help => null;
        public ICommand FindReplace => null;
        public ICommand Step => null;
        public ICommand Continue => null;
        public ICommand Ok => null;
        public ICommand Cancel => null;
        /// <summary>
        /// Options and StatusOptions are null. OutputParameterOptions differs: each read returns a
        /// fresh empty collection, so anything added to it is not seen on the next read.
        /// </summary>
        public ObservableCollection<object> Options => null;
        public ObservableCollection<object> OutputParameterOptions => new ObservableCollection<object>();
        public ObservableCollection<object> StatusOptions => null;
        public ObservableCollection<IImportedParameterViewModel> ImportedParameters => null;



        public IFeatureTrackManager Manager { get; }

        public IFeatureTrackBlockViewModel Parent { get; set; }

        public ObservableCollection<IFeatureTrackBlockViewModel> Children { get; set; }

        public IFeatureTrackBlockViewModel PreviousBlock { get; set; }

        /// <summary>
        /// A directly assigned block wins. Otherwise the getter resolves the moniker on every read,
        /// and a resolved object that is not a block view model comes back as null.
        /// </summary>
        public IFeatureTrackBlockViewModel NextBlock
        {
            get
            {
                if (_nextBlock != null)
                    return _nextBlock;

                // If the manager is not an IOblaLioFeatureTrackManager, the context is null and is
                // passed to Resolve as null.
                var context = (Manager as IOblaLioFeatureTrackManager)?.Context;

                return NextBlockId?.Resolve(context) as IFeatureTrackBlockViewModel;
            }
            set
            {
                _nextBlock = value;
                // Keeps the moniker in step with the reference. A value that is not an
                // IFeatureTrackBlockViewBase, or null, clears NextBlockId as well.
                NextBlockId = (_nextBlock as IFeatureTrackBlockViewBase)?.ViewMoniker;
                Notify( "NextBlock");
            }
        }

        public IFeatureTrackDropZoneBlockViewModel DropZone { get; }
        
        public UndoState State { get; set; }

        /// <summary>
        /// Always Redo, whatever value State holds.
        /// </summary>
        public UndoState DisplayState => UndoState.Redo;

        /// <inheritdoc />
        public IFeatureTrackBlockViewModel LinkedMethod { get; set; }

        public bool Temp { get; set; }

        public bool Hidden { get; set; }

        public bool CanHide { get; set; }

        /// <summary>
        /// Always false. The setter discards assignments, so bindings can write to it with no
        /// effect.
        /// </summary>
        public bool CanDrag
        {
            get => false;
            set {}
        }

        public bool ShowDragButton
        {
            get => false;
            set {}
        }

        /// <summary>
        /// Fixed at -1, and writes are ignored.
        /// </summary>
        public int JournalId
        {
            get => -1;
            set {}
        }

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

        public Func<bool?> SaveScriptDialogCallback { get; set; }

        public bool OutputParametersOpen { get; set; }

        public bool ParameterOpen { get; set; }

        public bool Loaded { get; set; }

        public bool ShowDrop { get; set; }

        public bool Selected { get; set; }

        public bool Previewing { get; set; }

        public bool HasInfo => false;
        public bool JustOptions => false;
        public object ImageKey { get; set; }

        public string Title { get; set; }
        public string Hint { get; set; }
        public string ErrorMessage => null;
        /// <summary>
        /// WarningMessage is an empty string while ErrorMessage is null.
        /// </summary>
        public string WarningMessage => string.Empty;
        public string BlockIdText => null;
        /// <summary>
        /// TitleText and BlockTitle both read Title, so setting Title changes all three.
        /// </summary>
        public string TitleText => Title;
        public bool HasError { get; set; }
        public bool HasWarning { get; set; }
        public bool Expanded { get; set; }
        public bool Executing { get; set; }
        public bool Enabled { get; set; }
        public BitmapImage Bitmap { get; set; }

        public bool IsActive => false;
        /// <summary>
        /// Moniker is the same object as ViewMoniker.
        /// </summary>
        public IFeatureTrackMoniker Moniker => ViewMoniker;
        public string ScriptState => null;

        public IFeatureTrackBlockViewMoniker ViewMoniker { get; }
        
        public IBlockBase Block { get; }

        public string EditText => Properties.Resources.BlockEditText;
        public string EditScriptText => Properties.Resources.BlockEditScriptText;
        public string AcceptChangesText => Properties.Resources.BlockAcceptChangesText;
        public string CancelChangesText => Properties.Resources.BlockCancelChangesText;
        public string InEditText => Properties.Resources.BlockInEditText;
        public string EditSketchText => Properties.Resources.BlockEditSketchText;
        public string ShowOutputParametersText => Properties.Resources.BlockShowOutputParametersText;
        public string ScriptEditorReplayBlockSuppressedMessage => "";
        public string SketchExpandedText => Properties.Resources.BlockSketchExpandedText;
        public string DragHint => Properties.Resources.BlockDragHint;
        public string BlockTitle => Title;
        public string BlockType => null;
        public string BlockBaseType => null;
        public bool AddBlockToInterpreter => false;
        public bool IsApplied => true;

        public IList<IFeatureTrackBlockViewMoniker> ChildrenIds { get; set; }

        /// <inheritdoc />        
        public IFeatureTrackBlockViewMoniker NextBlockId { get; set; }
        public IFeatureTrackBlockViewMoniker PreviousBlockId { get; set; }
        public IFeatureTrackBlockViewMoniker ParentId { get; set; }
        public Commands.ImportFilePersistenceData ImportData { get; set; }
        /// <summary>
        /// It has no setter or initializer, so it always reads false.
        /// </summary>
        public bool HasData { get; }

        public Image Image { get; set; }

        /// <summary>
        /// Does nothing, so DocumentState changes only through its own setter.
        /// </summary>
        public void UpdateDocumentState( IScriptObjectTracker<IEvaluation> state )
        {}

        public IReplayState StartState { get; set; }

        public void SetLegacy()
        {}

        public void OnLoad()
        {}
        
        public string InitialFilePath { get; set; }
        public string ModelFilePath { get; set; }
        public string BlockFilePath { get; set; }

        public string ModelState => null;
        public bool Complete => true;

        public IScriptObjectTracker<IEvaluation> DocumentState { get; set; }
        public IFeatureTrackBlockContext Context => null;
        public int Indent { get; set; }

        /// <summary>
        /// OnStateChange does nothing. ProcessStateChange, further down, throws instead.
        /// </summary>
        public void OnStateChange(bool signalNext)
        {}

        public void Refresh( bool refreshChildren = false )
        {}

        public void HighLight()
        {}

        public void SetOutputParameters()
        {}

        /// <summary>
        /// Raises FocusEvent for any listeners and does nothing if none are attached. DoFocus,
        /// further down, throws instead.
        /// </summary>
        public void Focus()
        {
            FocusEvent?.Invoke( this, EventArgs.Empty );
        }

        /// <summary>
        /// The start block reports no parent block.
        /// </summary>
        public IBlockBase GetParentBlock()
        {
            return null;
        }

        /// <summary>
        /// Ignores modelState and returns a new EmptyFeatureTrackUndoStep built with true on every
        /// call.
        /// </summary>
        public IFeatureTrackUndoStep GetTempStep(string modelState)
        {
            return new EmptyFeatureTrackUndoStep(true);
        }

        public void RecordCreatedOverride(ICollection<IEvaluation> created)
        {
        }

        /// <summary>
        /// Has no undo state to report.
        /// </summary>
        public IFeatureTrackUndoState GetUndoState()
        {
            return null;
        }

        /// <summary>
        /// Persists the block as a ReplayParameterStartData built from this view model.
        /// </summary>
        public IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new ReplayParameterStartData( this );
        }
        
        public void CommandUpdate( object sender, EventArgs args )
        {
        }

        /// <summary>
        /// The start block is inert: it cannot be suppressed, run, dropped onto or edited, so these
        /// throw NotSupportedException.
        /// </summary>
        public void ProcessStateChange( bool signalNext ) { throw new NotSupportedException(); }
        public void Suppress() { throw new NotSupportedException(); }
        public void UnSuppress() { throw new NotSupportedException(); }
        /// <summary>
        /// DoFocus is separate from Focus: Focus raises FocusEvent, while this throws.
        /// </summary>
        public void DoFocus() { throw new NotSupportedException(); }
        public void OnDeserialize( UndoState state ) { throw new NotSupportedException(); }
        public void OnChildStateChange() { throw new NotSupportedException(); }
        public bool IsAncestor( IFeatureTrackBlockViewModel block ) { throw new NotSupportedException(); }
        public void Drop( IList<IFeatureTrackBlockViewModel> item, bool copy ) { throw new NotSupportedException(); }
        public bool CanDrop( IList<IFeatureTrackBlockViewModel> item ) { throw new NotSupportedException(); }
        public void Edit() { throw new NotSupportedException(); }
        /// <summary>
        /// CompleteInitialize throws rather than returning a result, so callers must not run the
        /// usual initialization on this block.
        /// </summary>
        public bool CompleteInitialize() { throw new NotSupportedException(); }
        public void OnScriptChanged( ScriptChangedArgs args ) { throw new NotSupportedException(); }
        public void UpdateAfterRun() { throw new NotSupportedException(); }
        public void SetTempStep( string modelState, IFeatureTrackUndoStep step ) { throw new NotSupportedException(); }
        public void OnRunComplete( IFeatureTrackUndoStep temp, IFeatureTrackUndoStep step, bool onCreate ) { throw new NotSupportedException(); }
        public void SetComplete() { throw new NotSupportedException(); }
        public void RecordProgenitors( IProgenitorInfo progenitors, bool clear = false ) { throw new NotSupportedException(); }
        public void SetEditParameter( IScriptParameter parameter ) { throw new NotSupportedException(); }
        public void SetError( string errorMessage ) { throw new NotSupportedException(); }
    }
}
