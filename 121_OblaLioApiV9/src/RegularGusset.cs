using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Shared sizes of flat and round gussets; a new style has an angle of PI/4 and a round
    /// radius of 0 until these are set.
    /// </summary>
    [Serializable]
    public abstract class RegularGusset : GussetStyle
    {
        protected RegularGusset(double width, double depth)
        {
            Width = width;
            Depth = depth;
            Angle = Math.PI / 4;
            RoundRadius = 0;
        }

        public double Width { get; set; }

        public double Depth { get; set; }

        public double Angle { get; set; }

        public double RoundRadius { get; set; }
    }
}
