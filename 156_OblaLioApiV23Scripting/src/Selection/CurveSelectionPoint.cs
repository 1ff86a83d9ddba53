/*
 * Selection point on a wire curve at an optional parameter u. When u is set, the point and the
 * full evaluation come from evaluating the curve geometry at u.
 */
namespace OblaLio.Api.V23.Scripting.Selection
{
  using OblaLio.Api.V23.Geometry;

  public class CurveSelectionPoint : SelectionPoint
  {
    private readonly IWireCurve _curve;
    private readonly double? _u;

    internal CurveSelectionPoint(IWireCurve curve, double? u)
        : base(curve, u)
    {
      _curve = curve;
      _u = u;
    }

    public override Point Point
    {
      get
      {
        // Without a parameter the point is the default Point, and Evaluation below returns null.
        if (_u.HasValue)
        {
          return _curve.Shape.Geometry.Evaluate(_u.Value).Point;
        }
        return default(Point);
      }
    }

    public CurveEvaluation Evaluation
    {
      get
      {
        if (_u.HasValue)
        {
          return _curve.Shape.Geometry.Evaluate(_u.Value);
        }
        return null;
      }
    }
  }
}
