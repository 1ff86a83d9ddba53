using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A named set of equations, with the parameter values they use, that equation curves and
    /// equation surfaces evaluate.
    /// </summary>
    public interface IExpressionBundle
    {
        /// <summary>
        /// The bundle's name, which the equation tool shows as the selected preset.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The equations as written, one per coordinate for parametric equations.
        /// </summary>
        string[] Equations { get; }

        /// <summary>
        /// The low and high limits of the curve parameter t, or null when none are given.
        /// </summary>
        double[] LimitT { get; }

        /// <summary>
        /// The factor from the equations' units to modeler units; evaluated points are divided by it.
        /// </summary>
        double UnitScale { get; }

        /// <summary>
        /// Sets the value of a named parameter for the evaluations that follow.
        /// </summary>
        void SetParam(string name, double value);

        /// <summary>
        /// Evaluates the parametric curve equations at t: a Tuple of three doubles (x, y, z).
        /// </summary>
        object Evaluate(double t);

        /// <summary>
        /// Evaluates the surface equation at (x, y): the double z.
        /// </summary>
        object Evaluate(double x, double y);
    }
}
