namespace OblaLio.Api.V23.Geometry
{
    internal static class PolylineOptionsHelper
    {
        public static OblaLio.Geometry.PolylineAccuracy ToInternal(this PolylineOptions options)
        {
            return new OblaLio.Geometry.PolylineAccuracy(options.AngleDeviation, options.CurveDeviation, options.MaximumChordLength);
        }
    }
}
