using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A point on a curve at a parameter, with the derivatives there.
    /// </summary>
    public interface ICurveEvaluation
    {
        double Param { get; }
        Point3D Point { get; }
        Direction Tangent { get; }
        Vector Derivative { get; }
        Vector Derivative2 { get; }
        double Curvature { get; }
    }
}
