/*
 * A calculator domain described by a sequence of Vector3 points.
 */
using System.Collections.Generic;
using System.Numerics;

namespace ApolloAdapter
{
    public interface IApolloPolylineDomain : IApolloCalculatorDomain
    {
        IEnumerable<Vector3> GetPoints();
    }
}
