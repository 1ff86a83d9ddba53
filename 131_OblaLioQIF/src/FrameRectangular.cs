/*
 * Rectangular frame that adds a width and a height to the base position. The flag frame derives
 * from it.
 */
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class FrameRectangular: FrameType
    {
        private double width;
        private double height;

        public FrameRectangular( Point3D xy, double width, double height ) : base( xy )
        {
            this.width = width;
            this.height = height;
        }
        
        public double Width => width;
        public double Height => height;
    }
}
