/*
 * A calculator domain that holds a set of polygon definitions together with a Vector3 origin and
 * the two direction vectors DirX and DirY.
 */
using System.Collections.Generic;
using System.Numerics;

namespace ApolloAdapter
{
    public interface IApolloPolygonGroupDomain : IApolloCalculatorDomain
    {
        Vector3 Origin { get; }

        Vector3 DirX { get; }

        Vector3 DirY { get; }
        
        IEnumerable<IApolloPolygonDefinition> GetPolygons();
    }
}
