/*
 * Usage-counted cross-section definition whose GetEvaluation returns IBasePlanarCrossSection for a
 * context.
 */
namespace OblaLio
{
    public interface IBasePlanarCrossSectionDef : ICrossSectionDef, IUsageCounted
    {
        /// <inheritdoc />
        new IBasePlanarCrossSection GetEvaluation(IEvalContext context);
    }
}
