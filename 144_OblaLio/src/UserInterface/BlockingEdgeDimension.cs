using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Base for edge dimensions that cannot be reanchored; offset scales the line distance so
    /// length and percent dimensions do not overlap.
    /// </summary>
    internal class BlockingEdgeDimension : UIDimension
    {
        public IBlockEdge Edge
        {
            get { return this.edge; }
        }
        public override double PixelLineOffset
        {
            get { return offset * base.PixelLineOffset; }
        }
        
        public override bool AllowReanchoring
        {
            get { return false; }
        }
        private int offset;
        protected IBlockEdge edge;

        /// <summary>
        /// Not initialized here: the subclasses' Create methods call Initialize once the dimension
        /// is built. <paramref name="targetPoint"/> is for the subclasses, which measure to it.
        /// </summary>
        protected BlockingEdgeDimension(UIObject parent, IUIDimensionGeometry dimensionGeometry, IBlockEdge edge, Point3D targetPoint, int offset)
            : base(parent, dimensionGeometry, false)
        {
            this.edge = edge;
            this.offset = offset;
        }
    }
}
