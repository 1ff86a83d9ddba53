using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// One field of a surface texture symbol: its text (RTF), location (x, y, z) and text height.
    /// </summary>
    [Serializable]
    public class RoughnessNote
    {
        public RoughnessNote(string text)
            : this(text, null, 0.0)
        {
        }

        public RoughnessNote(string text, double[] location, double height)
        {
            Text = text;
            Location = location;
            Height = height;
        }

        public string Text { get; private set; }

        public double[] Location { get; private set; }

        public double Height { get; private set; }
    }
}
