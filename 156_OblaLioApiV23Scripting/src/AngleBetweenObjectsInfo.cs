namespace OblaLio.Api.V23.Scripting
{
    /// <summary>
    /// An object containing the results of <see cref="MeasureAngleBetweenObjectsCommandCapsule.MeasureAngleBetweenObjects"/> method.
    /// The class contains the angle between two object, the angle of rotation about x, the angle of rotation about y, and the angle of rotation about z.
    /// </summary>
    public class AngleBetweenObjectsInfo
    {
        public readonly double Angle;

        public readonly double? AngleX;

        public readonly double? AngleY;

        public readonly double? AngleZ;

        /// <summary>
        /// Angle always has a value, while each of the three axis angles may be null.
        /// </summary>
        internal AngleBetweenObjectsInfo(double Angle, double? AngleX, double? AngleY, double? AngleZ)
        {
            this.Angle = Angle;
            this.AngleX = AngleX;
            this.AngleY = AngleY;
            this.AngleZ = AngleZ;
        }
    }
}
