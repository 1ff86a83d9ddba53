using System;
using OblaLio.Geometry;

namespace OblaLio.Api.V20.Modeler
{
    /// <summary>
    /// Represents a topology element of a mesh.
    /// </summary>
    public abstract class MeshTopology : RemoteObject, IEquatable<MeshTopology>
    {
        /// <summary>
        /// A transform to bring the data to the design.
        /// </summary>
        protected readonly Matrix _transfrom;
        private readonly ConnectedMesh mesh;
        private readonly int index;

        /// <summary>
        /// Returns the object from which this topology is derived.
        /// </summary>
        internal ConnectedMesh InternalMesh
        {
            get { return mesh; }
        }

        /// <summary>
        /// Gets the mesh.
        /// </summary>
        /// <value>
        /// E.g. a mesh from which the edge is selected
        /// directly from the design or the mesh from which the face was selected.
        /// </value>
        public Mesh Mesh
        {
            // A new Mesh is built on each call, so two reads are never the same reference.
            get { return new Mesh(InternalMesh, _transfrom); }
        }

        /// <summary>
        /// Gets the topology index on the parent.
        /// </summary>
        /// <value>
        /// The topology index on the parent.
        /// </value>
        public int Index
        {
            get { return index; }
        }

        protected MeshTopology(ConnectedMesh mesh, int index, Matrix transform)
        {
            this.mesh = mesh;
            this.index = index;
            _transfrom = transform;
        }

        /// <summary>
        /// Determines whether two <see cref="MeshTopology"/> instances are equal.
        /// </summary>
        /// <param name="a">The first <see cref="MeshTopology"/> to compare.</param>
        /// <param name="b">The second <see cref="MeshTopology"/> to compare.</param>
        /// <returns><c>true</c> if the instances are equal;
        /// otherwise, <c>false</c>.</returns>
        public static bool operator ==(MeshTopology a, MeshTopology b)
        {
            // This also covers both sides being null.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }

            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Determines whether two <see cref="MeshTopology"/> instances are not equal.
        /// </summary>
        /// <param name="a">The first <see cref="MeshTopology"/> to compare.</param>
        /// <param name="b">The second <see cref="MeshTopology"/> to compare.</param>
        /// <returns><c>true</c> if the instances are not equal;
        /// otherwise, <c>false</c>.</returns>
        public static bool operator !=(MeshTopology a, MeshTopology b)
        {
            return !(a == b);
        }

        public bool Equals(MeshTopology other)
        {
            // The casts to object keep these null checks off the overloaded operators, which would
            // recurse. The underlying meshes are compared rather than the wrappers, and the type
            // check keeps an edge and a face with the same index apart. The transform is not
            // compared.
            return ((object)other != null &&
                    InternalMesh.MeshInternal == other.InternalMesh.MeshInternal &&
                    Index == other.Index &&
                    GetType() == other.GetType());
        }

        public override bool Equals(object other)
        {
            // Anything that is not a MeshTopology becomes null here and compares unequal.
            return Equals(other as MeshTopology);
        }

        public override int GetHashCode()
        {
            // Only the mesh feeds the hash, so every piece of one mesh lands in the same bucket
            // and Equals settles index and kind.
            return InternalMesh.GetHashCode();
        }
    }
}
