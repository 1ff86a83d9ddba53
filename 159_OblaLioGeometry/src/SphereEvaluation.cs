/*
 * Computes a sphere's point, normal, first and second derivatives and curvatures on demand from a
 * referenced sphere and a (u, v) pair. Nothing is cached, so each read uses the sphere's current
 * frame and radius. The normal is the unit direction cos v·(cos u DirX + sin u DirY) + sin v·DirZ.
 * The point is the center plus the radius times that normal.
 */
namespace OblaLio.Geometry
{
    using System;

    public sealed class SphereEvaluation : ISurfaceMathEvaluation, ISurfaceEvaluation
    {
        private readonly ISphere sphere;
        private ParamUV param;

        public SphereEvaluation(ISphere sphere, ParamUV param)
        {
            this.sphere = sphere;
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
                return (this.sphere.Origin + (this.sphere.Radius * this.Normal));
            }
        }

        public Direction Normal
        {
            get
            {
                return ((Math.Cos(this.param.V) * this.CylinderNormal) + (Math.Sin(this.param.V) * this.sphere.DirZ)).Direction;
            }
        }

        private Vector CylinderNormal
        {
            get
            {
                // Unit horizontal direction at longitude u, which is the radial direction of the
                // latitude circle. CylinderTangent is its derivative in u.
                return ((Math.Cos(this.param.U) * this.sphere.DirX) + (Math.Sin(this.param.U) * this.sphere.DirY));
            }
        }

        private Vector CylinderTangent
        {
            get
            {
                return ((-Math.Sin(this.param.U) * this.sphere.DirX) + (Math.Cos(this.param.U) * this.sphere.DirY));
            }
        }

        public Vector UDerivative
        {
            get
            {
                // Vanishes at the poles, where cos v = 0. For radius 2 at (0, 0), the point is
                // center + 2·DirX, UDerivative is 2·DirY and VDerivative is 2·DirZ.
                return ((Math.Cos(this.param.V) * this.sphere.Radius) * this.CylinderTangent);
            }
        }

        public Vector VDerivative
        {
            get
            {
                // For an orthonormal frame the bracket is already of unit length. Taking its
                // Direction before scaling by the radius therefore still gives the analytic
                // derivative.
                return (this.sphere.Radius * ((Math.Cos(this.param.V) * this.sphere.DirZ) - (Math.Sin(this.param.V) * this.CylinderNormal)).Direction);
            }
        }

        public Vector UUDerivative
        {
            get
            {
                return (((-Math.Cos(this.param.V) * this.sphere.Radius) * this.CylinderNormal));
            }
        }

        public Vector UVDerivative
        {
            get
            {
                return ((-Math.Sin(this.param.V) * this.sphere.Radius) * this.CylinderTangent);
            }
        }

        public Vector VVDerivative
        {
            get
            {
                return (this.sphere.Radius * ((-Math.Sin(this.param.V) * this.sphere.DirZ) - (Math.Cos(this.param.V) * this.CylinderNormal)).Direction);
            }
        }

        public double MinimumCurvature
        {
            get
            {
                // Both principal curvatures equal 1/radius everywhere, so the direction pair is a
                // choice. The meridian tangent serves as the maximum direction, and the normal
                // crossed with it serves as the minimum direction.
                return (1.0 / this.sphere.Radius);
            }
        }

        public Direction MinimumCurvatureDirection
        {
            get
            {
                return Direction.Cross(this.Normal, this.MaximumCurvatureDirection);
            }
        }

        public double MaximumCurvature
        {
            get
            {
                return (1.0 / this.sphere.Radius);
            }
        }

        public Direction MaximumCurvatureDirection
        {
            get
            {
                return this.VDerivative.Direction;
            }
        }
    }
}
