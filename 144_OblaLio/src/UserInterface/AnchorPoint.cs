/*
 * Holds an anchor as a selection point plus an optional point on a segment. Replacing a non-empty
 * selection point with a different one drops the segment point, and Clone copies both parts.
 */
namespace OblaLio.UserInterface
{
    using System;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;

    /// <summary>
    /// AnchorPoint contains anchor's information to SelectionPoint and SegmentPoint
    /// </summary>
    internal class AnchorPoint : ICloneable<AnchorPoint>, System.ICloneable
    {
        #region data
        private SelectionPoint selectionPoint;
        private PointOnSegment segmentPoint;
        #endregion

        #region constructor

        /// <summary>
        /// constructor
        /// </summary>
        public AnchorPoint()
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="selectionPoint">selectionPoint</param>
        /// <param name="segmentPoint">segmentPoint</param>
        public AnchorPoint(SelectionPoint selectionPoint, PointOnSegment segmentPoint)
        {
            this.selectionPoint = selectionPoint;
            this.segmentPoint = segmentPoint;
        }
        #endregion

        #region properties
        /// <summary>
        /// selectionPoint
        /// </summary>
        public SelectionPoint SelectionPoint
        {
            get { return this.selectionPoint; }
            set
            {
                // The segment point is discarded only when an existing non-empty selection point
                // is replaced by a different one. Setting the same value, or setting over an empty
                // one, keeps it.
                if (!this.selectionPoint.IsEmpty && this.selectionPoint != value)
                {
                    this.segmentPoint = null;
                }

                this.selectionPoint = value;
            }
        }

        /// <summary>
        /// segmentPoint
        /// </summary>
        public PointOnSegment SegmentPoint
        {
            get { return this.segmentPoint; }
            // No check here: a segment point can be set whatever selection point is held.
            set { this.segmentPoint = value; }
        }

        #endregion

        #region methods
        /// <summary>
        /// clear
        /// </summary>
        public void Clear()
        {
            this.selectionPoint = SelectionPoint.Empty;
            this.segmentPoint = null;
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>clone anchor</returns>
        public AnchorPoint Clone()
        {
            // Builds a new SelectionPoint from the current one and its SelectionInfo. A null
            // segment point stays null; otherwise PointOnSegment's copy constructor makes a new
            // one.
            SelectionPoint selection = new SelectionPoint(this.selectionPoint, this.selectionPoint.SelectionInfo);
            PointOnSegment segment = null;
            if (this.segmentPoint != null)
            {
                segment = new PointOnSegment(this.segmentPoint);
            }

            return new AnchorPoint(selection, segment);
        }

        object System.ICloneable.Clone()
        {
            // The non-generic ICloneable goes through the typed Clone.
            return this.Clone();
        }
        #endregion
    }
}
