/*
 * Declares the occurrence form of a published composite cross section. It joins the composite
 * cross section occurrence contracts with the annotation contracts (layer, locking, line weight,
 * color, detail settings). It also lists an occurrence-of interface for each base the section
 * exposes, so one object can be handled as a cross section, a datum, an annotation or an
 * occurrence of any of these. Only two members are added on top of the inherited ones.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Annotations;
using OblaLio.Xml.Serialization;


namespace OblaLio
{
    public interface IPublishedCompositeCrossSectionOcc : ICompositeCrossSectionOcc, IBasePlanarCrossSectionOcc, ICrossSectionOcc, ICrossSection, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ICrossSection>, IHasName, IHasOccurrenceVisibility, IHasVisibility, IUsesVisualOverrides, IOccurrence<ICrossSection>, IOccurrence, IHasMoniker<IOccurrence>, ITransformOcc, IBasePlanarCrossSection, IDatumPlanarBase, IDatumBase, IGeometric, IHasMoniker<IGeometric>, OblaLio.Geometry.IBounded, OblaLio.Geometry.ITransformable, OblaLio.Geometry.IScalable, IHasMoniker<IDatumPlanarBase>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasMoniker<IBasePlanarCrossSection>, IOccurrence<IBasePlanarCrossSection>, IOccurrence<IDatumBase>, IOccurrence<IDatumPlanarBase>, ICompositeCrossSection, IHasMoniker<ICompositeCrossSection>, IValidEvaluation, IOccurrence<ICompositeCrossSection>, IPublishedCompositeCrossSection, IHasMoniker<IPublishedCompositeCrossSection>, OblaLio.Annotations.IAnnotation, IHasMoniker<OblaLio.Annotations.IAnnotation>, IHasLayer, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, OblaLio.Annotations.IAnnotationBase, IPublishedCompositeCrossSectionBase, IPublishedCrossSectionBase, IOccurrence<IPublishedCompositeCrossSection>, IOccurrence<OblaLio.Annotations.IAnnotationBase>, OblaLio.Annotations.IAnnotationOcc, IOccurrence<OblaLio.Annotations.IAnnotation>, IOccurrence<IPublishedCompositeCrossSectionBase>, IOccurrence<IPublishedCrossSectionBase>, IOccurrence<IHasVisibility>
    {
        // Original and Master both return the non-occurrence published composite cross section, so
        // section members are reachable from them without a cast.
        IPublishedCompositeCrossSection Original { get; }
        IPublishedCompositeCrossSection Master { get; }
    }
}
