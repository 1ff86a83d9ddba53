using OblaLio.Geometry;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// One bend to make: its line, angle and inner radius, with the bend allowance and the vee die
    /// width that override the bend table's (null: the table's).
    /// </summary>
    public class BendSpecification
    {
        public BendSpecification(ITrimmedCurve bendLine, double angle, double innerRadius, double? bendAllowanceOverride, double? veeDieWidth)
        {
            BendLine = bendLine;
            Angle = angle;
            InnerRadius = innerRadius;
            BendAllowanceOverride = bendAllowanceOverride;
            VeeDieWidth = veeDieWidth;
        }

        public ITrimmedCurve BendLine { get; private set; }
        public double Angle { get; private set; }
        public double InnerRadius { get; private set; }
        public double? BendAllowanceOverride { get; private set; }
        public double? VeeDieWidth { get; private set; }
    }
}
