/*
 * Supplies the residuals and Jacobian for a Newton solve of a circle tangent to curve1 whose
 * center lies on centerCurve and whose edge passes through thruPoint. There are five unknowns:
 * x[0] on curve1, x[1] on centerCurve, x[2] and x[3] the center UV, and x[4] the radius. Rows 0–1
 * tie curve1's offset point to the center, and rows 2–3 tie the centerCurve point to that same
 * center. Row 4 sets the radius to the distance from the centerCurve point to thruPoint.
 */
namespace OblaLio.Geometry
{
    public class Fillet2DByPointNCurveNCenterLineHelper : DefaultNewtonHelper
    {
        private readonly ICurve curve1;
        /// <summary>
        /// +1 or −1: which side of curve1, along DirZ × tangent, the center is offset to.
        /// </summary>
        private readonly int sign1;
        private readonly Point3D thruPoint;
        private readonly ICurve centerCurve;
        private readonly IPlane plane;
        private double speed1;

        public Fillet2DByPointNCurveNCenterLineHelper(ICurve curve1, int sign1, Point3D thruPoint, ICurve centerCurve, IPlane plane)
        {
            this.curve1 = curve1;
            this.sign1 = sign1;
            this.thruPoint = thruPoint;
            this.centerCurve = centerCurve;
            this.plane = plane;
        }

        public override void Calculate(double[] x, double[] fvec, double[,] fjac)
        {
            var eval1 = curve1.Evaluate(x[0]);
            var evalCenter = centerCurve.Evaluate(x[1]);
            var centerPoint = eval1.Point + x[4] * sign1 * Direction.Cross(plane.DirZ, eval1.Tangent);
            var thruPointCenter = evalCenter.Point;
            var centerParam = plane.ProjectPoint(centerPoint).Param;
            var thruCenterParam = plane.ProjectPoint(thruPointCenter).Param;

            fvec[0] = centerParam.U - x[2];
            fvec[1] = centerParam.V - x[3];
            fvec[2] = thruCenterParam.U - x[2];
            fvec[3] = thruCenterParam.V - x[3];
            // The distance is measured from the centerCurve point rather than from curve1's offset
            // point; rows 2–3 make those two points equal at a solution.
            fvec[4] = (evalCenter.Point - thruPoint).Magnitude - x[4];

            speed1 = eval1.Derivative.Magnitude;
            var alpha = eval1.Derivative2 - Vector.Dot(eval1.Tangent, eval1.Derivative2) * eval1.Tangent;
            // beta is the derivative of curve1's offset point with respect to x[0]: the curve's
            // derivative plus the radius-scaled turn of the normal, with alpha divided by the
            // speed.
            var beta = x[4] * sign1 / speed1 * Vector.Cross(plane.DirZ, alpha) + eval1.Derivative;
            System.Array.Clear(fjac, 0, fjac.Length);
            fjac[0, 0] = Vector.Dot(beta, plane.DirX);
            fjac[0, 2] = -1;
            fjac[0, 4] = -sign1 * Vector.Dot(plane.DirY, eval1.Tangent);
            fjac[1, 0] = Vector.Dot(beta, plane.DirY);
            fjac[1, 3] = -1;
            fjac[1, 4] = sign1 * Vector.Dot(plane.DirX, eval1.Tangent);
            // Rows 2–3 depend only on x[1] and the center UV, so their columns 0 and 4 stay zero
            // from the clear.
            fjac[2, 1] = Vector.Dot(evalCenter.Derivative, plane.DirX);
            fjac[2, 2] = -1;
            fjac[3, 1] = Vector.Dot(evalCenter.Derivative, plane.DirY);
            fjac[3, 3] = -1;
            // The derivative of |E(s) − thruPoint| is E′(s) dotted with the unit vector from
            // thruPoint toward E(s).
            fjac[4, 1] = Vector.Dot(evalCenter.Derivative, (evalCenter.Point - thruPoint).Direction);
            fjac[4, 4] = -1;
        }
    }
}
