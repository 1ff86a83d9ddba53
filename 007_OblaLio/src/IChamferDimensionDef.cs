/*
 * Definition paired with IChamferDimension, holding ItemOne and returning the chamfer evaluation
 * from GetEvaluation.
 */
namespace OblaLio
{
    public interface IChamferDimensionDef : IDimensionDef
    {
        new IChamferDimension GetEvaluation(IEvalContext context);
        IDerivedGeometry ItemOne { get; set; }
    }
}
