namespace OblaLio.Api.V16.Scripting.Extensions
{
    using OblaLio.Api.V16.Geometry;
    using OblaLio.Commands.Scripting;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Useful IDesignEdge extensions.
    /// </summary>
    public static class DesignEdgeExtensions
    {
        /// <summary>
        /// Evaluates a design edge at the given proportional parameter, using the design to model settings.
        /// </summary>
        /// <param name="desEdge">The design edge.</param>
        /// <param name="proportion">The proportion along.</param>
        /// <returns>The point</returns>
        public static Point EdgePoint(this DesignEdge desEdge, double proportion)
        {
            // The proportion is applied to the modeller's trimmed edge, not to Shape.Bounds as
            // EvalProportion does.
            return Point.Wrap(((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)DesignEdge.Unwrap("desEdge", desEdge)).ModelerEdge).EvalProportion(proportion).Point);
        }

        /// <summary>
        /// Evaluates a design edge at the given parameter, using the design to model settings.
        /// </summary>
        /// <param name="desEdge">The design edge.</param>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The curve evaluation</returns>
        public static CurveEvaluation Evaluate(this IDesignEdge desEdge, double parameter)
        {
            return desEdge.Shape.Geometry.Evaluate(parameter);
        }

        /// <summary>
        /// Returns the interval of the given design edge shape.
        /// </summary>
        /// <param name="desEdge">The design edge.</param>
        /// <returns>The interval</returns>
        public static Interval GetInterval(this IDesignEdge desEdge)
        {
            return desEdge.Shape.Bounds;
        }

        /// <summary>
        /// Evaluates a design edge at the given proportional parameter, using the design to model settings.
        /// </summary>
        /// <param name="desEdge">The design edge.</param>
        /// <param name="parameter">The proportional parameter.</param>
        /// <returns>The curve evaluation</returns>
        public static CurveEvaluation EvalProportion(this IDesignEdge desEdge, double parameter)
        {
            Interval interval = desEdge.Shape.Bounds;

            // Same linear mapping as the curve version: Start 0 and Span 4 with 0.25 gives
            // parameter 1.
            return desEdge.Evaluate(interval.Start + (interval.Span * parameter));
        }

        /// <summary>
        /// Returns the CurveEvaluation at the start of the given design edge, using the design to model settings.
        /// </summary>
        /// <param name="desEdge">The design edge.</param>
        /// <returns>The curve evaluation</returns>
        public static CurveEvaluation StartPoint(this IDesignEdge desEdge)
        {
            return desEdge.EvalProportion(0);
        }

        /// <summary>
        /// Returns the CurveEvaluation at the centre of the given design edge, using the design to model settings.
        /// </summary>
        /// <param name="desEdge">The design edge.</param>
        /// <returns>The curve evaluation</returns>
        public static CurveEvaluation MidPoint(this IDesignEdge desEdge)
        {
            return desEdge.EvalProportion(0.5);
        }

        /// <summary>
        /// Returns the CurveEvaluation at the end of the given design edge, using the design to model settings.
        /// </summary>
        /// <param name="desEdge">The design edge.</param>
        /// <returns>The curve evaluation</returns>
        public static CurveEvaluation EndPoint(this IDesignEdge desEdge)
        {
            return desEdge.EvalProportion(1);
        }

        /// <summary>
        /// Gets all of the connections for a given design edge.
        /// </summary>
        /// <param name="designEdge">The design edge.</param>
        /// <returns>The collection of IDesignEdge.</returns>
        public static IList<IList<IDesignEdge>> GetConnections(this IDesignEdge designEdge)
        {
            // find the edge from the design edge
            var nominalEdge = DesignEdgeGeneral.Unwrap("face", designEdge);

            // Null is returned when the edge cannot be unwrapped, not an empty list.
            if (nominalEdge == null)
            {
                return null;
            }

            // -2 gets every connection kind, one wrapped list per loop.
            return ConnectionHelper.GetEdgeLoops(nominalEdge, -2).Select((con) => DesignEdgeGeneral.Wrap((IList<OblaLio.INominalEdge>)con.Cast<OblaLio.INominalEdge>().ToList())).ToList();
        }

        /// <summary>
        /// Gets a single type of connection for a given design edge.
        /// </summary>
        /// <param name="designEdge">The design edge.</param>
        /// <param name="index">Index to get a specified different types of connection.</param>
        /// <returns>The collection of IDesignEdge.</returns>
        public static IList<IDesignEdge> GetConnection(this IDesignEdge designEdge, int index)
        {
            // find the edge from the design edge
            var nominalEdge = DesignEdgeGeneral.Unwrap("face", designEdge);

            if (nominalEdge == null)
            {
                return null;
            }

            // Only the last loop for this index is kept; an empty result throws in Last.
            return DesignEdgeGeneral.Wrap((IList<OblaLio.INominalEdge>)ConnectionHelper.GetEdgeLoops(nominalEdge, index).Last().Cast<OblaLio.INominalEdge>().ToList());
        }
    }
}
