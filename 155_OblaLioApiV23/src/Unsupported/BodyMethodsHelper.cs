using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;
using TrimmedCurve = OblaLio.Geometry.TrimmedCurve;

namespace OblaLio.Api.V23.Unsupported
{
	internal static class BodyMethodsHelper
	{
		/// <summary>
		/// Projects lines towards the target faces in the passed direction, and returns the mapping of each line segment to the face it lies on.
		/// </summary>
		/// <param name="targetFaces">The target faces.</param>
		/// <param name="trimmedCurves">The list of curves to project.</param>
		/// <param name="dir">Direction to project towards targets.</param>
		/// <param name="distance">The maximum distance from any face to search for an intersection.
		/// The default should usually be large enough for most situations.</param>
		/// <param name="planeHint">This object provides a plane that will be used instead of the plane that would
		/// be computed by the internal projection function. If the plane specified is not correct, the projection
		/// will fail.</param>
		/// <returns>List of projected lines.</returns>
		/// <exception cref="System.ArgumentException">Faces are not of the same body.
		/// </exception>
		/// <exception cref="System.ArgumentException">Could not get parent body.
		/// </exception>
		/// <exception cref="System.ArgumentException">Provided direction is not normal to provided plane.
		/// </exception>
		/// <exception cref="System.ArgumentException">Provided plane does not contain all provided curves.
		/// </exception>
		/// <exception cref="System.ArgumentException">Curves are not planar.
		/// </exception>
		public static ICollection<OblaLio.Geometry.ITrimmedCurve> ProjectPlanarLines(ICollection<OblaLio.Modeler.IFace> targetFaces, ICollection<OblaLio.Geometry.ITrimmedCurve> trimmedCurves, OblaLio.Geometry.Direction dir, double distance, Plane planeHint)
		{
			OblaLio.Geometry.IPlane plane;
			OblaLio.Modeler.IBodyWithFaces body;
			// Every face must report the same non-null body; faces from two bodies, or any face
			// without one, stop the projection here.
			if (!targetFaces.TryGetCommonNonNullValue(o => o.Body, out body))
				throw new ArgumentException("Faces are not of the same body.");

			// Only solid bodies can be projected onto, so a sheet body is rejected even when all
			// faces share it.
			var solidBody = body as OblaLio.Modeler.ISolidBody;
			if (solidBody == null)
				throw new ArgumentException("Could not get parent body/");

			if (planeHint != null)
			{
				plane = Plane.Unwrap("planeHint", planeHint);
				// Make sure the planeHint given contains all lines and has parallel dir
				if (!dir.IsParallelTo(plane.DirZ))
					throw new ArgumentException("Provided direction is not normal to provided plane");
				// A point curve has no extent to test against the plane, so only its start point
				// is checked; every other curve must lie wholly in the plane.
				if (
					trimmedCurves.Any(
						c =>
						(c.Geometry is OblaLio.Geometry.IPointCurve && !plane.ContainsPoint(c.StartPoint)) ||
						(!(c.Geometry is OblaLio.Geometry.IPointCurve) && !plane.ContainsCurve(c))))
					throw new ArgumentException("Provided plane does not contain all provided curves");
			}
			else
			{
				// Without a hint the plane comes from the curves themselves, and the call fails
				// unless they all lie in one plane.
				if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(trimmedCurves, out plane))
					throw new ArgumentException("Curves are not planar");
			}

			var dir2 = dir;
			// Polygon curves are split into their separate sub-curves before projection.
			trimmedCurves = OblaLio.Commands.ProjectToSolidHelper.SeparatePolygonSubCurves(trimmedCurves);
			var results = new List<OblaLio.Geometry.ITrimmedCurve>();

			// Use a copied body to avoid directly modification to the body
			using (var bodyCopy = ((OblaLio.Modeler.ISolidBodyInternal)solidBody).CopyFaces(targetFaces, null))
			{
				// The projection runs on a copy holding only the target faces, so the caller's
				// body is never changed.
				var projection = OblaLio.Modeler.DefaultModeler.Modeler.ProjectLinesOnBody(trimmedCurves, dir2, distance, bodyCopy);
				if (projection == null || !projection.Any())
					return OblaLio.Collections.EmptyList<OblaLio.Geometry.ITrimmedCurve>.Default;

				if (!OblaLio.IncubatorOptions.SortProjection)
				{
					// Projected segments of zero length are dropped in both branches.
					foreach (var item in projection)
						if (!OblaLio.Geometry.Accuracy.EqualLengths(item.First.Length, 0))
							if (bodyCopy.Faces.Count > 1)
							{
								// With several faces, a segment is kept only if the face normal at
								// its midpoint points against the projection direction. For
								// example, projecting along -Z keeps segments on faces whose
								// outward normal has positive Z, and drops the far side of the
								// solid.
								var midPoint = ((OblaLio.Geometry.ITrimmedCurve)item.First).MidPoint;
								var n = ((OblaLio.Geometry.IHasSurface)item.Second).ProjectPoint(midPoint).Normal;
								// The surface normal is flipped when the face is reversed, so the
								// test uses the face's outward side.
								if (item.Second.IsReversed)
									n = -n;
								if (n*dir < 0d)
									results.Add(TrimmedCurve.Create((OblaLio.Geometry.ITrimmedCurve)item.First, OblaLio.Geometry.Matrix.Identity));
							}
							else
							{
								// A single face is never filtered by orientation.
								results.Add(TrimmedCurve.Create((OblaLio.Geometry.ITrimmedCurve)item.First, OblaLio.Geometry.Matrix.Identity));
							}
				}
				else
				{
					foreach (var item in projection)
						if (!OblaLio.Geometry.Accuracy.EqualLengths(item.First.Length, 0))
							results.Add(TrimmedCurve.Create((OblaLio.Geometry.ITrimmedCurve)item.First, OblaLio.Geometry.Matrix.Identity));
				}
				((IDisposable)projection.First().First.Body).Dispose();
			}
			return results;
		}

	}
}
