using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    class BlockEdgeDimension : UIDimension
    {
        private int offset;
        protected IBlockEdge edge;

        /// <summary>
        /// Not initialized here: the subclasses' Create methods call Initialize once the dimension
        /// is built. <paramref name="targetPoint"/> is for the subclasses, which measure to it.
        /// </summary>
        protected BlockEdgeDimension(UIObject parent, IUIDimensionGeometry dimensionGeometry, IBlockEdge edge, Point3D targetPoint, int offset)
            : base(parent, dimensionGeometry, false)
        {
            this.edge = edge;
            this.offset = offset;
        }

        public IBlockEdge Edge
        {
            get { return edge; }
        }

        /// <summary>
        /// The offset multiplies the base pixel offset, so an offset of 2 places the line twice as
        /// far out.
        /// </summary>
        public override double PixelLineOffset
        {
            get { return offset * base.PixelLineOffset; }
        }

        public override bool AllowReanchoring
        {
            get { return false; }
        }
    }
}
