namespace OblaLio.Drawing
{
    /// <summary>
    /// How many of a unit make one modeler (database) length unit, the metre: a length in database
    /// units times a factor is the length in that unit.
    /// </summary>
    internal static class ModelerLengthFactor
    {
        public const double Inches = 1.0 / 0.0254;

        public const double Millimeters = 1000.0;
    }
}
