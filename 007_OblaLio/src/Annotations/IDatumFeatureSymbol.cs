/*
 * Declares the annotation drawn for a datum feature. It exposes that feature, a text label, a
 * dimension presentation and its own symbol presentation, and it reports whether it is attached to
 * a leader. Only FilledTriangle is settable; every other member is read-only.
 */
namespace OblaLio.Annotations
{
    public interface IDatumFeatureSymbol : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeatureSymbol>, IAnnotation, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, Geometry.IBounded
    {
        /// <summary>
        /// Typed to IDatumFeatureSymbol, the same type as the
        /// IHasMoniker&lt;IDatumFeatureSymbol&gt; base it also implements.
        /// </summary>
        IMoniker<IDatumFeatureSymbol> Moniker { get; }

        IMoniker<IDatumFeatureSymbol> GetTargetMoniker(IEvalContext sourceContext);

        IDatumFeatureSymbolDef Definition { get; }

        IDatumFeature DatumFeature { get; }

        IDimensionPresentation DimensionPresentation { get; }

        IText Label { get; }

        bool FilledTriangle { get; set; }

        IDatumFeatureSymbolPresentation Presentation { get; }

        bool AttachedToLeader { get; }
    }
}
