/*
 * Supplies the residuals and Jacobian for a Newton solve of a circle with a fixed radius that is
 * tangent to curve1 and passes through thruPoint. The three unknowns are x[0] on curve1 and x[1],
 * x[2] for the center UV. Rows 0–1 make the point offset by the radius from curve1 equal the
 * center, and row 2 makes thruPoint lie at the radius from it.
 */
namespace OblaLio.Geometry
{
    public class Fillet2DByPointNCurveNRadiusHelper : DefaultNewtonHelper
    {
        private readonly ICurve curve1;
        /// <summary>
        /// +1 or −1: chooses the side of curve1, along DirZ × tangent, on which the center lies.
        /// </summary>
        private readonly int sign1;
        private readonly ParamUV thruParam;
        private readonly double radius;
        private readonly IPlane plane;
        private double speed1;

        public Fillet2DByPointNCurveNRadiusHelper(ICurve curve1, int sign1, Point3D thruPoint, double radius, IPlane plane)
        {
            this.curve1 = curve1;
            this.sign1 = sign1;
            this.thruParam = plane.ProjectPoint(thruPoint).Param;
            this.radius = radius;
            this.plane = plane;
        }


        public override void Calculate(double[] x, double[] fvec, double[,] fjac)
        {
            var eval1 = curve1.Evaluate(x[0]);
            var centerPoint = eval1.Point + sign1 * radius * Vector.Cross(plane.DirZ, eval1.Tangent).Direction;
            var distance = System.Math.Sqrt(((x[1] - thruParam.U) * (x[1] - thruParam.U)) + ((x[2] - thruParam.V) * (x[2] - thruParam.V)));
            var centerParam = plane.ProjectPoint(centerPoint).Param;

            fvec[0] = centerParam.U - x[1];
            fvec[1] = centerParam.V - x[2];
            // The radius is a constant here, so there is no radius unknown and row 2 has no −1
            // column.
            fvec[2] = distance - radius;
            speed1 = eval1.Derivative.Magnitude;
            var alpha = eval1.Derivative2 - Vector.Dot(eval1.Tangent, eval1.Derivative2) * eval1.Tangent;
            // beta is the derivative of the offset point with respect to x[0], built from the
            // curve derivative and the tangent's turning rate alpha / speed1.
            var beta = eval1.Derivative + radius * sign1 / speed1 * Vector.Cross(plane.DirZ, alpha);
            System.Array.Clear(fjac, 0, fjac.Length);
            fjac[0, 0] = Vector.Dot(beta, plane.DirX);
            fjac[0, 1] = -1;
            fjac[1, 0] = Vector.Dot(beta, plane.DirY);
            fjac[1, 2] = -1;
            // The gradient of the distance with respect to the center UV is the unit vector from
            // thruPoint toward the center.
            fjac[2, 1] = (x[1] - thruParam.U) / distance;
            fjac[2, 2] = (x[2] - thruParam.V) / distance;
        }
    }
}
