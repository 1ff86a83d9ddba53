namespace OblaLio.Numeric
{
    /// <summary>
    /// Volumes held in cubic metres, converted to the cube of a length unit.
    /// </summary>
    public static class Volume
    {
        /// <summary>The volume in cubic units of <paramref name="type"/> (cubic millimetres, cubic inches...).</summary>
        public static double ConvertTo(double systemValue, LengthType type)
        {
            double metersPer = Units.MetersPer(type);
            return systemValue / (metersPer * metersPer * metersPer);
        }
    }
}
