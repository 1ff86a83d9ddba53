/*
 * A disposable store of part geometry keyed by part id. It adds, updates or removes a part's
 * triangles from id and face streams, and can clear every part.
 */
using ApolloEngineManaged;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;

namespace ApolloAdapter
{
    public interface IApolloAssemblyManager : IDisposable
    {
        IEnumerable<IApolloAssembly> Assemblies { get; }
        bool HasGeometry { get; }
        bool AddPartGeometry(uint partId, MemoryStream ids, MemoryStream faces, uint numTris);
        void ClearParts();
        bool RemovePartGeometry(uint partId);
        bool UpdatePartGeometry(uint partId, MemoryStream ids, MemoryStream faces, uint numTris);
    }
}
