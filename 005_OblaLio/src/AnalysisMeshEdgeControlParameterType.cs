/*
 * Numbers the parameters of an edge mesh control: sizing, division, behavior and bias.
 */
namespace OblaLio
{
    public enum AnalysisMeshEdgeControlParameterType
    {
        SizeMode = 0,
        ElementSize = 1,
        EdgeDivision = 2,
        Behavior = 3,
        BiasType = 4,
        BiasOption = 5,
        BiasFactor = 6,
        BiasGrowthRate = 7
    }
}
