/*
 * Declares a barcode label as an evaluated annotation that joins many capability interfaces
 * (layer, visibility, locking, line weight, color, detail settings, bounds) with its definition,
 * its barcode, and the glyphs and texts drawn for it. Unlike IBarcode, the label's Barcode is
 * settable, and SetSize takes width and height in one call.
 */
namespace OblaLio.Annotations
{
    public interface IBarcodeLabel : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IBarcodeLabel>, IAnnotation, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, Geometry.IBounded, IUniqueDatumAnnotation, IEvaluationProvider<IEvaluation>, IEvaluationProvider
    {
        /// <summary>
        /// Typed to IBarcodeLabel, the same type as the IHasMoniker&lt;IBarcodeLabel&gt; base it
        /// also implements.
        /// </summary>
        IMoniker<IBarcodeLabel> Moniker { get; }

        IMoniker<IBarcodeLabel> GetTargetMoniker(IEvalContext sourceContext);

        IBarcodeLabelDef Definition { get; }

        IBarcode Barcode { get; set; }

        void SetSize(double width, double height);

        OblaLio.Fonts.IGlyph Glyph { get; }

        OblaLio.Fonts.IGlyph GlyphWithMergedContours { get; }

        System.Collections.Generic.IEnumerable<IText> Texts { get; }
    }
}
