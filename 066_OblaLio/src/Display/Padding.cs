using System;

namespace OblaLio.Display
{
    /// <summary>
    /// Pixel space around a text primitive's text, one value per edge.
    /// </summary>
    [Serializable]
    public struct Padding
    {
        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        public int Horizontal { get { return Left + Right; } }

        public int Vertical { get { return Top + Bottom; } }
    }
}
