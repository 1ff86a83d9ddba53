/*
 * Represents a surface-finish note seen through a transform instance. It narrows the base Parent,
 * Original and Master to surface-finish types and reads its implicit evaluation index from the
 * master note.
 */
using System;

namespace OblaLio.Annotations
{
    public class SurfaceFinishNoteOcc : NoteOcc, ISurfaceFinishNoteOcc
    {
        public SurfaceFinishNoteOcc(ITransformInstance instance, ISurfaceFinishNote original) : base(instance, original)
        {
        }

        public new ISurfaceFinish Parent => (ISurfaceFinish) base.Parent;

        /// <summary>
        /// Throws InvalidCastException if the master does not implement the string-typed index
        /// interface.
        /// </summary>
        public string ImplicitEvalIndex => ((IHasImplicitEvalIndex<string>) Master).ImplicitEvalIndex;

        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex => ImplicitEvalIndex;

        public new ISurfaceFinishNote Original => (ISurfaceFinishNote) base.Original;
        public new ISurfaceFinishNote Master => (ISurfaceFinishNote) base.Master;

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SurfaceFinishNoteOcc((ITransformInstance) instance, this);
        }
    }
}
