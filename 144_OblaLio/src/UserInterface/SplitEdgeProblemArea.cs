/*
 * Marks points on edges as a sphere-shaped problem area and keeps the nominal edges involved,
 * which define the area's zoom box. Box selection and merging both work on the area's single edge
 * point. To merge, two areas must lie on the same body, and the vertices resolved from their
 * points must share an edge. Clone rebuilds the area with a null parent from the current points,
 * edges and selection controller.
 */
using System;
using System.Collections.Generic;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Nominal;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A problem area for edge point
    /// </summary>
    internal class SplitEdgeProblemArea : SphereProblemArea<IEdgePoint>
    {
        #region Constructors

        /// <summary>
        /// Each edge's bounding box is added into ZoomBoundingBox.
        /// </summary>
        public ICollection<INominalEdge> NomEdges { get; set; }

        public SplitEdgeProblemArea(UIObject parent, ICollection<IEdgePoint> edgePoints, ICollection<INominalEdge> nomEdges, IControlProblemAreaSelection selectionController)
            : base(parent, edgePoints, selectionController)
        {
            this.NomEdges = nomEdges;
        }

        /// <summary>
        /// The single point is passed to the base as a collection, so EdgePoint returns it.
        /// </summary>
        public SplitEdgeProblemArea(UIObject parent, IEdgePoint edgePoint, ICollection<INominalEdge> nomEdges, IControlProblemAreaSelection selectionController)
            : base(parent, edgePoint.Collection<IEdgePoint>(), selectionController)
        {
            this.NomEdges = nomEdges;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returning true offers box selection for this area, and IsBoxSelected then tests it.
        /// </summary>
        public override bool ProvidesBoxSelection
        {
            get { return true; }
        }

        /// <summary>
        /// The single edge point of this problem area, or null if it holds more or fewer points.
        /// </summary>
        public IEdgePoint EdgePoint
        {
            get
            {
                ICollection<IEdgePoint> edgePoints = this.TypedEvals;
                if (edgePoints.Count != 1)
                    return null;
                // The count check guarantees the collection holds exactly one point at this step.
                return CollectionHelper.GetFirstMember<IEdgePoint>(edgePoints);
            }
        }

        public override Box ZoomBoundingBox
        {
            get
            {
                // The box starts empty and grows by each edge's box taken with the identity
                // matrix. With no edges, the result stays Box.Empty.
                Box box = Box.Empty;
                foreach (INominalEdge nomEdge in this.NomEdges)
                {
                    box += nomEdge.GetBoundingBox(Matrix.Identity);
                }
                return box;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The vertex at the edge point, or the edge end nearest to it.
        /// </summary>
        private Modeler.IVertex GetVertex()
        {
            // The point is resolved to its master first, so the vertex lookup works on the master
            // geometry.
            IEdgePoint master = Occurrence.GetMaster<IEdgePoint>(this.EdgePoint);
            // The namespace-qualified type is written out because the EdgePoint property of this
            // class would otherwise hide it.
            OblaLio.EdgePoint vertexPoint = master as OblaLio.EdgePoint;
            if (vertexPoint != null)
                return vertexPoint.Vertex;

            // The master's parent is expected to be a nominal edge that can be cast to
            // IDesignEdge. Its modeler edge supplies the two end vertices.
            Modeler.IEdge edge = ((IDesignEdge)(master.Parent as INominalEdge)).ModelerEdge;
            Modeler.IVertex start = edge.Start;
            // The start's own precision is the tolerance. A point near the start returns the
            // start; any other point, including one partway along the edge, returns the end.
            if (!master.Point.IsInVicinity(start.Position, start.ComputePrecision()))
                return edge.End;
            return start;
        }

        /// <summary>
        /// Only the position of the single edge point is tested against the pick box.
        /// </summary>
        public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            IEdgePoint edgePoint = this.EdgePoint;
            return PickBoxHelper.SelectPoint(pickBoxInfo, edgePoint.Point);
        }

        /// <summary>
        /// The checks run from cheapest to costliest: identity and type, then the owning body, then
        /// vertex resolution. Example: two points at the two ends of one edge both resolve to
        /// vertices whose edge lists contain that edge, so the areas can merge.
        /// </summary>
        public override bool CanMerge(IProblemArea other)
        {
            if (other == null || this == other)
                return false;

            SplitEdgeProblemArea otherArea = other as SplitEdgeProblemArea;
            if (otherArea == null)
                return false;

            INominalBody body = this.EdgePoint.GetParent<INominalBody>();
            INominalBody otherBody = otherArea.EdgePoint.GetParent<INominalBody>();
            if (body != otherBody)
                return false;

            Modeler.IVertex vertex = this.GetVertex();
            if (vertex == null)
                return false;

            Modeler.IVertex otherVertex = otherArea.GetVertex();
            if (otherVertex == null)
                return false;

            return CollectionHelper.ContainsAny<Modeler.IEdge>(vertex.Edges, otherVertex.Edges);
        }

        #endregion

        #region IProblemArea Members
        /// <summary>
        /// The copy gets a null parent and the same point collection, edge collection and selection
        /// controller.
        /// </summary>
        public override IProblemArea Clone()
        {
            return new SplitEdgeProblemArea(null, this.TypedEvals, this.NomEdges, this.SelectionController);
        }
        #endregion
    }
}
