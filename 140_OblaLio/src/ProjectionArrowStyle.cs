using System;

namespace OblaLio
{
    public enum ProjectionArrowStyle
    {
        /// <summary>
        /// Single is 0 because no explicit values are given.
        /// </summary>
        Single,

        Double,

        SingleArrow = Single,

        DoubleArrow = Double,

        /// <summary>A plain line without a head (new number); Arrow is the single arrow.</summary>
        Line = 2,

        Arrow = Single,
    }
}
