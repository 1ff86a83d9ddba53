/*
 * A calculator domain given by a plane normal and a point, both Vector3.
 */
using System.Numerics;

namespace ApolloAdapter
{
    public interface IApolloPlaneDomain : IApolloCalculatorDomain
    {
        Vector3 Normal { get; }

        Vector3 Point { get; }
    }
}
