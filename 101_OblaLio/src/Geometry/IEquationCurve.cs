using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A curve defined by an equation with named parameters, with a cached evaluation, a
    /// placement transform and a direction.
    /// </summary>
    public interface IEquationCurve : ICurve
    {
        /// <summary>
        /// Returns the cached expressions used to evaluate the equation.
        /// </summary>
        IExpressionBundle GetEquationCache();
        /// <summary>
        /// Returns the equation parameters as name and value pairs.
        /// </summary>
        IList<Tuple<string, double>> GetParameters();
        /// <summary>
        /// Returns the transform that places the equation curve.
        /// </summary>
        Matrix GetTransform();
        /// <summary>
        /// True when the curve runs against the direction of its equation.
        /// </summary>
        bool IsReversed();
    }
}
