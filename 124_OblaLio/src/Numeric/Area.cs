namespace OblaLio.Numeric
{
    /// <summary>
    /// Areas held in square metres, converted to the square of a length unit.
    /// </summary>
    public static class Area
    {
        /// <summary>The area in square units of <paramref name="type"/> (square millimetres, square inches...).</summary>
        public static double ConvertTo(double systemValue, LengthType type)
        {
            double metersPer = Units.MetersPer(type);
            return systemValue / (metersPer * metersPer);
        }
    }
}
