/*
 * Abstract base of every frame class, holding its position point, which is set once.
 */
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal abstract class FrameType
    {
        private Point3D xy;

        public FrameType( Point3D xy )
        {
            this.xy = xy;
        }
        
        public Point3D XY => xy;
    }
}
