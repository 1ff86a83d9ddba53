/*
 * Wraps an interop region mesh configuration as the public assembly mesh, exposing its node and
 * element counts and a list of part meshes built from the region meshes it holds. Each public
 * property runs its query through RemoteObject.Result with read access on the main thread, and
 * reaches the subject through Subject, which goes through Unwrap. The static Wrap and Unwrap
 * overloads convert single objects and collections between the public and interop types, and the
 * nested Creator builds instances for the base CreateWrapper.
 */
using System;
using System.Collections.Generic;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.HydraMesh;
using OblaLio.Collections;

namespace OblaLio.Api.V19.Analysis
{
    /// <summary>
    /// Represents an assembly mesh.
    /// </summary>
    public class AssemblyMesh : Base
    {
        #region Constructors
        internal AssemblyMesh(IRegionMeshConfig subject)
            : base(subject) { }
        #endregion Constructors

        #region Private Properties
        /// <summary>
        /// The base subject is cast with no type test, so a subject that is not an
        /// IRegionMeshConfig throws InvalidCastException when it is read.
        /// </summary>
        private new IRegionMeshConfig RawSubject => (IRegionMeshConfig)base.RawSubject; // NO CHECKS - Keep private and careful
        private IRegionMeshConfig Subject => Unwrap("this", this);
        #endregion Private Properties

        #region Wrapping and Unwrapping
        internal static AssemblyMesh Wrap(IRegionMeshConfig subject)
        {
            return (AssemblyMesh)CreateWrapper(subject);
        }

        internal static ICollection<AssemblyMesh> Wrap(ICollection<IRegionMeshConfig> subjects)
        {
            return subjects.ToArray<IRegionMeshConfig, AssemblyMesh>((subject) => Wrap(subject));
        }

        internal static IList<AssemblyMesh> Wrap(IList<IRegionMeshConfig> subjects)
        {
            return subjects.ToArray<IRegionMeshConfig, AssemblyMesh>((subject) => Wrap(subject));
        }

        /// <summary>
        /// A null wrapper gives null instead of throwing, so the collection overloads map null
        /// entries to null entries.
        /// </summary>
        internal static IRegionMeshConfig Unwrap(string argName, AssemblyMesh wrapper)
        {
            if (wrapper == null)
            {
                return null;
            }
            return wrapper.RawSubject;
        }

        internal static ICollection<IRegionMeshConfig> Unwrap(string argName, ICollection<AssemblyMesh> wrappers)
        {
            return wrappers.ToArray<AssemblyMesh, IRegionMeshConfig>((wrapper) => Unwrap(argName, wrapper));
        }

        internal static IList<IRegionMeshConfig> Unwrap(string argName, IList<AssemblyMesh> wrappers)
        {
            return wrappers.ToArray<AssemblyMesh, IRegionMeshConfig>((wrapper) => Unwrap(argName, wrapper));
        }
        #endregion Wrapping and Unwrapping

        /// <summary>
        /// Gets number of nodes in the assembly mesh.
        /// </summary>
        public int NodeCount => RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
          () => { Subject.NumNodes(out ulong numNodes); return Convert.ToInt32(numNodes); });
        /// <summary>
        /// Gets number of elements in the assembly mesh.
        /// </summary>
        public int ElementCount => RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Convert.ToInt32(Subject.NumElements()));

        /// <summary>
        /// Shared creator that builds each PartMesh wrapper from a region mesh in PartMeshes.
        /// </summary>
        private static readonly WrapperCreator<object, Base> partMeshCreator = new PartMesh.Creator();
        /// <summary>
        /// Gets the part meshes in the assembly mesh.
        /// </summary>
        public ICollection<PartMesh> PartMeshes => RemoteObject.Result<List<PartMesh>>(
                RemoteObject.Access.Read, RemoteObject.UseThread.Main,
                () =>
                {
                    var partMeshes = new List<PartMesh>();
                    var regionMeshIdList = Subject.GetRegionMeshIdList();
                    // Region mesh ids are read with 1-based indices, from 1 through Count
                    // inclusive; an empty id list gives an empty result.
                    for (uint i = 1; i <= regionMeshIdList.Count; i++)
                    {
                        var regionMeshId = regionMeshIdList[i];
                        IRegionMesh regionMesh = null;
                        // A region mesh whose lookup throws is treated as absent and skipped
                        // rather than failing the whole list; for ids 3 and 7 where 7 throws, one
                        // PartMesh is returned.
                        try
                        {
                            regionMesh = Subject.GetRegionMesh(regionMeshId);
                        }
                        catch (Exception)
                        {
                            regionMesh = null;
                        }

                        if (regionMesh is not null)
                        {
                            // The cast succeeds only if the creator returns a PartMesh; the list
                            // is built anew on each read of the property.
                            partMeshes.Add((PartMesh)partMeshCreator.CreateWrapper((object)regionMesh));
                        }
                    }

                    return partMeshes;
                });

        private static readonly WrapperCreator<object, Base> meshNodeCreator = new MeshNode.Creator();

        #region CreateWrapper
        [Extension(typeof(IRegionMeshConfig))]
        internal class Creator : WrapperCreator<object, Base>
        {
            /// <summary>
            /// Builds the wrapper directly from a subject cast to IRegionMeshConfig; a subject of
            /// any other type throws InvalidCastException.
            /// </summary>
            public override Base CreateWrapper(object subject)
            {
                return new AssemblyMesh((IRegionMeshConfig)subject);
            }
        }
        #endregion CreateWrapper
    }
}
