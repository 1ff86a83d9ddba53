using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Scripting = OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Extensions
{
    /// <summary>
    /// Restricts script IntelliSense to the methods of this class.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.MethodsOnly)]
    /// <summary>
    /// Useful extensions for DesignEdges.
    /// </summary>
    public static class DesignEdgeExtensions
    {
        #region Extensions

        /// <summary>
        /// Evaluates the valid curve parameters.
        /// </summary>
        /// <param name="desEdge"></param>
        /// <param name="parameter">The curve parameter to evaluate.</param>
        /// <returns>The <see cref="CurveEvaluation"/>.</returns>
        public static CurveEvaluation Evaluate(this IDesignEdge desEdge, double parameter)
        {
            // The parameter is in the edge curve's own parameter space, not a 0 to 1 proportion.
            return desEdge.Shape.Geometry.Evaluate(parameter);
        }

        /// <summary>
        /// Gets the interval of the curve.
        /// </summary>
        /// <param name="desEdge"></param>
        /// <returns>The <see cref="Interval"/> of the curve.</returns>
        public static Interval GetInterval(this IDesignEdge desEdge)
        {
            // Returns the edge's parameter interval, as used by EvalProportion.
            return desEdge.Shape.Bounds;
        }

        /// <summary>
        /// Evaluates a curve at a proportion of the curve's length.
        /// </summary>
        /// <param name="desEdge"></param>
        /// <param name="parameter">The proportion of the curve's length.</param>
        /// <returns>The <see cref="CurveEvaluation"/>.</returns>
        /// <remarks>Use this when the curve's real parameters are unknown.
        /// This is useful when you want to get the midpoint of the curve.</remarks>
        public static CurveEvaluation EvalProportion(this IDesignEdge desEdge, double parameter)
        {
            // Proportion p maps to Start + Span * p; for bounds 0 to 10, 0.25 gives 2.5. The value
            // is not clamped.
            Interval bounds = desEdge.Shape.Bounds;
            // The mapping is linear in parameter, so it equals a fraction of the edge length only
            // on uniformly parameterised curves.
            return desEdge.Evaluate(bounds.Start + bounds.Span * parameter);
        }

        /// <summary>
        /// Evaluates a curve at the starting parameter of the curve.
        /// </summary>
        /// <param name="desEdge"></param>
        /// <returns>The <see cref="CurveEvaluation"/>.</returns>
        /// <remarks>Use this method to get the starting point of the curve.</remarks>
        public static CurveEvaluation EvalStart(this IDesignEdge desEdge)
        {
            // Proportion 0 is the start of the parameter interval.
            return desEdge.EvalProportion(0);
        }

        /// <summary>
        /// Evaluates a curve at the midpoint of the curve.
        /// </summary>
        /// <param name="desEdge"></param>
        /// <returns>The <see cref="CurveEvaluation"/>.</returns>
        /// <remarks>Use this method to get the midpoint of the curve.</remarks>
        public static CurveEvaluation EvalMid(this IDesignEdge desEdge)
        {
            // Proportion 0.5 is the parameter midpoint, not necessarily the length midpoint.
            return desEdge.EvalProportion(0.5);
        }

        /// <summary>
        /// Evaluates a curve at the ending parameter of the curve.
        /// </summary>
        /// <param name="desEdge"></param>
        /// <returns>The <see cref="CurveEvaluation"/>.</returns>
        /// <remarks>Use this method to get the ending point of the curve.</remarks>
        public static CurveEvaluation EvalEnd(this IDesignEdge desEdge)
        {
            // Proportion 1 is the end of the parameter interval.
            return desEdge.EvalProportion(1);
        }

        /// <summary>
        /// Gets a group of connections of the edge from the display.
        /// </summary>
        /// <param name="designEdge"></param>
        /// <returns>A keyed list of edges.</returns>
        /// <remarks>Every node in this graph is an <see cref="IDesignEdge"/>.
        /// Every edge is an <see cref="IList{T}"/>of <see cref="IDesignEdge"/>.
        /// The start/end points of the edges along the spline are the nodes.
        /// All the edges connecting one point and another concatenated together
        /// form an edge.</remarks>
        public static IList<IList<IDesignEdge>> GetConnections(this IDesignEdge designEdge)
        {
            // Unwrap yields the nominal edge; a null result makes the method return null.
            var nomEdge = designEdge.Unwrap("face");
            if (nomEdge == null) return null;

            // Index -2 asks GetEdgeLoops for every loop; each is converted to nominal edges and
            // wrapped as a list.
            return
                OblaLio.Commands.Scripting.ConnectionHelper.GetEdgeLoops(nomEdge, -2).Select(
                    con => DesignEdgeGeneral.Wrap(con.Cast<INominalEdge>().ToList())).ToList();
        }

        /// <summary>
        /// Gets all the edges that are tangent and connected to the given edge.
        /// </summary>
        /// <param name="seedEdge">The designEdge being connected.</param>
        /// <returns>An <see cref="IList{T}"/> of <see cref="IDesignEdge"/> with tangent edges in it.</returns>
        public static IList<IDesignEdge> GetTangentChain(this IDesignEdge seedEdge)
        {
            // A null result from Unwrap is passed back to the caller as null.
            var nomEdge = seedEdge.Unwrap("face");
            if (nomEdge == null) return null;

            // The chain is passed through IEvaluation so the generic Wrap can rebuild the script
            // objects, then cast back to IDesignEdge.
            return
                OblaLio.Commands.Scripting.ConnectionHelper.GetTangentChain(nomEdge).Cast<IEvaluation>().ToList().Wrap().Cast<IDesignEdge>().ToList();
        }

        /// <summary>
        /// Gets a single lists of connections of the edge from the display.
        /// </summary>
        /// <param name="designEdge"></param>
        /// <param name="index">The index of the edge.</param>
        /// <returns>An <see cref="IList{T}"/> of <see cref="IDesignEdge"/> with the connected edges in it.</returns>
        public static IList<IDesignEdge> GetConnection(this IDesignEdge designEdge, int index)
        {
            // Null is returned when the edge cannot be unwrapped.
            var nomEdge = designEdge.Unwrap("face");
            if (nomEdge == null) return null;

            // Only the last loop for the index is returned; Last throws when no loop comes back.
            return
                DesignEdgeGeneral.Wrap(OblaLio.Commands.Scripting.ConnectionHelper.GetEdgeLoops(nomEdge, index).Last().Cast<INominalEdge>().ToList());
        }

        #endregion
    }
}
