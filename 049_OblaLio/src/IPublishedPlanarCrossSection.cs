/*
 * Declares a published planar cross section: a planar cross section that also acts as an
 * annotation, with layer, color, locking, line weight and detail settings. It exposes its
 * definition, typed monikers, its section texts and the notes placed on it, looked up by index.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;
using OblaLio.Annotations;

namespace OblaLio
{
    public interface IPublishedPlanarCrossSection : IPlanarCrossSection, ICrossSection, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ICrossSection>, IHasName, IHasOccurrenceVisibility, IHasVisibility, IUsesVisualOverrides, IBasePlanarCrossSection, IDatumPlanarBase, IDatumBase, IGeometric, IHasMoniker<IGeometric>, OblaLio.Geometry.IBounded, OblaLio.Geometry.ITransformable, OblaLio.Geometry.IScalable, IHasMoniker<IDatumPlanarBase>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasMoniker<IBasePlanarCrossSection>, IHasMoniker<IPlanarCrossSection>, IHasMoniker<IPublishedPlanarCrossSection>, OblaLio.Annotations.IAnnotation, IHasMoniker<OblaLio.Annotations.IAnnotation>, IHasLayer, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, OblaLio.Annotations.IAnnotationBase, IPublishedPlanarCrossSectionBase, IPublishedCrossSectionBase
    {
        /// <summary>
        /// Moniker and GetTargetMoniker are typed to this interface, so resolved references come
        /// back as published planar cross sections.
        /// </summary>
        IMoniker<OblaLio.IPublishedPlanarCrossSection> Moniker { get; }
        IMoniker<IPublishedPlanarCrossSection> GetTargetMoniker(IEvalContext sourceContext);

        IPublishedPlanarCrossSectionDef Definition
        {
            get;
        }
        // gets the used note by its index
        IPublishedPlanarCrossSectionNote GetNote(int index);

        /// <summary>
        /// Section texts of the evaluation; the definition interface declares a property with the
        /// same name and type.
        /// </summary>
        IText[] SectionTexts { get; }
    }
}
