/*
 * Selection point on a datum line at an optional parameter u. The line's shape geometry is cast to
 * Line and evaluated at u.
 */
namespace OblaLio.Api.V23.Scripting.Selection
{
  using OblaLio.Api.V23.Geometry;

  public class DatumLineSelectionPoint : SelectionPoint
  {
    private readonly IDatumLine _line;
    private readonly double? _u;

    internal DatumLineSelectionPoint(IDatumLine line, double? u)
      : base(line, u)
    {
      _line = line;
      _u = u;
    }

    public override Point Point
    {
      get
      {
        // With no parameter the point is the default Point and Evaluation is null. The explicit
        // cast throws if the geometry is not a Line.
        if (_u.HasValue)
        {
          return ((Line)_line.Shape.Geometry).Evaluate(_u.Value).Point;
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
          return ((Line)_line.Shape.Geometry).Evaluate(_u.Value);
        }
        return null;
      }
    }
  }
}
