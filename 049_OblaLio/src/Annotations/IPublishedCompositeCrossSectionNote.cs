/*
 * Declares the interfaces for notes that belong to a published composite cross section. The note
 * interface carries the full set of annotation contracts (layer, visibility, color, locking, line
 * weight, detail settings, bounds, attachment curves) and adds a typed link to its owning section
 * and an implicit evaluation index. The occurrence interface repeats those contracts, adds the
 * occurrence, note-occurrence and annotation-occurrence contracts, and returns note-typed Original
 * and Master.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    //DEV-66095 Publsihed Composite Cross Section
    public interface IPublishedCompositeCrossSectionNote : INote, IAnnotation, OblaLio.IEvaluation, OblaLio.IDeleteStateProvider, OblaLio.IHasMoniker<OblaLio.IEvaluation>, OblaLio.IHasMoniker<IAnnotation>, OblaLio.IHasLayer, OblaLio.IHasVisibility, OblaLio.IHasModifiableMasterVisibility, OblaLio.IHasMasterVisibility, OblaLio.IHasLinkedVisibility, OblaLio.IHasLocking, OblaLio.IHasLineWeight, OblaLio.IHasLinkedColor, OblaLio.IHasColor, OblaLio.IFramedEvaluation, OblaLio.IHasMoniker<OblaLio.IFramedEvaluation>, OblaLio.IHasScaledDetailSettings, OblaLio.IHasDetailSettings<OblaLio.IScaledDetailSettings>, OblaLio.IHasDetailSettings, OblaLio.IHasObjectDetailSettings, OblaLio.IHasDetailSettings<OblaLio.IObjectDetailSettings>, IAnnotationBase, OblaLio.Geometry.IBounded, OblaLio.IHasMoniker<INote>, OblaLio.IDebugPrint, OblaLio.IDebugToString, OblaLio.IHasAttachmentCurves, OblaLio.IUniqueDatumAnnotation
    {
        /// <summary>
        /// Typed to the published composite cross section, so code holding a note reaches its
        /// owning section without a cast.
        /// </summary>
        OblaLio.IPublishedCompositeCrossSection Parent { get; }

        /// <summary>
        /// Read-only integer index the note carries as an implicit evaluation; nothing here bounds
        /// its range.
        /// </summary>
        int ImplicitEvalIndex { get; }
    }

    /// <summary>
    /// An occurrence interface for notes owned by a published cross section occurrence.
    /// </summary>
    public interface IPublishedCompositeCrossSectionNoteOcc : IPublishedCompositeCrossSectionNote, INote, OblaLio.IEvaluation, OblaLio.IDeleteStateProvider, OblaLio.IHasMoniker<OblaLio.IEvaluation>, OblaLio.IHasMoniker<IAnnotation>, OblaLio.IHasLayer, OblaLio.IHasVisibility, OblaLio.IHasModifiableMasterVisibility, OblaLio.IHasMasterVisibility, OblaLio.IHasLinkedVisibility, OblaLio.IHasLocking, OblaLio.IHasLineWeight, OblaLio.IHasLinkedColor, OblaLio.IHasColor, OblaLio.IFramedEvaluation, OblaLio.IHasMoniker<OblaLio.IFramedEvaluation>, OblaLio.IHasScaledDetailSettings, OblaLio.IHasDetailSettings<OblaLio.IScaledDetailSettings>, OblaLio.IHasDetailSettings, OblaLio.IHasObjectDetailSettings, OblaLio.IHasDetailSettings<OblaLio.IObjectDetailSettings>, IAnnotationBase, OblaLio.Geometry.IBounded, OblaLio.IHasMoniker<INote>, OblaLio.IDebugPrint, OblaLio.IDebugToString, OblaLio.IHasAttachmentCurves, OblaLio.IUniqueDatumAnnotation, OblaLio.IOccurrence<IPublishedCompositeCrossSectionNote>, OblaLio.IOccurrence, OblaLio.IHasMoniker<OblaLio.IOccurrence>, INoteOcc, OblaLio.IOccurrence<INote>, IAnnotationOcc, OblaLio.IOccurrence<IAnnotationBase>, OblaLio.IOccurrence<IAnnotation>, OblaLio.ITransformOcc
    {
        /// <summary>
        /// Original and Master both return the non-occurrence note interface, so note members are
        /// reachable from them without casting.
        /// </summary>
        IPublishedCompositeCrossSectionNote Original { get; }
        IPublishedCompositeCrossSectionNote Master { get; }
    }
}
