/*
 * A calculator domain that exposes an enumeration of surface location wrappers.
 */
using System.Collections.Generic;
using ApolloSolutionDefinitionManaged;

namespace ApolloAdapter
{
    public interface IApolloSurfaceDomain : IApolloCalculatorDomain
    {
        IEnumerable<SurfaceLocationWrapper> GetSurfaceLocations();
    }
}
