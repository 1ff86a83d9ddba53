using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Api.V17.Geometry;
using OblaLio.Internal.Scripting.Attributes;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// ClosestPoint class.
    /// </summary>
    public class ClosestPoint
    {
        /// <summary>
        /// Get the closest point on the target curve to the source point
        /// </summary>
        /// <param name="targetCurve">the target curve</param>
        /// <param name="sourcePoint">the source point</param>
        [Command(IsQuery = true)]
        public static CommandResults.ClosestPointCurveResult Get(IDesignCurve targetCurve, Point sourcePoint)
        {
            // The projection result is returned as it is, with the curve as its target.
            var curveOut = targetCurve.Shape.ProjectPoint(sourcePoint);

            return new CommandResults.ClosestPointCurveResult(
                targetCurve, curveOut);
        }


        /// <summary>
        /// Get the closest point on the target edge to the source point
        /// </summary>
        /// <param name="targetEdge">the target edge</param>
        /// <param name="sourcePoint">the source point</param>
        [Command(IsQuery = true)]
        public static CommandResults.ClosestPointCurveResult Get(IDesignEdge targetEdge, Point sourcePoint)
        {
            var curveOut = targetEdge.Shape.ProjectPoint(sourcePoint);

            return new CommandResults.ClosestPointCurveResult(
                targetEdge, curveOut);        
        }

        /// <summary>
        /// Get the closest point on the target face to the source point
        /// </summary>
        /// <param name="targetFace">the target face</param>
        /// <param name="sourcePoint">the source point</param>
        [Command(IsQuery = true)]
        public static IClosestPointResult Get(IDesignFace targetFace, Point sourcePoint)
        {
            // The face is projected first; a point lying on a boundary edge is then reported
            // against that edge.
            var evalOut = targetFace.Shape.ProjectPoint(sourcePoint);

            foreach (var iter
                in targetFace.Edges )
            {
                // The first edge containing the point wins, so a point at a vertex belongs to
                // whichever edge is listed first.
                if (iter.Shape.ContainsPoint(evalOut.Point))
                {
                    return new CommandResults.ClosestPointCurveResult(
                        iter, iter.Shape.ProjectPoint(evalOut.Point));
                }
            }

            return new CommandResults.ClosestPointSurfaceResult(targetFace, evalOut);
        }

        /// <summary>
        /// Get the closest point on the target body to the source point
        /// </summary>
        /// <param name="targetBody">the target body</param>
        /// <param name="sourcePoint">the source point</param>
        [Command(IsQuery = true)]
        public static IClosestPointResult Get(IDesignBody targetBody, Point sourcePoint)
        {
            // Edges are tried before faces, so a point on a shared boundary is reported as an edge
            // hit rather than a face hit.
            var pointOut = targetBody.Shape.ProjectPoint(sourcePoint);

            foreach (var iter
                in targetBody.Edges)
            {
                if (iter.Shape.ContainsPoint(pointOut))
                {
                    return new CommandResults.ClosestPointCurveResult(
                        iter, iter.Shape.ProjectPoint(pointOut));
                }
            }

            foreach (var iter in targetBody.Faces)
            {
                if (iter.Shape.ContainsPoint(pointOut))
                {
                    return new CommandResults.ClosestPointSurfaceResult(
                        iter, iter.Shape.ProjectPoint(pointOut));
                }
            }

            // When no edge or face contains the projected point, the result refers to the body
            // alone.
            return new CommandResults.ClosestPointResult(targetBody, pointOut);
        }
    }
}
