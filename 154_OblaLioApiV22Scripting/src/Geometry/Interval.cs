using System;

namespace OblaLio.Api.V22.Geometry
{
    /// <summary>
    /// A parameter interval, as V23's (wrapping it), with the members the V22 callers use.
    /// </summary>
    [Serializable]
    public struct Interval
    {
        internal readonly V23.Geometry.Interval Inner;

        internal Interval(V23.Geometry.Interval inner)
        {
            Inner = inner;
        }

        /// <summary>
        /// The parameter at that proportion of the interval: 0 its start, 1 its end.
        /// </summary>
        public double this[double proportion]
        {
            get { return Inner[proportion]; }
        }
    }
}
