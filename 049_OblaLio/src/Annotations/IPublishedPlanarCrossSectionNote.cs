/*
 * Declares the note interfaces for a published planar cross section, matching the composite ones
 * member for member. A note has all annotation, visibility, color, layer, locking, detail-setting
 * and attachment-curve contracts, a Parent typed to the planar section and an integer implicit
 * evaluation index. The occurrence form adds the occurrence, note-occurrence and
 * annotation-occurrence contracts and returns note-typed Original and Master.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public interface IPublishedPlanarCrossSectionNote : INote, IAnnotation, OblaLio.IEvaluation, OblaLio.IDeleteStateProvider, OblaLio.IHasMoniker<OblaLio.IEvaluation>, OblaLio.IHasMoniker<IAnnotation>, OblaLio.IHasLayer, OblaLio.IHasVisibility, OblaLio.IHasModifiableMasterVisibility, OblaLio.IHasMasterVisibility, OblaLio.IHasLinkedVisibility, OblaLio.IHasLocking, OblaLio.IHasLineWeight, OblaLio.IHasLinkedColor, OblaLio.IHasColor, OblaLio.IFramedEvaluation, OblaLio.IHasMoniker<OblaLio.IFramedEvaluation>, OblaLio.IHasScaledDetailSettings, OblaLio.IHasDetailSettings<OblaLio.IScaledDetailSettings>, OblaLio.IHasDetailSettings, OblaLio.IHasObjectDetailSettings, OblaLio.IHasDetailSettings<OblaLio.IObjectDetailSettings>, IAnnotationBase, OblaLio.Geometry.IBounded, OblaLio.IHasMoniker<INote>, OblaLio.IDebugPrint, OblaLio.IDebugToString, OblaLio.IHasAttachmentCurves, OblaLio.IUniqueDatumAnnotation
    {
        /// <summary>
        /// Typed to the published planar cross section, so the owning section is reachable without
        /// a cast.
        /// </summary>
        OblaLio.IPublishedPlanarCrossSection Parent { get; }

        /// <summary>
        /// Read-only integer index of the note as an implicit evaluation; no range is fixed here.
        /// </summary>
        int ImplicitEvalIndex { get; }
    }


    /// <summary>
    /// An occurrence interface for notes owned by a published cross section occurrence.
    /// </summary>
    public interface IPublishedPlanarCrossSectionNoteOcc : IPublishedPlanarCrossSectionNote, INote, OblaLio.IEvaluation, OblaLio.IDeleteStateProvider, OblaLio.IHasMoniker<OblaLio.IEvaluation>, OblaLio.IHasMoniker<IAnnotation>, OblaLio.IHasLayer, OblaLio.IHasVisibility, OblaLio.IHasModifiableMasterVisibility, OblaLio.IHasMasterVisibility, OblaLio.IHasLinkedVisibility, OblaLio.IHasLocking, OblaLio.IHasLineWeight, OblaLio.IHasLinkedColor, OblaLio.IHasColor, OblaLio.IFramedEvaluation, OblaLio.IHasMoniker<OblaLio.IFramedEvaluation>, OblaLio.IHasScaledDetailSettings, OblaLio.IHasDetailSettings<OblaLio.IScaledDetailSettings>, OblaLio.IHasDetailSettings, OblaLio.IHasObjectDetailSettings, OblaLio.IHasDetailSettings<OblaLio.IObjectDetailSettings>, IAnnotationBase, OblaLio.Geometry.IBounded, OblaLio.IHasMoniker<INote>, OblaLio.IDebugPrint, OblaLio.IDebugToString, OblaLio.IHasAttachmentCurves, OblaLio.IUniqueDatumAnnotation, OblaLio.IOccurrence<IPublishedPlanarCrossSectionNote>, OblaLio.IOccurrence, OblaLio.IHasMoniker<OblaLio.IOccurrence>, INoteOcc, OblaLio.IOccurrence<INote>, IAnnotationOcc, OblaLio.IOccurrence<IAnnotationBase>, OblaLio.IOccurrence<IAnnotation>, OblaLio.ITransformOcc
    {
        /// <summary>
        /// Both return the plain planar note interface rather than the occurrence form.
        /// </summary>
        IPublishedPlanarCrossSectionNote Original { get; }
        IPublishedPlanarCrossSectionNote Master { get; }
    }
}
