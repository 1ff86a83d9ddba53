using System;
using System.ComponentModel;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A point where two curves meet, with the evaluation of each curve there.
    /// </summary>
    public interface ICurveCurveIntPoint : IIntersectionPoint, IIntersectionGeometry
    {
        ICurveEvaluation First { get; }
        ICurveEvaluation Second { get; }
    }
}
