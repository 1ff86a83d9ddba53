using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>This class contains the Closest Point command.</summary>
    /// <intmlink target="T:OblaLio.Api.V16.Scripting.Commands.ClosestPoint" />
    public class ClosestPoint
    {
        /// <summary>Calculates closest point on a curve.</summary>
        /// <param name="targetCurve">The target curve.</param>
        /// <param name="sourcePoint">The source geometry point.</param>
        /// <returns>A result containing information about closest point calculation operation.</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.ClosestPoint.Get(IDesignCurve,OblaLio.Api.V16.Geometry.Point)" />
        public static ClosestPointCurveResult Get(IDesignCurve targetCurve, OblaLio.Api.V16.Geometry.Point sourcePoint)
        {
            // Delegates directly to the curve shape's projection; a null targetCurve throws here.
            return new ClosestPointCurveResult(targetCurve, targetCurve.Shape.ProjectPoint(sourcePoint));
        }

        /// <summary>Calculates closest point on an edge.</summary>
        /// <param name="targetEdge">The target edge.</param>
        /// <param name="sourcePoint">The source geometry point.</param>
        /// <returns>A result containing information about closest point calculation operation.</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.ClosestPoint.Get(IDesignEdge,OblaLio.Api.V16.Geometry.Point)" />
        public static ClosestPointCurveResult Get(IDesignEdge targetEdge, OblaLio.Api.V16.Geometry.Point sourcePoint)
        {
            return new ClosestPointCurveResult(targetEdge, targetEdge.Shape.ProjectPoint(sourcePoint));
        }

        /// <summary>Calculates closest point on a face.</summary>
        /// <param name="targetFace">The target face.</param>
        /// <param name="sourcePoint">The source geometry point.</param>
        /// <returns>A result containing information about closest point calculation operation.</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.ClosestPoint.Get(IDesignFace,OblaLio.Api.V16.Geometry.Point)" />
        public static IClosestPointResult Get(IDesignFace targetFace, OblaLio.Api.V16.Geometry.Point sourcePoint)
        {
            // The projection onto the face is checked against each edge, so a point landing on the
            // boundary is reported on the edge.
            var vertexProjection = targetFace.Shape.ProjectPoint(sourcePoint);

            foreach (IDesignEdge edge in targetFace.Edges)
            {
                if (edge.Shape.ContainsPoint(vertexProjection.Point))
                {
                    // The first edge in enumeration order that contains the point wins; shared
                    // edges are not ranked.
                    return new ClosestPointCurveResult(edge, edge.Shape.ProjectPoint(vertexProjection.Point));
                }
            }

            // When no edge contains the projected point, the face result holds the surface
            // projection.
            return new ClosestPointSurfaceResult(targetFace, vertexProjection);
        }

        /// <summary>Calculates closest point on a body.</summary>
        /// <param name="targetBody">The target body.</param>
        /// <param name="sourcePoint">The source geometry point.</param>
        /// <returns>A result containing information about closest point calculation operation.</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.ClosestPoint.Get(IDesignBody,OblaLio.Api.V16.Geometry.Point)" />
        public static IClosestPointResult Get(IDesignBody targetBody, OblaLio.Api.V16.Geometry.Point sourcePoint)
        {
            // Checks run in order: edges, then faces, then the bare body projection, so
            // lower-dimensional topology wins at shared points.
            var spaceProjection = targetBody.Shape.ProjectPoint(sourcePoint);

            foreach (IDesignEdge edge in targetBody.Edges)
            {
                if (edge.Shape.ContainsPoint(spaceProjection))
                {
                    return new ClosestPointCurveResult(edge, edge.Shape.ProjectPoint(spaceProjection));
                }
            }

            foreach (IDesignFace face in targetBody.Faces)
            {
                if (face.Shape.ContainsPoint(spaceProjection))
                {
                    return new ClosestPointSurfaceResult(face, face.Shape.ProjectPoint(spaceProjection));
                }
            }
            // This is reached only when no edge or face shape reports containing the projected
            // point.
            return new ClosestPointResult(targetBody, spaceProjection);
        }
    }
}
