/*
 * Wraps a hole table note placed through a transform instance, narrowing the base Original, Master
 * and Parent to hole-table types and forwarding LockText and the evaluation index to the master,
 * so setting them changes the master.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public class HoleTableNoteOcc : NoteOcc, IHoleTableNoteOcc, IHasImplicitEvalIndex<int>, IOccurrence<IHoleTableNote>
    {
        public HoleTableNoteOcc(ITransformInstance instance, IHoleTableNote original) : base(instance, original) {}
        public new IHoleTableNote Original => (IHoleTableNote)base.Original;
        public new IHoleTableNote Master => (IHoleTableNote)base.Master;
        public int ImplicitEvalIndex => ((IHasImplicitEvalIndex<int>)Master).ImplicitEvalIndex;

        public new IHoleTable Parent => (IHoleTable)base.Parent;

        public bool LockText
        {
            get => Master.LockText;

            set => Master.LockText = value;
        }

        protected IHoleTableNoteOcc IHoleTableNoteOcc => this;
        /// <summary>
        /// The cast throws unless the instance is an ITransformInstance; this occurrence becomes
        /// the new one's original.
        /// </summary>
        public override sealed IOccurrence CreateOccurrence(IInstance instance) => new HoleTableNoteOcc((ITransformInstance)instance, this);
        /// <summary>
        /// The non-generic interface receives the same index boxed as IComparable.
        /// </summary>
        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex => ImplicitEvalIndex;
    }
}
