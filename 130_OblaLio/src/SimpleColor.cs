/*
 * Wraps a plain color as an IColor by storing its 32-bit ARGB value, which equality compares bit
 * for bit, and only against other SimpleColor objects.
 */
using System;
using System.Drawing;

namespace OblaLio
{
    public class SimpleColor : IColor
    {
        private UInt32 argb;
        public SimpleColor(int argb)
        {
            this.argb = (UInt32)argb;
        }

        public SimpleColor(Color color)
        {
            argb = (UInt32)color.ToArgb();
        }

        public Color Color
        {
            get { return Color.FromArgb((int)argb); }
        }

        public bool Equals(IColor other)
        {
            if (other is SimpleColor)
            {
                SimpleColor otherColor = (SimpleColor)other;
                return (this.argb == otherColor.argb);
            }
            return false;
        }

        /// <summary>
        /// Shared instance whose ARGB value is 0.
        /// </summary>
        public static readonly SimpleColor Empty = new SimpleColor(0);
    }
}
