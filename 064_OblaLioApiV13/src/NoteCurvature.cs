namespace OblaLio.Api.V13
{
    /// <summary>
    /// The arc along which a note's text is laid out (INote.Curvature).
    /// </summary>
    [System.Serializable]
    public class NoteCurvature
    {
        /// <summary>
        /// Radius must be positive; angle is stored as given, with no range check.
        /// </summary>
        public NoteCurvature(CircularSense sense, double radius, double angle)
        {
            Argument.LengthIsPositive("radius", radius);
            Sense = sense;
            Radius = radius;
            Angle = angle;
        }

        public CircularSense Sense { get; private set; }

        public double Radius { get; private set; }

        public double Angle { get; private set; }
    }
}
