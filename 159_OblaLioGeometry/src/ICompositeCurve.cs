using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A curve made of segments laid end to end.
    /// </summary>
    public interface ICompositeCurve : ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve
    {
        IList<ITrimmedCurve> Segments { get; }
        IList<ITrimmedCurve> GetTrimmedSegments(Interval interval);
        ITrimmedCurve GetTrimmedSegment(Interval interval, int untrimmedSegmentIndex, int fragmentIndex);
        ICollection<ITrimmedCurve> ReconstructFromSegments(ICollection<ITrimmedCurve> segments);
    }
}
