/*
 * Wraps a region mesh handle from the interop layer and exposes its identifier, its node and
 * element counts and the body meshes it holds. Each getter runs its read through
 * RemoteObject.Result with read access on the main thread and reaches the handle via Subject and
 * Unwrap. BodyMeshes looks up each principal region mesh by id and wraps it with the shared
 * BodyMesh creator, giving the per-body objects that list nodes and elements.
 */
namespace OblaLio.Api.V19.Analysis
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.HydraMesh;
    using OblaLio.Api.V19.Geometry;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using Point = OblaLio.Api.V19.Geometry.Point;

    public class PartMesh : Base
    {
        internal PartMesh(IRegionMesh subject)
            :
                base(subject)
        {
        }

        /// <summary> The wrapped <see cref="IRegionMesh"/>.</summary>
        private new IRegionMesh RawSubject
        {
            get
            {
                return (IRegionMesh)base.RawSubject;
            }
        }

        /// <summary> The subject on the API side.</summary>
        private IRegionMesh Subject
        {
            get
            {
                // Unwrap is given this, so its null branch is never taken and Subject is always
                // RawSubject.
                return Unwrap("this", this);
            }
        }

        internal static PartMesh Wrap(IRegionMesh subject)
        {
            return (PartMesh)CreateWrapper(subject);
        }

        internal static ICollection<PartMesh> Wrap(ICollection<IRegionMesh> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<PartMesh> Wrap(IList<IRegionMesh> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IRegionMesh Unwrap(string argName, PartMesh wrapper)
        {
            // A null wrapper yields a null handle instead of throwing, so null entries in the
            // collection overloads stay null.
            if (wrapper == null)
            {
                return null;
            }

            return wrapper.RawSubject;
        }

        internal static ICollection<IRegionMesh> Unwrap(string argName, ICollection<PartMesh> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<IRegionMesh> Unwrap(string argName, IList<PartMesh> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        [Extension(typeof(IRegionMesh))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                // A subject that is not an IRegionMesh throws InvalidCastException here.
                return new PartMesh((IRegionMesh)subject);
            }
        }

        /// <summary> Local Identifier.</summary>
        public int Id
        {
            get
            {
                return RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Convert.ToInt32(this.Subject.Id));
            }
        }

        /// <summary> Number of nodes.</summary>
        public int NodeCount
        {
            get
            {
                return RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Convert.ToInt32(this.Subject.NumNodes()));
            }
        }

        /// <summary> Number of elements.</summary>
        public int ElementCount
        {
            get
            {
                // Edge, face and volume counts are summed in their native type before conversion.
                // For example, 0 edge, 120 face and 30 volume elements give 150, and
                // Convert.ToInt32 throws OverflowException if the sum falls outside the int range.
                return RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Convert.ToInt32(this.Subject.NumEdgeElem() + this.Subject.NumFaceElem() + this.Subject.NumVolElem()));
            }
        }

        /// <summary> Collection of body meshes in the mesh.</summary>
        public ICollection<BodyMesh> BodyMeshes
        {
            get
            {
                return RemoteObject.Result<List<BodyMesh>>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
                {
                    var meshs = new List<BodyMesh>();
                    // The id list is fetched once per read of BodyMeshes and is indexed from 1 to
                    // Count below.
                    var idList = this.Subject.GetPrincipalRegionMeshIdList();
                    // The bounds are inclusive, so two ids are read as idList[1] and idList[2]. An
                    // empty id list gives an empty result.
                    for (uint i = 1; i <= idList.Count; i++)
                    {
                        var id = idList[i];
                        // Each id is resolved back to its principal region mesh on the same handle
                        // before wrapping.
                        var bodymesh = Subject.GetPrincipalRegionMesh(id);
                        // The shared creator is called directly instead of BodyMesh.Wrap, and its
                        // Base result is cast back to BodyMesh.
                        var body = bodyMeshCreator.CreateWrapper(bodymesh);
                        meshs.Add((BodyMesh)body);
                    }

                    return meshs;
                });
            }
        }

        /// <summary>
        /// This creator is built once when PartMesh is initialized and is reused by every
        /// BodyMeshes read.
        /// </summary>
        private static readonly WrapperCreator<object, Base> bodyMeshCreator = new BodyMesh.Creator();
    }
}
