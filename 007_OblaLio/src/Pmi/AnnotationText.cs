using System;
using System.Text.RegularExpressions;

namespace OblaLio.Pmi
{
    /// <summary>
    /// One text of an imported or exported annotation: the text (plain or RTF), its font and style,
    /// its height in the annotation's units and its colour (red, green, blue, alpha from 0 to 1).
    /// </summary>
    [Serializable]
    public class AnnotationText
    {
        public AnnotationText(string text, FontType fontType, string fontName, bool autoScale, bool bold, bool italic,
            bool underline, bool strikethrough, bool extrude, double extrudeBorderSize, double lineGap, double height, double[] colour)
        {
            Text = text;
            FontType = fontType;
            FontName = fontName;
            AutoScale = autoScale;
            Bold = bold;
            Italic = italic;
            Underline = underline;
            Strikethrough = strikethrough;
            Extrude = extrude;
            ExtrudeBorderSize = extrudeBorderSize;
            LineGap = lineGap;
            Height = height;
            Colour = colour;
        }

        public string Text { get; set; }

        public FontType FontType { get; set; }

        public string FontName { get; set; }

        public bool AutoScale { get; set; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public bool Underline { get; set; }

        public bool Strikethrough { get; set; }

        public bool Extrude { get; set; }

        public double ExtrudeBorderSize { get; set; }

        public double LineGap { get; set; }

        public double Height { get; set; }

        public double[] Colour { get; set; }

        /// <summary>
        /// The text without RTF control words and groups: what the text reads as.
        /// </summary>
        public string SimpleString
        {
            get
            {
                if (string.IsNullOrEmpty(Text) || !Text.StartsWith("{\\rtf", StringComparison.Ordinal))
                    return Text;
                string s = Regex.Replace(Text, @"\{\\\*[^{}]*\}|\{\\(fonttbl|colortbl|stylesheet)[^{}]*(\{[^{}]*\}[^{}]*)*\}", string.Empty);
                s = Regex.Replace(s, @"\\(par|line)\b ?", "\n");
                s = Regex.Replace(s, @"\\'([0-9a-fA-F]{2})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
                s = Regex.Replace(s, @"\\u(-?\d+) ?(\\'[0-9a-fA-F]{2}|\?)?", m => ((char)(ushort)int.Parse(m.Groups[1].Value)).ToString());
                s = Regex.Replace(s, @"\\([\\{}])", "$1");
                s = Regex.Replace(s, @"\\[a-zA-Z]+-?\d* ?", string.Empty);
                return s.Replace("{", string.Empty).Replace("}", string.Empty).Trim('\r', '\n');
            }
        }
    }
}
