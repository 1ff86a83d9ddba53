/*
 * Supplies an undo step with no effect, so the feature-track undo history can hold a placeholder:
 * it replays no block, reports itself not mergeable and ignores added steps, keeping only an
 * undoable flag.
 */
namespace OblaLio
{
    using OblaLio.Scripting;

    /// <summary>
    /// An undo step that does nothing.
    /// </summary>
    public class EmptyFeatureTrackUndoStep : IFeatureTrackUndoStep
    {
        public EmptyFeatureTrackUndoStep(bool undoable)
        {
            this.Undoable = undoable;            
        }

        /// <summary>
        /// An undoable empty step, as every other caller makes it.
        /// </summary>
        public EmptyFeatureTrackUndoStep()
            : this(true)
        {
        }

        #region IFeatureTrackUndoStep Members

        public bool Undoable
        {
            get;
            private set;
        }

        public bool Mergeable
        {
            get
            {
                return false;
            }
        }

        public IFeatureTrackBlockViewBase ReplayBlock
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Flips the flag instead of undoing anything; a second call restores it.
        /// </summary>
        public void Reverse()
        {
            this.Undoable = !this.Undoable;
        }

        public void FinalizeSketch()
        { }

        /// <summary>
        /// A non-empty other does the merging itself; two empty steps merge into a new one that
        /// keeps this step's flag and drops the other's.
        /// </summary>
        public IFeatureTrackUndoStep Merge(IFeatureTrackUndoStep other)
        {
            if (!(other is EmptyFeatureTrackUndoStep))
            {
                return other.Merge(this);
            }
            else
            {
                IFeatureTrackUndoStep step = new EmptyFeatureTrackUndoStep(this.Undoable);
                return step;
            }
        }

        public void Add(IFeatureTrackUndoStep other)
        { }
        #endregion

        public string Name
        {
            get { return "Empty"; }
        }
        
    }
}
