/*
 * Presents a published planar cross-section note as an occurrence under a transform instance,
 * retyping the base Parent, Original and Master and reading ImplicitEvalIndex from the master.
 */
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	public class PublishedPlanarCrossSectionNoteOcc : NoteOcc, IPublishedPlanarCrossSectionNoteOcc, IPublishedPlanarCrossSectionNote
	{
		public PublishedPlanarCrossSectionNoteOcc(ITransformInstance instance, IPublishedPlanarCrossSectionNote original)
			: base(instance, original) { }

		public new IPublishedPlanarCrossSection Parent => (IPublishedPlanarCrossSection)base.Parent;

		public int ImplicitEvalIndex => this.Master.ImplicitEvalIndex;

		public new IPublishedPlanarCrossSectionNote Original => (IPublishedPlanarCrossSectionNote)base.Original;

		public new IPublishedPlanarCrossSectionNote Master => (IPublishedPlanarCrossSectionNote)base.Master;

		/// <summary>
		/// Passes this occurrence as the original, so occurrences can nest; an instance that is not
		/// an ITransformInstance throws InvalidCastException.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance) =>
			new PublishedPlanarCrossSectionNoteOcc((ITransformInstance)instance, this);
	}
}
