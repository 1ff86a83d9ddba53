/*
 * Wraps a principal region mesh handle from the interop layer as an API object and exposes its
 * identifier, its counts and its node and element lists. Each public getter passes a lambda to
 * RemoteObject.Result with read access on the main thread. The lambda reaches the handle through
 * Subject, which goes through Unwrap to the cast RawSubject. The lists walk native info
 * collections by a one-based index and wrap each entry with the element type's Creator, held in
 * the static fields at the end.
 */
namespace OblaLio.Api.V19.Analysis
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.HydraMesh;
    using OblaLio.Api.V19.Geometry;
    using OblaLio.Api.V19.Modeler;
    using OblaLio.Collections;
    using Point = OblaLio.Api.V19.Geometry.Point;

    public class BodyMesh : Base
    {
        internal BodyMesh(IPrincipalRegionMesh subject)
            : base(subject)
        {
        }

        /// <summary> The wrapped <see cref="IPrincipalRegionMesh"/>.</summary>
        private new IPrincipalRegionMesh RawSubject
        {
            get
            {
                // The cast relies on the constructor having passed an IPrincipalRegionMesh to the
                // base.
                return (IPrincipalRegionMesh)base.RawSubject;
            }
        }

        /// <summary> The subject on the API side.</summary>
        private IPrincipalRegionMesh Subject
        {
            get
            {
                // Unwrap is given this, which is never null, so its null branch is skipped and
                // Subject is always RawSubject.
                return Unwrap("this", this);
            }
        }

        internal static BodyMesh Wrap(IPrincipalRegionMesh subject)
        {
            // The inherited CreateWrapper result is cast to BodyMesh, so it must come from a
            // creator that builds BodyMesh, such as the nested Creator tagged for
            // IPrincipalRegionMesh.
            return (BodyMesh)CreateWrapper(subject);
        }

        internal static ICollection<BodyMesh> Wrap(ICollection<IPrincipalRegionMesh> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<BodyMesh> Wrap(IList<IPrincipalRegionMesh> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IPrincipalRegionMesh Unwrap(string argName, BodyMesh wrapper)
        {
            // A null wrapper maps to a null handle instead of throwing, so a null item reaching
            // the lambda in the collection overloads becomes a null entry.
            if (wrapper == null)
            {
                return null;
            }

            return wrapper.RawSubject;
        }

        internal static ICollection<IPrincipalRegionMesh> Unwrap(string argName, ICollection<BodyMesh> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<IPrincipalRegionMesh> Unwrap(string argName, IList<BodyMesh> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        [Extension(typeof(IPrincipalRegionMesh))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                // A subject that is not an IPrincipalRegionMesh throws InvalidCastException here,
                // while a null subject passes the cast.
                return new BodyMesh((IPrincipalRegionMesh)subject);
            }
        }

        /// <summary> Local Identifier.</summary>
        public int Id
        {
            get
            {
                // Convert.ToInt32 throws OverflowException when a numeric Id lies outside the int
                // range.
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
                // The three counts are added in their native type before conversion. For example,
                // 12 edge, 40 face and 8 volume elements give 60, and a total outside the int
                // range throws at Convert.ToInt32.
                return RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Convert.ToInt32(this.Subject.NumEdgeElem() + this.Subject.NumFaceElem() + this.Subject.NumVolElem()));
            }
        }

        /// <summary> Collection of nodes created in the mesh.</summary>
        public ICollection<MeshNode> Nodes
        {
            get
            {
                return RemoteObject.Result<List<MeshNode>>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
                {
                    var nodes = new List<MeshNode>();
                    INodeInfoColl coll;
                    // Nodes are read from this mesh directly with ID information through an out
                    // parameter. The element lists go through Subject.RegionMesh instead.
                    Subject.GetNodeInfoColl(NodeTypeEnum.SYSTEM_NODES, NodeInfoEnum.ID, out coll);
                    var count = coll.Count();
                    // Indices run from 1 to Count inclusive, so a Count of 3 reads 1, 2 and 3. A
                    // Count of 0 skips the loop and returns an empty list.
                    for (uint i = 1; i <= count; i++)
                    {
                        var info = coll.InfoAtIndex(i);
                        // MeshNode.Creator casts each entry to NodeInfo, so an entry of any other
                        // type throws InvalidCastException.
                        nodes.Add((MeshNode)nodeCreator.CreateWrapper(info));
                    }

                    // Every read of Nodes builds a new list, and adding to it or removing from it
                    // does not touch the mesh.
                    return nodes;
                });
            }
        }

        /// <summary> Collection of volume elements created in the mesh.</summary>
        public ICollection<VolumeElement> VolumeElements
        {
            get
            {
                return RemoteObject.Result<List<VolumeElement>>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
                {
                    var volumeElements = new List<VolumeElement>();
                    IVolElemInfoColl coll;
                    // System volume elements with ID information are read through the same
                    // one-based walk as Nodes.
                    Subject.RegionMesh.GetVolElemInfoColl(VolElemTypeEnum.SYSTEM_VOL_ELEMS, ElementInfoEnum.ID, out coll);
                    var count = coll.Count();
                    for (uint i = 1; i <= count; i++)
                    {
                        var info = coll.InfoAtIndex(i);
                        volumeElements.Add((VolumeElement)volElementCreator.CreateWrapper(info));
                    }

                    return volumeElements;
                });
            }
        }

        /// <summary> Collection of face elements created in the mesh.</summary>
        public ICollection<FaceElement> FaceElements
        {
            get
            {
                return RemoteObject.Result<List<FaceElement>>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
                {
                    var faceElements = new List<FaceElement>();
                    IFaceElemInfoColl coll = this.Subject.RegionMesh.GetFaceElemInfoColl(FaceElemTypeEnum.SYSTEM_FACE_ELEMS, ElementInfoEnum.ID);
                    var count = coll.Count();
                    for (uint i = 1; i <= count; i++)
                    {
                        var info = coll.InfoAtIndex(i);
                        faceElements.Add((FaceElement)faceElementCreator.CreateWrapper(info));
                    }

                    return faceElements;
                });
            }
        }

        /// <summary> Collection of edge elements created in the mesh.</summary>
        public ICollection<EdgeElement> EdgeElements
        {
            get
            {
                return RemoteObject.Result<List<EdgeElement>>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
                {
                    IEdgeElemInfoColl coll;
                    // Edge entries request ElementInfoEnum.LIST_NODES, whereas the face and volume
                    // lists request ElementInfoEnum.ID.
                    Subject.RegionMesh.GetEdgeElemInfoColl(EdgeElemTypeEnum.SYSTEM_EDGE_ELEMS, ElementInfoEnum.LIST_NODES, out coll);
                    var count = coll.Count();
                    var edgeElements = new List<EdgeElement>();
                    for (uint i = 1; i <= count; i++)
                    {
                        var info = coll.InfoAtIndex(i);
                        edgeElements.Add((EdgeElement)edgeElementCreator.CreateWrapper(info));
                    }

                    return edgeElements;
                });
            }
        }

        /// <summary>
        /// These creators are built once when BodyMesh is initialized and are reused by every list
        /// read.
        /// </summary>
        private static readonly WrapperCreator<object, Base> nodeCreator = new MeshNode.Creator();
        private static readonly WrapperCreator<object, Base> volElementCreator = new VolumeElement.Creator();
        private static readonly WrapperCreator<object, Base> faceElementCreator = new FaceElement.Creator();
        private static readonly WrapperCreator<object, Base> edgeElementCreator = new EdgeElement.Creator();
    }
}
