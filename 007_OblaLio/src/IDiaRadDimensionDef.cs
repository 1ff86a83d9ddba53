/*
 * Definition paired with IDiaRadDimension, holding ItemA and returning that evaluation from
 * GetEvaluation.
 */
namespace OblaLio
{
    public interface IDiaRadDimensionDef : IDimensionDef
    {
        new IDiaRadDimension GetEvaluation(IEvalContext context);
        IDerivedGeometry ItemA { get; set; }
    }
}
