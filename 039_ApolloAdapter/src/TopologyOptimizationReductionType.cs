/*
 * Reduction kinds; the last two members are aliases of Percentage, which is zero.
 */
namespace ApolloAdapter
{
    public enum TopologyOptimizationReductionType
    {
        Percentage = 0,
        TargetVolume = 1,
        PercentReduction = Percentage,
        MassReductionPercent = Percentage,
    }
}
