using System;
using OblaLio.Api.V18.Geometry;

namespace OblaLio.Api.V18.Geometry
{
    [Serializable]
    public class PolylineOptions
    {
        public double CurveDeviation { get; private set; }
        public double AngleDeviation { get; private set; }
        public double MaximumChordLength { get; private set; }

        public static readonly PolylineOptions Default = new PolylineOptions();

        /// <summary>
        /// Defaults: curve deviation 0.00075 and angle deviation π/18 (10°). A maximum chord length
        /// of 0 means no limit.
        /// </summary>
        public PolylineOptions()
        {
            CurveDeviation = 0.00075;
            AngleDeviation = 0.17453292519943295;
        }

    }
}
