using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A note of a block: its text (RTF) and origin (x, y, z) in the block.
    /// </summary>
    [Serializable]
    public class BlockNote
    {
        public BlockNote(string text, double[] origin)
        {
            Text = text;
            Origin = origin;
        }

        public string Text { get; private set; }

        public double[] Origin { get; private set; }
    }
}
