using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// An object that stands on a curve and evaluates it.
    /// </summary>
    public interface IHasCurve : IHasGeometry, ISpatial
    {
        ICurve Curve { get; }
        TCurve GetCurve<TCurve>() where TCurve : class, ICurve;
        ICurveEvaluation Evaluate(double t);
        new ICurveEvaluation ProjectPoint(Point3D point);
        IParameterization Parameterization { get; }
        bool TryFindMaximumCurvature(out double param);
    }
}
