namespace Melmedex.Toolkit.Common.Extensions.Parsers
{
    using System;
    using System.Globalization;

    /// <summary>
    /// ParseFunctions.
    /// </summary>
    public static class ParseFunctions
    {
        /// <summary>
        /// ParsePoint from string.
        /// </summary>
        /// <param name="point">Point.</param>
        /// <returns>Point.</returns>
        public static Tuple<double, double> ParsePoint(string point)
        {
            // Null or empty text throws here, so it never reaches Split.
            if (string.IsNullOrEmpty(point))
            {
                throw new InvalidOperationException();
            }

            // The text must be "x,y" with a comma. Input without a comma throws
            // IndexOutOfRangeException at values[1], and any extra parts are ignored. double.Parse
            // uses the invariant culture, so the decimal separator is a dot and "0,5" would be split as
            // two values.
            var values = point.Split(',');
            var x = double.Parse(values[0], CultureInfo.InvariantCulture);
            var y = double.Parse(values[1], CultureInfo.InvariantCulture);
            return new Tuple<double, double>(x, y);
        }
    }
}
