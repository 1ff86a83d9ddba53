/*
 * Offers snaps at the point defined by a candidate that is not a segment. The point comes from a
 * point curve's origin or, failing that, a frame's origin. Depending on the candidate, it may
 * first yield a datum point snap and ellipse-related snaps. Whenever a point is found, it always
 * ends with a plain point snap in the center category.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.UserInterface.Snap
{
	internal class SnapSnappablePoint : SnapProvider
	{
		public SnapSnappablePoint( IInteractionContext context )
			: base( context )
		{
		}

		public override IEnumerable<SnapInstance> Snap( Point3D cursorPoint, SnapInfo snapInfo )
		{
			if ( snapInfo.Candidate == null )
				yield break;
			// Segments are excluded and left to the curve snaps.
			if ( snapInfo.Candidate.Eval is ISegment )
				yield break;

			IGeometric geometric = snapInfo.Candidate.Eval as IGeometric;
			if ( geometric == null )
				yield break;

			// The point curve wins over the frame when a geometric has both.
			Point3D? point = null;
			IPointCurve pointCurve = geometric.GetGeometry<IPointCurve>();
			if ( pointCurve != null )
				point = pointCurve.Origin;
			else
			{
				IFrame frame = geometric.GetGeometry<IFrame>();
				if ( frame != null )
					point = frame.Origin;
			}
			if ( point != null )
			{
				// The datum point snap uses the end point category rather than this provider's
				// center category.
				if ( License.Instance.IsSuperSketcherEnabled
					&& Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchSelectionOrderNewFilter
					&& snapInfo.Candidate.Eval is IDatumPoint )
				{
					yield return new SnapDatumPointInstance( point.Value, SnapCategory.SnapEndpoint );
				}
				// For an ellipse, a cardinal point snap is added. When the point equals the
				// ellipse origin, an extra point snap is added too, so the same point is then
				// yielded twice as a point snap.
				if ( geometric.IsGeometry<IEllipse>() )
				{
					var ellipse = geometric.GetGeometry<IEllipse>();
					if ( point.Value.Equals( ellipse.Origin ) )
					{
						yield return new SnapPointInstance( point.Value, this.Category );
					}

					yield return new SnapCardinalPointInstance( point.Value, this.Category );
				}

				// This is yielded whenever a point was found, in addition to any snaps above.
				yield return new SnapPointInstance( point.Value, this.Category );
			}
		}

		public override bool NeedsCurve
		{
			get
			{
				return false;
			}
		}

		public override SnapCategory Category
		{
			get { return SnapCategory.SnapCenter; }
		}
	}
}
