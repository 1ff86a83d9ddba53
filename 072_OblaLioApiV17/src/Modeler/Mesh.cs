/*
 * Presents a connected triangle mesh through the API as a Mesh shape with index-based topology
 * views. The Faces, Edges and Vertices properties of Mesh return lists that build each item on
 * demand from the mesh and an index. MeshVertex, MeshEdge and MeshFace hold only the mesh and an
 * index, and they read positions and adjacency from the mesh on each query, creating new wrappers
 * for neighbours. Two items are equal only when their inner mesh, their index and their exact
 * runtime type all match.
 */
using System;
using System.Linq;
using OblaLio.Api.V17.Geometry;
using System.Collections.Generic;

namespace OblaLio.Api.V17.Modeler
{
    public class Mesh : Base, ITrimmedSpace
    {
        internal Mesh(ConnectedMesh subject)
            :base(subject)
        { }

        /// <summary>
        /// Casts the subject stored by Base back to the ConnectedMesh given to the constructor.
        /// </summary>
        private ConnectedMesh Subject { get { return (ConnectedMesh)RawSubject; } }

        public IList<MeshFace> Faces
        {
            get
            {
                var mesh = Subject;
                // The face count is passed to the list when this property is read; GetItem creates
                // a new MeshFace from an index each time an item is fetched.
                return new FaceList(mesh, mesh.Faces.Count);
            }
        }

        private class FaceList : RemoteList<MeshFace>
        {
            private readonly ConnectedMesh mesh;

            public FaceList(ConnectedMesh mesh, int count)
                : base(count)
            {
                this.mesh = mesh;
            }

            /// <summary>
            /// Returns the item's own index without checking that the item belongs to this mesh.
            /// </summary>
            public override int IndexOf(MeshFace item)
            {
                return item.Index;
            }

            protected override MeshFace GetItem(int index)
            {
                return new MeshFace(mesh, index);
            }

            /// <summary>
            /// Membership compares only the meshes with ==. It ignores the index, and it does not
            /// use the inner-mesh comparison that MeshTopology.Equals uses.
            /// </summary>
            public override bool Contains(MeshFace item)
            {
                return item.InternalMesh == mesh;
            }
        }

        public IList<MeshEdge> Edges
        {
            get
            {
                var mesh = Subject;
                return new EdgeList(mesh, mesh.Edges.Count);
            }
        }

        /// <summary>
        /// Follows the same pattern as FaceList, for edges.
        /// </summary>
        private class EdgeList : RemoteList<MeshEdge>
        {
            private readonly ConnectedMesh mesh;

            public EdgeList(ConnectedMesh mesh, int count)
                : base(count)
            {
                this.mesh = mesh;
            }

            public override int IndexOf(MeshEdge item)
            {
                return item.Index;
            }

            protected override MeshEdge GetItem(int index)
            {
                return new MeshEdge(mesh, index);
            }

            public override bool Contains(MeshEdge item)
            {
                return item.InternalMesh == mesh;
            }
        }

        public IList<MeshVertex> Vertices
        {
            get
            {
                var mesh = Subject;
                return new VertexList(mesh, mesh.Vertices.Count);
            }
        }

        /// <summary>
        /// Follows the same pattern as FaceList, for vertices.
        /// </summary>
        private class VertexList : RemoteList<MeshVertex>
        {
            private readonly ConnectedMesh mesh;

            public VertexList(ConnectedMesh mesh, int count)
                : base(count)
            {
                this.mesh = mesh;
            }

            public override int IndexOf(MeshVertex item)
            {
                return item.Index;
            }

            protected override MeshVertex GetItem(int index)
            {
                return new MeshVertex(mesh, index);
            }

            public override bool Contains(MeshVertex item)
            {
                return item.InternalMesh == mesh;
            }
        }

        /// <summary>
        /// IsClosed reports the mesh's IsSolid flag.
        /// </summary>
        public bool IsClosed { get { return Subject.IsSolid; } }

        public bool IsManifold { get { return Subject.IsManifold; } }

        public double Volume { get { throw new NotImplementedException(); } }

        public double SurfaceArea { get { throw new NotImplementedException(); } }

        public Collision GetCollision(ITrimmedSpace other)
        {
            throw new NotImplementedException();
        }

        private static Space Geometry
        {
            get { return Result(Access.Read, UseThread.Any, () => new Space(new OblaLio.Geometry.Space())); }
        }

        Space ISpaceShape.Geometry { get { return Geometry; } }

        public Separation GetClosestSeparation(ITrimmedGeometry other)
        {
            throw new NotImplementedException();
        }

        Geometry.Geometry IShape.Geometry
        {
            get { return Geometry; }
        }

        /// <summary>
        /// Returns null when the geometry is not of the requested type.
        /// </summary>
        TFilter IShape.GetGeometry<TFilter>()
        {
            return Geometry as TFilter;
        }

        bool IShape.IsReversed { get { return false; } }

        public Box GetBoundingBox(Matrix trans)
        {
            // Delegates with tight set to false.
            return GetBoundingBox(trans, false);
        }

        public Box GetBoundingBox(Matrix trans, bool tight)
        {
            // The box is the unwrapped matrix multiplied by the mesh's stored bounding box,
            // evaluated inside a read-access Result call.
            return Result(Access.Read, UseThread.Any, () => Box.Wrap(Matrix.Unwrap("trans", trans) * Subject.BoundingBox));
        }

        public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
        {
            Argument.DirectionIsNotZero("dirA", dirA);
            Argument.DirectionIsNotZero("dirB", dirB);
            Argument.DirectionIsNotZero("dirC", dirC);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
            Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
            throw new NotImplementedException();
        }

        public Point ProjectPoint(Point point)
        {
            throw new NotImplementedException();
        }

        public bool ContainsPoint(Point point)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Base for the vertex, edge and face views. An item stores no element data of its own, so
    /// every query goes back to the mesh by index.
    /// </summary>
    public abstract class MeshTopology : RemoteObject, IEquatable<MeshTopology>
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

        public Mesh Mesh
        {
            // Each read creates a new Mesh wrapper around the same ConnectedMesh.
            get { return new Mesh(InternalMesh); }
        }

        public int Index
        {
            get { return index; }
        }

        public static bool operator ==(MeshTopology a, MeshTopology b)
        {
            // The reference check comes first and the null checks second, so Equals is only called
            // with two non-null items.
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
            return a.Equals(b);
        }

        public static bool operator !=(MeshTopology a, MeshTopology b)
        {
            return !(a == b);
        }

        public bool Equals(MeshTopology other)
        {
            // Here other != null uses the overloaded operator, which settles the comparison
            // through its reference and null checks without calling Equals again. Items are equal
            // when their meshes share one inner mesh, their indices match and their runtime types
            // are the same, so vertex 3 and edge 3 of one mesh are not equal.
            return other != null && InternalMesh.MeshInternal == other.InternalMesh.MeshInternal && Index == other.Index &&
                   (GetType() == other.GetType());
        }

        public override bool Equals(object other)
        {
            return Equals(other as MeshTopology);
        }

        public override int GetHashCode()
        {
            // The hash uses only the inner mesh that Equals compares, so all items of one mesh
            // share a hash; it stays consistent with Equals but gives poor spread in hash sets.
            return InternalMesh.MeshInternal.GetHashCode();
        }
    }

    public class MeshVertex : MeshTopology, IHasPosition
    {
        internal MeshVertex(ConnectedMesh mesh, int index)
            : base(mesh, index)
        { }

        public Point Position
        {
            // Reads the entry at this vertex's index in the mesh's array of vertex positions.
            get { return Point.Wrap(InternalMesh.GetVerticesPositions()[Index]); }
        }

        public ICollection<MeshEdge> Edges
        {
            get
            {
                var mesh = InternalMesh;
                // Turns each edge index stored on the vertex into a new MeshEdge on the same mesh.
                return mesh.Vertices[Index].Edges.Select(edge => new MeshEdge(mesh, edge)).ToArray();
            }
        }

        public ICollection<MeshFace> Faces
        {
            // Collects the faces of every edge at this vertex, then drops repeats using the
            // overridden Equals and GetHashCode. For example, if three edges each list two faces,
            // a face reached through two of those edges is kept once.
            get { return Edges.SelectMany(edge => edge.Faces).Distinct().ToArray(); }
        }
    }

    public class MeshEdge : MeshTopology
    {
        internal MeshEdge(ConnectedMesh mesh, int index)
            : base(mesh, index)
        { }

        public Direction Direction
        {
            get
            {
                var mesh = InternalMesh;
                var edge = mesh.Edges[Index];
                var start = edge.Start;
                var end = edge.End;
                var positions = mesh.GetVerticesPositions();
                // The direction runs from the start vertex to the end vertex; for example, a start
                // at (0,0,0) and an end at (2,0,0) give the +X direction.
                var direction = positions[end] - positions[start];
                return Direction.Wrap(direction.Direction);
            }
        }

        public IList<MeshVertex> Vertices
        {
            get
            {
                var mesh = InternalMesh;
                var edge = mesh.Edges[Index];
                // Returns the start vertex first, then the end vertex.
                return new[] { new MeshVertex(mesh, edge.Start), new MeshVertex(mesh, edge.End) };
            }
        }

        public ICollection<MeshFace> Faces
        {
            get
            {
                var mesh = InternalMesh;
                return mesh.Edges[Index].Faces.Select(face => new MeshFace(mesh, face)).ToArray();
            }
        }
    }

    public class MeshFace : MeshTopology
    {
        internal MeshFace(ConnectedMesh mesh, int index)
            : base(mesh, index)
        { }

        public Direction Normal
        {
            get { return Direction.Wrap(InternalMesh.Faces[Index].Normal); }
        }

        public IList<MeshVertex> Vertices
        {
            get
            {
                var mesh = InternalMesh;
                var face = mesh.Faces[Index];
                // Vertices come in the face's V0, V1, V2 order.
                return new[] { new MeshVertex(mesh, face.V0), new MeshVertex(mesh, face.V1), new MeshVertex(mesh, face.V2) };
            }
        }

        public IList<MeshEdge> Edges
        {
            get
            {
                var mesh = InternalMesh;
                var face = mesh.Faces[Index];
                // Edges come in E1, E2, E0 order.
                return new[] { new MeshEdge(mesh, face.E1), new MeshEdge(mesh, face.E2), new MeshEdge(mesh, face.E0) };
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
                // Collects the faces of all three edges and removes this face by index. For
                // example, face 5 with edge face lists {5,2}, {5,7} and {5,9} gives faces 2, 7 and
                // 9 in E0, E1, E2 order. No deduplication happens, so a face reached through two
                // edges appears twice.
                return new[] {face.E0, face.E1, face.E2}
                    .SelectMany(e => edges[e].Faces).Where(f => f != index).Select(f => new MeshFace(mesh, f))
                    .ToArray();
            }
        }
    }
}
