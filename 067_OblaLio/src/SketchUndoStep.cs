/*
 * Adapts an UndoStep to the scripting undo-step interface, so every member reads or changes the
 * wrapped Step and two wrappers over the same UndoStep share its state. Add merges another step
 * into this one in place, while Merge leaves both inputs alone and returns a new wrapper around a
 * freshly built combined UndoStep. SketchUndoStep does the same for sketch edits: its constructor
 * makes the wrapped step non-deletable, it carries a Scripter and a Datum, and its Merge keeps the
 * mergeable flag this step had before merging.
 */
namespace OblaLio
{
    /// <summary>
    /// Wraps an UndoStep, which is never replaced after construction; Merge returns new instances
    /// instead of changing Step.
    /// </summary>
    internal class FeatureTrackUndoStep : OblaLio.Scripting.IFeatureTrackUndoStep
    {
        internal FeatureTrackUndoStep(UndoStep step)
        {
            Step = step;

            {
                // Build a list of marks affecting each block.
                var groupedMarks = new System.Collections.Generic.Dictionary<IBranchableUndoable, System.Collections.Generic.IList<BasicUndoMark>>();
                foreach (var undoAction in Step.WalkUndoActions)
                {
                    var markStep = undoAction as IUndoMarkUndoAction;
                    if (markStep == null)
                        continue;
                    var undoable = markStep.Undoable as IBranchableUndoable;
                    if (undoable == null)
                        continue;
                    System.Collections.Generic.IList<BasicUndoMark> list;
                    if (!groupedMarks.TryGetValue(undoable, out list))
                        groupedMarks[undoable] = list = new System.Collections.Generic.List<BasicUndoMark>();
                    list.Add(markStep.TargetMark as BasicUndoMark);
                }

            }
        }

        public bool Undoable { get { return Step.Undoable; } }
        public bool Mergeable { get { return Step.IsMergeable; } }

        public OblaLio.Scripting.IFeatureTrackBlockViewBase ReplayBlock
        {
            get
            {
                // Only the first replay-block action in walk order counts, and a step with none
                // reports no block.
                var replayAction = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<OblaLio.Scripting.IReplayBlockUndoAction>(Step.WalkUndoActions));
                if (replayAction == null)
                    return null;
                return replayAction.Block;
            }
        }

        public UndoStep Step { get; private set; }
        public void Reverse()
        {
            Step.Reverse();
        }

        public void FinalizeSketch()
        {
            // Each sketch action in the step is finalized, in the order WalkUndoActions yields
            // them.
            foreach (var sketchAction in System.Linq.Enumerable.OfType<IFeatureTrackSketchUndoAction>(Step.WalkUndoActions))
            {
                sketchAction.FinalizeSketch();
            }
        }

        public void Add(OblaLio.Scripting.IFeatureTrackUndoStep other)
        {
            // Merges in place into this step's UndoStep; an argument of any other implementation
            // is ignored without error.
            var asMe = other as FeatureTrackUndoStep;
            if (asMe == null)
                return;
            Step.Merge(asMe.Step);
        }

        public string Name
        {
            get { return Step.Name; }
        }

        public virtual OblaLio.Scripting.IFeatureTrackUndoStep Merge(OblaLio.Scripting.IFeatureTrackUndoStep other)
        {
            var asMe = other as FeatureTrackUndoStep;
            // If other is not a FeatureTrackUndoStep, an empty step or null gives a new wrapper
            // over this same UndoStep, not a copy of it; any other type returns this unchanged and
            // other is dropped.
            if (asMe == null)
                return other is OblaLio.EmptyFeatureTrackUndoStep || other == null ? new FeatureTrackUndoStep(Step) : (OblaLio.Scripting.IFeatureTrackUndoStep)this;
            // We end up doing a merge with both steps fully completed.  Good.
            var combined = new UndoStep(Step.Name, Step.Tag, Step.AutoComplete);
            // The combined step takes name, tag and auto-complete from this step, and this step's
            // actions are merged before other's.
            combined.Merge(Step);
            combined.Merge(asMe.Step);
            // Only this step's Undoable flag carries over; other's is not consulted.
            combined.Undoable = this.Undoable;
            return new FeatureTrackUndoStep(combined);
        }
    }


    /// <summary>
    /// Undo step for sketch edits; because its constructor sets Deletable to false, neither this
    /// step nor any merge result built from it is deletable.
    /// </summary>
    internal class SketchUndoStep : FeatureTrackUndoStep, OblaLio.Scripting.IFeatureTrackSketchUndoStep
    {
        public override OblaLio.Scripting.IFeatureTrackUndoStep Merge(OblaLio.Scripting.IFeatureTrackUndoStep other)
        {
            var asMe = other as FeatureTrackUndoStep;
            // Same fallback as the base Merge, except that the new wrapper also keeps this step's
            // Scripter and Datum.
            if (asMe == null)
                return other is OblaLio.EmptyFeatureTrackUndoStep || other == null ? new SketchUndoStep(Step) { Scripter = Scripter, Datum = Datum } : (OblaLio.Scripting.IFeatureTrackUndoStep)this;
            // Read before merging, so the result keeps this step's mergeable flag whatever the
            // merges leave on combined.
            bool wasMergeable = Mergeable;
            // We end up doing a merge with both steps fully completed.  Good.
            var combined = new UndoStep(Step.Name, Step.Tag, Step.AutoComplete);
            combined.Undoable = this.Undoable;
            combined.Merge(Step);
            combined.Merge(asMe.Step);
            combined.Undoable = this.Undoable;
            if (wasMergeable)
                combined.SetMergeable();
            else
                combined.SetNotMergeable();
            // The returned step's Scripter and Datum start unset.
            return new SketchUndoStep(combined);
        }

        internal SketchUndoStep(UndoStep step)
            : base(step)
        {
            // Deletable is set on the UndoStep itself, so the change is visible to every holder of
            // that step, not just this wrapper.
            step.Deletable = false;
        }

        public IScripter Scripter { get; set; }
        public object Datum { get; set; }
    }
}
