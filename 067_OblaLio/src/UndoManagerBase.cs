using OblaLio.Collections;
using OblaLio.Scripting;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;

namespace OblaLio
{
    /// <summary>
    /// Provides the public interface for the <see cref="OblaLio.UndoManager"/>.
    /// </summary>
    public abstract class UndoManagerBase : IDebugPrint, IDebugToString
    {
        #region Singleton

        /// <summary>
        /// Accesses the singleton instance.
        /// </summary>
        public static UndoManagerBase Instance
        {
            // Every access resolves through Singleton<UndoManager>, so all callers share one
            // concrete UndoManager, typed here only as its abstract base.
            [DebuggerStepThrough]
            get { return Singleton<UndoManager>.Instance; }
        }

        /// <summary>
        /// The replay UndoManager instance, or null if not wanted.
        /// </summary>
        public static IReplayUndoManager ReplayInstance
        {
            // This is null unless the singleton also implements IReplayUndoManager, so callers
            // must null-check before using replay members.
            get { return Instance as IReplayUndoManager; }
        }

        /// <summary>
        /// Set and get the exiting flag.
        /// </summary>
        public static bool IsExiting { get; set; }

        #endregion

        #region Document-level Undo/Redo

        /// <summary>
        /// Gets or sets a value indicating whether OblaLio recognizes individual Documents for
        /// undo/redo purposes or applies undo actions globally.
        /// </summary>
        public abstract bool DocumentLevelUndoRedo { get; set; }

        #endregion

        #region Debug stuff

        /// <summary>
        /// Used to assert on AddUndoAction if someone tries to add an undo action directly rather than through IModifier.
        /// </summary>
        public abstract bool DebugAssertOnAddUndoAction { get; set; }

        /// <summary>
        /// Used within AssertModificationAllowed to allow the caller to check the document undo state isn't corrupt.
        /// </summary>
        public abstract event EventHandler<SubjectEventArgs<IDocument>> DebugCheckModificationAllowed;

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the <see cref="OblaLio.UndoManagerBase"/> instance.
        /// </summary>
        /// <param name="maxSteps"></param>
        public abstract void Initialize(int maxSteps);

        /// <summary>
        /// Verifies the initialization.
        /// </summary>
        public abstract bool IsInitialized { get; }

        /// <summary>
        /// Call before modifying a Document.
        /// </summary>
        /// <param name="doc">The Document to be modified.</param>
        /// <remarks>
        /// This method will assert if the document is in a state that does not allow modifications.
        /// </remarks>
        [Conditional( "DEBUG" )]
        public abstract void AssertModificationAllowed( IDocument doc );

        /// <summary>
        /// Gets boolean value indicating whether the manager is updating forward as a result of a roll (undo or redo).
        /// </summary>
        public abstract bool IsRolling { get; }

        /// <summary>
        ///  Triggers the <see cref="Rolling"/> event.
        /// </summary>
        public abstract void OnRolling( UndoManagerRollEventArgs e );

        /// <summary>
        ///  Triggers the <see cref="Rolled"/> event.
        /// </summary>
        public abstract void OnRolled( UndoManagerRollEventArgs e );

        /// <summary>
        ///  Gets undo-stack's top step's name string as known by the UndoManager.
        /// </summary>
        public abstract string RollingStepName { get; }

        /// <summary>
        ///  Gets undo-stack's last undo action as known by the UndoManager.
        /// </summary>
        public abstract IUndoAction LastUndoAction { get; }

        /// <summary>
        /// Forces the manager to select and discard the weak reference that is the cause of undo action purging
        /// and purges the undo action stack.
        /// </summary>
        /// <returns></returns>
        public abstract bool PurgeAllWeakReferences();

        /// <summary>
        /// Purges undo actions that refer to the runtime document number.
        /// For instance, if undo actions refer numbers 1, 2 and 7,
        /// you can purge undo actions that refer to document number 2.
        /// You can't purge undo actions that refer to document number 1.
        /// </summary>
        public abstract void Purge( IDocument document = null );

        /// <summary>
        /// Purges the undo actions leaving a set number of undo
        /// steps. This method will purge undo actions from the
        /// start of the list with the exception of undo actions that refer to a
        /// document number that is active or the same as the
        /// document number in the current undo action.
        /// </summary>
        public abstract void Purge( int nStepsToKeep, IDocument document = null );

        /// <summary>
        /// Returns a structure used to emit commands to alter the active document to recreate the way it was prior to recording
        /// the required sequence of steps.
        /// </summary>
        public abstract System.IDisposable PlaceAllActionsIntoCommandSteps();

        /// <summary>
        /// Adds a new command to the undo steps.
        /// </summary>
        /// <param name="action">The action that can undo the command.</param>
        /// <param name="actionType">Type of the action.</param>
        /// <remarks>
        /// If you are editing a document, your operation should return a command and call the modifier.
        /// If you create your own commands, you must manage any undo actions yourself.
        /// </remarks>
        public abstract void AddUndoAction( IUndoAction action, UndoActionType actionType );

        /// <summary>
        /// Adds an action of a state-changing command (UndoActionType.Command).
        /// </summary>
        public void AddUndoAction( IUndoAction action )
        {
            AddUndoAction( action, UndoActionType.Command );
        }

        /// <summary>
        /// The autoComplete argument is passed straight to the implementation; this base class does
        /// not interpret it.
        /// </summary>
        public abstract void StartCommand( string name, ICommandBase command, bool autoComplete );

        /// <summary>
        /// Start a new 'stage' of a single command, as defined within <see cref="ICommandBase.Update"/>
        /// </summary>
        public abstract void StartStage();

        /// <summary>
        /// Returns true if the current command being committed/aborted is mergable.  This method only makes sense when called from
        /// <see cref="ICommandBase.Cleanup"/> method following execution of <see cref="ICommandBase.Update"/>.
        /// </summary>
        public abstract bool CommandIsMergeable { get; }

        /// <summary>
        /// Mark the current command as non-mergeable.  Use this method when conditions are not satisfied to group multiple commands
        /// into a single undo step.
        /// </summary>
        public abstract void MarkCurrentCommandAsNonMergeable();

        /// <summary>
        /// Commits the command and adds a new a UndoStep to current state. All modifies after the TopStep
        /// are deleted.
        /// </summary>
        public abstract CommandCommittedEventArgs CommitCommand( bool addToLastCommand, ICommandBase command );

        /// <summary>
        /// Remove any steps after the active one.
        /// </summary>
        public abstract void RemoveFutureSteps( IDocument document = null );

        /// <summary>
        /// Cancels all undo steps and discards the reserved undo step.
        /// </summary>
        /// <remarks>
        /// This is a dangerous command and may leave the undo/redo in an invalid state.
        /// Only call when you are certian that throwing away the steps is safe.
        /// If throwing away the steps leaves the redos in an invalid state it will therefore purge the redos as well.
        /// Purging the redos is potentially bad, as it means that a redo may try to place elements back into a document
        /// that has been removed.  However, if we don't purge the document then the placements will fail anyway.
        /// 
        /// Note That this function takes no arguments, it will:
        ///     1. Throw out any actions including the last command that was committed.
        ///     2. Purge the action stack after the current active step.
        /// 
        /// If create you can re-create a step with actions so that subsequent redo/commit steps work
        /// but only do this if you are sure that the actions are still cachable (ie the document they belong to and
        /// any document they refer to are still not deleted bet the actions could be executed.  Sigh.
        /// </remarks>
        public abstract void AbortCommand();

        /// <summary>
        /// Remove the most recent committed command.
        /// </summary>
        public abstract bool RecoverToStart();

        /// <summary>
        /// Recovers from an exception thrown during execution of a command.
        /// </summary>
        public abstract bool RecoverStage();

        /// <summary>
        /// Forces merge mode in the Undo Manager.
        /// </summary>
        public abstract bool ForceMergeMode { get; set; }

        /// <summary>
        /// Gets or sets the active DocumentId.
        /// </summary>
        public abstract IDocument ActiveDocument { get; set; }

        /// <summary>
        /// Gets or sets the active target window.
        /// </summary>
        public abstract int ActiveTarget { get; set; }

        /// <summary>
        /// Returns the number of steps that can be undone.
        /// </summary>
        public abstract int UndoStepCount { get; }

        /// <summary>
        /// Replay use and display only, this is used to trace active window changes recorded in the journal.
        /// Regular UndoManager always returns false for this.
        /// </summary>
        public abstract bool ShouldLogActiveWindowChange( int id );

        /// <summary>
        /// Returns an array of strings that describe the steps in the undo stack in
        /// order of application.
        /// </summary>
        public abstract IList<string> UndoSteps { get; }

        /// <summary>
        /// Indicates whether current undo action is an action that modifies the document state or not.
        /// </summary>
        public abstract bool DoesUndoChangeDocument();

        /// <summary>
        /// Returns the step name for the step at the specified index.
        /// </summary>
        [SuppressMessage( "OblaLio.Api.V21.General", "GeneralFxCfg0201:PropertyShouldBeUsedInsteadOfMethod" )]
        public abstract string GetUndoStepName( int index );

        /// <summary>
        /// Returns the list of action descriptions for the step at the specified index.
        /// </summary>
        [SuppressMessage( "OblaLio.Api.V21.General", "GeneralFxCfg0201:PropertyShouldBeUsedInsteadOfMethod" )]
        public abstract IList<string> GetUndoStepActions( int index );

        /// <summary>
        /// Returns a list of strings that describe the steps that are going to be
        /// replayed BEFORE the next step in the undo stack is applied.
        /// </summary>
        public abstract IList<string> PrestepActions { get; }

        /// <summary>
        /// Undo a number of steps.
        /// </summary>
        /// <param name="nSteps">Number of steps to be undone.</param>
        public abstract void Undo( int nSteps );

        /// <summary>
        /// Executes the given action such that undo-redo to the state after this 
        /// feature track can recorded.
        /// </summary>
        public abstract void FeatureTrackRoll( Action action );

        /// <summary>
        /// Close a track by finalizing all documents owned by the sketch.
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public abstract int FeatureTrackFinalizeSketch( IDocument document );

        /// <summary>
        /// Purge the track and attempts to re-draw the sketch document.
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public abstract void FeatureTrackPurgeSketch( IDocument document );

        /// <summary>
        /// Purges the only feature track action from the top of the undo manager's undo stack.
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public abstract void FeatureTrackPurgeUndoManger( IDocument document = null );

        /// <summary>
        /// Attach the feature track start marker to current undo/redo stack to be able to initialize the block manager.
        /// </summary>
        /// <returns></returns>
        public abstract void FeatureTrackPrepareBranch();

        /// <summary>
        /// Performs feature track undo sequence.
        /// </summary>
        /// <param name="steps"></param>
        public abstract void FeatureTrackUndo( IList<IFeatureTrackUndoStep> steps );

        /// <summary>
        /// Performs feature track redo sequence.
        /// </summary>
        /// <param name="steps"></param>
        public abstract void FeatureTrackRedo( IList<IFeatureTrackUndoStep> steps );

        /// <summary>
        /// Informs the FeatureTracking mechanism of the IFeatureTrackManager implementation.
        /// </summary>
        /// <param name="manager"></param>
        public abstract void SetFeatureTrackManager( IFeatureTrackBlockManager manager, IDocument document );

        /// <summary>
        /// Returns whether the given document has a feature track manager.
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public abstract bool HasFeatureTrackManager( IDocument document );

        /// <summary>
        /// Returns whether any feature track manager exists.
        /// </summary>
        /// <returns></returns>
        public abstract bool HasFeatureTrackManager();

        /// <summary>
        /// Returns the number of steps that can be redone.
        /// </summary>
        public abstract int RedoStepCount { get; }

        /// <summary>
        /// Returns an array of strings that describe the steps in the redo stack in the order of redoing.
        /// </summary>
        public abstract IList<string> RedoSteps { get; }

        /// <summary>
        /// Indicates whether current redo action is an action that modifies the document state or not.
        /// </summary>
        public abstract bool DoesRedoChangeDocument();

        /// <summary>
        /// Redo a number of steps and return a list of replayed commands.
        /// </summary>
        /// <param name="nSteps">Number of steps to be redone.</param>
        public abstract IList<IHasExecutableCommand> Redo( int nSteps );

        /// <summary>
        /// Notifies suscribers that the undo stack top position has changed, have been purged or added to.
        /// </summary>
        public abstract event EventHandler PositionChanged;

        /// <summary>
        /// Notifies subscribers that the specified listeners have been purged.
        /// </summary>
        /// <remarks>if a <see cref="DocumentHelper"/> is supplied in the <see cref="UndoPurgeEventArgs"/>
        /// then only the changes arising from the purging of that document are reported.  If the argument
        /// is null, then all purged items are listed.
        /// </remarks>
        public abstract event EventHandler<UndoPurgeEventArgs> UndoPurged;

        /// <summary>
        /// Notifies <see cref="PositionChanged"/> events to the <paramref name="handler"/>.
        /// </summary>
        public abstract void HandlePositionChanged( INotifyDisposed subscriber, EventHandler handler );

        /// <summary>
        /// Notifies <see cref="UndoPurged"/> events to the <paramref name="handler"/>.
        /// </summary>
        public abstract void HandleUndoPurged( INotifyDisposed subscriber, EventHandler<UndoPurgeEventArgs> handler );

        /// <summary>
        /// Associates a document-related element with the undo manager.
        /// </summary>
        /// <param name="undoable"></param>
        /// <exception cref="ArgumentException">If there is a document-related element ownership (<see cref="IDocument"/>, <see cref="IDocRelated"/>)
        /// cycle try to associate with the undo manager.</exception>
        public abstract void AddDocumentRelatedUndoable( IUndoable undoable );

        /// <summary>
        /// Returns all document related undoable trees.
        /// If <var>activeOnly</var> is true, returns active only.
        /// </summary>
        /// <returns></returns>
        public abstract IEnumerable<IUndoable> WalkDocumentRelatedUndoablesOnly( bool activeOnly );

        /// <summary>
        /// Returns all documents and document related undoable trees.
        /// </summary>
        public abstract IEnumerable<IUndoable> WalkDocumentsAndRelatedUndoables { get; }

        /// <summary>
        /// Creates the index of the next undo action.
        /// </summary>
        internal abstract int CreateNextActionIndex();

        /// <summary>
        /// Looks for the undo step that holds the given mark.
        /// </summary>
        public abstract bool DebugFindUndoStepOfTargetMark( IUndoMark mark, out string stepString );

        /// <summary>
        /// Runs the given task on the undo actions of the given type.
        /// </summary>
        public abstract void TestUndoActions<TUndoAction>( SetValue<TUndoAction> task ) where TUndoAction : class, IUndoAction;

        /// <summary>
        /// Returns a debug description of the undo manager.
        /// </summary>
        public abstract string DebugToString();

        /// <summary>
        /// Writes the debug description of the undo manager.
        /// </summary>
        public abstract void DebugWrite();

        /// <summary>
        /// Dumps the debug description of the undo manager into the given builder.
        /// </summary>
        public abstract void DebugDump( StringBuilder sb, string prefix );

        /// <summary>
        /// Dumps the labelled debug description of the undo manager into the given builder.
        /// </summary>
        public abstract void DebugDump( StringBuilder sb, string label, string prefix );

        /// <summary>
        /// Sets whether the given step can be rolled forward.
        /// </summary>
        public abstract void SetCanRollForward( int step, bool canRollForward );

        /// <summary>
        /// Gets the index of the import step and the undo step count.
        /// </summary>
        public abstract void GetIndexofImportStep( out int currentStep, out int undoStepCount );

        /// <summary>
        /// Removes the given document from the undo manager.
        /// </summary>
        public abstract void RemoveDocument( IDocument doc );

        #endregion


        #region Enable Flags

        /// <summary>
        /// Being ThreadStatic, each thread sees its own flag, and the field starts null on every
        /// thread except the one that ran any static initializer, so it must only be read through
        /// the lazy property below.
        /// </summary>
        [ThreadStatic]
        public static Flag shouldPlaceAllActionsIntoCommandSteps;

        /// <summary>
        /// When set to true the undo manager will place anything the modeler emits into undo commands, rather than just trying
        /// to place the last operation step.  Use this mode when you want to record subsequent changes so you can then build after
        /// all the steps you have recorded.
        /// </summary>
        protected static Flag ShouldPlaceAllActionsIntoCommandSteps
        {
            // The flag is created lazily per thread with an initial value of false, so a thread
            // that never touched it still gets a usable, unset flag rather than null.
            get
            {
                // The null-coalescing assignment both creates and stores the flag in one step, so
                // later reads on the same thread return the same instance and any state set on it
                // persists for that thread.
                return shouldPlaceAllActionsIntoCommandSteps ?? ( shouldPlaceAllActionsIntoCommandSteps = new Flag( false ) );
            }

        }
        /// <summary>
        /// Hint to managers that shortcuts/optimisations can be attempted
        /// </summary>
        private Flag hintHeavyUpdate;

        /// <summary>
        /// Hint to managers that shortcuts/optimisations can be attempted
        /// </summary>
        public Flag HintHeavyUpdate
        {
            // The flag is created on first access and its change handler is attached only at that
            // moment, so exactly one subscription exists per manager instance no matter how often
            // the property is read.
            get
            {
                // Creation and subscription are not guarded by a lock; two threads reaching this
                // point together could each create a flag.
                if( hintHeavyUpdate == null )
                {
                    hintHeavyUpdate = new Flag( false );
                    // Subscribing here, rather than in a constructor, ties the notification to the
                    // flag instance that callers actually receive from this getter.
                    hintHeavyUpdate.FlagValueChanged += new EventHandler<FlagValueChagedEventArgs>( HintHeavyUpdate_FlagValueChanged );
                }
                return hintHeavyUpdate;
            }
        }

        /// <summary>
        /// Converts a flag change into a static NotifyHeavyUpdateChanged event whose payload is
        /// (new value, whether the flag is being reset).
        /// </summary>
        void HintHeavyUpdate_FlagValueChanged( object sender, EventArgs e )
        {
            Flag flag = sender as Flag;
            // A sender that is not a Flag produces no notification at all.
            if( flag == null )
                return;
            // IsResetting defaults to false when the event arguments are not
            // FlagValueChagedEventArgs, so such changes are reported as ordinary value changes.
            bool resettingFlag = false;
            if( e is FlagValueChagedEventArgs )
                resettingFlag = ( e as FlagValueChagedEventArgs ).IsResetting;
            // Item1 carries the flag value after the change, and Item2 carries the resetting
            // state; for example (true, false) means heavy update mode was switched on normally.
            SubjectEventArgs<Tuple<bool, bool>> args = new SubjectEventArgs<Tuple<bool, bool>>( new Tuple<bool, bool>( flag.Value, resettingFlag ) );
            OnNotifyHeavyUpdateChanged( args );
        }

        /// <summary>
        /// Notify when the Heavy Update Mode changed.
        /// </summary>
        public static event EventHandler<SubjectEventArgs<Tuple<bool, bool>>> NotifyHeavyUpdateChanged;
        /// <summary>
        /// The event is static but is raised with this instance as sender, so subscribers can tell
        /// which manager raised it while still subscribing without an instance.
        /// </summary>
        private void OnNotifyHeavyUpdateChanged( SubjectEventArgs<Tuple<bool, bool>> e )
        {
            // The null check skips raising when there are no subscribers, since invoking a null
            // delegate would throw.
            if( NotifyHeavyUpdateChanged != null )
                NotifyHeavyUpdateChanged( this, e );
        }

        /// <summary>
        /// Disables modeler history management
        /// </summary>
        private Flag disableModelerHistoryMgmnt;

        /// <summary>
        /// Disables modeler history management
        /// </summary>
        public Flag DisableModelerHistoryMgmnt
        {
            // This uses the same lazy create-and-subscribe pattern as HintHeavyUpdate: one flag
            // and one handler per manager instance, starting at false.
            get
            {
                if( disableModelerHistoryMgmnt == null )
                {
                    disableModelerHistoryMgmnt = new Flag( false );
                    // The handler forwards every change of this flag to the static
                    // DisableModelerHistoryMgmntChanged event.
                    disableModelerHistoryMgmnt.FlagValueChanged += new EventHandler<FlagValueChagedEventArgs>( DisableModelerHistoryMgmnt_FlagValueChanged );
                }
                return disableModelerHistoryMgmnt;
            }

        }

        /// <summary>
        /// Payload is (new value, resetting), built exactly as for the heavy update flag; a
        /// non-Flag sender raises nothing.
        /// </summary>
        void DisableModelerHistoryMgmnt_FlagValueChanged( object sender, EventArgs e )
        {
            Flag flag = sender as Flag;
            if( flag == null )
                return;
            bool resettingFlag = false;
            if( e is FlagValueChagedEventArgs )
                resettingFlag = ( e as FlagValueChagedEventArgs ).IsResetting;
            SubjectEventArgs<Tuple<bool, bool>> args = new SubjectEventArgs<Tuple<bool, bool>>( new Tuple<bool, bool>( flag.Value, resettingFlag ) );
            OnDisableModelerHistoryMgmntChanged( args );
        }

        /// <summary>
        /// Notify when the modeler history management flag changed.
        /// </summary>
        public static event EventHandler<SubjectEventArgs<Tuple<bool, bool>>> DisableModelerHistoryMgmntChanged;
        /// <summary>
        /// Raised with this instance as sender even though the event itself is static.
        /// </summary>
        private void OnDisableModelerHistoryMgmntChanged( SubjectEventArgs<Tuple<bool, bool>> e )
        {
            if( DisableModelerHistoryMgmntChanged != null )
                DisableModelerHistoryMgmntChanged( this, e );
        }

        /// <summary>
        /// Flag to indicate whether we're in the middle of a modeler import.
        /// </summary>
        private Flag modelerImportContext;

        /// <summary>
        /// Flag to indicate whether we're in the middle of a modeler import.
        /// </summary>
        public Flag ModelerImportContext
        {
            // Lazily created with a value of false and subscribed once, so the import context
            // starts out as "not importing".
            get
            {
                if( modelerImportContext == null )
                {
                    modelerImportContext = new Flag( false );
                    modelerImportContext.FlagValueChanged += new EventHandler<FlagValueChagedEventArgs>( ModelerImportContext_FlagValueChanged );
                }
                return modelerImportContext;
            }
        }

        /// <summary>
        /// Every change of the import context is republished as NotifyModelerImportChanged with the
        /// payload (new value, resetting).
        /// </summary>
        void ModelerImportContext_FlagValueChanged( object sender, EventArgs e )
        {
            Flag flag = sender as Flag;
            if( flag == null )
                return;
            bool resettingFlag = false;
            if( e is FlagValueChagedEventArgs )
                resettingFlag = ( e as FlagValueChagedEventArgs ).IsResetting;
            SubjectEventArgs<Tuple<bool, bool>> args = new SubjectEventArgs<Tuple<bool, bool>>( new Tuple<bool, bool>( flag.Value, resettingFlag ) );
            OnNotifyModelerImportContextChanged( args );
        }

        /// <summary>
        /// Notify when the Modeler Import Context changed.
        /// </summary>
        public static event EventHandler<SubjectEventArgs<Tuple<bool, bool>>> NotifyModelerImportChanged;
        /// <summary>
        /// Nothing is raised when no handler is attached.
        /// </summary>
        private void OnNotifyModelerImportContextChanged( SubjectEventArgs<Tuple<bool, bool>> e )
        {
            if( NotifyModelerImportChanged != null )
                NotifyModelerImportChanged( this, e );
        }

        #endregion

        #region Relationship

        /// <summary>
        /// Returns a list of other documents related to the given document. It should be noted that relationships
        /// are not symmetrical - so related(A, B) may be true whilst related(B, A) may be false.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public IList<IDocument> RelatedDocuments( IDocument doc )
        {
            // Only documents walked in the Regular or Incomplete state are considered; documents
            // in other states never appear in the result.
            var list = new List<IDocument>();
            // Related(doc, cur) is called once for each walked document and may cache newly found
            // pairs through Relate, so calling this method can grow the Relationships table.
            foreach( IDocument cur in DocManager.Instance.WalkDocuments( DocumentStates.Regular | DocumentStates.Incomplete ) )
                if( cur != doc && Related( doc, cur ) )
                    list.Add( cur );
            // The given document itself is excluded, so an unrelated document yields an empty list
            // rather than null.
            return list;
        }

        /// <summary>
        /// Collect the related documents recursively.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public HashSet<RuntimeDocumentKey> RelatedDocumentSet( IDocument doc )
        {
            // Results are cached per document with no invalidation in this class; a document
            // related after the first call will not appear until RelatedSetCache is cleared.
            HashSet<RuntimeDocumentKey> hs;
            // A cache hit returns the stored set instance itself, so callers that modify it change
            // the cached entry.
            if( RelatedSetCache.TryGetValue( doc, out hs ) )
                return hs;

            // The set always contains the document's own key, so its count is at least 1; for
            // example, a document related to two others gives a count of 3.
            hs = new HashSet<RuntimeDocumentKey>() { doc.RuntimeKey };
            // Only direct Related checks against each walked document are made here; the recursion
            // into relationship targets happens inside Related through GetRelationships.
            foreach( IDocument cur in DocManager.Instance.WalkDocuments( DocumentStates.Regular | DocumentStates.Incomplete ) )
                if( cur != doc && Related( doc, cur ) )
                    hs.Add( cur.RuntimeKey );

            // The assignment stores the set and returns it in one expression, so the first call
            // and later cached calls return the same instance.
            return RelatedSetCache[doc] = hs;
        }

        /// <summary>
        /// Raised when document contents of two runtime documents are merged.
        /// </summary>
        public static event EventHandler<SubjectEventArgs<Pair<int, int>>> DocumentMerged;

        /// <summary>
        /// Might raise a document merged event.
        /// </summary>
        /// <param name="iTarget"></param>
        /// <param name="iBlank"></param>
        public void OnDocumentMerged( Document iTarget, Document iBlank )
        {
            // RuntimeKey is cast to int for both documents; the pair holds (target, blank) in that
            // order.
            if( DocumentMerged != null )
                DocumentMerged( this, new SubjectEventArgs<Pair<int, int>>( new Pair<int, int>( (int)iTarget.RuntimeKey, (int)iBlank.RuntimeKey ) ) );
        }

        /// <summary>
        /// Raised whenever a list of documents become related to each other.
        /// </summary>
        public static event EventHandler<SubjectEventArgs<IList<IDocument>>> DocumentsRelated;

        /// <summary>
        /// Raises the DocumentsRelated event.
        /// </summary>
        /// <param name="args"></param>
        protected static void OnDocumentsRelated( SubjectEventArgs<IList<IDocument>> args )
        {
            // The sender is the UndoManagerBase type rather than an instance, because this static
            // method has no instance to pass.
            if( DocumentsRelated != null )
                DocumentsRelated( typeof( UndoManagerBase ), args );
        }

        /// <summary>
        /// Note that a list of documents is now related.
        /// </summary>
        public static void Relate( IList<IDocument> documents )
        {
            // All existing groups of the given documents are merged into one list, so relating
            // {A,B} while {B,C} is already related yields a single group {A,B,C}.
            var list = new List<IDocument>();

            foreach( IDocument doc in documents )
            {
                IList<IDocument> existing = null;
                // Documents with no existing group contribute only themselves, which are added
                // below.
                if( Relationships.TryGetValue( doc, out existing ) )
                {
                    // AddUnique keeps the merged list free of duplicates when two inputs already
                    // share a group.
                    list.AddUnique( existing );
                }
            }
            // The input documents are appended after the existing groups, so documents already
            // related come first in the list.
            list.AddUnique( documents );

            // Every member is pointed at the same shared list instance; adding to one group later
            // is therefore seen by all of its members.
            foreach( IDocument cur in list )
            {
                // This replaces any older list a member had, so an earlier group that is not fully
                // covered here keeps its other members pointing to that older list.
                Relationships[cur] = list;
            }

            // The event reports only the documents passed in, not the full merged group.
            OnDocumentsRelated( new SubjectEventArgs<IList<IDocument>>( documents ) );
        }

        /// <summary>
        /// This performs a depth-first walk over relationship targets, accumulating every
        /// relationship reachable from the document into allRelationships.
        /// </summary>
        private void GetRelationshipsRecursive( HashSet<IDocument> processedDocs, IDocument doc,
                                                HashSet<DocumentRelationship> allRelationships )
        {
            // return no results if we've been here
            if( !processedDocs.Add( doc ) )
                return;


            // The Relationships property is read once per visit, so every relationship is taken
            // from the same collection instance.
            ICollection<DocumentRelationship> relationships = doc.Relationships;
            // if we don't have any relationships there is nothing to add - still mark as processed
            if( relationships.Count > 0 )
            {
                // Relationships are gathered into a HashSet, so one reached through several paths
                // is stored only once.
                allRelationships.AddRange( relationships );

                // For all relationships recurse into the targets to find more relationships
                HashSet<IDocument> targets = new HashSet<IDocument>();
                foreach( DocumentRelationship relationship in relationships )
                    targets.Add( relationship.Target );
                // A self-relationship is dropped so the document does not recurse into itself.
                targets.Remove( doc );

                foreach( IDocument target in targets )
                    GetRelationshipsRecursive( processedDocs, target, allRelationships );
            }

            // A document is marked processed before its targets are walked, and a document
            // with no relationships is still marked.
            processedDocs.Add( doc );
        }

        /// <summary>
        /// Get the document relationships for this document including transient ones that are only
        /// active during root panning etc.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private HashSet<DocumentRelationship> GetRelationships( IDocument doc )
        {
            // Fresh sets are created on every call, so no state is shared between lookups.
            HashSet<DocumentRelationship> allRelationships = new HashSet<DocumentRelationship>();
            HashSet<IDocument> processedDocs = new HashSet<IDocument>();

            // The result includes the document's direct relationships and those of every document
            // reachable through their targets.
            GetRelationshipsRecursive( processedDocs, doc, allRelationships );
            return allRelationships;
        }

        /// <summary>
        /// Returns if two documents are related. This will cache the results to speed the next lookup.
        /// </summary>
        public bool Related( IDocument left, IDocument right, bool noCache = false )
        {
            // When document-level undo is off, every pair counts as related, and any document is
            // related to itself.
            bool result = !DocumentLevelUndoRedo || left == right;
            // A null on either side, with document-level undo on and the documents different, is
            // never related.
            if( !result && left != null && right != null )
            {
                IList<IDocument> related = null;
                // The cached group from Relate is checked first, which avoids walking
                // relationships for pairs already known to be related.
                if( Relationships.TryGetValue( left, out related ) && related.Contains( right ) )
                    result = true;

                if( !result )
                {
                    // Both transitive relationship sets are built, so two documents count as
                    // related when they share any relationship, not only when one directly targets
                    // the other.
                    HashSet<DocumentRelationship> leftRelationships = GetRelationships( left );
                    HashSet<DocumentRelationship> rightRelationships = GetRelationships( right );

                    // The left side is tested first: either one of its relationships targets
                    // right, or the same relationship also appears in right's set.
                    foreach( DocumentRelationship relationship in leftRelationships )
                    {
                        if( relationship.Target == right || rightRelationships.Contains( relationship ) )
                        {
                            result = true;
                            break;
                        }
                    }

                    if( !result )
                    {
                        // The mirror test catches a right-side relationship that targets left,
                        // which makes the result the same whichever order the arguments are given.
                        foreach( DocumentRelationship relationship in rightRelationships )
                        {
                            if( relationship.Target == left || leftRelationships.Contains( relationship ) )
                            {
                                result = true;
                                break;
                            }
                        }
                    }

                    // A positive result is cached by merging the two documents into one group;
                    // noCache allows a check without changing Relationships or raising
                    // DocumentsRelated.
                    if( result && !noCache )
                    {
                        // Negative results are never cached, so unrelated pairs pay the full
                        // relationship walk on every call.
                        Relate( new List<IDocument>() { left, right } );
                    }
                }
            }

            return result;
        }
        #endregion

        #region Fields

        /// <summary>
        /// This cache is per instance and holds strong references to its document keys, so entries
        /// stay until it is cleared.
        /// </summary>
        protected readonly Dictionary<IDocument, HashSet<RuntimeDocumentKey>> RelatedSetCache = new Dictionary<IDocument, HashSet<RuntimeDocumentKey>>();
        /// <summary>
        /// StepCounter is a public static starting at 1 and is not modified anywhere in this class.
        /// </summary>
        public static int StepCounter = 1;

        /// <summary>
        /// This table is static and keyed by document; entries are only ever added or replaced
        /// here, so groups persist across calls for as long as the process runs.
        /// </summary>
        private static readonly IDictionary<IDocument, IList<IDocument>> Relationships = new Dictionary<IDocument, IList<IDocument>>();
        #endregion
    }

    /// <summary>
    /// Contains document relationship strings.
    /// </summary>
    public static class DocumentRelationshipType
    {
        /// <summary>
        /// These values are assigned once in the static constructor, and readonly prevents any
        /// later reassignment.
        /// </summary>
        public static readonly string AssemblyComponent;
        public static readonly string RedlineComponent;
        public static readonly string DrawingFormat;
        public static readonly string ImportSource;
        public static readonly string RefMediaSource;
        public static readonly string DrawingViewModel;
        public static readonly string TableDataSource;
        public static readonly string BlockInstanceSource;

        /// <summary>
        /// Static constructor
        /// </summary>
        static DocumentRelationshipType()
        {
            AssemblyComponent = "http://schemas.example/relationships/external/assemblyComponent";
            RedlineComponent = "http://schemas.example/relationships/external/redlineComponent";
            DrawingFormat = "http://schemas.example/relationships/external/drawingFormat";
            ImportSource = "http://schemas.example/relationships/external/importSource";
            RefMediaSource = "http://schemas.example/relationships/external/refMediaSource";
            DrawingViewModel = "http://schemas.example/relationships/external/drawingViewModel";
            TableDataSource = "http://schemas.example/relationships/external/tableDataSource";
            BlockInstanceSource = "http://schemas.example/relationships/external/blockInstanceSource";
        }
    }
}
