/*
 * Presents an existing vertex, the master, as moved by a matrix. Its position is the master's
 * position times Transform, and precision is scaled by Transform.ScaleElement. Key and
 * HasPrecision come straight from the master. Queries for body, edges, faces or normals throw. The
 * spatial queries treat the vertex as a single point.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    using Collections;
    using Modeler;

    /// <summary>
    /// Represents a vertex that has been transformd from some original
    /// vertex by a matrix.
    /// </summary>
    public class TransformedVertex : TransformedTopology<IVertex>, IVertex
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public TransformedVertex(IVertex master, Matrix trans)
            : base(master, trans)
        { }

        #region IVertex Members

        Key<IVertex> IVertex.Key
        {
            get { return Master.Key; }
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        IBodyWithVertices IVertex.Body
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Point3D Position
        {
            // Worked out again from the master on each read, so later changes to the master show
            // through.
            get { return Transform * Master.Position; }
        }

        public double Precision
        {
            // The master's tolerance is multiplied by the matrix's scale element, so a matrix
            // scaling by 2 doubles it.
            get { return Transform.ScaleElement * Master.Precision; }
            set { throw Error.NotImplementedException(this); }
        }

        public double ComputePrecision()
        {
            // The scale element applies to the computed precision in the same way as to Precision.
            return Transform.ScaleElement*Master.ComputePrecision();
        }

        public bool HasPrecision
        {
            get { return Master.HasPrecision; }
        }

        public IVertexGeometry Geometry
        {
            // A new VertexGeometry is built on each read at the transformed position.
            get { return new VertexGeometry(this, Position); }
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public ICollection<IEdge> Edges
        {
            get { throw Error.NotImplementedException(this); }
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public ICollection<IFace> Faces
        {
            get { throw Error.NotImplementedException(this); }
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public Vector GetAverageNormal()
        {
            throw Error.NotImplementedException(this);
        }
        #endregion

        #region ISpatial Members

        public override bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3,
            out Point3D extremePoint)
        {
            // A lone point is its own extreme in every direction, so the directions are ignored
            // and the call always succeeds.
            extremePoint = Position;
            return true;
        }
        public override bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior,
            out Point3D extremePoint)
        {
            // The modeler behaviour has no effect on a single point and is dropped.
            return TryGetExtremePoint(dir1, dir2, dir3, out extremePoint);
        }

        public Point3D ProjectPoint(Point3D point)
        {
            // The nearest point of a single point is itself, whatever point is given.
            return Position;
        }

        public bool ContainsPoint(Point3D point)
        {
            // An exact comparison with Point3D's == operator; Precision is not used here.
            return Position == point;
        }

        #endregion
    }
}
