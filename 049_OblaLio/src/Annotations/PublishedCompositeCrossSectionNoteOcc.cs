/*
 * Represents one occurrence of a published composite cross-section note inside a transform
 * instance, giving the generic note occurrence typed access to its parent, original and master.
 * Each typed property casts the value from the base class to the cross-section type.
 * CreateOccurrence makes this occurrence the original of a further occurrence in another instance.
 */
#pragma warning disable CS1591


namespace OblaLio.Annotations
{
	public class PublishedCompositeCrossSectionNoteOcc : NoteOcc, IPublishedCompositeCrossSectionNoteOcc, IPublishedCompositeCrossSectionNote, INote, IAnnotation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, OblaLio.Geometry.IBounded, IHasMoniker<INote>, IDebugPrint, IDebugToString, IHasAttachmentCurves, IUniqueDatumAnnotation, IOccurrence<IPublishedCompositeCrossSectionNote>, IOccurrence, IHasMoniker<IOccurrence>, INoteOcc, IOccurrence<INote>, IAnnotationOcc, IOccurrence<IAnnotationBase>, IOccurrence<IAnnotation>, ITransformOcc
	{
		public PublishedCompositeCrossSectionNoteOcc(ITransformInstance instance, IPublishedCompositeCrossSectionNote original) : base(instance, original)
		{
		}
		public new IPublishedCompositeCrossSection Parent
		{
			get
			{
				return (IPublishedCompositeCrossSection)base.Parent;
			}
		}
		/// <summary>
		/// Read from the master note rather than from this occurrence, so all occurrences of one
		/// master report the same index.
		/// </summary>
		public new int ImplicitEvalIndex
		{
			get
			{
				return Master.ImplicitEvalIndex;
			}
		}
		public new IPublishedCompositeCrossSectionNote Original
		{
			get
			{
				return (IPublishedCompositeCrossSectionNote)base.Original;
			}
		}
		public new IPublishedCompositeCrossSectionNote Master
		{
			get
			{
				return (IPublishedCompositeCrossSectionNote)base.Master;
			}
		}
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// The instance must be a transform instance; otherwise the cast throws
			// InvalidCastException.
			return new PublishedCompositeCrossSectionNoteOcc((ITransformInstance)instance, this);
		}
	}
}
