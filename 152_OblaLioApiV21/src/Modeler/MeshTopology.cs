/*
 * Identifies one element of a connected mesh by its mesh, index and transform, and gives
 * subclasses value equality. Two instances are equal when they share the same underlying mesh
 * data, index and concrete subclass; the transform is ignored.
 */
using OblaLio.Api.V21.Extensibility;
using OblaLio.Api.V21.Geometry;
using OblaLio.Geometry;
using Point = OblaLio.Api.V21.Geometry.Point;

namespace OblaLio.Api.V21.Modeler
{
    public abstract class MeshTopology : RemoteObject, System.IEquatable<MeshTopology>
    {
        protected readonly OblaLio.Geometry.Matrix _transfrom;
        private readonly ConnectedMesh mesh;
        private readonly int index;
        protected MeshTopology(ConnectedMesh mesh, int index, OblaLio.Geometry.Matrix transform)
        {
            this.mesh = mesh;
            this.index = index;
            _transfrom = transform;
        }
        internal ConnectedMesh InternalMesh
        {
            get { return mesh; }
        }

        public Mesh Mesh
        {
            // Builds a fresh Mesh wrapper on every read, pairing the shared mesh with this
            // element's stored transform.
            get { return new Mesh(InternalMesh, _transfrom); }
        }

        public int Index
        {
            get { return index; }
        }

        public static bool operator ==(MeshTopology a, MeshTopology b)
        {
            // Also covers both operands being null, so the next check sees at most one null.
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }
            return a.Equals(b);
        }

        public static bool operator !=(MeshTopology a, MeshTopology b)
        {
            return !(a == b);
        }

        public bool Equals(MeshTopology other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            // The type check keeps two different subclasses, both at index 3 of one mesh, unequal.
            return (this.InternalMesh.MeshInternal == other.InternalMesh.MeshInternal) 
                && (this.Index == other.Index)
                && (this.GetType() == other.GetType());
        }
            

        public override bool Equals(object other)
        {
            return Equals(other as MeshTopology); 
        }

        public override int GetHashCode()
        {
            // Hashes only the mesh wrapper, so elements differing only by index share a hash.
            return ((object)InternalMesh).GetHashCode(); 
        }
        
    }
}
