/*
 * Snapshot of one polygon evaluation: the constructor fetches point and tangent once through
 * IPolygon.Evaluate and the properties return them, with zero second derivative and curvature
 * because sides are straight.
 */
namespace OblaLio.Geometry
{
  public sealed class PolygonEvaluation : ICurveEvaluation
  {
    readonly IPolygon ngon;
    readonly double param;
    readonly Point3D point;
    Direction tangent;

    public PolygonEvaluation(IPolygon ngon, double param)
    {
      this.ngon = ngon;
      this.param = param;
      ngon.Evaluate(param, out point, out tangent);
    }

    public double Param
    {
      get { return this.param; }
    }

    public Point3D Point
    {
      get { return this.point; }
    }

    public Direction Tangent
    {
      get { return this.tangent; }
    }

    /// <summary>
    /// The unit tangent, not scaled by how fast the parameter moves along the side.
    /// </summary>
    public Vector Derivative
    {
      get { return this.tangent.UnitVector; }
    }

    public Vector Derivative2
    {
      get { return Vector.Zero; }
    }

    public double Curvature
    {
      get { return 0; }
    }
  }
}
