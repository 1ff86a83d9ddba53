/*
 * Exposes an assembly's parts and looks up one part by numeric id.
 */
using ApolloEngineManaged;
using System.Collections.Generic;

namespace ApolloAdapter
{
    public interface IApolloAssembly
    {
        IEnumerable<IApolloPart> Parts { get; }
        IApolloPart GetPartById(uint partId);
    }
}
