namespace OblaLio.Numeric
{
    /// <summary>
    /// Plain numbers without a unit, shown as typed (a scale's 2.5 as "2.5").
    /// </summary>
    public static class Value
    {
        /// <summary>The number with all its digits, in the current culture.</summary>
        public static string Format(double value)
        {
            return Length.FormatNumber(value, 0, false, false, false);
        }
    }
}
