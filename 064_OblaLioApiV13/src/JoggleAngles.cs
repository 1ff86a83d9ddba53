namespace OblaLio.Api.V13
{
    /// <summary>
    /// The two bend axes of a joggle and the angle about each (IJoggleBend.Angles).
    /// </summary>
    public struct JoggleAngles
    {
        public JoggleAngles(Geometry.Line axisA, double angleA, Geometry.Line axisB, double angleB) : this()
        {
            AxisA = axisA;
            AngleA = angleA;
            AxisB = axisB;
            AngleB = angleB;
        }

        public Geometry.Line AxisA { get; private set; }

        public Geometry.Line AxisB { get; private set; }

        public double AngleA { get; private set; }

        public double AngleB { get; private set; }
    }
}
