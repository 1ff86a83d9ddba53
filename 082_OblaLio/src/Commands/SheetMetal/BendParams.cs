namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// The bend a sheet metal bend-up, fold or joggle makes: its angle and inner radius, the bend
    /// allowance that overrides the sheet's (none when null) and the vee die width (none when
    /// null).
    /// </summary>
    public class BendParams
    {
        public BendParams(double angle, double radius, double? bendAllowanceOverride, double? veeDieWidth = null)
        {
            Angle = angle;
            Radius = radius;
            BendAllowanceOverride = bendAllowanceOverride;
            VeeDieWidth = veeDieWidth;
        }

        public double Angle { get; private set; }

        public double Radius { get; private set; }

        public double? BendAllowanceOverride { get; private set; }

        public double? VeeDieWidth { get; private set; }
    }
}
