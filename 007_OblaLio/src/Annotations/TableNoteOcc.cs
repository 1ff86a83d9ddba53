/*
 * Represents an occurrence of a table note placed through a transform instance. Typed members cast
 * the base Original, Master and Parent. ImplicitEvalIndex and Modified forward to the master, so
 * setting Modified here changes the master note.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio.Annotations
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class TableNoteOcc : NoteOcc, ITableNoteOcc
    {
        public TableNoteOcc(ITransformInstance instance, ITableNote original)
            : base(instance, original)
        {
        }

        // IOccurrence

        public new ITableNote Original => (ITableNote)base.Original;

        // ITransformOcc

        public new ITableNote Master => (ITableNote)base.Master;

        // IUniqueDatumAnnotation

        public int ImplicitEvalIndex => ((IHasImplicitEvalIndex<int>)Master).ImplicitEvalIndex;

        /// <summary>
        /// The non-generic interface gets the master's int index boxed as an IComparable.
        /// </summary>
        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex => ImplicitEvalIndex;

        // ITableNote

        public new ITable Parent => (ITable)base.Parent;

        public bool Modified { get => Master.Modified; set => Master.Modified = value; }

        protected ITableNoteOcc ITableNoteOcc => this;

        /// <summary>
        /// The instance must be an ITransformInstance, or the cast throws InvalidCastException; the
        /// new occurrence takes this occurrence as its original.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
            => new TableNoteOcc((ITransformInstance)instance, this);
    }
}
