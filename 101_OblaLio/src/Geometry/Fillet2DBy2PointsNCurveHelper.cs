/*
 * Supplies the residuals and Jacobian that the Newton solver uses to find a circle tangent to
 * curve1 and passing through two fixed points, all worked in the UV coordinates of plane. The
 * unknowns are x[0], the parameter on curve1, x[1] and x[2], the center UV, and x[3], the radius.
 * The four equations require that the point offset from curve1 by the radius equals the center and
 * that each fixed point lies at the radius from it. Both points are projected to UV once, in the
 * constructor, so each Calculate call only has to evaluate curve1.
 */
namespace OblaLio.Geometry
{
    public class Fillet2DBy2PointsNCurveHelper : DefaultNewtonHelper
    {
        private readonly ICurve curve1;
        /// <summary>
        /// +1 or −1: which side of curve1 the center lies on, as a multiple of DirZ × tangent.
        /// </summary>
        private readonly int sign1;
        private readonly ParamUV point1Param;
        private readonly ParamUV point2Param;
        private readonly IPlane plane;
        /// <summary>
        /// Magnitude of curve1's first derivative at the last evaluated parameter; it is rewritten
        /// on every Calculate call.
        /// </summary>
        private double speed1;

        public Fillet2DBy2PointsNCurveHelper(ICurve curve1, int sign1, Point3D point1, Point3D point2, IPlane plane)
        {
            this.curve1 = curve1;
            this.sign1 = sign1;
            this.point1Param = plane.ProjectPoint(point1).Param;
            this.point2Param = plane.ProjectPoint(point2).Param;
            this.plane = plane;
        }

        public override void Calculate(double[] x, double[] fvec, double[,] fjac)
        {
            var eval1 = curve1.Evaluate(x[0]);
            var centerPoint = eval1.Point + sign1 * x[3] * Vector.Cross(plane.DirZ, eval1.Tangent).Direction;
            var distance1 = System.Math.Sqrt(((x[1] - point1Param.U) * (x[1] - point1Param.U)) + ((x[2] - point1Param.V) * (x[2] - point1Param.V)));
            var distance2 = System.Math.Sqrt(((x[1] - point2Param.U) * (x[1] - point2Param.U)) + ((x[2] - point2Param.V) * (x[2] - point2Param.V)));
            var centerParam = plane.ProjectPoint(centerPoint).Param;

            fvec[0] = centerParam.U - x[1];
            fvec[1] = centerParam.V - x[2];
            fvec[2] = distance1 - x[3];
            fvec[3] = distance2 - x[3];

            speed1 = eval1.Derivative.Magnitude;
            // alpha is the part of the second derivative normal to the tangent, and alpha divided
            // by speed1 is the rate at which the unit tangent turns per unit parameter, so beta is
            // the derivative of the offset point with respect to x[0].
            var alpha = eval1.Derivative2 - Vector.Dot(eval1.Tangent, eval1.Derivative2) * eval1.Tangent;
            var beta = eval1.Derivative + x[3] * sign1 / speed1 * Vector.Cross(plane.DirZ, alpha);
            // Only the non-zero partial derivatives are written below, so the matrix is cleared
            // first; otherwise entries left from an earlier iteration would remain.
            System.Array.Clear(fjac, 0, fjac.Length);
            fjac[0, 0] = Vector.Dot(beta, plane.DirX);
            fjac[0, 1] = -1;
            // For a plane with DirZ = DirX × DirY, DirZ × T has UV components (−T·DirY, T·DirX),
            // which gives the radius columns of rows 0 and 1.
            fjac[0, 3] = -sign1 * Vector.Dot(plane.DirY, eval1.Tangent);
            fjac[1, 0] = Vector.Dot(beta, plane.DirY);
            fjac[1, 2] = -1;
            fjac[1, 3] = sign1 * Vector.Dot(plane.DirX, eval1.Tangent);
            // The gradient of distance1 with respect to the center UV is the unit vector from
            // point1 toward the center.
            fjac[2, 1] = (x[1] - point1Param.U) / distance1;
            fjac[2, 2] = (x[2] - point1Param.V) / distance1;
            fjac[2, 3] = -1;
            fjac[3, 1] = (x[1] - point2Param.U) / distance2;
            fjac[3, 2] = (x[2] - point2Param.V) / distance2;
            fjac[3, 3] = -1;

        }
    }
}
