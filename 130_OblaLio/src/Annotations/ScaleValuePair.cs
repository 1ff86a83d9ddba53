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

        /// <summary>
        /// The scale and scale text of a sheet or drawing view; none (null): the empty pair.
        /// </summary>
        public ScaleValuePair(IHasViewScale hasScale)
        {
            this.scale = hasScale == null ? 0.0 : hasScale.Scale;
            this.scaleText = hasScale == null ? null : hasScale.ScaleText;
        }

        /// <summary>
        /// A bare scale whose text is the number itself (as a pair made without a sheet or unit context).
        /// </summary>
        public static implicit operator ScaleValuePair(double scale)
        {
            return new ScaleValuePair(scale, scale.ToString());
        }

        /// <summary>
        /// The default pair: no scale was given.
        /// </summary>
        public bool IsEmpty
        {
            get { return scaleText == null; }
        }

        public bool IsValid
        {
            get { return ScaleHelper.IsValidScale(scale); }
        }

        public bool EqualScales(double otherScale)
        {
            return ScaleHelper.EqualScales(scale, otherScale);
        }

        /// <summary>
        /// Pairs are equal when their scales are equal (ScaleHelper.EqualScales) and their texts are the same.
        /// </summary>
        public static bool operator ==(ScaleValuePair left, ScaleValuePair right)
        {
            return ScaleHelper.EqualScales(left.scale, right.scale) && string.Equals(left.scaleText, right.scaleText);
        }

        public static bool operator !=(ScaleValuePair left, ScaleValuePair right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is ScaleValuePair && this == (ScaleValuePair)obj;
        }

        public override int GetHashCode()
        {
            return scaleText == null ? 0 : scaleText.GetHashCode();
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
        /// <summary>
        /// A pair for the scale in the sheet's scale format, units and detail settings (see the full form).
        /// </summary>
        public static bool TryCreate(global::OblaLio.Drawing.IDrawingSheet sheet, double scale, double denominator, out ScaleValuePair pair)
        {
            if (sheet == null)
            {
                pair = default(ScaleValuePair);
                return false;
            }
            return TryCreate(scale, denominator, ((IHasViewScale)sheet).ScaleFormat, null, DocumentUnitHelper.GetUnits((IEvaluation)sheet),
                DetailSettingsHelper.GetSettings((IEvaluation)sheet) as IUserDetailSettings, out pair);
        }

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
