/*
 * A calculator interface that adds a settable integer FrequencyIndex to IApolloCalculator.
 */
namespace ApolloAdapter
{
    public interface IApolloModalFrequencyCalculator : IApolloCalculator
    {
        int FrequencyIndex { get; set; }
    }
}
