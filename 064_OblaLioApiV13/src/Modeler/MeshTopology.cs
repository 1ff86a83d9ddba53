using System;

namespace OblaLio.Api.V13.Modeler
{
    /// <summary>
    /// An element of a mesh, identified by its index in the mesh. Equality goes by the underlying
    /// mesh, the index and the exact type, so a face and an edge with the same index never compare
    /// equal.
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
            return (object)other != null && InternalMesh == other.InternalMesh &&
                   Index == other.Index && GetType() == other.GetType();
        }

        public override bool Equals(object other)
        {
            return Equals(other as MeshTopology);
        }

        public override int GetHashCode()
        {
            return InternalMesh.GetHashCode() ^ Index;
        }
    }
}
