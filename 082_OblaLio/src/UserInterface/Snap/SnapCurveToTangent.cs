/*
 * Offers a snap to the tangent point on a hovered circle as seen from the sketch anchor, so a
 * segment from the anchor would touch the circle there. Of the tangent points the helper returns,
 * the one nearest the cursor's point on the circle is chosen. The instance carries the circle's
 * tangent direction at that point.
 */
using OblaLio.Geometry;
using OblaLio.Properties;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface.Snap
{
	internal class SnapCurveToTangent : SnapProvider
	{
		public SnapCurveToTangent( IInteractionContext context )
			  : base( context )
		{
		}

		public override IEnumerable<SnapInstance> Snap( Point3D cursorPoint, SnapInfo snapInfo )
		{
			if ( !IsCurve( snapInfo ) )
				yield break;
			if ( !snapInfo.SketchAnchorPoint.HasValue )
				yield break;

			// Non-circular curves give null here and produce no snap.
			ICircle circle = snapInfo.TrimmedCurve.GetCurve<ICircle>();
			if ( circle == null )
				yield break;

			Point3D newPoint;
			// The cursor must lie within hit distance of the circle before any tangent is sought.
			if ( SnapHelper.TryGetPointOnCurve( snapInfo.TrimmedCurve, cursorPoint, snapInfo.HitDistance, out newPoint ) )
			{
				Point3D origin = snapInfo.SketchAnchorPoint.Value;
				// No tangent points means no snap; this check also stops GetClosestTangentPoint
				// from falling back to the origin.
				if ( !TangencyHelper.GetCircleTangentPoints( circle, origin ).Any() )
					yield break;
				Point3D tangentEndpoint = GetClosestTangentPoint( circle, origin, newPoint );
				yield return new SnapCurveToTangentInstance( tangentEndpoint, snapInfo.TrimmedCurve.ProjectPoint( tangentEndpoint ).Tangent, Category );
			}
		}

		/// <summary>
		/// A linear search using squared distances, which order points the same as true distances.
		/// For example, with candidates (3,4,0) and (3,-4,0) and a close point of (2,3,0), it picks
		/// (3,4,0). It returns Point3D.Origin if there are no candidates.
		/// </summary>
		private static Point3D GetClosestTangentPoint( ICircle circle, Point3D point, Point3D closePoint )
		{
			var minMagnitudeSquared = double.MaxValue;
			var result = Point3D.Origin;
			foreach ( var resultPoint in TangencyHelper.GetCircleTangentPoints( circle, point ) )
			{
				var magnitudeSquared = ( closePoint - resultPoint ).MagnitudeSquared;
				if ( magnitudeSquared < minMagnitudeSquared )
				{
					minMagnitudeSquared = magnitudeSquared;
					result = resultPoint;
				}
			}
			return result;
		}

		public override bool NeedsCurve
		{
			get
			{
				return true;
			}
		}

		public override SnapCategory Category
		{
			// Shares its category with the curve angle snap.
			get { return SnapCategory.SnapCurveAngle; }
		}
	}
}
