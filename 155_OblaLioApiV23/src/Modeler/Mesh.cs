using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using Matrix = OblaLio.Api.V23.Geometry.Matrix;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Represents a mesh of connected faceted vertices and faces.
    /// </summary>
    public class Mesh : Base, ITrimmedSpace
    {
        private readonly OblaLio.Geometry.Matrix _transform;

        /// <summary>
        /// The transform is stored once and passed to every face, edge and vertex wrapper, so all
        /// of them report positions in the same space.
        /// </summary>
        internal Mesh(ConnectedMesh subject, OblaLio.Geometry.Matrix transform) : base(subject)
        {
            _transform = transform;
        }

        private ConnectedMesh Subject
        {
            get { return (ConnectedMesh) RawSubject; }
        }

        /// <summary>
        /// Gets the faces of this <see cref="Mesh"/>.
        /// </summary>
        public IList<MeshFace> Faces
        {
            get
            {
                var mesh = Subject;
                // A new lazy list is built on every read; its count is taken now, so later changes
                // to the mesh are not reflected in a list already returned.
                return new FaceList(mesh, mesh.Faces.Count, _transform);
            }
        }

        /// <summary>
        /// Gets the edges of this <see cref="Mesh"/>.
        /// </summary>
        public IList<MeshEdge> Edges
        {
            get
            {
                var mesh = Subject;
                return new EdgeList(mesh, mesh.Edges.Count, _transform);
            }
        }

        /// <summary>
        /// Gets the vertices of this <see cref="Mesh"/>.
        /// </summary>
        public IList<MeshVertex> Vertices
        {
            get
            {
                var mesh = Subject;
                return new VertexList(mesh, mesh.Vertices.Count, _transform);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the mesh is closed (or open).
        /// </summary>
        public bool IsClosed
        {
            // IsClosed reports the mesh's IsSolid flag.
            get { return Subject.IsSolid; }
        }


        /// <summary>
        /// Gets a value indicating whether the mesh is manifold.
        /// </summary>
        public bool IsManifold
        {
            get { return Subject.IsManifold; }
        }

        /// <summary>
        /// Gets the volume of this <see cref="Mesh"/>.
        /// </summary>
        public double Volume
        {
            get { throw new NotImplementedException(); }
        }


        /// <summary>
        /// Gets the surface area of this <see cref="Mesh"/>.
        /// </summary>
        public double SurfaceArea
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Returns the collision status between this entity and another specified mesh. The result is from the perspective of the other mesh. In that
        /// case, if the other mesh is inside this one, the result will be <see cref="Collision.Inside"/>.
        /// </summary>
        /// <param name="other">The other body to compare with.</param>
        /// <returns>The spatial relationship between the two bodies.</returns>
        public Collision GetCollision(ITrimmedSpace other)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Always returns an empty Space rather than geometry built from the mesh; both explicit
        /// interface members below return this same value.
        /// </summary>
        private static Space Geometry
        {
            get { return Result(Access.Read, UseThread.Any, () => new Space(new OblaLio.Geometry.Space())); }
        }

        Space ISpaceShape.Geometry
        {
            get { return Geometry; }
        }

        /// <summary>
        /// Returns the closest separation between this and another specified shape descriptor.
        /// </summary>
        /// <param name="other">The other shape descriptor to compute the separation from.</param>
        /// <returns>an object containing information about the closest separation between these two shape descriptors.</returns>
        public Separation GetClosestSeparation(ITrimmedGeometry other)
        {
            throw new NotImplementedException();
        }

        OblaLio.Api.V23.Geometry.Geometry IShape.Geometry
        {
            get { return Geometry; }
        }

        TFilter IShape.GetGeometry<TFilter>()
        {
            // The as cast returns null when TFilter does not match Space, instead of throwing.
            return Geometry as TFilter;
        }

        bool IShape.IsReversed
        {
            get { return false; }
        }

        /// <summary>
        /// Gets an axis-aligned bounding box of the target in the specified matrix space using the loosest enclosing box which optimizes performance and entity lifetime.
        /// </summary>
        /// <see cref="GetBoundingBox(Matrix, bool)"/>
        /// <param name="trans">A <see cref="Matrix" /> defining the space.</param>
        /// <returns> A <see cref="Box"/> that indicates the space that is taken up by the provided target.</returns>
        public Box GetBoundingBox(Matrix trans)
        {
            return GetBoundingBox(trans, false);
        }

        /// <summary>
        /// Gets an axis-aligned bounding box of the target in the specified matrix space.
        /// </summary>
        /// <param name="trans">A <see cref="Matrix" /> defining the space.</param>
        /// <param name="tight">If true, a potentially expensive calculation is performed to determine
        /// the tightest possible bounding box. Otherwise a looser box that optimizes performance and
        /// entity lifetime is calculated.</param>
        /// <returns> A <see cref="Box"/> that indicates the space that is taken up by the provided shape.</returns>
        public Box GetBoundingBox(Matrix trans, bool tight)
        {
            // The tight flag is ignored, so both overloads return the same box: the mesh's stored
            // bounding box transformed by trans.
            return Result(Access.Read, UseThread.Any,
                () => Box.Wrap(Matrix.Unwrap("trans", trans)*Subject.BoundingBox));
        }

        /// <summary>
        /// Gets the extreme point of the target in the specified set of directions.
        /// </summary>
        /// <param name="dirA">The primary direction used to calculate the extreme point.</param>
        /// <param name="dirB">The first secondary direction used to calculate the extreme point.</param>
        /// <param name="dirC">The second secondary direction used to calculate the extreme point.</param>
        /// <returns>A point that defines the extreme point of the shape in the specified set of directions.</returns>
        public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
        {
            // The arguments are checked before the NotImplementedException, so invalid directions
            // report an argument error first.
            Argument.DirectionIsNotZero("dirA", dirA);
            Argument.DirectionIsNotZero("dirB", dirB);
            Argument.DirectionIsNotZero("dirC", dirC);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
            Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
            throw new NotImplementedException();
        }

        /// <summary>
        /// Projects the specified point onto the shape.
        /// </summary>
        /// <param name="point">The point to project.</param>
        /// <returns>The projected point on this shape that is closest to the argument point.</returns>
        public Point ProjectPoint(Point point)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns true if the specified point is in or on the boundary of the shape.
        /// </summary>
        /// <param name="point">The point to check.</param>
        /// <returns>True if the point is in or on the boundary.</returns>
        public bool ContainsPoint(Point point)
        {
            throw new NotImplementedException();
        }

        #region Helper classes

        private class FaceList : RemoteList<MeshFace>
        {
            private readonly ConnectedMesh mesh;
            private readonly OblaLio.Geometry.Matrix _transform;

            public FaceList(ConnectedMesh mesh, int count, OblaLio.Geometry.Matrix transform) : base(count)
            {
                this.mesh = mesh;
                _transform = transform;
            }

            /// <summary>
            /// IndexOf trusts the item's own Index without checking that it belongs to this mesh.
            /// </summary>
            public override int IndexOf(MeshFace item)
            {
                return item.Index;
            }

            protected override MeshFace GetItem(int index)
            {
                // Each access creates a new MeshFace, so comparing items by reference across calls
                // always finds them different.
                return new MeshFace(mesh, index, _transform);
            }


            public override bool Contains(MeshFace item)
            {
                // Contains checks only that the item belongs to the same mesh, not that its index
                // is within this list's count.
                return item.InternalMesh == mesh;
            }
        }

        private class EdgeList : RemoteList<MeshEdge>
        {
            private readonly ConnectedMesh mesh;
            private readonly OblaLio.Geometry.Matrix _transform;


            public EdgeList(ConnectedMesh mesh, int count, OblaLio.Geometry.Matrix transform) : base(count)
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
                return item.InternalMesh == mesh;
            }
        }

        private class VertexList : RemoteList<MeshVertex>
        {
            private readonly ConnectedMesh mesh;
            private readonly OblaLio.Geometry.Matrix _transform;


            public VertexList(ConnectedMesh mesh, int count, OblaLio.Geometry.Matrix transform) : base(count)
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
                return item.InternalMesh == mesh;
            }
        }

        #endregion
    }
}
