/*
 * Declares the occurrence form of a published planar cross section. It joins the planar cross
 * section occurrence contracts with the annotation contracts (layer, locking, line weight, color,
 * detail settings). It also lists an occurrence-of interface for each base the section exposes, so
 * one object can be handled as a cross section, a datum, an annotation or an occurrence of any of
 * these. Beyond those inherited members it adds only Original and Master.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;
using OblaLio.Annotations;

namespace OblaLio
{
    public interface IPublishedPlanarCrossSectionOcc : IPlanarCrossSectionOcc, IBasePlanarCrossSectionOcc, ICrossSectionOcc, ICrossSection, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ICrossSection>, IHasName, IHasOccurrenceVisibility, IHasVisibility, IUsesVisualOverrides, IOccurrence<ICrossSection>, IOccurrence, IHasMoniker<IOccurrence>, ITransformOcc, IBasePlanarCrossSection, IDatumPlanarBase, IDatumBase, IGeometric, IHasMoniker<IGeometric>, OblaLio.Geometry.IBounded, OblaLio.Geometry.ITransformable, OblaLio.Geometry.IScalable, IHasMoniker<IDatumPlanarBase>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasMoniker<IBasePlanarCrossSection>, IOccurrence<IBasePlanarCrossSection>, IOccurrence<IDatumBase>, IOccurrence<IDatumPlanarBase>, IPlanarCrossSection, IHasMoniker<IPlanarCrossSection>, IOccurrence<IPlanarCrossSection>, IPublishedPlanarCrossSection, IHasMoniker<IPublishedPlanarCrossSection>, OblaLio.Annotations.IAnnotation, IHasMoniker<OblaLio.Annotations.IAnnotation>, IHasLayer, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, OblaLio.Annotations.IAnnotationBase, IPublishedPlanarCrossSectionBase, IPublishedCrossSectionBase, IOccurrence<IPublishedPlanarCrossSection>, IOccurrence<OblaLio.Annotations.IAnnotationBase>, OblaLio.Annotations.IAnnotationOcc, IOccurrence<OblaLio.Annotations.IAnnotation>, IOccurrence<IPublishedPlanarCrossSectionBase>, IOccurrence<IPublishedCrossSectionBase>, IOccurrence<IHasVisibility>
    {
        // Both return the non-occurrence published planar cross section, so its members are
        // reachable without casting.
        IPublishedPlanarCrossSection Original { get; }
        IPublishedPlanarCrossSection Master { get; }
    }
}
