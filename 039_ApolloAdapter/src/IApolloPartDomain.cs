/*
 * A calculator domain that exposes an enumeration of part location wrappers.
 */
using System.Collections.Generic;
using ApolloSolutionDefinitionManaged;

namespace ApolloAdapter
{
    public interface IApolloPartDomain : IApolloCalculatorDomain
    {
        IEnumerable<PartLocationWrapper> GetPartLocations();
    }
}
