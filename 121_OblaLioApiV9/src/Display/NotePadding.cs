/*
 * Holds four side paddings in a mutable value type, with totals across and down and conversions to
 * and from the internal display padding. Both conversions copy the four sides one by one, so a
 * round trip through ToInternal and the internal constructor keeps every value.
 */
using System;

namespace OblaLio.Api.V9.Display
{
    [Serializable]
    public struct NotePadding
    {
        public double Left
        {
            get;
            set;
        }

        public double Top
        {
            get;
            set;
        }

        public double Right
        {
            get;
            set;
        }

        public double Bottom
        {
            get;
            set;
        }

        /// <summary>
        /// All four sides are zero, so Horizontal and Vertical are both 0.
        /// </summary>
        public static readonly NotePadding Empty = new NotePadding(0.0);

        /// <summary>
        /// Calling this() zero-fills the struct first, so the auto-property setters may run before
        /// every backing field is assigned.
        /// </summary>
        public NotePadding(double left, double top, double right, double bottom) : this()
        {
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }

        /// <summary>
        /// Puts the same value on each side; for example new NotePadding(2.5) gives Horizontal 5
        /// and Vertical 5.
        /// </summary>
        public NotePadding(double padding) : this(padding, padding, padding, padding)
        {
        }

        /// <summary>
        /// Total horizontal padding (<c>left + right</c>)
        /// </summary>
        public double Horizontal
        {
            get
            {
                return Left + Right;
            }
        }

        /// <summary>
        /// Total vertical padding (<c>top + bottom</c>)
        /// </summary>
        public double Vertical
        {
            get
            {
                return Top + Bottom;
            }
        }

        /// <summary>
        /// Reached through the ToExternal extension.
        /// </summary>
        internal NotePadding(OblaLio.Display.NotePadding padding) : this()
        {
            this.Left = padding.Left;
            this.Top = padding.Top;
            this.Right = padding.Right;
            this.Bottom = padding.Bottom;
        }

        internal OblaLio.Display.NotePadding ToInternal()
        {
            return new OblaLio.Display.NotePadding
            {
                Left = Left,
                Top = Top,
                Right = Right,
                Bottom = Bottom,
            };
        }
    }
}
