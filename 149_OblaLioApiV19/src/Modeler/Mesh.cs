/*
 * Presents a connected mesh as faces, edges and vertices, each addressed by an integer index into
 * the mesh's records and carrying the transform given when the Mesh was built. Mesh hands out
 * lists with a count fixed at creation, whose items GetItem builds from an index. MeshFace,
 * MeshEdge and MeshVertex read adjacency straight from the mesh's face, edge and vertex records
 * and wrap each neighbour as a new object. MeshTopology holds the shared state and gives value
 * equality by inner mesh, index and type, so separate wrappers for one element compare equal.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Geometry = OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Modeler
{
    public class Mesh : Base, Geometry.ITrimmedSpace
    {
        /// <summary>
        /// Passed unchanged to every list and element this mesh hands out; MeshFace.Normal is where
        /// it gets applied.
        /// </summary>
        private global::OblaLio.Geometry.Matrix _transform;
        internal Mesh(ConnectedMesh subject, global::OblaLio.Geometry.Matrix transform) : base(subject)
        {
            _transform = transform;
        }

        /// <summary>
        /// Hides the base Subject behind a cast to ConnectedMesh; the cast throws
        /// InvalidCastException if RawSubject holds another type.
        /// </summary>
        private new ConnectedMesh Subject { get { return (ConnectedMesh)RawSubject; } }

        public IList<MeshFace> Faces
        {
            get
            {
                var mesh = Subject;
                // A new list is built on each read, with the face count taken at that moment;
                // FaceList.GetItem then makes the items one index at a time.
                return new FaceList(mesh, mesh.Faces.Count, _transform);
            }
        }

        public IList<MeshEdge> Edges
        {
            get
            {
                var mesh = Subject;
                return new EdgeList(mesh, mesh.Edges.Count, _transform);
            }
        }

        public IList<MeshVertex> Vertices
        {
            get
            {
                var mesh = Subject;
                return new VertexList(mesh, mesh.Vertices.Count, _transform);
            }
        }

        public bool IsClosed
        {
            get
            {
                return Subject.IsSolid;
            }
        }

        public bool IsManifold
        {
            get
            {
                return Subject.IsManifold;
            }
        }

        #region ITrimmedSpace

        public double Volume
        {
            get { throw new NotSupportedException(); }
        }

        public double SurfaceArea
        {
            get { throw new NotSupportedException(); }
        }

        public Geometry.Collision GetCollision(Geometry.ITrimmedSpace other)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region implicit

        /// <summary>
        /// Returns a new, empty Space rather than one derived from this mesh; both explicit
        /// Geometry implementations below return it.
        /// </summary>
        private static Geometry.Space Geometry
        {
            get { return Result(Access.Read, UseThread.Any, () => new Geometry.Space(new global::OblaLio.Geometry.Space())); }
        }

        Geometry.Space Geometry.ISpaceShape.Geometry
        {
            get { return Geometry; }
        }

        public Geometry.Separation GetClosestSeparation(Geometry.ITrimmedGeometry other)
        {
            throw new NotSupportedException();
        }

        Geometry.Geometry Geometry.IShape.Geometry
        {
            get { return Geometry; }
        }

        TFilter Geometry.IShape.GetGeometry<TFilter>()
        {
            // The as cast yields null when a Space cannot be assigned to TFilter.
            return Geometry as TFilter;
        }

        bool Geometry.IShape.IsReversed
        {
            get
            {
                return false;
            }
        }

        public Geometry.Box GetBoundingBox(Geometry.Matrix trans)
        {
            return GetBoundingBox(trans, false);
        }

        public Geometry.Box GetBoundingBox(Geometry.Matrix trans, bool tight)
        {
            // The mesh's stored bounding box is multiplied by the unwrapped matrix, and the
            // product is wrapped as the public Box.
            return Result(Access.Read, UseThread.Any,
                () => global::OblaLio.Api.V19.Geometry.Box.Wrap(global::OblaLio.Api.V19.Geometry.Matrix.Unwrap("trans", trans) * Subject.BoundingBox));
        }

        public Geometry.Point GetExtremePoint(Geometry.Direction dirA, Geometry.Direction dirB, Geometry.Direction dirC)
        {
            Argument.DirectionIsNotZero("dirA", dirA);
            Argument.DirectionIsNotZero("dirB", dirB);
            Argument.DirectionIsNotZero("dirC", dirC);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
            Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);

            throw new NotSupportedException();
        }

        public Geometry.Point ProjectPoint(Geometry.Point point)
        {
            throw new NotSupportedException();
        }

        public bool ContainsPoint(Geometry.Point point)
        {
            throw new NotSupportedException();
        }

        #endregion implicit

        #region RemoteLists

        /// <summary>
        /// FaceList, EdgeList and VertexList follow one pattern. IndexOf returns the item's own
        /// Index without checking that the item belongs to this list. Contains is true for any item
        /// that wraps this same ConnectedMesh instance, whatever its index.
        /// </summary>
        private class FaceList : RemoteList<MeshFace>
        {
            private readonly ConnectedMesh mesh;
            private global::OblaLio.Geometry.Matrix _transform;

            public FaceList(ConnectedMesh mesh, int count, global::OblaLio.Geometry.Matrix transform)
                : base(count)
            {
                this.mesh = mesh;
                _transform = transform;
            }

            public override int IndexOf(MeshFace item)
            {
                return item.Index;
            }

            protected override MeshFace GetItem(int index)
            {
                // Every call builds a new MeshFace, so two reads of one index give different
                // objects that still compare equal through MeshTopology.Equals.
                return new MeshFace(mesh, index, _transform);
            }

            public override bool Contains(MeshFace item)
            {
                // Compares the ConnectedMesh reference itself, not the MeshInternal that Equals
                // compares.
                return ReferenceEquals(item.InternalMesh, mesh);
            }
        }

        private class EdgeList : RemoteList<MeshEdge>
        {
            private readonly ConnectedMesh mesh;
            private global::OblaLio.Geometry.Matrix _transform;

            public EdgeList(ConnectedMesh mesh, int count, global::OblaLio.Geometry.Matrix transform)
                : base(count)
            {
                this.mesh = mesh;
                _transform = transform;
            }

            public override int IndexOf(MeshEdge item)
            {
                return item.Index;
            }

            protected override MeshEdge GetItem(int index)
            {
                return new MeshEdge(mesh, index, _transform);
            }

            public override bool Contains(MeshEdge item)
            {
                return ReferenceEquals(item.InternalMesh, mesh);
            }
        }

        private class VertexList : RemoteList<MeshVertex>
        {
            private readonly ConnectedMesh mesh;
            private global::OblaLio.Geometry.Matrix _transform;
            public VertexList(ConnectedMesh mesh, int count, global::OblaLio.Geometry.Matrix transform)
                : base(count)
            {
                this.mesh = mesh;
                _transform = transform;
            }

            public override int IndexOf(MeshVertex item)
            {
                return item.Index;
            }

            protected override MeshVertex GetItem(int index)
            {
                return new MeshVertex(mesh, index, _transform);
            }

            public override bool Contains(MeshVertex item)
            {
                return ReferenceEquals(item.InternalMesh, mesh);
            }
        }

        #endregion

    }
    /// <summary>
    /// An edge joins the two vertex indices Start and End and lists the indices of the faces that
    /// use it.
    /// </summary>
    public class MeshEdge : MeshTopology
    {
        internal MeshEdge(ConnectedMesh mesh, int index, global::OblaLio.Geometry.Matrix transform) : base(mesh, index, transform) { }

        public Geometry.Direction Direction
        {
            get
            {
                // Direction runs from the start vertex to the end vertex: the start position is
                // subtracted from the end position and the Direction of the difference is wrapped.
                // For example, start (0,0,0) and end (2,0,0) give +X.
                var mesh = InternalMesh;
                var edge = mesh.Edges[Index];
                int start = edge.Start;
                int end = edge.End;
                var vp = mesh.GetVerticesPositions();
                return Geometry.Direction.Wrap((vp[end] - vp[start]).Direction);
            }
        }

        public IList<MeshVertex> Vertices
        {
            get
            {
                var mesh = InternalMesh;
                var edge = mesh.Edges[Index];
                return new[] { new MeshVertex(mesh, edge.Start, _transfrom), new MeshVertex(mesh, edge.End, _transfrom) };
            }
        }

        public ICollection<MeshFace> Faces
        {
            get
            {
                var mesh = InternalMesh;
                // One MeshFace for each face index in the edge record, in that record's order.
                return mesh.Edges[Index].Faces
                    .Select(face => new MeshFace(mesh, face, _transfrom)).ToArray();
            }
        }
    }

    /// <summary>
    /// A triangle face whose record holds three vertex indices, V0 to V2, three edge indices, E0 to
    /// E2, and a normal.
    /// </summary>
    public class MeshFace : MeshTopology
    {
        internal MeshFace(ConnectedMesh mesh, int index, global::OblaLio.Geometry.Matrix transform)
            : base(mesh, index, transform)
        {
        }

        public Geometry.Direction Normal
        {
            get
            {
                var face = InternalMesh.Faces[Index];
                // The face's stored normal is multiplied by this element's transform before it is
                // wrapped.
                return Geometry.Direction.Wrap(_transfrom * face.Normal);
            }
        }

        public IList<MeshVertex> Vertices
        {
            get
            {
                var mesh = InternalMesh;
                var face = mesh.Faces[Index];
                return new[]
                    {
                        new MeshVertex(mesh, face.V0, _transfrom), new MeshVertex(mesh, face.V1, _transfrom),
                        new MeshVertex(mesh, face.V2, _transfrom)
                    };
            }
        }

        public IList<MeshEdge> Edges
        {
            get
            {
                var mesh = InternalMesh;
                var face = mesh.Faces[Index];
                // Edges are listed as E1, E2, E0, not in index order, so a caller reading by
                // position gets E1 first.
                return new[]
                           {
                               new MeshEdge(mesh, face.E1, _transfrom), 
                               new MeshEdge(mesh, face.E2, _transfrom),
                               new MeshEdge(mesh, face.E0, _transfrom)
                           };
            }
        }

        public IList<MeshFace> AdjacentFaces
        {

            get
            {
                var mesh = InternalMesh;
                var index = Index;
                var face = mesh.Faces[index];
                var edges = mesh.Edges;
                // Collects the faces of all three edges and drops this face's own index. Without
                // Distinct, a neighbour that shares two edges appears twice. In a closed manifold
                // mesh each edge has two faces, so the result holds three entries.
                return new[] { face.E0, face.E1, face.E2 }.SelectMany(e => edges[e].Faces).Where(f => f != index)
                    .Select(f => new MeshFace(mesh, f, _transfrom)).ToArray();
            }
        }
    }

    /// <summary>
    /// Base for mesh elements: it holds the ConnectedMesh, an index into one of its arrays and the
    /// transform, and defines equality over them.
    /// </summary>
    public abstract class MeshTopology : RemoteObject, IEquatable<MeshTopology>
    {
        protected readonly global::OblaLio.Geometry.Matrix _transfrom;
        private readonly ConnectedMesh mesh;
        private readonly int index;

        protected MeshTopology(ConnectedMesh mesh, int index, global::OblaLio.Geometry.Matrix transform)
        {
            this.mesh = mesh;
            this.index = index;
            _transfrom = transform;
        }
        internal ConnectedMesh InternalMesh { get { return mesh; } }
        /// <summary>
        /// Each read builds a new Mesh around the same ConnectedMesh and transform.
        /// </summary>
        public Mesh Mesh { get { return new Mesh(InternalMesh, _transfrom); } }
        public int Index { get { return index; } }

        public static bool operator ==(MeshTopology a, MeshTopology b)
        {
            // The reference check also covers the case where both are null; casting to object
            // keeps the null tests from calling this operator again.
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
            // Two elements are equal when they wrap the same inner MeshInternal, share an index
            // and have the same runtime type. A MeshEdge and a MeshFace with index 3 on one mesh
            // are therefore not equal. The transform is not compared.
            return (object)other != null && InternalMesh.MeshInternal == other.InternalMesh.MeshInternal &&
                   Index == other.Index && GetType() == other.GetType();
        }

        public override bool Equals(object other)
        {
            return Equals(other as MeshTopology);
        }

        /// <summary>
        /// Every element of one mesh shares this hash whatever its type or index, so hash lookups
        /// rely on Equals to tell those elements apart.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses the inner mesh that Equals compares, not the wrapper.
            return InternalMesh.MeshInternal.GetHashCode();
        }
    }

    public class MeshVertex : MeshTopology, Geometry.IHasPosition
    {
        internal MeshVertex(ConnectedMesh mesh, int index, global::OblaLio.Geometry.Matrix transform)
            : base(mesh, index, transform)
        {
        }

        public Geometry.Point Position
        {
            get
            {
                var internalMesh = InternalMesh;
                return Geometry.Point.Wrap(internalMesh.GetVerticesPositions()[Index]);
            }
        }

        public ICollection<MeshEdge> Edges
        {
            get
            {
                var mesh = InternalMesh;
                return mesh.Vertices[Index].Edges.Select(edge => new MeshEdge(mesh, edge, _transfrom)).ToArray();
            }
        }

        public ICollection<MeshFace> Faces
        {
            // Each face around the vertex is reached through two of its edges, and Distinct, using
            // MeshTopology equality, keeps it once. A vertex shared by four faces collects eight
            // entries and returns four.
            get { return Edges.SelectMany(edge => edge.Faces).Distinct().ToArray(); }
        }
    }
}
