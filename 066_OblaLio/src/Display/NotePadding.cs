using System;

namespace OblaLio.Display
{
    /// <summary>
    /// Space around a note primitive's text, in the units of the note's frame, one value per edge.
    /// </summary>
    [Serializable]
    public struct NotePadding
    {
        public double Left { get; set; }

        public double Top { get; set; }

        public double Right { get; set; }

        public double Bottom { get; set; }

        public double Horizontal { get { return Left + Right; } }

        public double Vertical { get { return Top + Bottom; } }
    }
}
