/*
 * Keeps one undo history per document, stored by the document's runtime key, and sends undo, redo,
 * purge, commit and query calls to the history of the active document or of a given one. Related
 * documents share a single stack. When RelateUndoStacks finds two or more existing stacks for a
 * document and its related documents, it merges them into one new circular stack and points every
 * involved key at it. Most members go through GetRelatedActiveStacks, which picks the document,
 * creates a stack if none exists, and returns that stack's List(). Initialize must run first,
 * because it creates the dictionary that nearly every member reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Scripting;

namespace OblaLio
{
    /// <summary>
    /// Exposes per-document stacks behind the same undo and replay interfaces the inner stacks
    /// implement, so callers see one history for the current document.
    /// </summary>
    internal class UndoStackDocumentLevel : IUndoStack, IReplayUndoStack
    {
        /// <summary>
        /// Handed unchanged to every UndoStackCircular this class creates.
        /// </summary>
        private readonly object _access;
        /// <summary>
        /// Step limit from the latest Initialize call; new stacks use it, and merged stacks never
        /// get less than it.
        /// </summary>
        private int _maxCount;
        /// <summary>
        /// Null until Initialize runs. After a merge, several keys map to the same stack instance.
        /// </summary>
        private Dictionary<RuntimeDocumentKey, IInnerUndoStack> _undoStacks;

        public UndoStackDocumentLevel(object access)
        {
            _access = access;
        }

        public bool IsInitialized
        {
            get { return _undoStacks != null; }
        }

        public bool HasUndoSteps
        {
            // True when any stack belonging to the active document still holds an undo step.
            get { return GetRelatedActiveStacks().Any(s => s.HasUndoSteps); }
        }

        public IFeatureTrackBlockManager FeatureTrackManager
        {
            get
            {
                // With an active document, relating its stacks may create or merge stacks as a
                // side effect of this read.
                if (ActiveDocument == null)
                    return null;
                else
                    return RelateUndoStacks(ActiveDocument, ActiveTarget).FeatureTrackManager;
            }
        }
        public void SetFeatureTrackManager(IFeatureTrackBlockManager value, IDocument document)
        {
            // ActiveTarget matters only if no stack exists yet for this document and one has to be
            // created.
            RelateUndoStacks(document, ActiveTarget).FeatureTrackManager = value;
        }

        public bool HasFeatureTrackManager(IDocument document)
        {
            return RelateUndoStacks(document, ActiveTarget)?.FeatureTrackManager != null;
        }

        public bool HasFeatureTrackManager()
        {
            // Scans every stored stack, including shared ones once per key; before Initialize it
            // returns false.
            if (_undoStacks != null)
                return _undoStacks.Values.Any(s => s?.FeatureTrackManager != null);
            else
                return false;
        }

        public int FinalizeSketch(IDocument document)
        {
            return RelateUndoStacks(document, ActiveTarget).FinalizeSketch();
        }
        public void PurgeSketch(IDocument document)
        {
            RelateUndoStacks(document, ActiveTarget).PurgeSketch();
        }

        public IDocument ActiveDocument { get; set; }

        public int ActiveTarget { get; set; }

        public UndoStep CurrentStep
        {
            get
            {
                // Picks the step with the highest Id across the related stacks. A null step is
                // kept only until a non-null one appears: stacks giving null, Id 5, Id 3 yield the
                // step with Id 5.
                IList<IInnerUndoStack> allStacks = GetRelatedActiveStacks();
                UndoStep ret = null;
                foreach (IInnerUndoStack stack in allStacks)
                {
                    UndoStep currentStep = stack.CurrentStep;
                    if(ret == null || (currentStep != null && ret.Id < currentStep.Id))
                        ret = currentStep;
                }
                return ret;
            }
        }

        public void RemoveDocument(IDocument doc)
        {
            IInnerUndoStack stack;
            // The stack first drops the document, then the key is removed. Other keys that share a
            // merged stack keep it.
            if (_undoStacks.TryGetValue(doc.RuntimeKey, out stack))
            {
                stack.RemoveDocument(doc);
            }
            _undoStacks.Remove(doc.RuntimeKey);
        }

        public bool DoesUndoChangeDocument()
        {
            // Only the first related stack is asked.
            return GetRelatedActiveStacks().FirstOrDefault().DoesUndoChangeDocument();
        }

        public bool DoesRedoChangeDocument()
        {
            return GetRelatedActiveStacks().FirstOrDefault().DoesRedoChangeDocument();
        }

        public bool AssertValid()
        {
            // Before Initialize there is nothing to check. Afterwards each stored stack runs its
            // own check.
            if (!IsInitialized)
                return true;

            foreach (IInnerUndoStack stack in _undoStacks.Values)
            {
                stack.AssertValid();
            }

            return true;
        }

        public void Initialize(int maxSteps)
        {
            // A new limit reaches stacks created later through _maxCount.
            _maxCount = maxSteps;
            // On the first call only the dictionary is created. On later calls only the active
            // document's stacks are re-initialized, and other stored stacks keep their old limit.
            if (_undoStacks == null)
            {
                _undoStacks = new Dictionary<RuntimeDocumentKey, IInnerUndoStack>();
            }
            else
            {
                foreach (IInnerUndoStack stack in GetRelatedActiveStacks())
                {
                    stack.Initialize(maxSteps);
                }
            }
        }

        public UndoStep RollingStep
        {
            get
            {
                // Like CurrentStep, the step with the highest Id wins.
                IList<IInnerUndoStack> allStacks = GetRelatedActiveStacks();
                UndoStep ret = null;
                foreach (IInnerUndoStack stack in allStacks)
                {
                    UndoStep rollingStep = stack.RollingStep;
                    if (ret == null || ret.Id < rollingStep.Id)
                        ret = rollingStep;
                }
                return ret;
            }
        }

        public void Purge(IDocument document = null)
        {
            foreach (IInnerUndoStack stack in GetRelatedActiveStacks(document))
            {
                ((IUndoStack)stack).Purge(document);
            }
        }

        public void Purge(int nStepsToKeep, IDocument document = null)
        {
            // GetUndoSteps sorts newest first, so keepList holds the newest nStepsToKeep steps
            // across all related stacks. Each stack then keeps as many steps as it owns from that
            // set. Example: stack A holds 9, 7, 4 and stack B holds 8, 5; keeping 3 gives {9, 8,
            // 7}, so A keeps 2 and B keeps 1.
            var keepList = new HashSet<UndoStep>(GetUndoSteps(document).Take(nStepsToKeep));
            foreach (IInnerUndoStack stack in GetRelatedActiveStacks(document))
            {
                var innerUndoStack = (IUndoStack)stack;
                var theseSteps = new HashSet<UndoStep>(innerUndoStack.GetUndoSteps(null));
                theseSteps.IntersectWith(keepList);
                innerUndoStack.Purge(theseSteps.Count, document);
            }
        }

        public UndoStep LastCommandStep
        {
            get
            {
                IList<IInnerUndoStack> allStacks = GetRelatedActiveStacks();
                UndoStep ret = null;
                foreach (IInnerUndoStack stack in allStacks)
                {
                    UndoStep lastCommandStep = stack.LastCommandStep;
                    // Null steps are skipped, so the newest real command step across stacks is
                    // returned.
                    if (lastCommandStep != null && (ret == null || ret.Id < lastCommandStep.Id))
                        ret = lastCommandStep;
                }
                return ret;
            }
        }

        public UndoStep NextCommandStep
        {
            get
            {
                IList<IInnerUndoStack> allStacks = GetRelatedActiveStacks();
                UndoStep ret = null;
                foreach (IInnerUndoStack stack in allStacks)
                {
                    UndoStep nextCommandStep = stack.NextCommandStep;
                    // The lowest Id wins here, because the next command to redo is the oldest
                    // pending one.
                    if (ret == null || ret.Id > nextCommandStep.Id)
                        ret = nextCommandStep;
                }
                return ret;
            }
        }

        /// <summary>
        /// Splits the pre-step's actions by document and appends each group to that document's
        /// stack. It then commits the temporary step on the stack of the temp step's tagged
        /// document, using an empty outer pre-step.
        /// </summary>
        public void CommitSteps(UndoStep preStep, UndoStep tempStep, bool addToLastCommand)
        {
            var tagDoc = tempStep.Tag;
            // Relating first makes sure the tagged document's stack exists, or is merged, before
            // any pre-steps are added.
            var stack = this.RelateUndoStacks(tempStep.Tag, tempStep.Target);

            var realDocumentActionList = new Dictionary<IDocument, List<UndoStep.IndexedUndoAction>>();
            foreach (var action in preStep.WalkUndoActionsWithDoc)
            {
                // Actions with no document are dropped and reach no stack.
                if (action.Item1 == null)
                    continue;
                //Get/add actionlist
                List<UndoStep.IndexedUndoAction> list;
                if (!realDocumentActionList.TryGetValue(action.Item1, out list))
                    realDocumentActionList[action.Item1] = list = new List<UndoStep.IndexedUndoAction>();

                list.Add(action.Item2);
            }

            foreach (var kv in realDocumentActionList)
            {
                if (kv.Value.Any()) //Only append on undoables
                {
                    UndoStep realStep;
                    // With one document the original pre-step is appended as it is, keeping its
                    // identity.
                    if (realDocumentActionList.Count == 1) //1 doc. Cool. just use it.
                    {
                        realStep = preStep;
                    }
                    else //multi doc. Split into new steps.
                    {
                        // With several documents, each one gets a new step with the same name
                        // holding only its actions, tagged with that document.
                        realStep = new UndoStep(preStep.Name);
                        foreach (var action in kv.Value)
                            realStep.AddUndoAction(action.Action, action.Type, action.Document, action.Target);
                        realStep.Tag = kv.Key;
                    }

                    IInnerUndoStack targStack; 
                    // Documents with no stack yet get one through RelateUndoStacks, with target 0.
                    if (!_undoStacks.TryGetValue(kv.Key.RuntimeKey, out targStack))
                        targStack = RelateUndoStacks(kv.Key, 0);

                    targStack.AppendPreStep(realStep);
                }
            }

            // The pre-step actions are already in their stacks, so the commit gets an empty
            // pre-step carrying only the tag.
            var outerTempStep = new UndoStep(string.Empty);
            outerTempStep.Tag = tagDoc;
            stack.CommitSteps(outerTempStep, tempStep, addToLastCommand);
        }

        /// <summary>
        /// The pre-step goes to the history of its document (the active one when it has none).
        /// </summary>
        public void AppendPreStep(UndoStep preStep)
        {
            foreach (IInnerUndoStack stack in GetRelatedActiveStacks(preStep.Tag))
            {
                stack.AppendPreStep(preStep);
            }
        }

        public void RemoveFutureSteps(UndoStep preStep, IDocument document = null)
        {
            foreach (IInnerUndoStack stack in GetRelatedActiveStacks(document))
            {
                ((IUndoStack)stack).RemoveFutureSteps(preStep, null);
            }
        }

        public List<UndoStep> GetUndoSteps(IDocument document)
        {
            List<UndoStep> ret = new List<UndoStep>();
            // Combined newest first by Id, the order Purge relies on when taking the steps to
            // keep.
            foreach (IInnerUndoStack stack in this.GetRelatedActiveStacks(document))
            {
                ret.AddRange(((IUndoStack)stack).GetUndoSteps(null));
            }
            ret.Sort((a, b) => b.Id.CompareTo(a.Id));
            return ret;
        }

        IList<IInnerUndoStack> GetRelatedActiveStacks(IDocument document = null)
        {
            // With no document given, the undo manager's active document is used, not this class's
            // ActiveDocument property.
            if (document == null)
                document = UndoManagerBase.Instance.ActiveDocument;

            IInnerUndoStack ret;
            if (document == null)
            {
                // With no document at all, a one-step stack is built for this call only and never
                // stored, so nothing is kept.
                ret = new UndoStackCircular(_access);
                ret.Initialize(1);
            }
            else if (!_undoStacks.TryGetValue(document.RuntimeKey, out ret))
            {
                // A missing stack is created or merged using the undo manager's active target.
                int target = UndoManagerBase.Instance.ActiveTarget;
                ret = this.RelateUndoStacks(document, target);
            }
            return ret.List();
        }

        public int UndoStepCount
        {
            get
            {
                int count = 0;
                // Sums over dictionary entries, so a stack shared by several keys is counted once
                // per key.
                foreach (var keyValue in _undoStacks)
                {
                    count += keyValue.Value.UndoStepCount;
                }
                return count;
            }
        }

        public void Undo(int nSteps, Action onIncrementalPositionChange)
        {
            // Only the first related stack is undone.
            GetRelatedActiveStacks().FirstOrDefault().Undo(nSteps, onIncrementalPositionChange);
        }

        public Tuple<List<UndoStep>, IDictionary<IBranchableUndoable, LazyList<BasicUndoMark>>> DetachRedoMarks()
        {
            // Only stacks that also implement IReplayUndoStack are considered. The first one with
            // redo steps detaches its marks; otherwise an empty pair is returned.
            var stacks = GetRelatedActiveStacks().OfType<IReplayUndoStack>();
            if (!stacks.Any(s => ((IUndoStack)s).RedoStepCount > 0))
                return new Tuple<List<UndoStep>, IDictionary<IBranchableUndoable, LazyList<BasicUndoMark>>>(new List<UndoStep>(), new AddOnlyDictionary<IBranchableUndoable, LazyList<BasicUndoMark>>());

            return stacks.First(s => ((IUndoStack)s).RedoStepCount > 0).DetachRedoMarks();
        }

        public void RemoveRedoMarks()
        {
            var stacks = GetRelatedActiveStacks().OfType<IReplayUndoStack>();
            if (!stacks.Any(s => ((IUndoStack)s).RedoStepCount > 0))
                return;
            stacks.First(s => ((IUndoStack)s).RedoStepCount > 0).RemoveRedoMarks();
        }

        public List<UndoStep> GetRedoSteps()
        {
            List<UndoStep> ret = new List<UndoStep>();
            foreach (IInnerUndoStack undoStack in GetRelatedActiveStacks())
            {
                ret.AddRange(undoStack.GetRedoSteps());
            }
            // Oldest first, the opposite of the order GetUndoSteps uses.
            ret.Sort((a, b) => a.Id.CompareTo(b.Id));
            return ret;
        }

        public IInnerUndoStack GetStack(IDocument document)
        {
            IInnerUndoStack ret;
            // Lookup only. No stack is created, and the result is null when the document has none.
            _undoStacks.TryGetValue(document.RuntimeKey, out ret);
            return ret;
        }

        public int RedoStepCount
        {
            get
            {
                int count = 0;
                foreach (IInnerUndoStack undoStack in GetRelatedActiveStacks())
                {
                    count += undoStack.RedoStepCount;
                }
                return count;
            }
        }

        public void Redo(int nSteps, Action onIncrementalPositionChange)
        {
            GetRelatedActiveStacks().FirstOrDefault().Redo(nSteps, onIncrementalPositionChange);
        }

        public IList<UndoStep> AllSteps
        {
            get
            {
                List<UndoStep> ret = new List<UndoStep>();
                foreach (IInnerUndoStack undoStack in GetRelatedActiveStacks())
                {
                    ret.AddRange(undoStack.AllSteps);
                }
                ret.Sort((a, b) => a.Id.CompareTo(b.Id));
                return ret;
            }
        }

        public void DebugDump(System.Text.StringBuilder sb, string label, Action<System.Text.StringBuilder, UndoStep, int, int> dumpStep)
        {
            // A merged stack is dumped once for each key that maps to it.
            foreach (var keyValue in this._undoStacks)
            {
                keyValue.Value.DebugDump(sb, label, dumpStep);
            }
        }

        /// <summary>
        /// Builds one circular stack from several. Each stack's steps go into one list sorted by
        /// Id, and their leading pre-step pairs are combined into a single pre-step.
        /// </summary>
        private IInnerUndoStack MergeRelatedStacks(IList<IInnerUndoStack> stacks, int? maxNumSteps = null)
        {
            UndoStep preStep = new UndoStep(string.Empty);
            List<UndoStep> redoSteps = new List<UndoStep>();
            foreach (IInnerUndoStack stack in stacks)
            {
                List<UndoStep> allSteps = stack.GetAllUndoSteps();
                if (allSteps.Count > 0)
                {
                    // A non-undoable first step is taken as a pre-step. The step after it is
                    // merged into the shared pre-step, and both are removed from the list.
                    if (!allSteps[0].Undoable)
                    {
                        UndoStep tempStep = allSteps[1];
                        preStep.Merge(tempStep);
                        allSteps.RemoveRange(0, 2);
                    }
                    redoSteps.AddRange(allSteps);
                }
            }
            if (redoSteps.Count > 0)
                redoSteps.Sort((u1, u2) => u1.Id < u2.Id ? -1 : 1);
            IInnerUndoStack ret = new UndoStackCircular(this._access);
            // The capacity is the given maximum, or half the combined step count, but never below
            // _maxCount. Example: 30 steps with _maxCount 20 gives 15, which is raised to 20.
            int maxNum = maxNumSteps ?? (redoSteps.Count / 2);
            if (maxNum < this._maxCount)
                maxNum = this._maxCount;
            ret.Initialize(maxNum);
            foreach (UndoStep act in redoSteps)
            {
                ret.AddUndoStep(act);
            }
            // The merged pre-step is appended after all steps have been added.
            ret.AppendPreStep(preStep);
            return ret;
        }

        /// <summary>
        /// Returns the one stack for a document and its related documents: it reuses or creates the
        /// stack, or merges several, and updates the dictionary to match.
        /// </summary>
        private IInnerUndoStack RelateUndoStacks(IDocument document, int target)
        {
            IList<IDocument> docs = UndoManagerBase.Instance.RelatedDocuments(document);
            // The document itself is added so its own stack is found along with the related ones.
            docs.Add(document);
            List<IInnerUndoStack> stacks = new List<IInnerUndoStack>();
            foreach (IDocument relatedDoc in docs)
            {
                IInnerUndoStack stack;
                if (_undoStacks.TryGetValue(relatedDoc.RuntimeKey, out stack))
                {
                    // AddUnique makes a stack shared by several documents count once, so a
                    // previously merged group does not merge again.
                    stacks.AddUnique(stack);
                }
            }
            IInnerUndoStack ret = stacks.FirstOrDefault();

            // With zero or one stack found, that stack (or a new one) is stored under the
            // document's key.
            if (stacks.Count < 2)
            {
                if (stacks.Count == 0)
                {
                    ret = new UndoStackCircular(this._access);
                    ret.ActiveDocument = document;
                    ret.ActiveTarget = target;
                    ret.Initialize(_maxCount);
                }
                _undoStacks[document.RuntimeKey] = ret;
            }
            else
            {
                // Two or more distinct stacks are replaced by a fresh merged stack that starts
                // active on this document and target.
                ret = MergeRelatedStacks(stacks);
                ret.ActiveDocument = document;
                ret.ActiveTarget = target;
                // Adds every document whose key still points to one of the replaced stacks, so
                // those keys are moved to the merged stack as well.
                foreach (KeyValuePair<RuntimeDocumentKey, IInnerUndoStack> item in _undoStacks)
                {
                    IDocument otherDocument = DocManager.Instance.GetDocumentByRuntimeKey(item.Key);
                    // Keys whose document can no longer be found are not added, and their entries
                    // keep pointing at the old stack.
                    if (otherDocument != null)
                    {
                        IInnerUndoStack otherStack = item.Value;
                        if (stacks.Contains(otherStack))
                        {
                            docs.AddUnique(otherDocument);
                        }
                    }
                }
                foreach (IDocument relatedDoc in docs)
                {
                    _undoStacks[relatedDoc.RuntimeKey] = ret;
                }
            }
            return ret;
        }
    }
}
