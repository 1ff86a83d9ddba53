/*
 * Offers a snap that keeps the new sketch segment parallel to the hovered curve's chord, the line
 * from its start point to its end point. The snapped point is the cursor projected onto a line
 * through the anchor in the chord's direction.
 */
using OblaLio.Geometry;
using OblaLio.Properties;
using System.Collections.Generic;

namespace OblaLio.UserInterface.Snap
{
	internal class SnapCurveParallel : SnapProvider
	{
		public SnapCurveParallel( IInteractionContext context )
			: base( context )
		{
		}

		public override IEnumerable<SnapInstance> Snap( Point3D cursorPoint, SnapInfo snapInfo )
		{
			if ( !IsCurve( snapInfo ) )
				yield break;
			if ( !snapInfo.SketchAnchorPoint.HasValue )
				yield break;

			Point3D anchor = snapInfo.SketchAnchorPoint.Value;

			LineSegment lineSeg = null;
			// Periodic curves and curves whose ends coincide have no chord direction, so they
			// yield nothing.
			if ( !snapInfo.TrimmedCurve.IsPeriodic() && snapInfo.TrimmedCurve.StartPoint != snapInfo.TrimmedCurve.EndPoint )
			{
				lineSeg = LineSegment.Create( snapInfo.TrimmedCurve.StartPoint, snapInfo.TrimmedCurve.EndPoint );
			}

			if ( lineSeg != null )
			{
				// For example, with the anchor at (0,0,0), the chord along X and the cursor at
				// (5,2,0), the snapped point is (5,0,0).
				Point3D closestPoint = ( new Line( anchor, lineSeg.Direction ) ).ProjectPoint( cursorPoint ).Point;
				yield return new SnapCurveParallelInstance( closestPoint, new Point3D[] { anchor, closestPoint }, snapInfo.TrimmedCurve.GetPolyline(),
					Category );
			}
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
			get { return SnapCategory.SnapCurveParallel; }
		}
	}
}
