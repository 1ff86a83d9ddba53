using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Commands
{
	using IClosestPointResult = OblaLio.Api.V23.Scripting.Commands.CommandResults.IClosestPointResult;
	/// <summary>
	/// This command attempts to find the closet point between a design curve and a point.
	/// </summary>
	public class ClosestPoint
	{
		/// <summary>
		/// Finds the closet point between a design curve and a point
		/// </summary>
		/// <param name="targetCurve">The design curve to be snapped.</param>
		/// <param name="sourcePoint">The position to test against.</param>
		/// <returns>The closest point on the design object.</returns>
		public static ClosestPointCurveResult Get(IDesignCurve targetCurve, OblaLio.Api.V23.Geometry.Point sourcePoint)
		{
			// A curve or an edge always yields a curve result, with no further snapping.
			return new ClosestPointCurveResult(targetCurve, targetCurve.Shape.ProjectPoint(sourcePoint));
		}
		/// <summary>
		/// Finds the closet point between a design edge and a point.
		/// </summary>
		/// <param name="targetEdge">The target edge.</param>
		/// <param name="sourcePoint">The position to test against.</param>
		/// <returns>The closest point on the design object.</returns>
		public static ClosestPointCurveResult Get(IDesignEdge targetEdge, OblaLio.Api.V23.Geometry.Point sourcePoint)
		{
			return new ClosestPointCurveResult(targetEdge, targetEdge.Shape.ProjectPoint(sourcePoint));
		}
		/// <summary>
		/// Finds the closet point between a design face and a point.
		/// </summary>
		/// <param name="targetFace">The design face to be snapped.</param>
		/// <param name="sourcePoint">The position to test against.</param>
		/// <returns>The closest point on the design object.</returns>
		public static IClosestPointResult Get(IDesignFace targetFace, OblaLio.Api.V23.Geometry.Point sourcePoint)
		{
			// The face projection is tested against each edge in turn. The first edge that
			// contains the point wins, and the result becomes a curve result on that edge.
			OblaLio.Api.V23.Geometry.SurfaceEvaluation localResult = targetFace.Shape.ProjectPoint(sourcePoint);
			foreach (IDesignEdge edge in targetFace.Edges)
			{
				if (edge.Shape.ContainsPoint(localResult.Point))
				{
					return new ClosestPointCurveResult(edge, edge.Shape.ProjectPoint(localResult.Point));
				}
			}
			// A surface result is reached only when no edge of the face contains the projected
			// point.
			return new ClosestPointSurfaceResult(targetFace, localResult);
		}
		/// <summary>
		/// Finds the closet point between a design body and a point.
		/// </summary>
		/// <param name="targetBody">The design body to be snapped.</param>
		/// <param name="sourcePoint">The position to test against.</param>
		/// <returns>The closest point on the design object.</returns>
		public static IClosestPointResult Get(IDesignBody targetBody, OblaLio.Api.V23.Geometry.Point sourcePoint)
		{
			// Edges are checked before faces, so a point on a boundary is reported against an
			// edge. Only a point lying on neither is reported against the body.
			OblaLio.Api.V23.Geometry.Point localResult = targetBody.Shape.ProjectPoint(sourcePoint);
			foreach (IDesignEdge edge in targetBody.Edges)
			{
				if (edge.Shape.ContainsPoint(localResult))
				{
					return new ClosestPointCurveResult(edge, edge.Shape.ProjectPoint(localResult));
				}
			}
			foreach (IDesignFace face in targetBody.Faces)
			{
				if (face.Shape.ContainsPoint(localResult))
				{
					return new ClosestPointSurfaceResult(face, face.Shape.ProjectPoint(localResult));
				}
			}
			return new ClosestPointResult(targetBody, localResult);
		}
	}
}
