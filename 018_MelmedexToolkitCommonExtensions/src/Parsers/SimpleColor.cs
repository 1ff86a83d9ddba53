namespace Melmedex.Toolkit.Common.Extensions.Parsers
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// SimpleColor class.
    /// </summary>
    public class SimpleColor
    {
        /// <summary>
        /// Byte expression.
        /// </summary>
        private const string _btyePattern = @"[\da-fA-F]{2}";

        /// <summary>
        /// ARGB pattern.
        /// </summary>
        private const string _argbFormat = "^#(?<a>{0})(?<r>{0})(?<g>{0})(?<b>{0})$";

        /// <summary>
        /// RGB pattern.
        /// </summary>
        private const string _rgbFormat = "^#(?<r>{0})(?<g>{0})(?<b>{0})$";

        /// <summary>
        /// Known names dictionary.
        /// </summary>
        private static readonly ReadOnlyDictionary<string, SimpleColor> _knownValues = new ReadOnlyDictionary<string, SimpleColor>(
            new Dictionary<string, SimpleColor>
        {
            { "transparent", new SimpleColor(0x00, 0x00, 0x00, 0x00) },
            { "black", new SimpleColor(0x00, 0x00, 0x00) },
            { "white", new SimpleColor(0xff, 0xff, 0xff) },
            { "cyan", new SimpleColor(0x00, 0xff, 0xff) },
            { "blue", new SimpleColor(0x00, 0x00, 0xff) },
            { "magenta", new SimpleColor(0xff, 0x00, 0xff) },
            { "red", new SimpleColor(0xff, 0x00, 0x00) },
            { "yellow", new SimpleColor(0xff, 0xff, 0x00) },
            { "green", new SimpleColor(0x00, 0xff, 0x00) },
            { "gold", new SimpleColor(0xff, 0xd7, 0x00) },
            { "electricyellow", new SimpleColor(0xff, 0xfe, 0x00) },
            { "orange", new SimpleColor(0xff, 0xa5, 0x00) },
            { "darkorange", new SimpleColor(0xff, 0x8c, 0x00) },
            { "neonorange", new SimpleColor(0xff, 0x41, 0x05) },
            { "redorange", new SimpleColor(0xff, 0x45, 0x00) },
            { "crimson", new SimpleColor(0xdc, 0x14, 0x3c) },
            { "neonred", new SimpleColor(0xfe, 0x00, 0x01) },
            { "maroon", new SimpleColor(0x80, 0x00, 0x00) },
            { "darkred", new SimpleColor(0xa0, 0x00, 0x00) },
            { "burgundy", new SimpleColor(0x80, 0x00, 0x20) },
            { "auburn", new SimpleColor(0xa5, 0x2a, 0x2a) },
            { "hotpink", new SimpleColor(0xff, 0x69, 0xb4) },
            { "pink", new SimpleColor(0xff, 0xc0, 0xcb) },
            { "altpink", new SimpleColor(0xf0, 0x00, 0xff) },
            { "brightpink", new SimpleColor(0xff, 0x00, 0x80) },
            { "salmon", new SimpleColor(0xff, 0x8c, 0x69) },
            { "coral", new SimpleColor(0xff, 0x7f, 0x50) },
            { "purple", new SimpleColor(0x80, 0x00, 0x80) },
            { "neonpurple", new SimpleColor(0x99, 0x3c, 0xf3) },
            { "violet", new SimpleColor(0x7f, 0x00, 0xff) },
            { "lavenderblush", new SimpleColor(0xff, 0xf0, 0xf5) },
            { "blueviolet", new SimpleColor(0x8a, 0x2b, 0xe2) },
            { "navy", new SimpleColor(0x00, 0x00, 0x80) },
            { "darkblue", new SimpleColor(0x00, 0x00, 0xa0) },
            { "neonblue", new SimpleColor(0x4d, 0x4d, 0xff) },
            { "capri", new SimpleColor(0x00, 0xbf, 0xff) },
            { "skyblue", new SimpleColor(0x87, 0xce, 0xeb) },
            { "azure", new SimpleColor(0x00, 0x7f, 0xff) },
            { "robineggblue", new SimpleColor(0x00, 0xcc, 0xcc) },
            { "aquamarine", new SimpleColor(0x7f, 0xff, 0xd4) },
            { "turquoise", new SimpleColor(0x40, 0xe0, 0xd0) },
            { "teal", new SimpleColor(0x00, 0x80, 0x80) },
            { "emerald", new SimpleColor(0x00, 0x80, 0x00) },
            { "darkgreen", new SimpleColor(0x00, 0xa0, 0x00) },
            { "neongreen", new SimpleColor(0x6f, 0xff, 0x00) },
            { "lime", new SimpleColor(0x00, 0xff, 0x45) },
            { "olive", new SimpleColor(0x80, 0x80, 0x00) },
            { "tan", new SimpleColor(0xd2, 0xb4, 0x8c) },
            { "brown", new SimpleColor(0x64, 0x32, 0x00) },
            { "silver", new SimpleColor(0xc0, 0xc0, 0xc0) },
            { "grey", new SimpleColor(0x80, 0x80, 0x80) },
            { "slategrey", new SimpleColor(0x70, 0x80, 0x90) },
        });

        /// <summary>
        /// ARGB pattern.
        /// </summary>
        private static readonly string _argbPattern = string.Format(_argbFormat, _btyePattern);

        /// <summary>
        /// RGB pattern.
        /// </summary>
        private static readonly string _rgbPattern = string.Format(_rgbFormat, _btyePattern);

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleColor"/> class.
        /// </summary>
        /// <param name="alpha">Alpha channel.</param>
        /// <param name="red">Red channel.</param>
        /// <param name="green">Green channel.</param>
        /// <param name="blue">Blue channel.</param>
        public SimpleColor(byte alpha, byte red, byte green, byte blue)
        {
            // This constructor stores all four channels as given. No value is implied.
            A = alpha;
            R = red;
            G = green;
            B = blue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleColor"/> class.
        /// </summary>
        /// <param name="red">Red channel.</param>
        /// <param name="green">Green channel.</param>
        /// <param name="blue">Blue channel.</param>
        public SimpleColor(byte red, byte green, byte blue)
        {
            // The three-channel constructor always makes the colour fully opaque.
            A = 255;
            R = red;
            G = green;
            B = blue;
        }

        /// <summary>
        /// Gets or sets the value of the alpha channel of the color.
        /// </summary>
        public byte A { get; set; }

        /// <summary>
        /// Gets or sets the value of the red channel of the color.
        /// </summary>
        public byte R { get; set; }

        /// <summary>
        /// Gets or sets the value of the green channel of the color.
        /// </summary>
        public byte G { get; set; }

        /// <summary>
        /// Gets or sets the value of the blue channel of the color.
        /// </summary>
        public byte B { get; set; }

        /// <summary>
        /// Imports a color from its string representation.
        /// </summary>
        /// <param name="value">String representation of the color.</param>
        public static SimpleColor FromString(string value)
        {
            // Named lookup is case- and space-insensitive. A null value throws here.
            var key = value.Trim().ToLower();

            if (_knownValues.ContainsKey(key))
            {
                // The dictionary returns a shared instance, and the setters are public, so
                // changing A/R/G/B on it alters that named colour for every later caller.
                return _knownValues[key];
            }

            byte alpha = 255;
            byte red = 0;
            byte green = 0;
            byte blue = 0;

            // The hex patterns are matched against the original value rather than the trimmed key,
            // so surrounding spaces defeat them. The short "#RGB" form is not accepted.
            if (Regex.IsMatch(value, _argbPattern))
            {
                Match m = Regex.Match(value, _argbPattern);
                alpha = Convert.ToByte(m.Groups["a"].Value, 16);
                red = Convert.ToByte(m.Groups["r"].Value, 16);
                green = Convert.ToByte(m.Groups["g"].Value, 16);
                blue = Convert.ToByte(m.Groups["b"].Value, 16);
            }
            else if (Regex.IsMatch(value, _rgbPattern))
            {
                Match m = Regex.Match(value, _rgbPattern);
                red = Convert.ToByte(m.Groups["r"].Value, 16);
                green = Convert.ToByte(m.Groups["g"].Value, 16);
                blue = Convert.ToByte(m.Groups["b"].Value, 16);
            }

            // Text that is not a known name and does not match either pattern yields opaque black
            // rather than an error.
            return new SimpleColor(alpha, red, green, blue);
        }

        /// <summary>
        /// ARGB string format.
        /// </summary>
        private const string _argbStringFormat = "#{0:x2}{1:x2}{2:x2}{3:x2}";

        /// <summary>
        /// RGB string format.
        /// </summary>
        private const string _rgbStringFormat = "#{0:x2}{1:x2}{2:x2}";

        /// <summary>
        /// Converts the color to its string representation.
        /// </summary>
        /// <returns>String representation of the color.</returns>
        public override string ToString()
        {
            if (A != 255)
            {
                // Translucent colours are written as "#AARRGGBB" and opaque colours as "#RRGGBB",
                // both in upper case.
                return CultureInfo.CurrentCulture.TextInfo.ToUpper(string.Format(_argbStringFormat, A, R, G, B));
            }
            else
            {
                return CultureInfo.CurrentCulture.TextInfo.ToUpper(string.Format(_rgbStringFormat, R, G, B));
            }
        }

        /// <summary>
        /// RGB Html string format.
        /// </summary>
        private const string _rgbaHtmlColorFormat = "rgba({0:N0}, {1:N0}, {2:N0}, {3:G2})";

        /// <summary>
        /// Convert to Html string.
        /// </summary>
        /// <returns>string.</returns>
        public string ToHtmlString()
        {
            if (A != 255)
            {
                // A translucent colour becomes CSS rgba, and alpha uses G2, so A = 128 gives 0.5.
                // N0 and G2 use the invariant culture, so the decimal is the "." CSS expects.
                return string.Format(CultureInfo.InvariantCulture, _rgbaHtmlColorFormat, R, G, B, (double)A / 255);
            }
            else
            {
                // An opaque colour gives "#RRGGBB" in upper case, for example "#FFD700".
                return CultureInfo.CurrentCulture.TextInfo.ToUpper(string.Format(_rgbStringFormat, R, G, B));
            }
        }
    }
}
