using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The sizes and angle flat and round gussets share, as V19's RegularGusset holds them.
    /// </summary>
    [Serializable]
    public abstract class RegularGusset : GussetStyle
    {
        protected RegularGusset(double width, double depth) : base()
        {
            this.Width = width;
            this.Depth = depth;
            // PI/4 radians, which is 45 degrees.
            this.Angle = Math.PI / 4;
            this.RoundRadius = 0;
        }

        public double Width { get; set; }

        public double Depth { get; set; }

        public double Angle { get; set; }

        public double RoundRadius { get; set; }
    }
}
