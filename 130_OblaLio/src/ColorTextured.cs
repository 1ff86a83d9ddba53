/*
 * Defines a color material that pairs a color with a texture file and its placement settings, plus
 * a small record that saves and restores those settings as key|value strings.
 * ColorTexturedInfo.FromParameters rebuilds the record, Create turns it into a ColorTextured, and
 * ToBip writes the material as a lux_general block. Usage counts and 32x32 preview images live in
 * static dictionaries keyed by texture file, so every instance naming the same file shares them.
 * Each count change records its inverse with the undo manager, and each deserialized object adds
 * itself to the count.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;
using System.Globalization;
using OblaLio.Properties;

namespace OblaLio
{
    [Serializable()]
    public class ColorTextured : IColorMaterial, IDeserializationCallback, IBip
    {
        private ColorValue colorValue ;
        private float angle;
        private string textureFile;


        public ColorValue ColorValue
        {
            get { return colorValue; }
        }

        /// <summary>
        /// Casts the info color to ColorValue and passes every setting through the private
        /// constructor, which replaces non-positive scales.
        /// </summary>
        public static IColorMaterial Create(ColorTexturedInfo info)
        {
            return new ColorTextured((ColorValue)info.Color, info.TextureFile, info.Alpha, info.OffsetX, info.OffsetY, info.ScaleX, info.ScaleY, info.Angle, info.AddressModeX, info.AddressModeY);
        }

        /// <summary>
        /// Copies all texture settings of ct and swaps in only the given color.
        /// </summary>
        public static IColorMaterial Create(ColorValue colorValue, ColorTextured ct)
        {
            return new ColorTextured(colorValue, ct.TextureFile, ct.alpha, ct.offsetX, ct.offsetY, ct.scaleX, ct.scaleY, ct.angle, ct.addressModeX, ct.addressModeY);
        }

        /// <summary>
        /// These defaults apply only to the protected parameterless constructor; the other
        /// constructor sets every field.
        /// </summary>
        private float alpha = 1f;
        private float offsetX = 1f;
        private float offsetY = 1f;
        private float scaleX = 1f;
        private float scaleY = 1f;


        private short addressModeX = (short)1;
        private short addressModeY = (short)1;

        protected ColorTextured()
        {
        }

        /// <summary>
        /// A scale of zero or below becomes 1, which keeps the 1/scale terms in ToBip finite; for
        /// example ScaleX -2 is stored as 1 and written as tile 1.
        /// </summary>
        private ColorTextured(ColorValue colorValue, string textureFile, float alpha, float offsetX, float offsetY, float scaleX, float scaleY, float angle, short addressModeX, short addressModeY)
        {
            this.colorValue = colorValue;
            this.textureFile = textureFile;

            this.alpha = alpha;
            this.offsetX = offsetX;
            this.offsetY = offsetY;
            this.scaleX = scaleX <= 0f? 1f: scaleX;
            this.scaleY = scaleY <= 0f ? 1f: scaleY;
            this.angle = angle;
            this.addressModeX = addressModeX;
            this.addressModeY = addressModeY;
        }

        /// <summary>
        /// Joins the fixed category with Name, giving "ColorTextured/&lt;color&gt;/&lt;texture
        /// file&gt;", which is also the key ColorMaterialRepository uses.
        /// </summary>
        public string FullName
        {
            get { return string.Format("{0}/{1}", Category, Name); }
        }

        public string Category
        {
            get
            {
                return "ColorTextured";
            }
        }

        /// <summary>
        /// Only the color text and texture file enter the name, so two materials that differ only
        /// in offset, scale, angle, alpha or address mode get the same Name and FullName.
        /// </summary>
        public string Name
        {
            get 
            {
                return string.Format("{0}/{1}", colorValue.ToString(), textureFile);
            }
        }

        public string RawName
        {
            get { return Name; }
        }


        public string TextureFile
        {
            get { return textureFile; }
        }

        public float TextureAlpha
        {
            get { return alpha; }
        }

        public float TextureOffsetX
        {
            get { return offsetX; }
        }

        public float TextureOffsetY
        {
            get { return offsetY; }
        }

        public float TextureScaleX
        {
            get { return scaleX; }
        }

        public float TextureScaleY
        {
            get { return scaleY; }
        }

        public float TextureAngle
        {
            get { return angle; }
        }

        public short TextureAddressModeX
        {
            get { return addressModeX; }
        }

        public short TextureAddressModeY
        {
            get { return addressModeY; }
        }

        /// <summary>
        /// Builds a 32x32 preview once per texture file by scaling the whole image with bicubic
        /// interpolation, then serves it from the shared cache.
        /// </summary>
        public Image DefaultImage
        {
            get
            {
                Image img = null;
                if (!defaultImage.TryGetValue(textureFile, out img))
                {
                    if (File.Exists(textureFile))
                    {
                        img = new Bitmap(32, 32);
                        using (Image img1 = Image.FromFile(textureFile))
                        {
                            Rectangle src = new Rectangle(0, 0, img1.Width, img1.Height); 
                            Rectangle dst = new Rectangle(0, 0,32,32);
                            using (Graphics gm = Graphics.FromImage(img))
                            {
                                gm.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                gm.DrawImage(img1, dst, src, GraphicsUnit.Pixel);
                            }
                        }
                    }

                    // A missing file falls back to the built-in default picture; that fallback is
                    // cached too, so a file that appears later does not change the preview for
                    // that path.
                    if (img == null)
                    {
                        img = Resources.DefaultColorMaterial32;
                    }
                    defaultImage.Add(textureFile, img);
                }
                return img;
            }
        }

        /// <summary>
        /// Equality is by Name, so it holds for any two ColorTextured values with the same color
        /// text and texture file, whatever their other settings.
        /// </summary>
        public bool Equals(IColor other)
        {
            ColorTextured otherColor = other as ColorTextured;
            return otherColor != null && otherColor.Name == Name;
        }


        /// <summary>
        /// Counts are kept per texture file path, not per instance, and entries are never removed.
        /// </summary>
        private static Dictionary<string, int> usageCount = new Dictionary<string, int>();
        private static Dictionary<string, Image> defaultImage = new Dictionary<string, Image>();  
        /// <summary>
        /// Materials without a texture file are not counted. Each change that happens pushes an
        /// UpdateUsageCount action in the opposite direction, so undo restores the previous count.
        /// </summary>
        public void UpdateUsageCount(bool increment)
        {
            if (TextureFile != null)
            {
                if (increment)
                {
                    if (!usageCount.ContainsKey(TextureFile))
                    {
                        usageCount.Add(TextureFile,0);
                    }
                    usageCount[TextureFile]++;
                    UndoManagerBase.Instance.AddUndoAction(new UpdateUsageCount(this, -1), UndoActionType.ReverseOnly);
                }
                else
                {
                    // Decrements stop at zero, and when nothing changes no undo action is
                    // recorded.
                    if (usageCount.ContainsKey(TextureFile) && usageCount[TextureFile] > 0)
                    {
                        usageCount[TextureFile]--;
                        UndoManagerBase.Instance.AddUndoAction(new UpdateUsageCount(this, 1), UndoActionType.ReverseOnly);
                    }
                }

            }

        }

        public int UsageCount
        {
            get
            {
                if (TextureFile != null)
                {
                    if (usageCount.ContainsKey(TextureFile))
                    {
                        return usageCount[TextureFile];
                    }
                }
                return 0;
            }
        }

        Color IColor.Color
        {
            get { return colorValue.Color; }
        }

        /// <summary>
        /// Each deserialized instance counts as one more use of its texture file, the same as an
        /// explicit increment, undo entry included.
        /// </summary>
        void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
        {
            UpdateUsageCount(true);
        }

        #region IBip Interface

        /// <summary>
        /// Writes one lux_general material named by index, with the texture and its placement;
        /// numbers go through the invariant culture, so decimals always use '.'.
        /// </summary>
        public string ToBip(string indent, int index)
        {
            // The written alpha comes from the color's own alpha channel, for example A 128 gives
            // about 0.502, not from the texture alpha field.
            float r = colorValue.A / 255f;
            Color c;
            // With texture alpha exactly 1 the shading colors start from white instead of the
            // stored color.
            if (alpha == 1)
            {
                c = Color.White;
            }
            else
            {
                c = colorValue.Color;
            }
            // After an HSV round trip, diffuse and specular both get the full color, and ambient
            // keeps hue and saturation at half the brightness; white with value 1 gives an ambient
            // of about 0.5 per channel.
            ColorHsv hsv = (ColorHsv)c;
            float d = hsv.Value;
            c = (Color)hsv;
            float rd = (float)c.R / (float)255;
            float gd = (float)c.G / (float)255;
            float bd = (float)c.B / (float)255;
            float rs = (float)c.R / (float)255;
            float gs = (float)c.G / (float)255;
            float bs = (float)c.B / (float)255;
            hsv.Value = d/2;
            c = (Color)hsv;
            float ra = (float)c.R / (float)255;
            float ga = (float)c.G / (float)255;
            float ba = (float)c.B / (float)255;


            // Literal braces are doubled because the whole text is later used as a format string.
            string text = indent;
            text = text + "material \"{0}\" {{";
            text = text + " surface \"lux_general\" {{";
            text = text + " \"diffuse\" {1} {2} {3},";
            text = text + " \"specular\" {4} {5} {6},";
            text = text + " \"ambient\" {7} {8} {9},";
            text = text + " \"alpha\" {10},";
            text = text + " \"reflectivity\" 0,";
            text = text + " \"indirect_multiplier\" 0.15,";
            text = text + " \"diffuse_environment\" 0.15,";
            text = text + " \"texture_modulate\" {11},";
            text = text + " \"shadow_modulate\" off,";
            text = text + " \"texture\" \"{12}\",";
            text = text + " \"texture_shift_u\" {13},";
            text = text + " \"texture_shift_v\" {14},";
            text = text + " \"texture_tile_u\" {15},";
            text = text + " \"texture_tile_v\" {16},";
            text = text + " \"texture_wrapmode_u\" {17},";
            text = text + " \"texture_wrapmode_v\" {18},";
            text = text + " \"texture_angle\" {19},";
            text = text + " \"specularExponent\" 0,";
            text = text + " \"fresnelMin\" 0.3,";
            text = text + " \"fresnelMax\" 1,";
            text = text + " \"fresnelExp\" 3,";
            text = text + " \"fresnelMode\" 0,";
            text = text + " \"glossy\" 0,";
            text = text + "}}";
            text = text + "}}\n";
            // Tiling is written as the reciprocal of the stored scale, so ScaleX 2 gives
            // texture_tile_u 0.5; an address mode of 1 is written as 1 and any other value as 0.
            return string.Format(CultureInfo.InvariantCulture, text, new object[]
			{
				index,
				rd,
				gd,
				bd,
				rs,
				gs,
				bs,
				ra,
				ga,
				ba,
				r,
				"off",
				TextureFile,
				offsetX,
				offsetY,
				1f/scaleX,
				1f/scaleY,
				addressModeX == 1? "1": "0",
				addressModeY == 1 ? "1" : "0",
				angle
			});
        }
        #endregion
    }

    #region UpdateUsageCount Undo action
    /// <summary>
    /// Undo entry for a usage count change: a positive action applies an increment, and zero or a
    /// negative action applies a decrement.
    /// </summary>
    internal class UpdateUsageCount : IUndoAction
    {
        int action;
        IColorMaterial colorMaterial;

        public UpdateUsageCount(IColorMaterial colorMaterial, int action)
        {
            this.colorMaterial = colorMaterial;
            this.action = action;
        }

        /// <summary>
        /// The redo entry negates the action, so redoing reverses what the undo did.
        /// </summary>
        public IUndoAction GetRedoAction()
        {
            return new UpdateUsageCount(colorMaterial, -action);
        }

        public void Apply()
        {
            colorMaterial.UpdateUsageCount(action > 0);
        }
    }
    #endregion

    /// <summary>
    /// Immutable settings record for a textured color; ToParameters and FromParameters convert it
    /// to and from ten "Key|Value" strings in a fixed order.
    /// </summary>
    public class ColorTexturedInfo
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

        public ColorTexturedInfo(Color color, string textureFile, float alpha, float offsetX, float offsetY, float scaleX, float scaleY, float angle, short addressModeX, short addressModeY)
        {
            Color = color;
            TextureFile = textureFile;
            Alpha = alpha;
            OffsetX = offsetX;
            OffsetY = offsetY;
            ScaleX = scaleX;
            ScaleY = scaleY;
            Angle = angle;
            AddressModeX = addressModeX;
            AddressModeY = addressModeY;
        }

        /// <summary>
        /// Returns null unless exactly ten entries are given. Entries are read by position, and the
        /// key before each '|' is ignored.
        /// </summary>
        public static ColorTexturedInfo FromParameters(string[] parameters)
        {
            ColorTexturedInfo info = null;
            if (parameters.Length == 10)
            {
                string[] s = parameters[0].Split('|');
                Color color = StringHelper.ConvertFromInvariantStringTo<Color>(s[1]);
                s = parameters[1].Split('|');
                // A texture value that splits into two pieces is rejoined with ':' between them,
                // so "TextureFile|C|\maps\a.png" yields "C:\maps\a.png".
                if (s.Length == 3)
                {
                    s[1] = s[1] + ":" + s[2];
                }
                string texturefile = s[1];

                s = parameters[2].Split('|');
                // ToParameters writes with the current culture, so a ',' decimal separator is
                // read as '.' and the value is parsed with the invariant culture.
                float alpha = ParseStoredSingle(s[1]);

                s = parameters[3].Split('|');
                float offsetx = ParseStoredSingle(s[1]);

                s = parameters[4].Split('|');
                float offsety = ParseStoredSingle(s[1]);

                s = parameters[5].Split('|');
                float scalex = ParseStoredSingle(s[1]);

                s = parameters[6].Split('|');
                float scaley = ParseStoredSingle(s[1]);

                s = parameters[7].Split('|');
                float angle = ParseStoredSingle(s[1]);

                s = parameters[8].Split('|');
                short addressModeX = Convert.ToInt16(s[1]);

                s = parameters[9].Split('|');
                short addressModeY = Convert.ToInt16(s[1]);

                info = new ColorTexturedInfo(color, texturefile, alpha, offsetx, offsety, scalex, scaley, angle, addressModeX, addressModeY);
            }
            return info;
        }

        /// <summary>
        /// For example "0,5" and "0.5" both parse to 0.5.
        /// </summary>
        private static float ParseStoredSingle(string value)
        {
            return float.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Only the color is written as an invariant string; the numbers follow the current
        /// culture, which ParseStoredSingle accounts for when reading them back.
        /// </summary>
        public string[] ToParameters()
        {
            return new string[]
            {
                string.Format("Color|{0}", (string)StringHelper.ConvertToInvariantString(Color)),
                string.Format("TextureFile|{0}", (string)TextureFile),
                string.Format("Alpha|{0}", (float)Alpha),
                string.Format("OffsetX|{0}", (float)OffsetX),
                string.Format("OffsetY|{0}", (float)OffsetY),
                string.Format("ScaleX|{0}", (float)ScaleX),
                string.Format("ScaleY|{0}", (float)ScaleY),
                string.Format("Angle|{0}", (float)Angle),
                string.Format("AddressModeX|{0}", (Int16)AddressModeX),
                string.Format("AddressModeY|{0}", (Int16)AddressModeY)
            };
        }
    }
}
