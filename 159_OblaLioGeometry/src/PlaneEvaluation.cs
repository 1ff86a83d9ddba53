/*
 * Evaluates a plane at one (u, v) pair from its frame: the point is origin + u·DirX + v·DirY, so
 * (2, -1) gives origin + 2·DirX - DirY, and the first derivatives are the unit axis directions.
 * All second derivatives and both curvatures are zero.
 */
using OblaLio.Geometry;

namespace OblaLio.Geometry
{
  public sealed class PlaneEvaluation : ISurfaceMathEvaluation, ISurfaceEvaluation
  {
    private readonly IPlane plane;
    private ParamUV param;

    public PlaneEvaluation(IPlane plane, ParamUV param)
    {
      this.plane = plane;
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
        return this.plane.Origin + this.param.U * this.plane.DirX + this.param.V * this.plane.DirY;
      }
    }

    public Direction Normal
    {
      get
      {
        return this.plane.DirZ;
      }
    }

    public Vector UDerivative
    {
      get
      {
        return this.plane.DirX.UnitVector;
      }
    }

    public Vector VDerivative
    {
      get
      {
        return this.plane.DirY.UnitVector;
      }
    }

    public Vector UUDerivative
    {
      get
      {
        return Vector.Zero;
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

    /// <summary>
    /// With zero curvature every direction is principal, so DirX and DirY are returned as a fixed
    /// orthogonal pair.
    /// </summary>
    public Direction MinimumCurvatureDirection
    {
      get
      {
        return this.plane.DirX;
      }
    }

    public double MaximumCurvature
    {
      get
      {
        return 0.0;
      }
    }

    public Direction MaximumCurvatureDirection
    {
      get
      {
        return this.plane.DirY;
      }
    }
  }
}
