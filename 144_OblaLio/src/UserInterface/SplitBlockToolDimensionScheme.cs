/*
 * Keeps two on-screen dimensions for the split-block tool: a length dimension in slot 0 and a
 * percent dimension in slot 1, both tied to one block edge. CreateDimension runs as the target
 * point moves. On first use it builds and registers each dimension; after that it updates the
 * existing ones in place. When an edit finishes, the base class calls SetValue, which turns the
 * entry into a fraction along the edge, finds that point and hands it to the handler.
 * RemoveDimensions then clears the registered dimensions and both slots, so the next
 * CreateDimension call starts fresh.
 */
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class SplitBlockToolDimensionScheme : DimensioningScheme
    {
        /// <summary>
        /// Receives the split point from SetValue after any edit that is not cancelled.
        /// </summary>
        private ISupportSplitBlockDemensionScheme _handler;

        /// <summary>
        /// The slots are fixed by index: 0 holds the length dimension and 1 the percent dimension.
        /// Elements start as default structs, so IsEmpty is true for both until CreateDimension
        /// fills them.
        /// </summary>
        private SplitBlockEdgeDimension[] dimensionForEdge = new SplitBlockEdgeDimension[2];

        public SplitBlockToolDimensionScheme(ISupportSplitBlockDemensionScheme handler, RootUIObject rootObject)
            : base(rootObject)
        {
            _handler = handler;
        }

        /// <summary>
        /// True while either slot's dimension text is taking key presses; an empty slot counts as
        /// false.
        /// </summary>
        public virtual bool IsEnteringDimension()
        {
            if (dimensionForEdge[0].IsEnteringDimension() || dimensionForEdge[1].IsEnteringDimension())
            {
                return true;
            }
            return false;
        }

        public virtual void RemoveDimensions()
        {
            RemoveAllDimensions();
            for (int i = 0; i < 2; i++)
            {
                // Reset is called on the array element itself. Because the slots are structs,
                // calling it on a local copy would leave the array unchanged.
                dimensionForEdge[i].Reset();
            }
        }

        public void CreateDimension(RootUIObject rootObject, IBlockEdge edge, Point3D targetPoint)
        {
            // One base point and one geometry object are computed per call and shared by both
            // dimensions on the update path.
            Point3D percentDimPosition = BlockingEdgePercentDimension.GetBasePoint(edge, targetPoint);
            ShortestDistanceUIDimensionGeometry geom = new ShortestDistanceUIDimensionGeometry(percentDimPosition);
            if (dimensionForEdge[0].IsEmpty)
            {
                var dimensionForLength = BlockingEdgeLengthDimension.Create(rootObject, edge, targetPoint);
                dimensionForEdge[0].Dimension = dimensionForLength;
                AddDimension(dimensionForLength);
            }
            else
            {
                // Updating the existing dimension keeps AddDimension from registering a second one
                // on each call.
                BlockingEdgeLengthDimension dimensionForLength = dimensionForEdge[0].Dimension as BlockingEdgeLengthDimension;
                dimensionForLength.Length = BlockingEdgeLengthDimension.GetLength(edge, targetPoint);
                dimensionForLength.TrySetBasePoint(percentDimPosition);
                dimensionForLength.TargetPoint = targetPoint;
                dimensionForLength.Geometry = geom;
            }
            dimensionForEdge[0].DependBlockEdge = edge;
            if (dimensionForEdge[1].IsEmpty)
            {
                var dimensionForPercent = BlockingEdgePercentDimension.Create(rootObject, edge, targetPoint);
                dimensionForEdge[1].Dimension = dimensionForPercent;
                AddDimension(dimensionForPercent);
            }
            else
            {
                BlockingEdgePercentDimension dimensionForPercent = dimensionForEdge[1].Dimension as BlockingEdgePercentDimension;
                dimensionForPercent.Percent = BlockingEdgePercentDimension.GetPercent(edge, percentDimPosition, targetPoint);
                dimensionForPercent.TrySetBasePoint(percentDimPosition);
                dimensionForPercent.TargetPoint = targetPoint;
                dimensionForPercent.Geometry = geom;
            }
            dimensionForEdge[1].DependBlockEdge = edge;
            // Keyboard focus goes to the percent dimension's text, not the length one.
            rootObject.SetFocus(dimensionForEdge[1].Dimension.DimensionText);
        }

        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
        {
            // The cast assumes every dimension this scheme registers reports double values.
            var args = (UIDimension.DimensionChangedEventArgs<double>)e;
            if (args.Result == SnapEditFormResult.Escape || args.Result == SnapEditFormResult.Discard)
            {
                return;
            }

            BlockingEdgeLengthDimension lengthDimension = sender as BlockingEdgeLengthDimension;
            BlockingEdgePercentDimension percentDimension = sender as BlockingEdgePercentDimension;
            if ((percentDimension == null) && (lengthDimension == null))
            {
                return;
            }

            BlockingEdgeDimension dimension = sender as BlockingEdgeDimension;

            IBlockEdge edge = dimension.Edge;

            // Example: on an edge of length 10, a length entry of 3 gives 0.3. A percent entry is
            // used directly as the fraction.
            double percent = (percentDimension != null) ? args.NewValue : args.NewValue / dimension.Edge.Length;
            Point3D basePoint = dimension.BasePoint;
            double startToBasePointDistance = Point3D.GetDistanceOfTwoPoints(((IBlockPoint)edge.StartVertex).Position, basePoint);
            double endToBasePointDistance = Point3D.GetDistanceOfTwoPoints(((IBlockPoint)edge.EndVertex).Position, basePoint);
            // Entries are measured from whichever vertex is nearer the base point. With the base
            // point nearer the end, 0.3 becomes 0.7 measured from the start vertex.
            if (endToBasePointDistance < startToBasePointDistance)
            {
                percent = 1 - percent;
            }
            // Values off the edge are ignored and the dimensions stay. For example, a length of 12
            // on an edge of length 10 gives 1.2.
            if (percent < 0 || percent > 1)
            {
                return;
            }

            // Starts at the start vertex; GetBlockEdgePoint then receives it by reference,
            // together with the fraction.
            Point3D point = ((IBlockPoint)edge.StartVertex).Position;
            Vector tangent = new Vector();
            BlockingHelper.GetBlockEdgePoint(edge, percent, ref point, ref tangent);
            bool isLengthFollowDim = lengthDimension != null;
            // The first flag is true only for Accept, but other results that are not cancels still
            // report the point. The last flag tells the handler which dimension was edited.
            _handler.OnSetDimension(args.Result == SnapEditFormResult.Accept, point, edge, isLengthFollowDim);
            // Both dimensions are dropped after a reported value, so the next CreateDimension call
            // creates new ones.
            RemoveDimensions();
        }

        /// <summary>
        /// Pairs a dimension with the block edge it was last computed for; a null dimension marks
        /// the slot as unused.
        /// </summary>
        protected struct SplitBlockEdgeDimension
        {
            private BlockingEdgeDimension _dimension;

            private IBlockEdge _blockEdge;

            public SplitBlockEdgeDimension(BlockingEdgeDimension dimension, IBlockEdge blockingEdge)
            {
                _dimension = dimension;
                _blockEdge = blockingEdge;
            }

            public bool IsEmpty { get { return _dimension == null; } }

            public IBlockEdge DependBlockEdge { get { return _blockEdge; } set { _blockEdge = value; } }

            public BlockingEdgeDimension Dimension { get { return _dimension; } set { _dimension = value; } }

            public void Reset()
            {
                _dimension = null;
                _blockEdge = null;
            }

            public bool IsEnteringDimension()
            {
                return _dimension != null && _dimension.DimensionText != null && _dimension.DimensionText.IsInKeyPress;
            }
        }
    }
}
