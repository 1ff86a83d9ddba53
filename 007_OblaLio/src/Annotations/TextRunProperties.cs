using System;
using System.Drawing;
using System.Runtime.Serialization;
using OblaLio.Fonts;
using OblaLio.Numeric;

namespace OblaLio.Annotations
{
    /// <summary>
    /// The formatting of one regular text run: font, size (in meters), style, offsets and spacing.
    /// A run owns its properties; paragraphs and annotation definitions keep parentless ones as
    /// the defaults of new text.
    /// </summary>
    [Serializable]
    public class TextRunProperties : ISerializable, ITextRunProperties
    {
        private const double MetersPerPoint = 0.0254 / 72.0;

        [NonSerialized]
        private IRegularTextRun parent;

        private Color color = Color.Black;
        private string fontName = DetailSettingsHelper.arialUnicodeMS;
        private double fontSize = ConvertIntPointsToMeters(DetailSettingsHelper.GlobalDefaultFontSizeInPoints);
        private double widthFactor = 1.0;
        private bool bold;
        private bool italic;
        private bool underline;
        private bool strikethrough;
        private RunOffsetUnits verticalOffsetUnits = RunOffsetUnits.RunSize;
        private RunOffsetUnits horizontalOffsetUnits = RunOffsetUnits.RunSize;
        private double verticalOffset;
        private double horizontalOffset;
        private double characterSpace;

        /// <summary>
        /// Properties with the application's defaults (the global default font size, plain style).
        /// </summary>
        public TextRunProperties(IRegularTextRun parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// A copy of other's values, owned by the given run.
        /// </summary>
        public TextRunProperties(ITextRunProperties other, IRegularTextRun parent)
        {
            this.parent = parent;
            if (other != null)
                MakeSameAs(other);
        }

        #region ISerializable support

        /// <summary>
        /// Instances are rebuilt through the TextRunProperties_v1 proxy type, which then calls
        /// SetObjectData.
        /// </summary>
        protected internal TextRunProperties(Serialization.IDeserializationProxy proxy)
        {
        }

        /// <summary>
        /// The key names are the field names of TextRunProperties_v1, which reads them back.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("color", (Color?)color);
            info.AddValue("fontName", fontName);
            info.AddValue("fontSize", fontSize);
            info.AddValue("widthFactor", widthFactor);
            info.AddValue("bold", bold);
            info.AddValue("italic", italic);
            info.AddValue("underline", underline);
            info.AddValue("strikethrough", strikethrough);
            info.AddValue("verticalOffsetUnits", verticalOffsetUnits);
            info.AddValue("horizontalOffsetUnits", horizontalOffsetUnits);
            info.AddValue("verticalOffset", verticalOffset);
            info.AddValue("horizontalOffset", horizontalOffset);
            info.AddValue("characterSpace", (double?)characterSpace);
            Serialization.DeserializationProxy.SetType(info, typeof(Serialization.TextRunProperties_v1));
        }

        internal void SetObjectData(Serialization.TextRunProperties_v1 data)
        {
            color = data.color ?? Color.Black;
            fontName = data.fontName;
            fontSize = data.fontSize;
            widthFactor = data.widthFactor;
            bold = data.bold;
            italic = data.italic;
            underline = data.underline;
            strikethrough = data.strikethrough;
            verticalOffsetUnits = data.verticalOffsetUnits;
            horizontalOffsetUnits = data.horizontalOffsetUnits;
            verticalOffset = data.verticalOffset;
            horizontalOffset = data.horizontalOffset;
            characterSpace = data.characterSpace ?? 0.0;
        }

        #endregion

        public IRegularTextRun Parent
        {
            get { return parent; }
        }

        /// <summary>
        /// Reattaches deserialized properties to their run.
        /// </summary>
        public void SetParent(IRegularTextRun parent)
        {
            this.parent = parent;
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public string FontName
        {
            get { return fontName; }
            set { fontName = value; }
        }

        /// <summary>
        /// The font size in meters.
        /// </summary>
        public double FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        public double WidthFactor
        {
            get { return widthFactor; }
            set { widthFactor = value; }
        }

        public void SetFontSizeInPoints(double points)
        {
            fontSize = ConvertPointsToMeters(points);
        }

        public void SetFontSizeInIntPoints(int points)
        {
            fontSize = ConvertIntPointsToMeters(points);
        }

        public bool TryGetFontSizeInPoints(out double points)
        {
            points = ConvertMetersToPoints(fontSize);
            return fontSize > 0;
        }

        /// <summary>
        /// False when the size is no whole number of points.
        /// </summary>
        public bool TryGetFontSizeInIntPoints(out int points)
        {
            double exact = ConvertMetersToPoints(fontSize);
            points = ConvertMetersToIntPoints(fontSize);
            return fontSize > 0 && Math.Abs(exact - points) < 1e-6;
        }

        public bool Bold
        {
            get { return bold; }
            set { bold = value; }
        }

        public bool Italic
        {
            get { return italic; }
            set { italic = value; }
        }

        public bool Underline
        {
            get { return underline; }
            set { underline = value; }
        }

        public bool Strikethrough
        {
            get { return strikethrough; }
            set { strikethrough = value; }
        }

        public RunOffsetUnits VerticalOffsetUnits
        {
            get { return verticalOffsetUnits; }
            set { verticalOffsetUnits = value; }
        }

        public RunOffsetUnits HorizontalOffsetUnits
        {
            get { return horizontalOffsetUnits; }
            set { horizontalOffsetUnits = value; }
        }

        public double VerticalOffset
        {
            get { return verticalOffset; }
            set { verticalOffset = value; }
        }

        public double HorizontalOffset
        {
            get { return horizontalOffset; }
            set { horizontalOffset = value; }
        }

        public double CharacterSpace
        {
            get { return characterSpace; }
            set { characterSpace = value; }
        }

        /// <summary>
        /// The cached font of this name and style that gives the run its glyphs.
        /// </summary>
        public IFontAndStyle Font
        {
            get { return FontCache.GetFontAndStyle(fontName, bold, italic); }
        }

        public void MakeSameAs(ITextRunProperties other)
        {
            color = other.Color;
            fontName = other.FontName;
            fontSize = other.FontSize;
            widthFactor = other.WidthFactor;
            bold = other.Bold;
            italic = other.Italic;
            underline = other.Underline;
            strikethrough = other.Strikethrough;
            verticalOffsetUnits = other.VerticalOffsetUnits;
            horizontalOffsetUnits = other.HorizontalOffsetUnits;
            verticalOffset = other.VerticalOffset;
            horizontalOffset = other.HorizontalOffset;
            characterSpace = other.CharacterSpace;
        }

        public ITextRunProperties Copy()
        {
            return new TextRunProperties(this, null);
        }

        /// <summary>
        /// Takes every value the font properties give; a null leaves that value as it is.
        /// </summary>
        public void SetFontProperties(IFontProperties fontProperties)
        {
            if (fontProperties == null)
                return;
            if (fontProperties.Color != null) color = fontProperties.Color.Value;
            if (fontProperties.FontName != null) fontName = fontProperties.FontName;
            if (fontProperties.FontSize != null) fontSize = fontProperties.FontSize.Value;
            if (fontProperties.WidthFactor != null) widthFactor = fontProperties.WidthFactor.Value;
            if (fontProperties.Bold != null) bold = fontProperties.Bold.Value;
            if (fontProperties.Italic != null) italic = fontProperties.Italic.Value;
            if (fontProperties.Underline != null) underline = fontProperties.Underline.Value;
            if (fontProperties.Strikethrough != null) strikethrough = fontProperties.Strikethrough.Value;
            if (fontProperties.VerticalOffsetUnits != null) verticalOffsetUnits = fontProperties.VerticalOffsetUnits.Value;
            if (fontProperties.HorizontalOffsetUnits != null) horizontalOffsetUnits = fontProperties.HorizontalOffsetUnits.Value;
            if (fontProperties.VerticalOffset != null) verticalOffset = fontProperties.VerticalOffset.Value;
            if (fontProperties.HorizontalOffset != null) horizontalOffset = fontProperties.HorizontalOffset.Value;
            if (fontProperties.CharacterSpace != null) characterSpace = fontProperties.CharacterSpace.Value;
        }

        /// <summary>
        /// Equal when every formatting value is equal; the owning run is not compared.
        /// </summary>
        public bool Equals(ITextRunProperties other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return color.ToArgb() == other.Color.ToArgb()
                && string.Equals(fontName, other.FontName, StringComparison.Ordinal)
                && fontSize == other.FontSize
                && widthFactor == other.WidthFactor
                && bold == other.Bold
                && italic == other.Italic
                && underline == other.Underline
                && strikethrough == other.Strikethrough
                && verticalOffsetUnits == other.VerticalOffsetUnits
                && horizontalOffsetUnits == other.HorizontalOffsetUnits
                && verticalOffset == other.VerticalOffset
                && horizontalOffset == other.HorizontalOffset
                && characterSpace == other.CharacterSpace;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ITextRunProperties);
        }

        public override int GetHashCode()
        {
            return (fontName ?? string.Empty).GetHashCode() ^ fontSize.GetHashCode() ^ (bold ? 1 : 0) ^ (italic ? 2 : 0);
        }

        #region Unit conversions (a point is 1/72 inch)

        public static double ConvertPointsToMeters(double points)
        {
            return points * MetersPerPoint;
        }

        public static double ConvertMetersToPoints(double meters)
        {
            return meters / MetersPerPoint;
        }

        public static double ConvertIntPointsToMeters(int points)
        {
            return points * MetersPerPoint;
        }

        public static int ConvertMetersToIntPoints(double meters)
        {
            return (int)Math.Round(meters / MetersPerPoint);
        }

        public static double ConvertTextHeightUnitsToMeters(double value, TextHeightUnits units)
        {
            switch (units)
            {
                case TextHeightUnits.Points:
                case TextHeightUnits.IntPoints:
                    return ConvertPointsToMeters(value);
                case TextHeightUnits.Millimeters:
                    return value / 1000.0;
                case TextHeightUnits.Inches:
                    return value * 0.0254;
                default:
                    return value;
            }
        }

        public static double ConvertMetersToTextHeightUnits(double meters, TextHeightUnits units)
        {
            switch (units)
            {
                case TextHeightUnits.Points:
                    return ConvertMetersToPoints(meters);
                case TextHeightUnits.IntPoints:
                    return ConvertMetersToIntPoints(meters);
                case TextHeightUnits.Millimeters:
                    return meters * 1000.0;
                case TextHeightUnits.Inches:
                    return meters / 0.0254;
                default:
                    return meters;
            }
        }

        #endregion
    }
}
