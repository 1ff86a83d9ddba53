using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    class BlockEdgeDimension : UIDimension
    {
        private int offset;
        protected IBlockEdge edge;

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
