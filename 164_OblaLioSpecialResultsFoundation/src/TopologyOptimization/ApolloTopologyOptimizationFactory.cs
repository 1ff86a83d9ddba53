/*
 * Builds the concrete topology optimization object behind the IApolloTopologyOptimization
 * interface.
 */
namespace OblaLio.SpecialResultsFoundation.TopologyOptimization
{
    public static class ApolloTopologyOptimizationFactory
    {
        public static IApolloTopologyOptimization Create()
        {
            return new ApolloTopologyOptimization();
        }
    }
}
