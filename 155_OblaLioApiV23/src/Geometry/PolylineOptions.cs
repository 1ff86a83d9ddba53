using System;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Geometry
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

        public PolylineOptions(double curveDeviation, double angleDeviation)
        {
            Argument.LengthIsPositive("curveDeviation", curveDeviation);
            Argument.AngleIsPositive("angleDeviation", angleDeviation);
            this.CurveDeviation = curveDeviation;
            this.AngleDeviation = angleDeviation;
        }

        public PolylineOptions(double curveDeviation, double angleDeviation, double maxChordLength) : this(curveDeviation, angleDeviation)
        {
            // Zero is allowed as the no-limit value. Any other value must be a positive length.
            if (maxChordLength != 0)
                Argument.LengthIsPositive("maxChordLength", maxChordLength);
            this.MaximumChordLength = maxChordLength;
        }
    }
}
