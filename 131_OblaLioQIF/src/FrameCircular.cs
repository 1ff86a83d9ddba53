/*
 * Circular frame that adds a radius and an optional crossed flag to the position point held by the
 * frame base.
 */
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class FrameCircular: FrameType
    {
        private double radius;
        private bool ? crossed;

        public FrameCircular( Point3D xy, double radius, bool ? crossed ) : base( xy )
        {
            this.radius = radius;
            this.crossed = crossed;
        }

        public double Radius => radius;
        public bool ? Crossed => crossed;
    }
}
