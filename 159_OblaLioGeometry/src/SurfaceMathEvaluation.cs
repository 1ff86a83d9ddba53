/*
 * Stores a complete surface evaluation as values fixed at construction: the parameter, point,
 * normal, first and second partial derivatives, and the two principal curvatures with their
 * directions. It holds no surface reference and computes nothing, unlike the sphere and torus
 * evaluators. Every getter returns exactly what was passed in, so the results must be worked out
 * elsewhere.
 */
namespace OblaLio.Geometry
{
    public sealed class SurfaceMathEvaluation : ISurfaceMathEvaluation, ISurfaceEvaluation
    {
        private readonly ParamUV param;
        private readonly Point3D point;
        private readonly Direction normal;
        private readonly Vector uDerivative;
        private readonly Vector vDerivative;
        private readonly Vector uuDerivative;
        private readonly Vector uvDerivative;
        private readonly Vector vvDerivative;
        /// <summary>
        /// Principal curvature pair with their directions. Which of the two is called minimum is
        /// decided entirely by the caller.
        /// </summary>
        private readonly double minimumCurvature;
        private readonly Direction minimumCurvatureDirection;
        private readonly double maximumCurvature;
        private readonly Direction maximumCurvatureDirection;

        /// <summary>
        /// Takes the twelve values in field order and stores them as given. It does not normalize
        /// the directions, check that the minimum curvature is no greater than the maximum, or
        /// check that the values agree. Callers must supply a consistent set.
        /// </summary>
        public SurfaceMathEvaluation(ParamUV param, Point3D point, Direction normal, Vector uDerivative, Vector vDerivative, Vector uuDerivative, Vector uvDerivative, Vector vvDerivative, double minimumCurvature, Direction minimumCurvatureDirection, double maximumCurvature, Direction maximumCurvatureDirection)
        {
            this.param = param;
            this.point = point;
            this.normal = normal;
            this.uDerivative = uDerivative;
            this.vDerivative = vDerivative;
            this.uuDerivative = uuDerivative;
            this.uvDerivative = uvDerivative;
            this.vvDerivative = vvDerivative;
            this.minimumCurvature = minimumCurvature;
            this.minimumCurvatureDirection = minimumCurvatureDirection;
            this.maximumCurvature = maximumCurvature;
            this.maximumCurvatureDirection = maximumCurvatureDirection;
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

        public Vector UDerivative
        {
            get
            {
                return this.uDerivative;
            }
        }

        public Vector VDerivative
        {
            get
            {
                return this.vDerivative;
            }
        }

        public Vector UUDerivative
        {
            get
            {
                return this.uuDerivative;
            }
        }

        public Vector UVDerivative
        {
            get
            {
                return this.uvDerivative;
            }
        }

        public Vector VVDerivative
        {
            get
            {
                return this.vvDerivative;
            }
        }

        public double MinimumCurvature
        {
            get
            {
                return this.minimumCurvature;
            }
        }

        public Direction MinimumCurvatureDirection
        {
            get
            {
                return this.minimumCurvatureDirection;
            }
        }

        public double MaximumCurvature
        {
            get
            {
                return this.maximumCurvature;
            }
        }

        public Direction MaximumCurvatureDirection
        {
            get
            {
                return this.maximumCurvatureDirection;
            }
        }
    }
}
