using System;
using System.Drawing;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// A colour of a rendering surface, each component from 0 to 1, as the surfaces write it to a material file:
    /// three numbers "R G B".
    /// </summary>
    [Serializable]
    public struct RGB
    {
        public float R;
        public float G;
        public float B;

        /// <summary>
        /// No colour; a field, so that surfaces can pass it by ref to <see cref="Equals(ref RGB)"/>.
        /// </summary>
        public static RGB Black;

        public Color Color
        {
            get { return Color.FromArgb(ToByte(R), ToByte(G), ToByte(B)); }
        }

        public bool Equals(ref RGB other)
        {
            return R == other.R && G == other.G && B == other.B;
        }

        public string ToBip()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", R, G, B);
        }

        private static int ToByte(float component)
        {
            return (int)(Math.Max(0f, Math.Min(1f, component)) * 255f + 0.5f);
        }
    }
}
