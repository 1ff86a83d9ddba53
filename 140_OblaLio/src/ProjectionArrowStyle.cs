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
    }
}
