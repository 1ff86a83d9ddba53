/*
 * Angle dimension at the pivot point between the directions to its start and end points.
 * GetLengthChange turns a requested angle into how far the pivot must move along its line to the
 * selected end.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  public partial class PivotAngleDimension : PivotDimension
  {
    private Point3D startPoint;
    private Point3D endPoint;
    private Point3D axisPoint;

    public PivotAngleDimension(RootUIObject rootObject, Direction dirZ, Point3D axisPoint, Point3D startPoint, Point3D endPoint, bool informational)
      : base(rootObject, new AngleUIDimensionGeometry(axisPoint, (startPoint - axisPoint).Direction, true, false, true, dirZ))
    {
      this.axisPoint = axisPoint;
      this.startPoint = startPoint;
      this.endPoint = endPoint;
      TargetPoint = endPoint;
      IsInformational = informational;
    }

    public override double? GetLengthChange(double newAngle, Point3D selectedPoint, Matrix dragTransformation)
    {
      Point3D centerPoint = dragTransformation.Inverse * axisPoint;
      Point3D referenceEndPoint;
      Point3D selectedEndPoint;
      if (selectedPoint == startPoint)
      {
        referenceEndPoint = endPoint;
        selectedEndPoint = startPoint;
      }
      else if (selectedPoint == endPoint)
      {
        referenceEndPoint = startPoint;
        selectedEndPoint = endPoint;
      }
      else
      {
        return null;
      }
      newAngle = AngleHelper.ClampAround(newAngle, 0);


      // Example: pivot (0,0), selected end (5,0), other end (3,4). The foot is (3,0), a = 4, and b
      // = -3 because the foot lies toward the selected end. For 90 degrees the result is -4/tan -
      // (-3) = 3, which moves the pivot onto the foot. For the current 53.13 degrees the result is
      // 0.
      Point3D intersectionPoint = new LineSegment(centerPoint, selectedEndPoint).ProjectPointToCurve(referenceEndPoint).Point;
      double a = (intersectionPoint - referenceEndPoint).Magnitude;

      double b = (centerPoint - intersectionPoint).Magnitude;
      if (Vector.Dot(centerPoint - intersectionPoint, selectedEndPoint - intersectionPoint) < Accuracy.LengthAccuracySquared)
      {
        b = -b;
      }

      if (Accuracy.EqualDoubles(newAngle, 0.0) || Accuracy.EqualDoubles(newAngle, System.Math.PI))
      {
        return null;
      }

      return -a / System.Math.Tan(newAngle) - b;
    }
  }
}
