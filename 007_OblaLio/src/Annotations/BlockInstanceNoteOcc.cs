namespace OblaLio.Annotations
{
    /// <summary>
    /// An occurrence of a block instance's note in a component: the note's members, answered by its
    /// original and master as NoteOcc answers for a note.
    /// </summary>
    public class BlockInstanceNoteOcc : NoteOcc, IBlockInstanceNoteOcc
    {
        public BlockInstanceNoteOcc(ITransformInstance instance, IBlockInstanceNote original) : base(instance, original) { }

        public new IBlockInstanceNote Original { get { return (IBlockInstanceNote)base.Original; } }

        public new IBlockInstanceNote Master { get { return (IBlockInstanceNote)base.Master; } }

        public new IBlockInstance Parent { get { return (IBlockInstance)base.Parent; } }

        /// <summary>
        /// The moniker of the block's note this note stands for, as the master gives it.
        /// </summary>
        public new IMoniker<INote> ImplicitEvalIndex { get { return Master.ImplicitEvalIndex; } }

        public INote OriginalNote { get { return Master.OriginalNote; } }

        /// <summary>
        /// The original's note occurrence, wrapped for this component; null when it has none.
        /// </summary>
        public INote OriginalNoteOccurrence
        {
            get
            {
                INote note = Original.OriginalNoteOccurrence;
                return note == null ? null : GetOccurrence<INote>(note);
            }
        }
    }
}
