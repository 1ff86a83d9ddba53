/*
 * Declares the definition of a barcode label, holding a settable barcode and size and yielding an
 * IBarcodeLabel for an evaluation context.
 */
namespace OblaLio.Annotations
{
    public interface IBarcodeLabelDef : IDefinition, System.ICloneable, IAnnotationDef, IHasLayerDef, IHasMasterColorDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasLineWeightDef, IEvaluationProvider<IBarcodeLabel>
    {
        new IBarcodeLabel GetEvaluation(IEvalContext context);

        IBarcode Barcode { get; set; }

        void SetSize(double width, double height);
    }
}
