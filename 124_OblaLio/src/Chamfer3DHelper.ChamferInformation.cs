using OblaLio.Geometry;

namespace OblaLio
{
    public static partial class Chamfer3DHelper
    {
        /// <summary>
        /// Reference points of a chamfer face: for each side, the point and edge where the chamfer
        /// meets its side face, the reference line there, and the setback distance.
        /// </summary>
        public class ChamferInformation
        {
            public Point3D LeftPnt { get; set; }

            public Point3D RightPnt { get; set; }

            public INominalEdge LeftEdge { get; set; }

            public INominalEdge RightEdge { get; set; }

            public ILine LeftRefLine { get; set; }

            public ILine RightRefLine { get; set; }

            public double LeftDist { get; set; }

            public double RightDist { get; set; }
        }
    }
}
