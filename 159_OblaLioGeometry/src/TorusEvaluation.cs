/*
 * Evaluates a referenced torus at a (u, v) pair on demand with nothing cached, so values follow
 * the torus's current frame and radii. The point, normal and derivatives come from closed forms
 * built on CylinderNormal and CylinderTangent, the radial and tangential unit directions at
 * longitude u. Each of the four curvature getters runs GetCurvatures and keeps one output. Every
 * read therefore repeats the whole computation, including the axis projection.
 */
namespace OblaLio.Geometry
{
    using System;

    public sealed class TorusEvaluation : ISurfaceMathEvaluation, ISurfaceEvaluation
    {
        private readonly ITorus torus;
        private ParamUV param;

        public TorusEvaluation(ITorus torus, ParamUV param)
        {
            this.torus = torus;
            this.param = param;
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
                // For R = 3, r = 1, u = 0 and v = π/2, the point is origin + 3·DirX + DirZ, the
                // top of the tube.
                return ((this.torus.Origin + ((this.torus.MajorRadius + (Math.Cos(this.param.V) * this.torus.MinorRadius)) * this.CylinderNormal)) + ((Math.Sin(this.param.V) * this.torus.MinorRadius) * this.torus.DirZ));
            }
        }

        public Direction Normal
        {
            get
            {
                // Uses neither radius. It equals the offset from the tube center to the point
                // divided by r, so for positive r it points away from the tube center.
                return ((Math.Cos(this.param.V) * this.CylinderNormal) + (Math.Sin(this.param.V) * this.torus.DirZ)).Direction;
            }
        }

        private Vector CylinderNormal
        {
            get
            {
                return ((Math.Cos(this.param.U) * this.torus.DirX) + (Math.Sin(this.param.U) * this.torus.DirY));
            }
        }

        private Vector CylinderTangent
        {
            get
            {
                return ((-Math.Sin(this.param.U) * this.torus.DirX) + (Math.Cos(this.param.U) * this.torus.DirY));
            }
        }

        public Vector UDerivative
        {
            get
            {
                // Its length R + r cos v is the point's signed distance from the axis. It is zero
                // where the surface meets the axis, as at the V ends of the apple and lemon
                // shapes.
                return ((this.torus.MajorRadius + (Math.Cos(this.param.V) * this.torus.MinorRadius)) * this.CylinderTangent);
            }
        }

        public Vector VDerivative
        {
            get
            {
                // Has length r at every v, so its direction is defined whenever the minor radius
                // is nonzero.
                return ((((-Math.Sin(this.param.V) * this.torus.MinorRadius) * this.CylinderNormal) + ((Math.Cos(this.param.V) * this.torus.MinorRadius) * this.torus.DirZ)));
            }
        }

        public Vector UUDerivative
        {
            get
            {
                return (((-(this.torus.MajorRadius + (Math.Cos(this.param.V) * this.torus.MinorRadius)) * this.CylinderNormal)));
            }
        }

        public Vector UVDerivative
        {
            get
            {
                return ((-Math.Sin(this.param.V) * this.torus.MinorRadius) * this.CylinderTangent);
            }
        }

        public Vector VVDerivative
        {
            get
            {
                return ((((-Math.Cos(this.param.V) * this.torus.MinorRadius) * this.CylinderNormal) - ((Math.Sin(this.param.V) * this.torus.MinorRadius) * this.torus.DirZ)));
            }
        }

        /// <summary>
        /// One value is 1/MinorRadius along the V tangent. The other is cos v divided by the
        /// point's distance from the axis, along the U tangent. On the axis that second value is
        /// NaN with a zero direction, and no swap is made. Otherwise the pair is swapped when the
        /// first exceeds the second beyond tolerance. For R = 3, r = 1, v = 0 the values are 1 and
        /// 0.25, so the minimum becomes 0.25 along U and the maximum 1 along V.
        /// </summary>
        private void GetCurvatures(out double minCurvature, out double maxCurvature, out Direction minDir, out Direction maxDir)
        {
            minCurvature = 1.0 / this.torus.MinorRadius;
            minDir = this.VDerivative.Direction;
            Point3D point = this.Point;
            Point3D point2 = this.torus.Axis.ProjectPoint(this.Point).Point;
            // The distance is a magnitude, but cos v carries a sign, so on the inner side the U
            // value is negative. For R = 3, r = 1 and v = π it is −1/2 = −0.5, which is below 1.
            // After the swap, the minimum is −0.5 along U and the maximum is 1 along V.
            maxCurvature = (point == point2) ? double.NaN : (Math.Cos(this.param.V) / (point - point2).Magnitude);
            maxDir = (point == point2) ? Direction.Zero : this.UDerivative.Direction;
            if ((point != point2) && Accuracy.LengthIsPositive(minCurvature - maxCurvature))
            {
                Variables.Swap<double>(ref minCurvature, ref maxCurvature);
                Variables.Swap<Direction>(ref minDir, ref maxDir);
            }
        }

        public double MinimumCurvature
        {
            get
            {
                double minCurvature;
                double maxCurvature;
                Direction minDir;
                Direction maxDir;
                this.GetCurvatures(out minCurvature, out maxCurvature, out minDir, out maxDir);
                return minCurvature;
            }
        }

        public Direction MinimumCurvatureDirection
        {
            get
            {
                double minCurvature;
                double maxCurvature;
                Direction minDir;
                Direction maxDir;
                this.GetCurvatures(out minCurvature, out maxCurvature, out minDir, out maxDir);
                return minDir;
            }
        }

        public double MaximumCurvature
        {
            get
            {
                double minCurvature;
                double maxCurvature;
                Direction minDir;
                Direction maxDir;
                this.GetCurvatures(out minCurvature, out maxCurvature, out minDir, out maxDir);
                return maxCurvature;
            }
        }

        public Direction MaximumCurvatureDirection
        {
            get
            {
                double minCurvature;
                double maxCurvature;
                Direction minDir;
                Direction maxDir;
                this.GetCurvatures(out minCurvature, out maxCurvature, out minDir, out maxDir);
                return maxDir;
            }
        }
    }
}
