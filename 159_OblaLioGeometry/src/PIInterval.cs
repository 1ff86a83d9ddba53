using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Provides serialization support for the <see cref="Interval">Interval</see> struct.
    /// </summary>
    public struct PIInterval
    {
        public double start;
        public double end;

        public PIInterval(Interval interval)
        {
            start = interval.Start;
            end = interval.End;
        }

        public Interval ToInterval()
        {
            return new Interval(start, end);
        }
    }
}
