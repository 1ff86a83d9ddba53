using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// The four quadrant points of a circle or ellipse, along its frame's X and Y axes.
    /// </summary>
    public enum CardinalDirection
    {
        PlusX,
        PlusY,
        MinusX,
        MinusY,
        East = PlusX,
        North = PlusY,
        West = MinusX,
        South = MinusY,
        MajorMax = PlusX,
        MinorMax = PlusY
    }
}
