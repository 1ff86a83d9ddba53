/*
 * Evaluates a cylinder at one (u, v) parameter pair, computing point, normal, derivatives and
 * principal curvatures from the stored cylinder's frame and radius each time a property is read.
 * Point is origin + r(cos u·DirX + sin u·DirY) + v·DirZ; for r = 2, u = π/2 and v = 3 that is
 * origin + 2·DirY + 3·DirZ.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Geometry
{
  public sealed class CylinderEvaluation : ISurfaceMathEvaluation, ISurfaceEvaluation
  {
    private readonly ICylinder cylinder;
    private ParamUV param;

    public CylinderEvaluation(ICylinder cylinder, ParamUV param)
    {
      this.cylinder = cylinder;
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
        return this.cylinder.Origin + this.cylinder.Radius * this.CylinderNormal + this.param.V * this.cylinder.DirZ;
      }
    }

    public Direction Normal
    {
      get
      {
        return this.CylinderNormal.Direction;
      }
    }

    /// <summary>
    /// Unit radial vector at angle u, pointing away from the axis; it also serves as the surface
    /// normal.
    /// </summary>
    private Vector CylinderNormal
    {
      get
      {
        return System.Math.Cos(this.param.U) * this.cylinder.DirX + System.Math.Sin(this.param.U) * this.cylinder.DirY;
      }
    }

    private Vector CylinderTangent
    {
      get
      {
        return -System.Math.Sin(this.param.U) * this.cylinder.DirX + System.Math.Cos(this.param.U) * this.cylinder.DirY;
      }
    }

    public Vector UDerivative
    {
      get
      {
        return this.cylinder.Radius * this.CylinderTangent;
      }
    }

    public Vector VDerivative
    {
      get
      {
        return this.cylinder.DirZ.UnitVector;
      }
    }

    public Vector UUDerivative
    {
      get
      {
        // The second U derivative points back toward the axis, with length r.
        return -this.cylinder.Radius * this.CylinderNormal;
      }
    }

    public Vector UVDerivative
    {
      get
      {
        return Vector.Zero;
      }
    }

    public Vector VVDerivative
    {
      get
      {
        return Vector.Zero;
      }
    }

    public double MinimumCurvature
    {
      get
      {
        return 0.0;
      }
    }

    public Direction MinimumCurvatureDirection
    {
      get
      {
        return this.cylinder.DirZ;
      }
    }

    public double MaximumCurvature
    {
      get
      {
        // Curvature across the axis is 1/r, so r = 4 gives 0.25; along the axis it is 0.
        return 1.0 / this.cylinder.Radius;
      }
    }

    public Direction MaximumCurvatureDirection
    {
      get
      {
        return this.UDerivative.Direction;
      }
    }
  }
}
