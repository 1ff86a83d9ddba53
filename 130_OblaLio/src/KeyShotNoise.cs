using System;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// A noise pattern of a rendering surface channel: two colours mixed by noise at a scale, written
    /// into a surface as a "noise" shader block.
    /// </summary>
    [Serializable]
    public class KeyShotNoise
    {
        public RGB Color1;
        public RGB Color2;
        public float Scale = 1f;

        public string ToBip(string indent)
        {
            return indent + " \"noise\" {\n" +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"color1\" {0},\n", Color1.ToBip()) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"color2\" {0},\n", Color2.ToBip()) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"scale\" {0}\n", Scale) +
                   indent + "}\n";
        }

        public KeyShotNoise Clone()
        {
            return (KeyShotNoise)MemberwiseClone();
        }

        /// <summary>
        /// Two noises are equal when their colours and scale are.
        /// </summary>
        public override bool Equals(object obj)
        {
            KeyShotNoise other = obj as KeyShotNoise;
            return other != null && other.GetType() == GetType() && other.Color1.Equals(ref Color1) && other.Color2.Equals(ref Color2) && other.Scale == Scale;
        }

        public override int GetHashCode()
        {
            return Color1.Color.ToArgb() ^ (Color2.Color.ToArgb() << 1) ^ Scale.GetHashCode();
        }
    }
}
