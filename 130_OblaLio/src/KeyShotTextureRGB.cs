using System;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// A colour texture of a rendering surface: an image file and its scale along U and V, written
    /// into a surface as a "texture_rgb" shader block with the "texture", "scale_u" and "scale_v"
    /// entries the material reader takes.
    /// </summary>
    [Serializable]
    public class KeyShotTextureRGB
    {
        /// <summary>
        /// The image file of the texture.
        /// </summary>
        public string Texture;
        public float ScaleU = 1f;
        public float ScaleV = 1f;

        public string ToBip(string indent)
        {
            return indent + " \"texture_rgb\" {\n" +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"texture\" \"{0}\",\n", Texture) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"scale_u\" {0},\n", ScaleU) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"scale_v\" {0}\n", ScaleV) +
                   indent + "}\n";
        }

        public KeyShotTextureRGB Clone()
        {
            return (KeyShotTextureRGB)MemberwiseClone();
        }

        /// <summary>
        /// Two textures are equal when they show the same file at the same scale.
        /// </summary>
        public override bool Equals(object obj)
        {
            KeyShotTextureRGB other = obj as KeyShotTextureRGB;
            return other != null && other.GetType() == GetType() && other.Texture == Texture && other.ScaleU == ScaleU && other.ScaleV == ScaleV;
        }

        public override int GetHashCode()
        {
            return (Texture ?? string.Empty).GetHashCode() ^ ScaleU.GetHashCode() ^ (ScaleV.GetHashCode() << 1);
        }
    }
}
