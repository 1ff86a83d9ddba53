/*
 * Wraps a NodeInfo value from the mesh interop layer and exposes the node's identifier and
 * position, both read on the main thread through RemoteObject.Result. Subject is typed NodeInfo?,
 * so NodeInfo must be a value type, and each access works on a copy of the stored entry. Creator,
 * Wrap and Unwrap convert between raw entries and wrappers.
 */
namespace OblaLio.Api.V19.Analysis
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Melmedex.Common.Interop.HydraMesh;
    using OblaLio.Api.V19.Geometry;
    using OblaLio.Collections;
    using Point = OblaLio.Api.V19.Geometry.Point;

    /// <summary> Object that represents a mesh node.</summary>
    public class MeshNode : Base
    {
        internal MeshNode(NodeInfo subject)
            :
                base(subject)
        {
        }

        /// <summary> The wrapped <see cref="NodeInfo"/>.</summary>
        private new NodeInfo RawSubject
        {
            get
            {
                // Casting the stored object to the struct unboxes a copy. A stored object of
                // another type throws InvalidCastException.
                return (NodeInfo)base.RawSubject;
            }
        }

        /// <summary> The subject on the API side.</summary>
        private NodeInfo? Subject
        {
            get
            {
                // Unwrap returns a non-nullable NodeInfo, so this nullable always has a value and
                // .Value in the getters does not throw.
                return Unwrap("this", this);
            }
        }

        internal static MeshNode Wrap(NodeInfo subject)
        {
            return (MeshNode)CreateWrapper(subject);
        }

        internal static ICollection<MeshNode> Wrap(ICollection<NodeInfo> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<MeshNode> Wrap(IList<NodeInfo> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static NodeInfo Unwrap(string argName, MeshNode wrapper)
        {
            // The wrapper is dereferenced directly, so a null wrapper throws
            // NullReferenceException.
            return wrapper.RawSubject;
        }

        internal static ICollection<NodeInfo> Unwrap(string argName, ICollection<MeshNode> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<NodeInfo> Unwrap(string argName, IList<MeshNode> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        [Extension(typeof(NodeInfo))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new MeshNode((NodeInfo)subject);
            }
        }

        public int Id
        {
            get
            {
                return RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Convert.ToInt32(this.Subject.Value._NodeId));
            }
        }

        public Point Point
        {
            get
            {
                // Subject is evaluated once per coordinate, which unwraps the same entry three
                // times. X, Y and Z pass to Point.Create in that order.
                return RemoteObject.Result<Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Point.Create(Subject.Value._CoordX, Subject.Value._CoordY, Subject.Value._CoordZ));
            }
        }
    }
}
