using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The field weld flag of a reference line: shown or not, placed by itself or not, drawn above
    /// the line and pointing right.
    /// </summary>
    [Serializable]
    public class FieldWeld
    {
        public FieldWeld(bool on, bool autoPlacement, bool top, bool pointsRight)
        {
            On = on;
            AutoPlacement = autoPlacement;
            Top = top;
            PointsRight = pointsRight;
        }

        public bool On { get; private set; }

        public bool AutoPlacement { get; private set; }

        public bool Top { get; private set; }

        public bool PointsRight { get; private set; }
    }
}
