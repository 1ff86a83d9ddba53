/*
 * Length dimension from the moving pivot point to one fixed end. GetLengthChange turns a requested
 * length into how far the pivot must move along its line towards the selected end, using
 * right-triangle legs.
 */
using OblaLio.Geometry;
using ClaimMath = System.Math;

namespace OblaLio.UserInterface
{
  public class PivotLengthDimension : PivotDimension
  {
    private Point3D startPoint;
    private Point3D endPoint;

    public PivotLengthDimension(RootUIObject rootObject, Point3D startPoint, Point3D endPoint, bool informational)
      : base(rootObject, new ShortestDistanceUIDimensionGeometry(startPoint))
    {
      this.startPoint = startPoint;
      this.endPoint = endPoint;
      TargetPoint = endPoint;
      DrawRuler = true;
      IsInformational = informational;
    }

    /// <summary>
    /// Leg of a right triangle with hypotenuse length and side h; null when length is shorter than
    /// h beyond tolerance, zero when the two nearly match.
    /// </summary>
    private double? DistanceToPerpendicular(double length, double h)
    {
      double underSqrt = length * length - h * h;
      if (underSqrt < -Accuracy.DoubleAccuracy)
      {
        return null;
      }
      double b;
      if (underSqrt < Accuracy.DoubleAccuracy)
        b = 0;
      else
        b = ClaimMath.Sqrt(underSqrt);
      return b;
    }

    public override double? GetLengthChange(double newLength, Point3D selectedPoint, Matrix dragTransformation)
    {
      Point3D transformedStartPoint = dragTransformation.Inverse * startPoint;
      double a = (transformedStartPoint - endPoint).Magnitude;

      // When the selected end is this dimension's own end, the pivot slides straight towards it,
      // so shortening by d moves it by d.
      if (selectedPoint == endPoint)
        return a - newLength;

      // Example: pivot (0,0), selected end (10,0), this end (3,4). The foot is (3,0), h = 4, a = 5
      // and before = -3. A new length of 4 gives after = 0 and a move of 3, to (3,0).
      Point3D intersectionPoint = new LineSegment(transformedStartPoint, selectedPoint).ProjectPointToCurve(endPoint).Point;
      double h = (intersectionPoint - endPoint).Magnitude;
      if (h < Accuracy.LengthAccuracy)
      {
        return null;
      }

      double? distToPerpendicular = DistanceToPerpendicular(a, h);
      if (distToPerpendicular == null)
        return null;
      double distBeforePerpendicular = (double)distToPerpendicular;
      if (Vector.Dot(transformedStartPoint - intersectionPoint, selectedPoint - intersectionPoint) < Accuracy.AngleAccuracy)
      {
        distBeforePerpendicular = -distBeforePerpendicular;
      }

      distToPerpendicular = DistanceToPerpendicular(newLength, h);
      if (distToPerpendicular == null)
        return null;
      double distAfterPerpendicular = ((double)distToPerpendicular);

      if (distBeforePerpendicular < Accuracy.LengthAccuracy)
      {
        distAfterPerpendicular = -ClaimMath.Abs(distAfterPerpendicular);
      }

      return distAfterPerpendicular - distBeforePerpendicular;
    }
  }
}
