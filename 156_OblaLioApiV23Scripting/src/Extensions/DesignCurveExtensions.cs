using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Scripting = OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Extensions
{
    /// <summary>
    /// Useful extensions for DesignCurve.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.MethodsOnly)]
    public static class DesignCurveExtensions
    {
        #region Extensions

        /// <summary>
        /// Evaluates the valid curve parameters.
        /// </summary>
        /// <param name="desCurve"></param>
        /// <param name="parameter">The curve parameter to evaluate.</param>
        /// <returns>The <see cref="CurveEvaluation"/>.</returns>
        public static CurveEvaluation Evaluate(this IDesignCurve desCurve, double parameter)
        {
            // The parameter is passed as is to the curve geometry, so it must lie in the curve's
            // own parameter range, not 0 to 1.
            return desCurve.Shape.Geometry.Evaluate(parameter);
        }

        /// <summary>
        /// Gets the interval of the curve.
        /// </summary>
        /// <param name="desCurve"></param>
        /// <returns>The <see cref="Interval"/> of the curve.</returns>
        public static Interval GetInterval(this IDesignCurve desCurve)
        {
            // Bounds is the parameter interval of the curve shape, not a length in model units.
            return desCurve.Shape.Bounds;
        }

        /// <summary>
        /// Evaluates a curve at a proportion of the curve's length.
        /// </summary>
        /// <param name="desCurve"></param>
        /// <param name="parameter">The proportion of the curve's length.</param>
        /// <returns>The <see cref="CurveEvaluation"/>.</returns>
        /// <remarks>Use this when the curve's real parameters are unknown.
        /// This is useful when you want to get the midpoint of the curve.</remarks>
        public static CurveEvaluation EvalProportion(this IDesignCurve desCurve, double parameter)
        {
            // Maps a 0 to 1 proportion linearly onto the parameter bounds; for bounds 2 to 6, 0.5
            // gives parameter 2 + 4 * 0.5 = 4.
            Interval bounds = desCurve.Shape.Bounds;
            // The proportion is not clamped, so values outside 0 to 1 reach Evaluate as parameters
            // outside the bounds. It is proportional in parameter, which matches arc length only
            // for uniformly parameterised curves.
            return desCurve.Evaluate(bounds.Start + bounds.Span * parameter);
        }

        /// <summary>
        /// Evaluates a curve at the starting parameter of the curve.
        /// </summary>
        /// <param name="desCurve"></param>
        /// <returns>The <see cref="CurveEvaluation"/>.</returns>
        /// <remarks>Use this method to get the starting point of the curve.</remarks>
        public static CurveEvaluation EvalStart(this IDesignCurve desCurve)
        {
            // Proportion 0 maps to bounds.Start.
            return desCurve.EvalProportion(0);
        }

        /// <summary>
        /// Evaluates a curve at the midpoint of the curve.
        /// </summary>
        /// <param name="desCurve"></param>
        /// <returns>The <see cref="CurveEvaluation"/>.</returns>
        /// <remarks>Use this method to get the midpoint of the curve.</remarks>
        public static CurveEvaluation EvalMid(this IDesignCurve desCurve)
        {
            // Proportion 0.5 gives the parameter midpoint, which may differ from the arc-length
            // midpoint.
            return desCurve.EvalProportion(0.5);
        }

        /// <summary>
        /// Evaluates a curve at the ending parameter of the curve.
        /// </summary>
        /// <param name="desCurve"></param>
        /// <returns>The <see cref="CurveEvaluation"/>.</returns>
        /// <remarks>Use this method to get the ending point of the curve.</remarks>
        public static CurveEvaluation EvalEnd(this IDesignCurve desCurve)
        {
            // Proportion 1 maps to bounds.Start + bounds.Span, the end of the interval.
            return desCurve.EvalProportion(1);
        }

        /// <summary>
        /// Gets a group of connections of the curve from the display.
        /// </summary>
        /// <param name="designCurve"></param>
        /// <returns>A keyed list of curves.</returns>
        /// <remarks>Every node in this graph is an <see cref="IDesignCurve"/>.
        /// Every edge is an <see cref="IList{T}"/>of <see cref="IDesignCurve"/>.
        /// The start/end points of the curves along the spline are the nodes.
        /// All the curves connecting one point and another concatenated together
        /// form an edge.</remarks>
        public static IList<IList<IDesignCurve>> GetConnections(this IDesignCurve designCurve)
        {
            // Unwrap returns the underlying sketch curve; when it yields null the method returns
            // null, not an empty list.
            var sketchCurve = designCurve.Unwrap("curve");
            if (sketchCurve == null) 
                return null;

            // Index -2 requests the whole group of loops from GetSketchLoops; each loop is cast
            // back to sketch curves and wrapped as a list.
            return
                OblaLio.Commands.Scripting.ConnectionHelper.GetSketchLoops(sketchCurve, -2).Select(
                    con => DesignCurveGeneral.Wrap(con.Cast<OblaLio.Sketch.ISketchCurve>().ToList())).ToList();
        }

        /// <summary>
        /// Gets a single list of connections of the curve from the display.
        /// </summary>
        /// <param name="designCurve"></param>
        /// <param name="index">The index of the edge.</param>
        /// <returns></returns>
        public static IList<IDesignCurve> GetConnections(this IDesignCurve designCurve, int index)
        {
            // A null unwrap result returns null to the script.
            var sketchCurve = designCurve.Unwrap("curve");
            if (sketchCurve == null) 
                return null;

            // Only the last loop returned for this index is kept; Last throws if GetSketchLoops
            // returns no loops.
            return
                OblaLio.Commands.Scripting.ConnectionHelper.GetSketchLoops(sketchCurve, index).Last().Select(
                    con => DesignCurveGeneral.Wrap(con as OblaLio.Sketch.ISketchCurve)).ToList();
        }
        #endregion

        /// <summary>
        /// Get all the curves that are connected to the end points of a given curve
        /// </summary>
        /// <param name="designCurve"></param>
        /// <returns>The connected curves</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the DesignCurve containing the methods
        /// var curve = curves.First();
        /// var connections = curve.GetNeighbors();
        /// </code>
        /// </example>
        public static IList<IDesignCurve> GetNeighbors(this IDesignCurve designCurve)
        {
            // Curves that are not sketch curves return null from this method.
            var sketchCurve = designCurve.Unwrap("curve");
            if(sketchCurve == null) return null;

            // Neighbours need the intersection table to be a CurveRelationshipTable; any other
            // table type makes the method return null.
            var table = sketchCurve.IntersectionTable as OblaLio.Sketch.CurveRelationshipTable;

            if(table != null )
            {
           
                // Relationships are inferred for a collection holding only this curve.
                var relations = table.InferSketchRelationships(OblaLio.Collections.CollectionHelper.Create(sketchCurve));
                var neighbors = new List<IDesignCurve>();

                foreach (var relationship in relations)
                {
                    // A relationship counts when either side touches at an end point, and
                    // SecondCurve is the curve added. Nothing removes duplicates, so a curve
                    // related twice is added twice.
                    if (relationship.FirstCurveEvaluation is OblaLio.Geometry.EndPoint || relationship.SecondCurveEvaluation is OblaLio.Geometry.EndPoint)
                        neighbors.Add(DesignCurveGeneral.Wrap(relationship.SecondCurve));
                }

                // When no relationship qualifies, an empty list is returned, not null.
                return neighbors;
            }
            return null;
        }
    }
}
