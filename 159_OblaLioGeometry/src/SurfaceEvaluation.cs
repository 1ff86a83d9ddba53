/*
 * Holds a surface evaluation that was computed elsewhere: the parameter pair, the point and the
 * normal. All three are fixed in the constructor and returned unchanged. It serves callers that
 * need no derivatives or curvatures.
 */
namespace OblaLio.Geometry
{
    public sealed class SurfaceEvaluation : ISurfaceEvaluation
    {
        private readonly ParamUV param;
        private readonly Point3D point;
        private readonly Direction normal;

        public SurfaceEvaluation(ParamUV param, Point3D point, Direction normal)
        {
            this.param = param;
            this.point = point;
            this.normal = normal;
        }

        public ParamUV Param
        {
            get
            {
                return this.param;
            }
        }

        public Point3D Point
        {
            get
            {
                return this.point;
            }
        }

        public Direction Normal
        {
            get
            {
                return this.normal;
            }
        }
    }
}
