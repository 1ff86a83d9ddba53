/*
 * Declares the definition of a bolt circle, which refers to its pattern by moniker and returns an
 * IBoltCircle for an evaluation context.
 */
namespace OblaLio.Annotations
{
    public interface IBoltCircleDef : IDefinition, System.ICloneable, IAnnotationDef, IHasLayerDef, IHasMasterColorDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasLineWeightDef, IEvaluationProvider<IBoltCircle>
    {
        new IBoltCircle GetEvaluation(IEvalContext context);

        IMoniker<IPattern> Pattern { get; }
    }
}
