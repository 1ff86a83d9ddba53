namespace OblaLio.Numeric
{
    /// <summary>
    /// Shown angle units per radian, the values Units.AngleFactor gives for degrees and radians
    /// (a user value is the system value in radians times the factor).
    /// </summary>
    public static class AngleFactor
    {
        public const double Degrees = 180.0 / System.Math.PI;
        public const double Radians = 1.0;
    }
}
