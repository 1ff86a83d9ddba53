using System;
using OblaLio.Annotations;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The weld of one side of a welding symbol's reference line, as passed with the annotations:
    /// its side, symbol, contour, dimensions and removable-backing text.
    /// </summary>
    [Serializable]
    public class Weld
    {
        public Weld(JointReference location, WeldSymbol weldSymbol, WeldContour contour, WeldDimensions dimensions, string removable)
        {
            Location = location;
            WeldSymbol = weldSymbol;
            Contour = contour;
            Dimensions = dimensions;
            Removable = removable;
        }

        public JointReference Location { get; private set; }

        public WeldSymbol WeldSymbol { get; private set; }

        public WeldContour Contour { get; private set; }

        public WeldDimensions Dimensions { get; private set; }

        public string Removable { get; private set; }
    }
}
