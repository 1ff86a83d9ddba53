/*
 * Solution item whose single value is a UnitsNet Mass quantity.
 */
using UnitsNet;

namespace OblaLio
{
    public interface IMassSolutionItem : IApolloSolutionItem
    {
        Mass Value { get; set; }
    }
}
