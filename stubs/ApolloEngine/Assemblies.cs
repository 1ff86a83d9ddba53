// Stand-in for the simulation engine's model geometry (ApolloEngineManaged: AssemblyManagerManaged, AssemblyManaged,
// PartManaged), a native engine reached through a managed wrapper that no registry serves. It keeps one assembly whose
// parts are the ones added by id, with their flags; the triangles themselves are not read, as nothing meshes them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ApolloEngineManaged
{
    public class PartManaged
    {
        internal PartManaged(uint id)
        {
            Id = id;
        }

        public uint Id { get; private set; }
        public bool Enabled { get; set; } = true;
        public bool Inverted { get; set; }
        public bool IsVisible { get; set; } = true;
    }

    public class AssemblyManaged
    {
        internal readonly List<PartManaged> PartList = new List<PartManaged>();

        public IEnumerable<PartManaged> Parts => PartList.ToList();

        /// <exception cref="ArgumentException">No part has this id.</exception>
        public PartManaged GetPartById(uint partId)
        {
            var part = PartList.FirstOrDefault(p => p.Id == partId);
            if (part == null)
                throw new ArgumentException($"No part with id {partId}", nameof(partId));
            return part;
        }
    }

    public class AssemblyManagerManaged : IDisposable
    {
        readonly AssemblyManaged assembly = new AssemblyManaged();

        public IEnumerable<AssemblyManaged> Assemblies => new[] { assembly };

        /// <summary>False when a part with this id is already there.</summary>
        public bool AddPartGeometry(uint partId, MemoryStream ids, MemoryStream faces, uint numTris)
        {
            if (assembly.PartList.Any(p => p.Id == partId))
                return false;
            assembly.PartList.Add(new PartManaged(partId));
            return true;
        }

        public bool UpdatePartGeometry(uint partId, MemoryStream ids, MemoryStream faces, uint numTris)
        {
            return assembly.PartList.Any(p => p.Id == partId);
        }

        public bool RemovePartGeometry(uint partId)
        {
            return assembly.PartList.RemoveAll(p => p.Id == partId) > 0;
        }

        public void ClearParts() => assembly.PartList.Clear();

        public void Dispose() => ClearParts();
    }
}
