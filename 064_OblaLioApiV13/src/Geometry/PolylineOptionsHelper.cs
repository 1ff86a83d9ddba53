namespace OblaLio.Api.V13.Geometry
{
    static class PolylineOptionsHelper
    {
        /// <summary>
        /// The argument order differs from PolylineOptions: angle deviation comes first, then curve
        /// deviation, then chord length.
        /// </summary>
        public static OblaLio.Geometry.PolylineAccuracy ToInternal(this PolylineOptions options)
        {
            return new OblaLio.Geometry.PolylineAccuracy(options.AngleDeviation, options.CurveDeviation, options.MaximumChordLength);
        }
    }
}
