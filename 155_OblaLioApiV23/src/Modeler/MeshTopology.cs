using System;
using System.Collections.Generic;
using System.Linq;
using Geometry = OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Equality goes by the underlying mesh, the index and the exact type, so a face and an edge
    /// with the same index never compare equal.
    /// </summary>
    public abstract class MeshTopology : RemoteObject, IEquatable<MeshTopology>
    {
        protected readonly global::OblaLio.Geometry.Matrix _transfrom;
        protected readonly ConnectedMesh mesh;
        private readonly int index;

        protected MeshTopology(ConnectedMesh mesh, int index, global::OblaLio.Geometry.Matrix transform)
        {
            this.mesh = mesh;
            this.index = index;
            _transfrom = transform;
        }
        internal ConnectedMesh InternalMesh { get { return mesh; } }
        /// <summary>
        /// A new Mesh wrapper is made on each access.
        /// </summary>
        public Mesh Mesh { get { return new Mesh(InternalMesh, _transfrom); } }
        public int Index { get { return index; } }

        public static bool operator ==(MeshTopology a, MeshTopology b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (((object)a == null) || ((object)b == null))
                return false;
            return a.Equals(b);
        }

        public static bool operator !=(MeshTopology a, MeshTopology b)
        {
            return !(a == b);
        }

        public bool Equals(MeshTopology other)
        {
            // Compares the inner meshes, so two wrappers around the same mesh count as equal.
            return (object)other != null && InternalMesh.MeshInternal == other.InternalMesh.MeshInternal &&
                   Index == other.Index && GetType() == other.GetType();
        }

        public override bool Equals(object other)
        {
            return Equals(other as MeshTopology);
        }

        public override int GetHashCode()
        {
            // The hash uses the wrapper, not the inner mesh that Equals compares.
            return InternalMesh.GetHashCode();
        }
    }
}
