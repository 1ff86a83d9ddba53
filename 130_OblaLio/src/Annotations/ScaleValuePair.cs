using System;
using System.ComponentModel;
using OblaLio.Numeric;

namespace OblaLio.Annotations
{
    /// <summary>
    /// A view scale and the text it is shown with. Pairs sort by their scale.
    /// </summary>
    [TypeConverter(typeof(ScaleValuePairTypeConverter))]
    public struct ScaleValuePair : IComparable<ScaleValuePair>
    {
        private readonly double scale;
        private readonly string scaleText;

        public ScaleValuePair(double scale, string scaleText)
        {
            this.scale = scale;
            this.scaleText = scaleText;
        }

        public double Scale
        {
            get { return scale; }
        }

        public string ScaleText
        {
            get { return scaleText; }
        }

        /// <summary>
        /// Makes the pair of a valid scale with the text of the first format that can show it: the scale format (a
        /// fractional one over the given denominator), else the fallback format.
        /// </summary>
        public static bool TryCreate(double scale, double denominator, IScaleFormat scaleFormat, IScaleFormat fallbackScaleFormat, IUnits units, IUserDetailSettings settings, out ScaleValuePair pair)
        {
            pair = default(ScaleValuePair);
            if (!ScaleHelper.IsValidScale(scale))
            {
                return false;
            }

            IFractionalScaleFormat fractionalFormat = scaleFormat as IFractionalScaleFormat;
            if (fractionalFormat != null)
            {
                scaleFormat = fractionalFormat.Create(denominator);
            }

            IScaleFormat format;
            if ((scaleFormat == null || !scaleFormat.TryCreateCompatibleFormat(scale, out format))
                && (fallbackScaleFormat == null || !fallbackScaleFormat.TryCreateCompatibleFormat(scale, out format)))
            {
                return false;
            }

            pair = new ScaleValuePair(scale, format.Format(scale, units, settings));
            return true;
        }

        /// <summary>
        /// Reads a scale as the user typed it (a fraction, a decimal or an expression); the text is the one its format
        /// gives.
        /// </summary>
        public static bool TryParse(string text, out ScaleValuePair pair)
        {
            double parsedScale;
            IScaleFormat format;
            if (!ScaleHelper.TryParse(text, out parsedScale, out format) || !ScaleHelper.IsValidScale(parsedScale))
            {
                pair = default(ScaleValuePair);
                return false;
            }

            pair = new ScaleValuePair(parsedScale, format.Format(parsedScale, Units.Default, null));
            return true;
        }

        public int CompareTo(ScaleValuePair other)
        {
            return scale.CompareTo(other.scale);
        }
    }
}
