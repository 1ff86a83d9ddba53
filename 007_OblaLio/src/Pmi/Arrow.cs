using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The terminator at a leader's or dimension line's end: its length and width (0 when the
    /// settings' size applies), fill and shape.
    /// </summary>
    [Serializable]
    public class Arrow
    {
        public Arrow(double arrowLength, double arrowWidth, LeaderTerminatorFillStyle arrowFillStyle, LeaderTerminatorShape arrowShape)
        {
            ArrowLength = arrowLength;
            ArrowWidth = arrowWidth;
            ArrowFillStyle = arrowFillStyle;
            ArrowShape = arrowShape;
        }

        public double ArrowLength { get; set; }

        public double ArrowWidth { get; set; }

        public LeaderTerminatorFillStyle ArrowFillStyle { get; set; }

        public LeaderTerminatorShape ArrowShape { get; set; }
    }
}
