using System;

namespace OblaLio.Api.V20
{
    /// <summary>
    /// The sizes flat and round gussets share, as V19's RegularGusset holds them.
    /// </summary>
    [Serializable]
    public abstract class RegularGusset
    {
        protected RegularGusset(double width, double depth)
        {
            this.Width = width;
            this.Depth = depth;
        }

        public double Width { get; set; }

        public double Depth { get; set; }
    }
}
