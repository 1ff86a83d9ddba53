/*
 * Carries a color with texture placement settings and round-trips them through an array of ten
 * "Name|value" strings. ToParameters writes the entries in a fixed order. FromParameters reads
 * them back purely by position, taking the text after the first '|' of each entry and ignoring the
 * name. Floats written with the current culture are normalized before parsing, so a stored comma
 * decimal still reads back.
 */
using System;
using System.Globalization;
using OblaLio.Controls.Utilities;
using Color = System.Drawing.Color;

namespace OblaLio
{
    public partial class ColorTexturedInfo
    {
        public readonly Color Color;
        public readonly string TextureFile;
        public readonly float Alpha;
        public readonly float OffsetX;
        public readonly float OffsetY;
        public readonly float ScaleX;
        public readonly float ScaleY;
        public readonly float Angle;
        public readonly short AddressModeX;
        public readonly short AddressModeY;

        /// <summary>
        /// An array whose length is not exactly ten yields null. An entry without any '|' fails on
        /// the index instead.
        /// </summary>
        public static ColorTexturedInfo FromParameters(string[] parameters)
        {
            ColorTexturedInfo info = null;
            if (parameters.Length == 10)
            {
                var colorParams = parameters[0].Split('|');
                var color = StringHelper.ConvertFromInvariantStringTo<Color>(colorParams[1]);

                var textureParams = parameters[1].Split('|');
                // When the split yields three parts, the second and third are rejoined with ':'
                // between them, so "TextureFile|a|b" gives "a:b". With four or more parts, only
                // the second part is kept.
                if (textureParams.Length == 3)
                {
                    textureParams[1] = textureParams[1] + ":" + textureParams[2];
                }
                var textureFile = textureParams[1];

                var alphaParams = parameters[2].Split('|');
                // ToParameters formats with the current culture, so a ',' decimal separator is
                // read as '.' and the value is parsed with the invariant culture.
                var alpha = ParseStoredSingle(alphaParams[1]);

                var offsetXParams = parameters[3].Split('|');
                var offsetX = ParseStoredSingle(offsetXParams[1]);

                var offsetYParams = parameters[4].Split('|');
                var offsetY = ParseStoredSingle(offsetYParams[1]);

                var scaleXParams = parameters[5].Split('|');
                var scaleX = ParseStoredSingle(scaleXParams[1]);

                var scaleYParams = parameters[6].Split('|');
                var scaleY = ParseStoredSingle(scaleYParams[1]);

                var angleParams = parameters[7].Split('|');
                var angle = ParseStoredSingle(angleParams[1]);

                var addressModeXParams = parameters[8].Split('|');
                var addressModeX = Convert.ToInt16(addressModeXParams[1]);

                var addressModeYParams = parameters[9].Split('|');
                var addressModeY = Convert.ToInt16(addressModeYParams[1]);

                info = new ColorTexturedInfo(color, textureFile, alpha, offsetX, offsetY, scaleX, scaleY, angle,
                    addressModeX, addressModeY);
            }
            return info;
        }

        /// <summary>
        /// For example, "0,5" and "0.5" both parse as 0.5.
        /// </summary>
        private static float ParseStoredSingle(string value)
        {
            return float.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Entry order here must match the indices FromParameters reads. Alpha and the other floats
        /// are formatted with the current culture, which ParseStoredSingle undoes on the way back.
        /// </summary>
        public string[] ToParameters()
        {
            return new[] { string.Format("Color|{0}", StringHelper.ConvertToInvariantString(Color)),
                             string.Format("TextureFile|{0}", TextureFile),
                             string.Format("Alpha|{0}", Alpha),
                             string.Format("OffsetX|{0}", OffsetX),
                             string.Format("OffsetY|{0}", OffsetY),
                             string.Format("ScaleX|{0}", ScaleX),
                             string.Format("ScaleY|{0}", ScaleY),
                             string.Format("Angle|{0}", Angle),
                             string.Format("AddressModeX|{0}", AddressModeX),
                             string.Format("AddressModeY|{0}", AddressModeY)};
        }
    }
}
