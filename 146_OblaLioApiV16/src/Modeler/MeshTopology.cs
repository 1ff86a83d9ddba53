using System;

namespace OblaLio.Api.V16.Modeler
{
    /// <summary>
    /// One vertex, edge or face of a mesh's connected (triangle index) mesh, by its index, as
    /// V19's MeshTopology; two are equal when they are of one kind and index of the same mesh.
    /// </summary>
    public abstract class MeshTopology : IEquatable<MeshTopology>
    {
        private readonly ConnectedMesh mesh;
        private readonly int index;

        protected MeshTopology(ConnectedMesh mesh, int index)
        {
            this.mesh = mesh;
            this.index = index;
        }

        internal ConnectedMesh InternalMesh
        {
            get { return mesh; }
        }

        public int Index
        {
            get { return index; }
        }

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
            return (InternalMesh == null ? 0 : InternalMesh.GetHashCode()) ^ Index;
        }
    }
}
