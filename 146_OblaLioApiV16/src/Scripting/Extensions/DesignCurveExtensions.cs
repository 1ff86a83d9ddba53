namespace OblaLio.Api.V16.Scripting.Extensions
{
    using OblaLio.Api.V16.Geometry;
    using OblaLio.Commands.Scripting;
    using OblaLio.Sketch;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Useful IDesignCurve extensions.
    /// </summary>
    public static class DesignCurveExtensions
    {
        /// <summary>
        /// Evaluates a design curve at the given parameter, using the design to model settings.
        /// </summary>
        /// <param name="desCurve">The design curve.</param>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The curve evaluation</returns>
        public static CurveEvaluation Evaluate(this IDesignCurve desCurve, double parameter)
        {
            return desCurve.Shape.Geometry.Evaluate(parameter);
        }

        /// <summary>
        /// Evaluates a design curve at the given proportional parameter, using the design to model settings.
        /// </summary>
        /// <param name="desCurve">The design curve.</param>
        /// <param name="parameter">The proportional parameter.</param>
        /// <returns>The curve evaluation</returns>
        public static CurveEvaluation EvalProportion(this IDesignCurve desCurve, double parameter)
        {
            Interval interval = desCurve.Shape.Bounds;

            // The proportion maps linearly onto the bounds: Start 2 and Span 10 with 0.5 gives
            // parameter 7. Values outside 0 to 1 go past the ends.
            return desCurve.Evaluate(interval.Start + (interval.Span * parameter));
        }

        /// <summary>
        /// Returns the CurveEvaluation at the start of the given design curve, using the design to model settings.
        /// </summary>
        /// <param name="desCurve">The design curve.</param>
        /// <returns>The curve evaluation</returns>
        public static CurveEvaluation StartPoint(this IDesignCurve desCurve)
        {
            // Proportion 0 is Bounds.Start.
            return desCurve.EvalProportion(0);
        }

        /// <summary>
        /// Returns the CurveEvaluation at the centre of the given design curve, using the design to model settings.
        /// </summary>
        /// <param name="desCurve">The design curve.</param>
        /// <returns>The curve evaluation</returns>
        public static CurveEvaluation MidPoint(this IDesignCurve desCurve)
        {
            return desCurve.EvalProportion(0.5);
        }

        /// <summary>
        /// Returns the CurveEvaluation at the end of the given design curve, using the design to model settings.
        /// </summary>
        /// <param name="desCurve">The design curve.</param>
        /// <returns>The curve evaluation</returns>
        public static CurveEvaluation EndPoint(this IDesignCurve desCurve)
        {
            // Proportion 1 is Start plus Span, the end of the bounds.
            return desCurve.EvalProportion(1);
        }

        /// <summary>
        /// Gets all of the connections for a given design curve.
        /// </summary>
        /// <param name="designCurve">The design curve.</param>
        /// <returns>The collection of IDesignCurves.</returns>
        public static IList<IList<IDesignCurve>> GetConnections(this IDesignCurve designCurve)
        {
            // find the sketchcurve from the designcurve
            var sketchCurve = DesignCurveGeneral.Unwrap("curve", designCurve);

            // Null is returned, not an empty list, when the curve does not unwrap to a sketch
            // curve.
            if (sketchCurve == null)
            {
                return null;
            }

            // -2 asks for every connection kind; each loop is wrapped as its own list.
            return ConnectionHelper.GetSketchLoops(sketchCurve, -2).Select(
                (con) => DesignCurveGeneral.Wrap((IList<ISketchCurve>)con.Cast<ISketchCurve>().ToList())).ToList();
        }

        /// <summary>
        /// Gets a single type of connection for a given design curve.
        /// </summary>
        /// <param name="designCurve">The design curve.</param>
        /// <param name="index">Index to get a specified different types of connection.</param>
        /// <returns>The collection of IDesignCurves.</returns>
        public static IList<IDesignCurve> GetConnections(this IDesignCurve designCurve, int index)
        {
            // find the sketchcurve from the designcurve
            var sketchCurve = DesignCurveGeneral.Unwrap("curve", designCurve);

            if (sketchCurve == null)
            {
                return null;
            }

            // Only the last loop returned for this index is used; Last throws if there are none.
            return ConnectionHelper.GetSketchLoops(sketchCurve, index).Last().Select((OblaLio.IEvaluation con) => DesignCurveGeneral.Wrap(con as ISketchCurve)).ToList();
        }

        /// <summary>
        /// Gets all of the neighbors for a given design curve where neighbors are defined as connected in a single curve.
        /// </summary>
        /// <param name="designCurve">The design curve.</param>
        /// <returns>The collection of IDesignCurves.</returns>
        public static IList<IDesignCurve> GetNeighbors(this IDesignCurve designCurve)
        {
            // find the sketchcurve from the designcurve
            var sketchCurve = DesignCurveGeneral.Unwrap("curve", designCurve);

            if (sketchCurve == null)
            {
                return null;
            }

            // Neighbors come only from a CurveRelationshipTable; any other table type gives null.
            CurveRelationshipTable crt = sketchCurve.IntersectionTable as CurveRelationshipTable;

            if (crt != null)
            {
                var inferredRelationships = crt.InferSketchRelationships(
                    OblaLio.Collections.CollectionHelper.Create<ISketchCurve>(new[] { sketchCurve }));

                // convert to designcurves
                var returnValue = new List<IDesignCurve>();
                foreach (var sketchNeighbor in inferredRelationships)
                {
                    // SecondCurve is the related curve for each inferred relationship, one entry
                    // per relationship, so repeats can appear.
                    returnValue.Add(DesignCurveGeneral.Wrap(sketchNeighbor.SecondCurve));
                }

                return returnValue;
            }

            return null;
        }
    }
}
