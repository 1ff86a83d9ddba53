using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Revolves faces along a helix about an axis (the pull tool's helix option).
    /// </summary>
    public class RevolveHelixFacesCommand
    {
        /// <summary>
        /// The helix a point sweeps along: it starts at the point, turns about the axis at the
        /// point's distance from it, rises the given height along the axis direction (both ways
        /// when symmetric) and advances one pitch a turn; the taper angle narrows or widens it.
        /// Null when the point lies on the axis, the height or pitch is zero, or the modeler gives
        /// no helix.
        /// </summary>
        public static ITrimmedCurve GetTrajectory(Point3D startPoint, ILine axis, double height, double pitch, double taperAngle,
                                                  bool rightHanded, bool symmetric)
        {
            if (axis == null || Accuracy.LengthIsZero(height) || Accuracy.LengthIsZero(pitch))
                return null;
            Point3D foot = Geometry.Line.ProjectPoint(axis.Origin, axis.Direction, startPoint);
            double radius = Point3D.GetDistanceOfTwoPoints(foot, startPoint);
            if (Accuracy.LengthIsZero(radius))
                return null;
            Point3D axisStart = symmetric ? foot - axis.Direction * height : foot;
            Point3D axisEnd = foot + axis.Direction * height;
            IHelix helix = HelixCurve.Create(axisStart, axisEnd, startPoint, radius, pitch, taperAngle, rightHanded);
            if (helix == null)
                return null;
            return Geometry.TrimmedCurve.Create(helix, helix.GetInterval());
        }
    }
}
