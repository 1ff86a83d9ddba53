/*
 * A calculator domain defined by a single Vector3 point.
 */
using System.Numerics;

namespace ApolloAdapter
{
    public interface IApolloPointDomain : IApolloCalculatorDomain
    {
        Vector3 Point { get; }
    }
}
