/*
 * Keeps one length dimension and one percent dimension for the edge picked by the
 * shape-or-link-edge tool, creating them once and then retargeting the same objects as the point
 * moves. Slot 0 of dimensionForEdge only ever holds the length dimension and slot 1 only ever
 * holds the percent one. RemoveDimensions empties both slots along with the base scheme's list.
 * When a value typed into either dimension is accepted, SetValue converts it to a point on the
 * edge, hands that point to the handler and removes both dimensions.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    internal class BlockEdgeShapeOrLinkEdgeToolDimensionScheme : DimensioningScheme
    {
        /// <summary>
        /// This is a mutable struct held in an array. dimensionForEdge[i].Dimension = x changes the
        /// array element in place, but copying an element into a local and setting it there would
        /// leave the slot unchanged.
        /// </summary>
        protected struct BlockEdgeShapeOrLinkEdgeToolDimension
        {
            private BlockEdgeDimension _dimension;
            private IBlockEdge _blockEdge;

            public BlockEdgeShapeOrLinkEdgeToolDimension(BlockEdgeDimension dimension, IBlockEdge blockingEdge)
            {
                _dimension = dimension;
                _blockEdge = blockingEdge;
            }

            public bool IsEmpty
            {
                get { return _dimension == null; }
            }

            public IBlockEdge DependBlockEdge
            {
                get { return _blockEdge; }
                set { _blockEdge = value; }
            }

            public BlockEdgeDimension Dimension
            {
                get { return _dimension; }
                set { _dimension = value; }
            }

            public void Reset()
            {
                _dimension = null;
                _blockEdge = null;
            }

            public bool IsEnteringDimension()
            {
                // Returns false when there is no dimension or no text box, and otherwise mirrors
                // the text box's IsInKeyPress.
                return (_dimension != null && _dimension.DimensionText != null) && _dimension.DimensionText.IsInKeyPress;
            }

        };

        private BlockEdgeShapeOrLinkEdgeToolHandler _handler;
        private BlockEdgeShapeOrLinkEdgeToolDimension[] dimensionForEdge = new BlockEdgeShapeOrLinkEdgeToolDimension[2];

        public BlockEdgeShapeOrLinkEdgeToolDimensionScheme(BlockEdgeShapeOrLinkEdgeToolHandler handler, RootUIObject rootObject)
            : base(rootObject)
        {
            _handler = handler;
        }

        public virtual bool IsEnteringDimension()
        {
            if (this.dimensionForEdge[0].IsEnteringDimension() || this.dimensionForEdge[1].IsEnteringDimension())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The slots must be reset as well, or the next CreateDimension would update the removed
        /// objects instead of creating and adding new ones.
        /// </summary>
        public virtual void RemoveDimensions()
        {
            RemoveAllDimensions();
            for (int i = 0; i < 2; i++)
            {
                dimensionForEdge[i].Reset();
            }
        }

        public void CreateDimension(RootUIObject rootObject, IBlockEdge edge, Point3D targetPoint)
        {
            // With automatic splitting no dimensions are made or updated, and any existing ones
            // stay as they are.
            if (BlockEdgeShapeOrLinkEdgeTool.SplitEdgeAutomatic)
            {
                return;
            }
            ShortestDistanceUIDimensionGeometry geo = new ShortestDistanceUIDimensionGeometry(edge.StartVertex.Position);
            if (dimensionForEdge[0].IsEmpty)
            {
                BlockEdgeLengthDimension lengthDimension = BlockEdgeLengthDimension.Create(rootObject, edge, targetPoint);
                dimensionForEdge[0].Dimension = lengthDimension;
                AddDimension(lengthDimension);
            }
            else
            {
                // The cast always succeeds because slot 0 is only ever given a
                // BlockEdgeLengthDimension.
                BlockEdgeLengthDimension lengthDimension = dimensionForEdge[0].Dimension as BlockEdgeLengthDimension;
                // The value, base point, target and geometry are all refreshed, so a reused
                // dimension matches one newly created for this edge and point.
                lengthDimension.Length = BlockEdgeLengthDimension.GetLength(edge, targetPoint);
                lengthDimension.TrySetBasePoint(edge.StartVertex.Position);
                lengthDimension.TargetPoint = targetPoint;
                lengthDimension.Geometry = geo;

            }
            dimensionForEdge[0].DependBlockEdge = edge;

            if (dimensionForEdge[1].IsEmpty)
            {
                BlockEdgePercentDimension percentDimension = BlockEdgePercentDimension.Create(rootObject, edge, targetPoint);
                dimensionForEdge[1].Dimension = percentDimension;
                AddDimension(percentDimension);
            }
            else
            {
                BlockEdgePercentDimension percentDimension = dimensionForEdge[1].Dimension as BlockEdgePercentDimension;
                percentDimension.Percent = BlockEdgePercentDimension.GetPercent(edge, targetPoint);
                percentDimension.TrySetBasePoint(edge.StartVertex.Position);
                percentDimension.TargetPoint = targetPoint;
                percentDimension.Geometry = geo;
            }
            dimensionForEdge[1].DependBlockEdge = edge;

            // Focus goes to the percent dimension's text, so typing edits the fraction rather than
            // the length.
            rootObject.SetFocus(dimensionForEdge[1].Dimension.DimensionText);

        }

        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
        {
            // Escape and Unknown leave the dimensions in place, and every other result is applied.
            if (e.Result == SnapEditFormResult.Escape || e.Result == SnapEditFormResult.Unknown)
            {
                return;
            }
            BlockEdgeLengthDimension lenDimension = sender as BlockEdgeLengthDimension;
            BlockEdgePercentDimension percentDimension = sender as BlockEdgePercentDimension;
            if (percentDimension == null && lenDimension == null)
            {
                return;
            }

            BlockEdgeDimension dimension = sender as BlockEdgeDimension;
            IBlockEdge edge = dimension.Edge;
            // A typed length is turned into a fraction of the sender's edge: 3 on a 12-unit edge
            // gives 0.25.
            double percent = percentDimension != null ? e.NewValue : (e.NewValue / dimension.Edge.Length);
            Point3D point = edge.StartVertex.Position;
            Vector vector = new Vector();
            // point is seeded with the start vertex and passed by ref together with the fraction.
            // Whatever it holds afterwards is the point given to the handler.
            BlockingHelper.GetBlockEdgePoint(edge, percent, ref point, ref vector);
            // Only ConfirmValue passes true; other accepted results still send the point, but with
            // false.
            _handler.OnSetDimension(e.Result == SnapEditFormResult.ConfirmValue, point, edge);
            // Both dimensions are removed after any applied entry, so the next CreateDimension
            // creates new ones.
            RemoveDimensions();
        }
    };
}
