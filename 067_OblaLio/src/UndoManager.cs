using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Collections;
using OblaLio.Scripting;
using OblaLio.Api.V16.Extensibility;

namespace OblaLio
{
    /// <summary>
    /// Records user commands as undo steps. Actions arrive first in a pre-step or in the temp steps
    /// of an open command. A commit then moves them into the undo stack or merges them into the
    /// pre-step. Shared state is only changed while holding the access lock.
    /// </summary>
    public class UndoManager : UndoManagerBase, IReplayUndoManager
    {
        public event EventHandler<PositionChangedEventArgs> IncrementalPositionChanged;
        private readonly object access;

        internal UndoManager()
        {
            access = ThreadHelper.Monitor.CreateLock();
            undoStack = new UndoStackCircular(access);
            preStep = null;
            tempSteps = new List<UndoStep>();
            assertOnUndoAction = false;
            rolling = new Flag(false);
            docRelatedUndoables = new LazyList<IUndoable>();
            docRelatedUndoablesPadlock = new object();
        }

        private void OnIncrementalPositionChanged(PositionChangedEventArgs e)
        {
            if (IncrementalPositionChanged != null)
            {
                IncrementalPositionChanged(this, e);
            }
        }

        private UndoStackDocumentLevel DocLevelUndoStack => undoStack as UndoStackDocumentLevel;

        /// <summary>
        /// User's option of Undo and Redo. True if user selects Document level, false if global level.
        /// </summary>
        public override bool DocumentLevelUndoRedo
        {
            get => undoStack is UndoStackDocumentLevel;
            set
            {
                // The kind of stack is chosen only while no stack exists or the existing one is
                // not yet initialized. Once one is initialized, later assignments are ignored.
                if (undoStack == null || !undoStack.IsInitialized)
                {
                    if (value)
                        undoStack = new UndoStackDocumentLevel(access);
                    else
                        undoStack = new UndoStackCircular(access);
                    // The new stack inherits the document and target that were set before it
                    // existed.
                    undoStack.ActiveDocument = ActiveDocument;
                    undoStack.ActiveTarget = ActiveTarget;
                }
            }
        }

        private IUndoStack undoStack;
        private UndoStep preStep;
        private UndoStep mergedStep;
        private readonly List<UndoStep> tempSteps;

        private bool _forceMergeMode;
        public override bool ForceMergeMode
        {
            get => _forceMergeMode;
            set
            {
                // Switching ForceMergeMode off freezes everything collected so far into one
                // non-mergeable step named "Merged". The next MergeTempSteps uses that step as its
                // base.
                if(!value && _forceMergeMode && preStep != null)
                {
                    preStep.SetNotMergeable();
                    preStep.Name = "Merged";
                    mergedStep = preStep;
                    preStep = null;
                }
                _forceMergeMode = value;
            }
        }

        private bool autoComplete = false;

        private int nextActionIndex;

        private bool suspended = false;

        private IDocument _activeDocument;
        public override IDocument ActiveDocument
        {
            get => _activeDocument;
            set
            {
                IDocument oldActiveDocument = _activeDocument;
                _activeDocument = value;
                // The stack may be null while DocumentLevelUndoRedo is still unset, so the value
                // is kept locally and passed on when the stack is created.
                if (undoStack != null)
                    undoStack.ActiveDocument = value;
                if (DocumentLevelUndoRedo)
                {
                    if (ChangingActiveTarget != null)
                    {
                        // Document runtime keys are cast to int to fit the event pair, and a
                        // missing document is sent as 0.
                        int oldDocRtKey = oldActiveDocument == null ? 0 : (int)oldActiveDocument.RuntimeKey;
                        int newDocRtKey = _activeDocument == null ? 0 : (int)_activeDocument.RuntimeKey;
                        ChangingActiveTarget(this,
                            new SubjectEventArgs<Pair<int, int>>(new Pair<int, int>(oldDocRtKey, newDocRtKey)));
                    }
                }
            }
        }

        /// <summary>
        /// Raised with the old and new target when the active target changes while document level undo is in use.
        /// </summary>
        public static event EventHandler<SubjectEventArgs<Pair<int, int>>> ChangingActiveTarget;
        private int _activeTarget;
        public override int ActiveTarget
        {
            get => _activeTarget;
            set
            {
                int oldTarget = _activeTarget;
                _activeTarget = value;
                if (undoStack != null)
                    undoStack.ActiveTarget = value;
                if (DocumentLevelUndoRedo)
                {
                    if (ChangingActiveTarget != null)
                    {
                        ChangingActiveTarget(this,
                            new SubjectEventArgs<Pair<int, int>>(new Pair<int, int>(oldTarget, _activeTarget)));
                    }
                }
            }
        }

        public override bool ShouldLogActiveWindowChange(int id)
        {
            bool shouldLogActiveWindowChange = true;
            // With document level history, a switch of active window is not logged as an undo
            // step.
            if (DocumentLevelUndoRedo)
            {
                shouldLogActiveWindowChange = false;
            }
            return shouldLogActiveWindowChange;
        }

        private readonly Flag rolling;

        private bool assertOnUndoAction;
        public override bool DebugAssertOnAddUndoAction
        {
            get => this.assertOnUndoAction;
            set => this.assertOnUndoAction = value;
        }

        private event EventHandler<SubjectEventArgs<IDocument>> debugCheckModificationAllowed;
        public override event EventHandler<SubjectEventArgs<IDocument>> DebugCheckModificationAllowed
        {
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// This is a bit of a random catch-all for mods that should not be triggering the undo manager--
        /// mods that are being made while actively undoing or redoing.  This includes mods made from within a replay document,
        /// while doing a load, and while test harnesses are running.  The idea here is that a modification should never
        /// trigger another modification.
        /// </summary>
        /// <param name="doc">Document that appears to be the target of the modification</param>
        public override void AssertModificationAllowed(IDocument doc)
        {
            // The check runs only at the default assertion level.
            if (RuntimeHelper.AssertionLevel != default(AssertionLevel))
                return;

            //do not raise the assert when loading in background thread 
            if (BackgroundLoading.IsBackgroundLoadingThread)
                return;

            // Modifications during a roll are expected and are not reported.
            if (!this.IsRolling)
            {
                if (this.debugCheckModificationAllowed != null)
                    this.debugCheckModificationAllowed(this, new SubjectEventArgs<IDocument>(doc));
            }
        }

        static UndoManager()
        {
            // Registers once per process, so partial undo transactions can walk the document
            // related undoables.
            Transaction.RegisterProvider(RecoveryOptions.DocumentRelated, new UndoManagerUndoableProvider());
        }

        public override void Initialize(int maxSteps)
        {
            // The host target is set before the stack is initialized, so actions recorded before
            // any document loads are filed under the host.
            this.ActiveTarget = (int)UndoWindowType.Host; // start the initial ActiveTarget to the host application before any documents are loaded
            this.undoStack.Initialize(maxSteps);
        }

        public override bool IsInitialized => !this.suspended && this.undoStack != null && this.undoStack.IsInitialized;

        public override bool IsRolling => (bool)this.rolling;

        public static event EventHandler<UndoManagerRollEventArgs> Rolling;

        public override void OnRolling(UndoManagerRollEventArgs e)
        {
            if (Rolling != null)
            {
                Rolling(this, e);
            }
        }

        public static event EventHandler<UndoManagerRollEventArgs> Rolled;

        public override void OnRolled(UndoManagerRollEventArgs e)
        {
            if (Rolled != null)
            {
                Rolled(this, e);
            }
        }

        public override string RollingStepName
        {
            get
            {
                if (!IsInitialized || !IsRolling)
                    return null;

                // A pre-step that is being rolled gives the name. Otherwise the stack's rolling
                // step does, and an empty string means a roll with no named step.
                if (preStep != null && preStep.IsRolling)
                    return preStep.Name;

                UndoStep rollingStep = this.undoStack.RollingStep;
                if (rollingStep != null)
                    return rollingStep.Name;

                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the last added undo action or null if the undo manager is not initialized or has no actions.  
        /// The undo action may have been added to an internal step of the UndoManager.  If the step has been completed
        /// UndoManager.LastUndoAction will still have access to the last action added to that step.
        /// </summary>
        public override IUndoAction LastUndoAction
        {
            get
            {
                if (!IsInitialized)
                    return null;
                lock (access)
                {
                    // Priority order: the open command, then the pre-step, then the current stack
                    // step. The stack step is used only if it is still mergeable and so still
                    // collecting actions.
                    if (tempSteps.Count > 0)
                    {
                        IUndoAction undoAction = UndoStep.GetLastUndoAction(tempSteps);
                        if (undoAction != null)
                            return undoAction;
                    }
                    if (preStep != null && !preStep.IsEmpty)
                    {
                        return preStep.LastUndoAction;
                    }

                    UndoStep curr = undoStack.CurrentStep;
                    if (curr != null && curr.IsMergeable)
                    {
                        return curr.LastUndoAction;
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Forcibly checks all items in the PurgableItems list to clean,
        /// normalize or collect all of them. The following items are marked
        /// as collectable in all their instances:
        /// - Disposed objects (previously purged by the DisposableManager)
        /// </summary>
        public override bool PurgeAllWeakReferences()
        {
            return PurgeableItemsHelper.Instance.PurgeAll();
        }

        private void purgeImpl(IDocument document, bool isFeatureTrack)
        {
            lock (access)
            {
                // The pending pre-step and the temp steps are discarded before the stack is
                // purged. Nothing half-built can survive into the empty history.
                preStep = null;
                tempSteps.Clear();
                RemoveFutureSteps(document);
                undoStack.Purge(document);
                OnUndoPurged(new UndoPurgeEventArgs(document, isFeatureTrack));
            }
        }

        /// <summary>
        /// Clears out the undo manager.  After calling by the undo manager will have no steps
        /// </summary>
        public override void Purge(IDocument document = null)
        {
            this.purgeImpl(document, false);
        }

        /// <summary>
        /// Removes the last "n" number of steps from the undo queue.  This method might behave differently depending upon how the what type of undo stack was created.
        /// A circular, for example, will always add a step to return the undo manager back to a valid state.
        /// </summary>
        /// <param name="nStepsToKeep">number of most recent steps to keep</param>
        public override void Purge(int nStepsToKeep, IDocument document=null)
        {
            // Keeping zero steps is the same as a full purge, including the clearing of the
            // pre-step and the temp steps.
            if (nStepsToKeep == 0)
            {
                this.Purge(document);
                return;
            }

            lock (this.access)
            {
                // Only the stack is trimmed here. Any temp steps of an open command are left in
                // place.
                undoStack.Purge(nStepsToKeep, document);
                OnPositionChanged(EventArgs.Empty);
                OnUndoPurged(new UndoPurgeEventArgs(document, false));
            }
        }

        public override void RemoveDocument(IDocument doc)
        {
            undoStack.RemoveDocument(doc);
            lock (docRelatedUndoablesPadlock)
            {
                // Drops the tables whose target is the runtime key of the removed document. This
                // throws if doc is null.
                docRelatedUndoables.RemoveAll(docRelatedUndoable =>
                {
                    var table = docRelatedUndoable as DocumentRelatedUndoableTable;
                    return table != null && table.Target == doc.RuntimeKey;
                });
            }
        }

        public override IDisposable PlaceAllActionsIntoCommandSteps()
        {
            return new SetFlag(ShouldPlaceAllActionsIntoCommandSteps);
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void AssertValid()
        {
            if (this.IsInitialized)
                this.undoStack.AssertValid();
        }

        public override void AddUndoAction(IUndoAction action, UndoActionType actionType)
        {
            Argument.IsNotNull("action", action);

            // Actions reported while undo, redo or a recover is running come from that roll
            // itself. Recording them would add new history during playback.
            if (!this.IsInitialized || (bool)this.rolling)
                return;

            // Even though we're holding this lock while we build this step,
            // we may have added other actions to this step in other threads.
            ThreadHelper.Monitor.Enter(access);
            try
            {
                // Within a PlaceAllActionsIntoCommandSteps scope, every action is treated as
                // Command type. It therefore lands in the newest stage instead of the buffer or
                // the pre-step.
                if ((bool)ShouldPlaceAllActionsIntoCommandSteps)
                    actionType = UndoActionType.Command;

                // If we are loading in background thread, we may add the actions to the last command step
                // trying to add all actions to tempSteps would be incorrect
                if (BackgroundLoading.IsBackgroundLoadingThread)
                {
                    // On the background loading thread, actions join the last command already
                    // committed to the stack, not the open temp steps. This holds unless an open
                    // command exists and is non-mergeable.
                    if (tempSteps.Count == 0 || CommandIsMergeable)
                    {
                        var step = this.undoStack.LastCommandStep;

                        //When loading doc in background, there could be a case all previous commands are not mergeable
                        //then last command step could be null
                        if (step == null)
                        {
                            // Every earlier command may have been non-mergeable, so there may be
                            // no command step to append to. The action is then dropped without
                            // being recorded.
                            return;
                        }

                        step.AddUndoAction(action, actionType, this.ActiveDocument, this.ActiveTarget);
                    }
                    else
                    {
                        ListHelper.GetTail(tempSteps).AddUndoAction(action, actionType, this.ActiveDocument, this.ActiveTarget);
                    }
                    return;
                }
                if (tempSteps.Count > 0)
                {
                    UndoStep tempStep;
                    // Transparent actions go to the head or to the pre-step rather than to the
                    // newest stage. A stage rollback then leaves work done by other threads
                    // intact.
                    if (actionType == UndoActionType.Transparent)
                    {
                        if (LegacyBehavior.IsLegacy(1.213))
                        {
                            tempStep = tempSteps.GetHead();
                        }
                        else
                        {
                            // Without autoComplete, Transparent actions go to the pre-step and so
                            // survive an abort of the command. If no action has yet created a
                            // pre-step, it is null at this point.
                            tempStep = autoComplete ? tempSteps.GetHead() : preStep;
                        }
                    }
                    else
                    {
                        // Command actions go to the tail, which is the newest stage. RecoverStage
                        // can then roll back just that stage.
                        tempStep = tempSteps.GetTail();
                    }
                    tempStep.AddUndoAction(action, actionType, this.ActiveDocument, this.ActiveTarget);
                }
                else
                {
                    if (this.preStep == null)
                        this.preStep = new UndoStep(string.Empty);
                    preStep.AddUndoAction(action, actionType, this.ActiveDocument, this.ActiveTarget);

                }
            }
            finally
            {
                ThreadHelper.Monitor.Exit(access);
            }
        }

        public override void StartCommand(string name, ICommandBase command, bool autoComplete)
        {
            if (!this.IsInitialized || (bool)this.rolling)
                return;

            // Even though we're holding this lock while we build this step,
            // we may have added other actions to this step in other threads.
            ThreadHelper.Monitor.Enter(access);
            try
            {
                if (preStep == null)
                    preStep = new UndoStep(string.Empty);

                //Creates two "temp" Undo Steps. The first steps holds all the actions that get added directly to the step (actions added with
                //UndoActionType.Command), The second is a buffer steps that acts as a holding place for actions that are applied on some other
                //background/child thread and added with UndoActionType.Transparent as those actions should not be included in the Undo Action
                //names or be messed with by the auitoComplete flag
                UndoStep step = new UndoStep(name, this.ActiveDocument, autoComplete);
                // The second step is a buffer for Transparent actions from other threads. Keeping
                // them apart leaves them out of the command's name and out of the autoComplete
                // handling. CommitCommand relies on this pair and fails if fewer than two temp
                // steps exist.
                UndoStep buffersStep = new UndoStep(name, this.ActiveDocument, autoComplete);
                // Order matters: index 0 is the command step and index 1 is the buffer. Stages
                // added later go after both, so the tail is always the newest stage.
                tempSteps.Add(step);
                tempSteps.Add(buffersStep);
                this.autoComplete = autoComplete;
            }
            finally
            {
                ThreadHelper.Monitor.Exit(access);
            }
        }

        public override void StartStage()
        {
            // Even though we're holding this lock while we build this step,
            // we may have added other actions to this step in other threads.
            ThreadHelper.Monitor.Enter(access);
            try
            {
                // A stage takes the name of the command step. This needs an open command, because
                // with no temp steps the indexer throws.
                tempSteps.Add(new UndoStep(tempSteps[0].Name));
            }
            finally
            {
                ThreadHelper.Monitor.Exit(access);
            }
        }

        public override bool CommandIsMergeable
        {
            get
            {
                // Even though we're holding this lock while we build this step,
                // we may have added other actions to this step in other threads.
                ThreadHelper.Monitor.Enter(access);
                try
                {
                    // With no open command, new actions would go to the pre-step, which is treated
                    // as mergeable.
                    if (tempSteps.Count > 0)
                        return tempSteps.All(t => t.IsMergeable);
                    return true;
                }
                finally
                {
                    ThreadHelper.Monitor.Exit(access);
                }
            }
        }

        public override void MarkCurrentCommandAsNonMergeable()
        {
            ThreadHelper.Monitor.Enter(this.access);
            try
            {
                if (this.IsInitialized && this.tempSteps != null && this.tempSteps.Count >= 1)
                {
                    // The tail is the newest stage, or the buffer when no stage exists. Either
                    // way, marking it non-mergeable makes the whole command non-mergeable.
                    UndoStep currentTempStep = this.tempSteps.GetTail();
                    currentTempStep.SetNotMergeable();
                }
            }
            finally
            {
                ThreadHelper.Monitor.Exit(this.access);
            }
        }

        public override CommandCommittedEventArgs CommitCommand(bool addToLastCommand, ICommandBase command)
        {
            DocumentRelatedUndoableTable.TargetCheck();
            RelatedSetCache.Clear();

            //We should always have at least two steps. If the command did not add its own step we will have two or more
            if ((tempSteps == null) || (tempSteps.Count < 2))
                return CommandCommittedEventArgs.Failed;

            if (preStep == null)
                preStep = new UndoStep(string.Empty);

            // Even though we're holding this lock while we build this step,
            // we may have added other actions to this step in other threads.
            ThreadHelper.Monitor.Enter(this.access);
            try
            {
                bool mergeable;
                string name;
                UndoStep step = this.ProcessTempSteps(command, out name, out mergeable);
                // The step was discarded because its actions belonged to an unrelated window. The
                // result still reports the name and whether the command would have been a separate
                // entry.
                if (step == null)
                    return new CommandCommittedEventArgs(name, command.GetType().Name, !mergeable);

                //   If the "pre-step" exists we want to merge the steps so any changes by the command that are not applied via the 
                //   command step (i.e. added with UndoActionType.Command) to but affect the command step are not lost
                //   command and step together that have a pre-step.
                if (mergeable)
                {
                    // If the command is mergeable we want to merge the pre-step into the
                    // command step and make sure the command step is beginning at the tail of the undo stack

                    if (undoStack.HasUndoSteps && step.IsEmpty == false)
                        preStep.Merge(step);
                }
                else
                {
                    // If the command is not mergeable, the undo stack will be truncated after the pre-step
                    // and the command step will be inserted after the pre-step
                    this.RemoveFutureSteps();
                    // The pair takes two consecutive ids. For example, with StepCounter at 10 the
                    // pre-step becomes 10, the step 11, and the counter 12.
                    preStep.Id = StepCounter++;
                    step.Id = StepCounter++;
                    undoStack.CommitSteps(preStep, step, addToLastCommand);

                    // This also clears the pre-step, because OnPositionChanged sets it to null.
                    // The next command then starts with a fresh one.
                    OnPositionChanged(EventArgs.Empty);
                }
                // Clearing closes the command. CommandIsMergeable reports true again, and a new
                // StartCommand starts from index 0.
                tempSteps.Clear();

                return new CommandCommittedEventArgs(name, command.GetType().Name, !mergeable);
            }
            finally
            {
                ThreadHelper.Monitor.Exit(this.access);
            }
        }

        private UndoStep ProcessTempSteps(ICommandBase command, out string name, out bool mergeable)
        {
            UndoStep step = this.MergeTempSteps();

            // For a placeholder command, the pre-step absorbs the command step and takes over its
            // name, tag and id. A rollback then undoes everything the command caused. A fresh
            // empty pre-step is created so that later actions are kept out of the result.
            if (command is IPlaceHolderCommand && this.preStep != null)
            {
                // We want to store and serialize the pre-step,
                // but we also want the "likelyDialog" to rollback
                // the whole thing.
                preStep.Merge(step);
                preStep.Name = step.Name;
                preStep.Tag = step.Tag;
                preStep.Id = step.Id;
                step = preStep;
                preStep = new UndoStep(string.Empty);
                // The combined step is normally its own undo entry. Only ForceMergeMode keeps it
                // mergeable.
                step.SetNotMergeable();
                if (ForceMergeMode)
                    step.SetMergeable();
            }

            name = step.Name;
            mergeable = step.IsMergeable;

            if (!mergeable)
            {
                IDocument tag = this.ActiveDocument;

                // if document level undo-redo and there is an action add on a different window
                if (ActiveDocument != null && DocumentLevelUndoRedo)
                {
                    // Opening document command is not merge-able
                    // but we want the step belongs to all documents openned in the step
                    if (step.OpeningDocuments)
                    {
                        // Opening a document cannot be merged. The step is tagged with the first
                        // document related to the active one, so it belongs to the documents
                        // opened together.
                        tag = UndoManagerBase.Instance.RelatedDocuments(ActiveDocument).FirstOrDefault();
                    }
                    else if (step.ClosingDocuments || (step.ActionDocuments.Count == 1 && step.ClosingWindows))
                    {
                        IDocument actionDoc = step.ActionDocuments.First();
                        // if the action doc is not active doc
                        //  && the command is Close doc or (Close window and there are only one doc in step)
                        if (actionDoc != ActiveDocument)
                        {
                            tag = UndoManagerBase.Instance.RelatedDocuments(actionDoc).FirstOrDefault();
                        }
                    }
                    else if (step.ActionDocuments.Count > 1)
                    {
                        // for some commands ( brick apply etc ), we need to group them manually
                        var docs = step.ActionDocuments;
                        // Commands that touch several documents are related here by hand, so that
                        // their undo history is shared.
                        UndoManagerBase.Relate(docs);
                    }
                }
                // A null tag means the actions happened in a window that has nothing to do with
                // this command. The temp steps are discarded and the caller gets null, so nothing
                // is committed.
                if (tag == null)
                {
                    // we had an action that happened on a tab that
                    // isn't a part of this command. skip the step
                    this.tempSteps.Clear();
                    return null;
                }
                // The pre-step gets the same tag as the step. CommitSteps stores them as a pair
                // under one document.
                step.Tag = preStep.Tag = tag;
            }
            if (command is IModeCommand)
                step.IsMode = true;

            var rCommand = command as IReplayCommand;
            var customCommand = command as ICustomCommand;

            // Replay commands and custom commands that ignore feature tracking are kept out of the
            // replay timeline.
            if (rCommand != null || (customCommand != null && customCommand.IgnoreFeatureTracking))
            {
                step.IgnoreReplay = true;
            }
            return step;
        }

        public override void RemoveFutureSteps(IDocument document=null)
        {
            lock (this.access)
            {
                this.undoStack.RemoveFutureSteps(this.preStep, document);
            }
        }

        private UndoStep MergeTempSteps()
        {
            // A step frozen when ForceMergeMode was switched off takes priority as the base. The
            // open command's first step is then merged into it, so both end up as one history
            // entry.
            UndoStep retStep = this.mergedStep ?? this.tempSteps.FirstOrDefault();

            if (this.tempSteps.Count > 1)
            {
                if (this.mergedStep != null)
                {
                    retStep.Merge(this.tempSteps[0]);
                }
                // In ForceMergeMode the merged result is forced to stay mergeable. It then joins
                // the pre-step instead of becoming its own undo entry.
                if (this.ForceMergeMode)
                {
                    retStep.SetMergeable();
                }
                // Merges every temp step after the first into the base in order. Example: with
                // [command, buffer, stage1, stage2], indexes 1 to 3 are merged and RemoveRange(1,
                // 3) leaves one step.
                for (int i = 1; i < this.tempSteps.Count; i++)
                {
                    if (this.ForceMergeMode)
                    {
                        this.tempSteps[i].SetMergeable();
                    }
                    retStep.Merge(this.tempSteps[i]);
                }
                this.tempSteps.RemoveRange(1, this.tempSteps.Count - 1);
            }
            // The frozen step is consumed once, so a later command does not merge into it again.
            this.mergedStep = null;

            return retStep;
        }

        public override void AbortCommand()
        {
            ThreadHelper.Monitor.Enter(this.access);
            try
            {
                if (!this.suspended)
                {
                    //need to get proper action name due to some actions need to be recovered through replay, such as assembly changes
                    if (tempSteps.Any(s => s.WalkUndoActions.Any(a => a is Scripting.IReplayBlockUndoAction)))
                    {
                        string name;
                        bool mergeable;
                        var step = this.ProcessTempSteps(null, out name, out mergeable);
                        var dlStack = undoStack as UndoStackDocumentLevel;
                        IInnerUndoStack stack = dlStack?.GetStack(ActiveDocument) ?? undoStack as IInnerUndoStack;

                        if (stack != null)
                        {
                            UndoStep newPreStep, newStep;
                            stack.ParseReplayStep(this.preStep, step, true, name, out newPreStep, out newStep, false);

                            //change temp steps
                            this.tempSteps.Clear();
                            this.tempSteps.Add(newStep);
                            this.preStep = newPreStep;
                        }
                    }

                    // The rolling flag is set so that actions raised while recovering are not
                    // recorded as new history.
                    using (new SetFlag(this.rolling))
                    {
                        // Recovery runs in reverse so the newest stage is undone first. That is
                        // the reverse of the order in which the actions were applied.
                        foreach (UndoStep s in this.tempSteps.InReverse())
                        {
                            s.Recover();
                        }
                        this.tempSteps.Clear();
                    }
                }
                // This runs even when suspended, so redo steps beyond the pre-step are always
                // dropped after an abort.
                this.RemoveFutureSteps();
                DocumentRelatedUndoableTable.TargetCheck();
            }
            finally
            {
                ThreadHelper.Monitor.Exit(this.access);
            }
        }

        public override bool RecoverToStart()
        {
            bool recovered = false;
            ThreadHelper.Monitor.Enter(this.access);
            try
            {
                if (!this.suspended)
                {
                    //need to get proper action name due to some actions need to be recovered through replay, such as assembly changes
                    if (tempSteps.Any(s => s.WalkUndoActions.Any(a => a is Scripting.IReplayBlockUndoAction)))
                    {
                        string name;
                        bool mergeable;
                        var step = this.ProcessTempSteps(null, out name, out mergeable);
                        var dlStack = undoStack as UndoStackDocumentLevel;
                        IInnerUndoStack stack = dlStack?.GetStack(ActiveDocument) ?? undoStack as IInnerUndoStack;

                        if (stack != null)
                        {
                            UndoStep newPreStep, newStep;
                            stack.ParseReplayStep(this.preStep, step, true, name, out newPreStep, out newStep, false);
                            //change temp steps
                            this.tempSteps.Clear();
                            // An empty placeholder is put at index 0 so the rebuilt step sits at
                            // index 1. The loop below leaves index 0 alone and would otherwise
                            // skip it.
                            this.tempSteps.Add(new UndoStep(string.Empty));
                            this.tempSteps.Add(newStep);
                            this.preStep = newPreStep;
                        }
                    }

                    using (new SetFlag(this.rolling))
                    {
                        // Index 0 is the command step and is kept. Everything from the buffer
                        // onward is recovered, newest first. The result is true if any recover
                        // reported a change.
                        for (int i = tempSteps.Count - 1; i >= 1; i--) //aborts all but the stage step
                        {
                            if (tempSteps[i].Recover()) recovered = true;
                        }
                        // Only the command step and the buffer remain, ready for further stages.
                        // This needs at least two temp steps, because a negative count makes
                        // RemoveRange throw.
                        this.tempSteps.RemoveRange(2, this.tempSteps.Count - 2); //removes unused temp steps
                    }
                }
            }
            finally
            {
                ThreadHelper.Monitor.Exit(this.access);
            }

            return recovered;
        }

        public override bool RecoverStage()
        {
            ThreadHelper.Monitor.Enter(this.access);
            try
            {
                using (new SetFlag(this.rolling))
                {
                    // Rolls back only the newest stage, which is the tail. The stage itself stays
                    // in the list, so more actions can be added to it.
                    return this.tempSteps.GetTail().Recover();
                }
            }
            finally
            {
                ThreadHelper.Monitor.Exit(this.access);
            }
        }

        /// <summary>
        /// The name of the step at the index of <see cref="UndoSteps"/> (the undo steps that have a name).
        /// </summary>
        public override string GetUndoStepName(int index)
        {
            return GetNamedUndoStep(index).Name;
        }

        /// <summary>
        /// The action descriptions of the step at the index of <see cref="UndoSteps"/>.
        /// </summary>
        public override IList<string> GetUndoStepActions(int index)
        {
            return GetNamedUndoStep(index).UndoActions;
        }

        UndoStep GetNamedUndoStep(int index)
        {
            if (!this.IsInitialized)
                throw new ArgumentOutOfRangeException("index");
            ThreadHelper.Monitor.Enter(this.access);
            try
            {
                return this.undoStack.GetUndoSteps().Where(s => !string.IsNullOrEmpty(s.Name)).ElementAt(index);
            }
            finally
            {
                ThreadHelper.Monitor.Exit(this.access);
            }
        }

        public override IList<string> UndoSteps
        {
            get
            {
                if (!this.IsInitialized)
                    return EmptyList<string>.Default;

                // This function can take a while and we don't want it to conflict
                // with any adding of steps.
                ThreadHelper.Monitor.Enter(this.access);
                try
                {
                    LazyList<string> undoStepNames = new LazyList<string>();
                    foreach (UndoStep s in this.undoStack.GetUndoSteps())
                    {
                        string name = s.Name;
                        if (!string.IsNullOrEmpty(name))
                            undoStepNames.Add(name);
                    }
                    return undoStepNames.List;
                }
                finally
                {
                    ThreadHelper.Monitor.Exit(this.access);
                }
            }
        }

        /// <summary>
        /// This performs a check of the current undo step and the UndoSteps currently in the Undo Manger and will indicate if
        /// rolling back would change the document at all
        /// </summary>
        /// <returns>true if the current step changes the document</returns>
        public override bool DoesUndoChangeDocument()
        {
            bool affectsWindow = false;

            if (this.IsInitialized)
            {
                // This function can take a while and we don't want it to conflict
                // with any adding of steps.
                lock (this.access)
                {
                    if (this.preStep != null && this.preStep.ChangesWindow())
                    {
                        affectsWindow = true;
                    }
                    else
                    {
                        affectsWindow = this.undoStack.DoesUndoChangeDocument();
                    }
                }
            }

            return affectsWindow;
        }


        public IList<string> UndoNames
        {
            get
            {
                if (!this.IsInitialized)
                    return EmptyList<string>.Default;

                // This function can take a while and we don't want it to conflict
                // with any adding of steps.
                ThreadHelper.Monitor.Enter(this.access);
                try
                {
                    LazyList<string> undoStepNames = new LazyList<string>();
                    foreach (UndoStep us in this.undoStack.GetUndoSteps())
                        if (!string.IsNullOrEmpty(us.Name) && us.ShowReplay)
                            undoStepNames.Add(us.Name);
                    return undoStepNames.List;
                }
                finally
                {
                    ThreadHelper.Monitor.Exit(this.access);
                }
            }
        }

        public void RollAction(System.Action action)
        {
            using (new SetFlag(this.rolling))
            {
                action();
            }
        }

        public void OnIncrementalPositionChanged(PositionChangedEventArgs.DirectionType type)
        {
            IncrementalPositionChanged?.Invoke(this, new PositionChangedEventArgs(type));
        }

        public void AppendToLastBranch()
        {
        }

        public IList<int> UndoStepIds
        {
            get
            {
                if (!this.IsInitialized) return EmptyList<int>.Default;

                // This function can take a while and we don't want it to conflict
                // with any adding of steps.
                ThreadHelper.Monitor.Enter(this.access);
                try
                {
                    LazyList<int> undoStepIds = new LazyList<int>();
                    foreach (UndoStep s in this.undoStack.GetUndoSteps())
                    {
                        // Only non-mergeable steps are real entries. Hidden ones are also left
                        // out.
                        if(!s.IsMergeable && s.ShowReplay)
                            undoStepIds.Add(s.Id);
                    }

                    return undoStepIds.List;
                }
                finally
                {
                    ThreadHelper.Monitor.Exit(this.access);
                }
            }
        }

        public int NextBranchId
        {
            get
            {
                // Returns the id of the first redo step hidden from replay. Int32.MaxValue means
                // there is none, and 0 means the manager is not initialized.
                if (!IsInitialized) return 0;
                foreach (UndoStep s in undoStack.GetRedoSteps())
                {
                    if (!s.ShowReplay)
                        return s.Id;
                }
                return Int32.MaxValue;
            }
        }

        public int CurrentStateId
        {
            get
            {
                if (!this.IsInitialized) return 0;
                //If the list is empty, it should have 0 as next id
                var steps = this.undoStack.GetUndoSteps();
                // An empty history gives 0. Otherwise the first undo step's id is returned.
                if (!steps.Any()) return 0;
                return steps.First().Id;
            }
        }

        /// <summary>
        /// Debugging method used to retrieve the actions in the current step
        /// </summary>
        public override IList<string> PrestepActions => preStep == null ? EmptyList<string>.Default : preStep.UndoActions;

        //if there is a feature track manger, the ways to add undoable items or steps should be different.
        public override bool HasFeatureTrackManager()
        {
            if (DocumentLevelUndoRedo)
            {
                return DocLevelUndoStack?.HasFeatureTrackManager() ?? false;
            }
            else
            {
                return (undoStack as IInnerUndoStack)?.FeatureTrackManager != null;
            }
        }

        public override bool HasFeatureTrackManager(IDocument document)
        {
            if (document == null) return false;

            if (DocumentLevelUndoRedo)
            {
                return DocLevelUndoStack?.HasFeatureTrackManager(document) ?? false;
            }
            else
            {
                return (undoStack as IInnerUndoStack)?.FeatureTrackManager != null;
            }
        }

        /// <summary>
        /// Sets the current sketch feature track manager
        /// </summary>
        /// <param name="manager">Feature track manager</param>
        /// <param name="document"></param>
        public override void SetFeatureTrackManager(Scripting.IFeatureTrackBlockManager manager, IDocument document)
        {
            if (DocumentLevelUndoRedo)
            {
                DocLevelUndoStack?.SetFeatureTrackManager(manager, document);
            }
            else
            {
                (undoStack as IInnerUndoStack).FeatureTrackManager = manager;
            }
        }

        private Scripting.IFeatureTrackBlockManager GetFeatureTrackBlockManager()
        {
            if (undoStack is UndoStackDocumentLevel dl)
            {
                return dl.FeatureTrackManager;
            }
            return (undoStack as IInnerUndoStack)?.FeatureTrackManager;
        }

        //When the view in the history tree changes but the view in the modeling window need to remain
        public override void FeatureTrackRedo(IList<Scripting.IFeatureTrackUndoStep> steps)
        {
            ThreadHelper.Monitor.Enter(this.access);
            try
            {
                using (new SetFlag(this.rolling))
                {
                    // PreUndoStep does not happen in the design feature track, so it need to be revoked 
                    if (preStep != null)
                    {
                        preStep.Reverse();
                    }
                    foreach (var thing in steps)
                    {
                        //step is a IFeatureTrackUndoStep, it should already be synced in the Tag.
                        thing.Reverse();

                        //make sure this is not a command step since this will effect our history states as well
                        if(!thing.Mergeable)
                            UndoManagerBase.ReplayInstance.OnIncrementalPositionChanged(
                                PositionChangedEventArgs.DirectionType.Redo);
                    }
                }

                // It still needs to be set to null here.
                this.preStep = null;
            }
            finally
            {
                ThreadHelper.Monitor.Exit(this.access);
            }
        }

        private UndoStep _featurePreStep;

        //Parse the step into a new step and a feature track step, which have the same ID, still commit as one step
        internal static void ParseFeatureSteps(UndoStep step, out UndoStep newStep, out UndoStep featureStep)
        {
            // The non-feature part gets a fresh id. The feature part keeps the original id, so the
            // timeline still finds it under that id.
            newStep = new UndoStep(step.Name, step.Tag, step.AutoComplete)
            {
                Id = StepCounter++
            };
            featureStep = new UndoStep(step.Name, step.Tag, step.AutoComplete) {Id = step.Id};

            foreach (var pair in step.WalkUndoActionsWithDoc)
            { 
                var action = pair.Item2;
                if (action.Action is IFeatureTrackUndoAction)
                {
                    featureStep.AddUndoAction(action.Action, action.Type, action.Document, action.Target);
                }
                else
                {
                    newStep.AddUndoAction(action.Action, action.Type, action.Document, action.Target);
                }
            }
        }

        public override void FeatureTrackRoll(System.Action action)
        {
            ThreadHelper.Monitor.Enter(this.access);
            bool featureMarked = false;
            try
            {
                using(new SetFlag(this.rolling))
                {
                    // The pre-step is split only once. A nested roll finds _featurePreStep already
                    // set and leaves the split as it is.
                    if (_featurePreStep == null && preStep != null)
                    {
                        UndoStep step;
                        // Feature track actions are moved into _featurePreStep. The pre-step keeps
                        // the rest while the action runs.
                        ParseFeatureSteps(preStep, out step, out _featurePreStep);
                        preStep = step;
                        featureMarked = true;

                        this.OnIncrementalPositionChanged(PositionChangedEventArgs.DirectionType.Undo);
                    }

                    action.Invoke();
                }
            }
            finally
            {
                // The original pre-step is restored only by the call that split it, and always,
                // even if the action throws. The restored step holds only its feature track part,
                // because the other actions were left in the split step that is dropped here.
                if (featureMarked)
                {
                    preStep = _featurePreStep;
                    _featurePreStep = null;
                }
                ThreadHelper.Monitor.Exit(this.access);
            }
        }

        public override int FeatureTrackFinalizeSketch(IDocument document)
        {
            if (undoStack is UndoStackDocumentLevel dl)
            {
                return dl.FinalizeSketch(document);
            }
            return (undoStack as IInnerUndoStack)?.FinalizeSketch() ?? 0;
        }

        public override void FeatureTrackPurgeSketch(IDocument document)
        {
            if (undoStack is UndoStackDocumentLevel dl)
            {
                dl.PurgeSketch(document);
            }
            else
            {
                (undoStack as IInnerUndoStack)?.PurgeSketch();
            }
        }

        //when design feature track purges undo manager, should not use Purge() as it clears everything
        public override void FeatureTrackPurgeUndoManger(IDocument document=null)
        {
            this.purgeImpl(document, true);
        }

        public override void FeatureTrackPrepareBranch()
        {
            ThreadHelper.Monitor.Enter(this.access);
            try
            {
                using (new SetFlag(this.rolling))
                {
                    // The pre-step is detached before it is reversed. If Reverse fails, the
                    // pre-step is still gone and is not reversed again.
                    UndoStep orig = preStep;
                    preStep = null;
                    orig?.Reverse();
                }
            }
            finally
            {
                ThreadHelper.Monitor.Exit(this.access);
            }
        }

        public override void FeatureTrackUndo(IList<Scripting.IFeatureTrackUndoStep> steps)
        {
            ThreadHelper.Monitor.Enter(this.access);
            try
            {
                using (new SetFlag(this.rolling))
                {
                    if (preStep != null)
                    {
                        preStep.Reverse();
                    }
                    foreach (var step in steps)
                    {
                        // Null entries in the list are skipped.
                        if (step == null) continue;
                        step.Reverse();
                        if (!step.Mergeable)
                            UndoManagerBase.ReplayInstance.OnIncrementalPositionChanged(
                                PositionChangedEventArgs.DirectionType.Undo);
                    }
                }

                // It still needs to be set to null here.
                this.preStep = null;
            }
            finally
            {
                ThreadHelper.Monitor.Exit(this.access);
            }
        }

        public override void Undo(int nSteps)
        {
            ThreadHelper.Monitor.Enter(this.access);
            try
            {
                using (new SetFlag(this.rolling))
                {
                    // With a feature track manager the pre-step is detached before it is reversed.
                    // Without one it is reversed in place and cleared later by OnPositionChanged.
                    if (GetFeatureTrackBlockManager() != null)
                    {
                        UndoStep orig = preStep;
                        preStep = null;
                        orig?.Reverse();
                    }
                    else if (preStep != null)
                    {
                        preStep.Reverse();
                    }

                    if (GetFeatureTrackBlockManager() != null)
                    {
                        preStep = null;
                    }
                    // The callback raises IncrementalPositionChanged for each step the stack
                    // undoes.
                    this.undoStack.Undo(nSteps, () => OnIncrementalPositionChanged(new PositionChangedEventArgs(PositionChangedEventArgs.DirectionType.Undo)));
                }

                // Raised outside the rolling scope, so handlers that record changes are not
                // suppressed. It also clears the pre-step.
                this.OnPositionChanged(EventArgs.Empty);

                var ftbm = this.GetFeatureTrackBlockManager();
                // The feature track manager is told after the position event, so it sees the final
                // position.
                ftbm?.OnUndoRedo();
            }
            finally
            {
                ThreadHelper.Monitor.Exit(this.access);
            }
        }

        public override IList<string> RedoSteps
        {
            get
            {
                if (!this.IsInitialized)
                    return EmptyList<string>.Default;

                ThreadHelper.Monitor.Enter(this.access);
                try
                {
                    LazyList<string> redoStepNames = new LazyList<string>();
                    foreach (UndoStep s in this.undoStack.GetRedoSteps())
                    {
                        string name = s.Name;
                        if (!string.IsNullOrEmpty(name))
                            redoStepNames.Add(name);
                    }
                    return redoStepNames.List;
                }
                finally
                {
                    ThreadHelper.Monitor.Exit(this.access);
                }
            }
        }

        /// <summary>
        /// This performs a check of the current redo step and the RedoSteps currently in the Undo Manger and will indicate if
        /// rolling forward would change the document at all
        /// </summary>
        /// <returns>true if the current step changes the document</returns>
        public override bool DoesRedoChangeDocument()
        {
            bool affectsWindow = false;

            if (this.IsInitialized)
            {
                // This function can take a while and we don't want it to conflict
                // with any adding of steps.
                lock (this.access)
                {
                    if (this.preStep != null && this.preStep.ChangesWindow())
                    {
                        affectsWindow = true;
                    }
                    else
                    {
                        affectsWindow = this.undoStack.DoesRedoChangeDocument();
                    }
                }
            }

            return affectsWindow;
        }

        public IList<string> RedoNames
        {
            get
            {
                if (!this.IsInitialized)
                    return EmptyList<string>.Default;

                // This function can take a while and we don't want it to conflict
                // with any adding of steps.
                ThreadHelper.Monitor.Enter(this.access);
                try
                {
                    LazyList<string> redoStepNames = new LazyList<string>();
                    foreach (UndoStep us in this.undoStack.GetRedoSteps())
                        if (!us.IsMergeable && us.ShowReplay)
                            redoStepNames.Add(us.Name);
                    return redoStepNames.List;
                }
                finally
                {
                    ThreadHelper.Monitor.Exit(this.access);
                }
            }
        }

        public IList<int> AllRedoStepIds
        {
            get
            {
                if (!this.IsInitialized)
                    return EmptyList<int>.Default;

                // This function can take a while and we don't want it to conflict
                // with any adding of steps.
                ThreadHelper.Monitor.Enter(this.access);
                try
                {
                    LazyList<int> redoStepIds = new LazyList<int>();
                    foreach (UndoStep us in undoStack.GetRedoSteps())
                    {
                        // Unlike RedoStepIds, this includes steps hidden from replay.
                        if (!us.IsMergeable)
                            redoStepIds.Add(us.Id);
                    }
                    return redoStepIds.List;
                }
                finally
                {
                    ThreadHelper.Monitor.Exit(this.access);
                }
            }
        }

        public IList<int> RedoStepIds
        {
            get
            {
                if (!IsInitialized)
                    return EmptyList<int>.Default;

                // This function can take a while and we don't want it to conflict
                // with any adding of steps.
                ThreadHelper.Monitor.Enter(access);
                try
                {
                    LazyList<int> redoStepIds = new LazyList<int>();
                    foreach (UndoStep us in undoStack.GetRedoSteps())
                        if (!us.IsMergeable && us.ShowReplay)
                            redoStepIds.Add(us.Id);
                    return redoStepIds.List;
                }
                finally
                {
                    ThreadHelper.Monitor.Exit(access);
                }
            }
        }

        public override IList<IHasExecutableCommand> Redo(int nSteps)
        {
            ThreadHelper.Monitor.Enter(this.access);
            var retval = new List<IHasExecutableCommand>();
            try
            {
                using (new SetFlag(this.rolling))
                {
                    if (GetFeatureTrackBlockManager() != null)
                    {
                        UndoStep orig = preStep;
                        preStep = null;
                        orig?.Reverse();
                    }
                    else if (preStep != null)
                    {
                        preStep.Reverse();
                    }
                    this.undoStack.Redo(nSteps, () => OnIncrementalPositionChanged(new PositionChangedEventArgs(PositionChangedEventArgs.DirectionType.Redo)));
                }

                this.OnPositionChanged(EventArgs.Empty);

                var ftbm = this.GetFeatureTrackBlockManager();
                ftbm?.OnUndoRedo();
            }
            finally
            {
                ThreadHelper.Monitor.Exit(this.access);
            }
            return retval;
        }

        public event EventHandler positionChanged;
        /// <summary>
        /// Fires any time the current position in the undo stack changes.
        /// </summary>
        public override event EventHandler PositionChanged
        {
            add => positionChanged += value;

            remove => positionChanged -= value;
        }

        public event EventHandler<UndoPurgeEventArgs> undoPurged;
        public override event EventHandler<UndoPurgeEventArgs> UndoPurged
        {
            add => undoPurged += value;

            remove => undoPurged -= value;
        }

        protected virtual void OnPositionChanged(EventArgs e)
        {
            // Any move in the history makes the pre-step stale, so it is dropped before
            // subscribers are notified.
            preStep = null;
            if (positionChanged != null)
            {
                positionChanged(this, e);
            }
        }

        protected virtual void OnUndoPurged(UndoPurgeEventArgs e)
        {
            // A purge drops the pre-step for the same reason before it notifies subscribers.
            preStep = null;
            if (undoPurged != null)
            {
                undoPurged(this, e);
            }
        }

        /// <summary>
        /// Provides an indirect way to notify the subscriber. The main difference between this and just subscribing
        /// is that you only get one notification, even if PositionChanged fires multiple times. "Unsubscribe" is
        /// not required.
        /// </summary>
        /// <param name="subscriber"></param>
        /// <param name="handler"></param>
        public override void HandlePositionChanged(INotifyDisposed subscriber, EventHandler handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);

            PositionChanged += handler;

            // Unsubscribes when the subscriber is disposed, so the caller does not have to.
            subscriber.Disposed += delegate
            {
                PositionChanged -= handler;
            };
        }

        public override void HandleUndoPurged(INotifyDisposed subscriber, EventHandler<UndoPurgeEventArgs> handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);


            UndoPurged += handler;

            subscriber.Disposed += delegate
            {
                UndoPurged -= handler;
            };
        }

        private class UndoManagerUndoableProvider : IUndoableProvider
        {
            public IEnumerable<IUndoable> WalkUndoables(bool activeOnly)
            {
                return UndoManagerBase.Instance.WalkDocumentRelatedUndoablesOnly(activeOnly);
            }

            public bool Contains(IUndoable undoable) => true;
        }



        public override void AddDocumentRelatedUndoable(IUndoable undoable)
        {
            if (undoable == null)
                return;
            // This represents us linking a Document to a non-Document IUndoable.
            // We don't need to record the non-Document "linkages"
            if (undoable is IDocument)
                return;

            lock (docRelatedUndoablesPadlock)
                this.docRelatedUndoables.Add(undoable);
        }

        public override IEnumerable<IUndoable> WalkDocumentRelatedUndoablesOnly(bool activeOnly)
        {
            // We are enumerating the list while potentially someone else is updating.
            // The node observer may push updates in background threads, for example.
            lock (docRelatedUndoablesPadlock)
            {
                foreach (var docRelatedUndoable in docRelatedUndoables)
                {
                    // In document level mode with activeOnly set, undoables of other targets are
                    // skipped. Other kinds are always yielded.
                    if (DocumentLevelUndoRedo && docRelatedUndoable is DocumentRelatedUndoable)
                    {
                        if (activeOnly && ((DocumentRelatedUndoable)docRelatedUndoable).Target != ActiveTarget)
                            continue;
                    }
                    yield return docRelatedUndoable;
                }
            }
        }

        public override IEnumerable<IUndoable> WalkDocumentsAndRelatedUndoables
        {
            get
            {
                foreach (IDocument doc in DocManager.Instance.WalkDocuments(DocumentStates.Regular))
                {
                    if (doc != null)
                        yield return doc;
                }
                lock (docRelatedUndoablesPadlock)
                {
                    foreach (var docRelatedUndoable in docRelatedUndoables)
                        yield return docRelatedUndoable;
                }
            }
        }
        public override int UndoStepCount
        {
            get
            {
                return undoStack.UndoStepCount;
            }
        }

        public override int RedoStepCount
        {
            get
            {
                return undoStack.RedoStepCount;
            }
        }

        private LazyList<IUndoable> docRelatedUndoables;
        /// <summary>
        /// This padlock is used so we don't walk the list while someone else is
        /// updating it.
        /// </summary>
        private readonly object docRelatedUndoablesPadlock;

        /// <summary>
        /// Returns the current value and then increments it, so the indexes run 0, 1, 2 and so on.
        /// </summary>
        internal override int CreateNextActionIndex() => nextActionIndex++;

        public override bool DebugFindUndoStepOfTargetMark(IUndoMark mark, out string stepString)
        {
            ThreadHelper.Monitor.Enter(access);
            try
            {
                int i = 0;
                foreach (var step in this.undoStack.AllSteps)
                    if (step != null)
                    {
                        foreach (var action in step.WalkUndoActions.Filter<IUndoMarkUndoAction>())
                            if (action != null && action.TargetMark == mark)
                            {
                                {
                                    stepString = string.Format("Step #{0}: {1}", i, step);
                                    return true;
                                }
                            }
                        i++;
                    }
                if (this.tempSteps != null)
                    for (i = 0; i < this.tempSteps.Count; i++)
                    {
                        var step = this.tempSteps[i];
                        if (step != null)
                            foreach (var action in step.WalkUndoActions.Filter<IUndoMarkUndoAction>())
                                if (action != null && action.TargetMark == mark)
                                {
                                    {
                                        stepString = string.Format("tempStep #{0}: {1}", i, step);
                                        return true;
                                    }
                                }
                    }

                if (this.preStep != null)
                    foreach (var action in this.preStep.WalkUndoActions.Filter<IUndoMarkUndoAction>())
                        if (action != null && action.TargetMark == mark)
                        {
                            {
                                stepString = string.Format("preStep: {0}", this.preStep);
                                return true;
                            }
                        }
                stepString = string.Empty;
                return false;
            }
            finally
            {
                ThreadHelper.Monitor.Exit(access);
            }
        }

        public override void TestUndoActions<TUndoAction>(SetValue<TUndoAction> task)
        {
            ThreadHelper.Monitor.Enter(access);
            try
            {
                if (this.undoStack != null)
                    foreach (var step in this.undoStack.AllSteps)
                        if (step != null)
                            foreach (var action in step.WalkUndoActions.Filter<TUndoAction>())
                                if (action != null)
                                    task(action);

                if (this.tempSteps != null)
                    foreach (var step in this.tempSteps)
                        if (step != null)
                            foreach (var action in step.WalkUndoActions.Filter<TUndoAction>())
                                if (action != null)
                                    task(action);

                if (this.preStep != null)
                    foreach (var action in this.preStep.WalkUndoActions.Filter<TUndoAction>())
                        if (action != null)
                            task(action);
            }
            finally
            {
                ThreadHelper.Monitor.Exit(access);
            }
        }

        public override void DebugWrite()
        {
            StringBuilder builder = new StringBuilder();

            DebugDump(builder, "   ");

        }

        public override void DebugDump(StringBuilder sb, string prefix)
        {
            DebugDump(sb, prefix, prefix);
        }

        public override string DebugToString()
        {
            StringBuilder sb = new StringBuilder();
            this.DebugDump(sb, "   ");
            return sb.ToString();
        }

        public override void DebugDump(StringBuilder sb, string label, string prefix)
        {
            if (prefix == null)
                prefix = string.Empty;
            if (label == null)
                label = prefix;
            try
            {
                // Waits at most 3000 ms for the lock. On timeout the exception message is written
                // to the dump instead.
                using (new DisposableLock(this.access, "UndoManager.access", 3000))
                {
                    if (!this.IsInitialized)
                    {
                        sb.Append(label);
                        sb.Append("Currently uninitialized");
                    }
                    else
                    {
                        this.undoStack.DebugDump(sb, label, delegate (StringBuilder builder, UndoStep step, int arg3, int arg4)
                        {
                            DumpOneStep(sb, prefix, step, arg3, arg4);
                        });

                        if (this.tempSteps != null)
                        {
                            sb.Append(prefix);
                            sb.AppendFormat("tempSteps[{0}]", this.tempSteps.Count);
                            sb.AppendLine();
                            for (int i = 0; i < this.tempSteps.Count; i++)
                            {
                                UndoStep s = this.tempSteps[i];
                                DumpOneStep(sb, prefix, s, i, -1);
                            }
                        }
                        if (this.preStep != null && !this.preStep.IsEmpty)
                        {
                            sb.Append(prefix);
                            sb.AppendFormat("preStep:");
                            sb.AppendLine();
                            // Passing -1 and -2 prints no index and never marks the pre-step as
                            // current.
                            DumpOneStep(sb, prefix, this.preStep, -1, -2);
                        }
                    }
                }
            }
            catch (LockTimeoutException ex)
            {
                sb.Append(ex.Message);
            }
        }

        public override void SetCanRollForward(int step, bool canRollForward){}

        public override void GetIndexofImportStep(out int rollForwardStep, out int undoStepCount)
        {
            rollForwardStep = -1;
            undoStepCount = -1;
        }

        private static void DumpOneStep(StringBuilder sb, string prefix, UndoStep step, int i, int currentStep)
        {
            sb.Append(prefix);
            // The arrow marks the step at the stack's current position.
            sb.Append(i == currentStep ? "  ==> " : "      ");
            if (i >= 0)
                sb.AppendFormat("[{0}]:", i);
            if (step == null)
            {
                sb.Append(" -- null step!! --");
                return;
            }
            step.DebugDump(sb, " ", prefix);
        }

        public class TargetGuard : IDisposable
        {
            private int _oldTarget;
            /// <summary>
            /// Switches the active target only when it differs. Dispose always restores the
            /// previous target.
            /// </summary>
            public TargetGuard(int target)
            {
                _oldTarget = Instance.ActiveTarget;
                if (_oldTarget != target)
                {
                    Instance.ActiveTarget = target;
                }
            }
            /// <summary>
            /// Only records the current target, so that any change made inside the scope is undone
            /// on Dispose.
            /// </summary>
            public TargetGuard()
            {
                _oldTarget = Instance.ActiveTarget;
            }

            public void Dispose()
            {
                Instance.ActiveTarget = _oldTarget;
            }
        }
    }
}
