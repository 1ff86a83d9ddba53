/*
 * Builds and caches drawable polyline data for a sketch curve and exposes it as a read-only
 * collection of polyline groups. A static factory picks among four subclasses by whether the curve
 * is implicit and whether a crosshair center exists. The constructor tessellates the trimmed curve
 * once, stores the points and their bounding box, and packs per-curve state into one bit-flag
 * field. The rendering properties read or toggle those bits, and the crosshair helpers build two
 * axis-aligned segments around a center.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
namespace OblaLio.UserInterface
{

	public abstract class SketchCurvePolylineData : ReadOnlyCollection<ICollection<Point3D[]>>, IObjectPolylineData, ICollection<ICollection<Point3D[]>>, IEnumerable<ICollection<Point3D[]>>, IEnumerable
	{
		private static int nextId;

		private readonly Point3D[] polyline;

		private CurveRenderingFlags renderingFlags;

		/// <summary>
		/// Interlocked.Increment gives each instance a distinct id even when instances are created
		/// on several threads at once.
		/// </summary>
		internal int id = Interlocked.Increment(ref nextId);

		private readonly Box box = Box.Empty;

		public abstract bool IsUpToDateWith(ISketchCurve curve);

		/// <summary>
		/// A frame origin is checked before a point-curve origin, so a curve exposing both yields
		/// its frame origin; if neither applies, it returns false.
		/// </summary>
		public static bool TryGetCrossHairCenter(ICurve curve, out Point3D center)
		{
			IHasFrame hasFrame = curve as IHasFrame;
			if (hasFrame != null)
			{
				center = hasFrame.Origin;
				return true;
			}
			IPointCurve pointCurve = curve as IPointCurve;
			if (pointCurve != null)
			{
				center = pointCurve.Origin;
				return true;
			}
			return TryGetHelper.Failed<Point3D>(out center);
		}

		/// <summary>
		/// Returns null when the sketch curve or its trimmed curve is null. Otherwise, for example,
		/// an explicit curve with a frame origin gets ExplicitCurvePolylineDataWithCenter.
		/// </summary>
		public static SketchCurvePolylineData CreateCurvePolylineData(ISketchCurve sketchCurve, int quality)
		{
			if (sketchCurve == null)
				return null;
			ITrimmedCurve tc = sketchCurve.TrimmedCurve;
			if (tc == null)
				return null;
			ICurve curve = (tc.Curve);
			Point3D? center = null; Point3D p;
			if (TryGetCrossHairCenter(curve, out p))
				center = p;
			if ((sketchCurve.IsImplicit))
			{
				if (center.HasValue)
				{
					return new ImplicitCurvePolylineDataWithCenter(sketchCurve, GraphicsSceneContext.TessellationQuality, center.Value);
				}
				else
				{
					return new ImplicitCurvePolylineData(sketchCurve, GraphicsSceneContext.TessellationQuality);
				}
			}
			else
			{
				if (center.HasValue)
				{
					return new ExplicitCurvePolylineDataWithCenter(sketchCurve, GraphicsSceneContext.TessellationQuality, center.Value);
				}
				else
				{
					return new ExplicitCurvePolylineData(sketchCurve, GraphicsSceneContext.TessellationQuality);
				}
			}
		}

		protected SketchCurvePolylineData(ISketchCurve sketchCurve, ITrimmedCurve trimmedCurve, Point3D? center, int quality)
		{
			// The integer quality is cast directly to PolylineAccuracy, so its values must match
			// that enum's members.
			polyline = trimmedCurve.GetPolyline((PolylineAccuracy)quality);
			if (sketchCurve.IsConstruction)
			{
				renderingFlags |= CurveRenderingFlags.IsConstruction;
			}
			else
			{
				renderingFlags &= ~CurveRenderingFlags.IsConstruction;
			}
			if ((sketchCurve.TrimmedCurve).IsGeometry<IPointCurve>())
			{
				renderingFlags |= CurveRenderingFlags.IsPoint;
			}
			else
			{
				renderingFlags &= ~CurveRenderingFlags.IsPoint;
			}
			if (center.HasValue)
			{
				renderingFlags |= CurveRenderingFlags.HasCenter;
			}
			// The box is computed once from the untransformed polyline.
			box = new Box(Polyline);
			// Conic curves are flagged so that GetBoundingBox asks the curve for its box instead
			// of walking the polyline points.
			if (trimmedCurve.GetCurveType() == CurveType.Conic)
			{
				renderingFlags |= CurveRenderingFlags.BoundingBoxCalculationIsFast;
			}
		}

		internal IList<Point3D[]> GetCrossRendering(GraphicsScene view, IPlane plane)
		{
			if (!this.HasCenter)
				return EmptyList<Point3D[]>.Default;
			return GetCrossRendering(this.Center.Value, view, plane);
		}

		/// <summary>
		/// Builds two segments, each twice the view's cross size long. For example, with size 5,
		/// origin (0,0,0) and DirX (1,0,0), the first segment runs from (-5,0,0) to (5,0,0).
		/// </summary>
		public static IList<Point3D[]> GetCrossRendering(Point3D origin, GraphicsScene view, IPlane plane)
		{
			double crossSize = (view.GetCrossSize());

			return new Point3D[2][] { new Point3D[2]
            {
                origin - plane.DirX * crossSize,
                origin + plane.DirX * crossSize
            },
            new Point3D[2]
            {
                origin - plane.DirY * crossSize,
                origin + plane.DirY * crossSize
            } };
		}

		public override IEnumerator<ICollection<Point3D[]>> GetEnumerator()
		{
			// Always yields exactly one group, matching Count of 1. That group is empty when the
			// polyline has no points and otherwise holds the whole polyline.
			yield return (polyline.Length == 0) ? EmptyArray<Point3D[]>.Default : new Point3D[1][] { polyline };
		}

		public Point3D[] Polyline
		{
			get
			{
				return polyline;
			}
		}

		public override int Count
		{
			get
			{
				return 1;
			}
		}

		public bool IsBeam
		{
			get
			{
				return (renderingFlags & CurveRenderingFlags.IsBeam) != 0;
			}
			set
			{
				if (value)
				{
					renderingFlags |= CurveRenderingFlags.IsBeam;
				}
				else
				{
					renderingFlags &= ~CurveRenderingFlags.IsBeam;
				}
			}
		}

		public bool IsPoint
		{
			get
			{
				return (renderingFlags & CurveRenderingFlags.IsPoint) != 0;
			}
		}

		/// <summary>
		/// Conic curves use the trimmed curve's box under the transform. An empty polyline gives
		/// Box.Empty. Any other curve gives a box of the transformed polyline points.
		/// </summary>
		internal Box GetBoundingBox(ISketchCurve sketchCurve, Matrix trans)
		{
			if ((renderingFlags & CurveRenderingFlags.BoundingBoxCalculationIsFast) != 0)
			{
				return (sketchCurve.TrimmedCurve).GetBoundingBox(trans);
			}
			else if (Polyline.Length < 1)
			{
				return Box.Empty;
			}
			return new Box(trans, Polyline);
		}

		public bool HasCenter
		{
			get
			{
				return (renderingFlags & CurveRenderingFlags.HasCenter) != 0;
			}
		}

		/// <summary>
		/// The base class returns null. HasCenter reflects only the flag set at construction.
		/// </summary>
		public virtual Point3D? Center
		{
			get
			{
				return null;
			}
		}

		public Box Box
		{
			get
			{
				return box;
			}
		}

		public bool IsConstruction
		{
			get
			{
				return (renderingFlags & CurveRenderingFlags.IsConstruction) != 0;
			}
		}

		internal bool IsVisited
		{
			get
			{
				return (renderingFlags & CurveRenderingFlags.IsVisited) != 0;
			}
			set
			{
				if (value)
				{
					renderingFlags |= CurveRenderingFlags.IsVisited;
				}
				else
				{
					renderingFlags &= ~CurveRenderingFlags.IsVisited;
				}
			}
		}

		/// <summary>
		/// Each member is a distinct power of two, so all of them can be combined in the single
		/// renderingFlags field.
		/// </summary>
		[Flags]
		private enum CurveRenderingFlags : uint
		{
			None = 0u,
			IsConstruction = 1u,
			IsPoint = 2u,
			IsVisited = 4u,
			HasCenter = 8u,
			BoundingBoxCalculationIsFast = 16u,
			IsBeam = 32u
		}
	}
}
