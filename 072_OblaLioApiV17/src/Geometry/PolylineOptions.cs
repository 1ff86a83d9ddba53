using System;

namespace OblaLio.Api.V17.Geometry
{
    /// <summary>How closely a polyline follows its curve, as V19's options: the largest distance
    /// (metres) and the largest angle (radians) between the curve and a chord.</summary>
    [Serializable]
    public class PolylineOptions
    {
        /// <summary>The options V19 gives by default: 0.75 mm and 10 degrees.</summary>
        public static readonly PolylineOptions Default = new PolylineOptions();

        /// <summary>Creates the default options.</summary>
        public PolylineOptions()
        {
            CurveDeviation = 0.00075;
            AngleDeviation = 0.17453292519943295;
        }

        /// <summary>The largest distance between the curve and a chord.</summary>
        public double CurveDeviation { get; private set; }

        /// <summary>The largest angle between the curve and a chord.</summary>
        public double AngleDeviation { get; private set; }

        internal OblaLio.Geometry.PolylineAccuracy ToInternal()
        {
            // No limit on the chord length (0), as V19's default.
            return new OblaLio.Geometry.PolylineAccuracy(AngleDeviation, CurveDeviation, 0);
        }
    }
}
