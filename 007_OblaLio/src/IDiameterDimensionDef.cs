/*
 * Definition for a diameter dimension holding the nullable thread designation flag that
 * IDiameterDimension also exposes.
 */
using OblaLio.Numeric;

namespace OblaLio
{
    public interface IDiameterDimensionDef : IDiaRadDimensionDef
    {
        new IDiameterDimension GetEvaluation(IEvalContext context);
        bool? ShowThreadDiameterDimensionDesignation { get; set; }
    }
}
