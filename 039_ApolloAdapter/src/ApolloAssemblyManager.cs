/*
 * Exposes the engine's assembly manager, taken once at construction from the input manager, and
 * forwards part geometry edits to it unchanged. Assemblies are wrapped lazily through
 * ApolloAssembly.Create, and HasGeometry is worked out from those wrappers. Dispose releases the
 * engine manager once and clears the field, so the object must not be used after that.
 */
using ApolloEngineManaged;
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;

namespace ApolloAdapter
{
    public class ApolloAssemblyManager : IApolloAssemblyManager, IDisposable
    {
        private AssemblyManagerManaged assemblyManager;

        internal static IApolloAssemblyManager Create()
        {
            return new ApolloAssemblyManager();
        }

        private ApolloAssemblyManager()
        {
            // Every member reuses this single engine manager; it is fetched with a null argument
            // to GetInputManager.
            assemblyManager = ApolloInputManager.GetInputManager(null).AssemblyManager();
        }

        public bool HasGeometry
        {
            get
            {
                // Assemblies is enumerated twice here, and each enumeration wraps the engine list
                // again. The result is true only when some assembly has at least one part, and an
                // empty assembly list gives false.
                if (Assemblies.Any())
                    return Assemblies.SelectMany(a => a.Parts).Any();
                return false;
            }
        }

        public IEnumerable<IApolloAssembly> Assemblies => assemblyManager.Assemblies.Select(a => ApolloAssembly.Create(a));

        /// <summary>
        /// Geometry arrives as id and face streams plus a triangle count, and the engine's bool
        /// result is returned as is.
        /// </summary>
        public bool AddPartGeometry(uint partId, MemoryStream ids, MemoryStream faces, uint numTris)
        {
            return assemblyManager.AddPartGeometry(partId, ids, faces, numTris);
        }

        public void ClearParts()
        {
            assemblyManager.ClearParts();
        }

        public bool RemovePartGeometry(uint partId)
        {
            return assemblyManager.RemovePartGeometry(partId);
        }

        public bool UpdatePartGeometry(uint partId, MemoryStream ids, MemoryStream faces, uint numTris)
        {
            return assemblyManager.UpdatePartGeometry(partId, ids, faces, numTris);
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// disposedValue makes repeat calls do nothing. With disposing false nothing is released,
        /// but the object is still marked disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (assemblyManager != null)
                    {
                        assemblyManager.Dispose();
                        assemblyManager = null;
                    }
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
