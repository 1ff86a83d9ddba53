/*
 * Offers the cardinal points of a hovered elliptical curve as snaps, when the super sketcher
 * license is enabled. Each point becomes a cardinal point instance in the end point category.
 */
using OblaLio.Geometry;

using System.Collections.Generic;

namespace OblaLio.UserInterface.Snap
{
	internal class SnapEllipseCurveCardinalPoints : SnapProvider
	{
		public SnapEllipseCurveCardinalPoints( IInteractionContext context )
			: base( context )
		{
		}

		public override IEnumerable<SnapInstance> Snap( Point3D cursorPoint, SnapInfo snapInfo )
		{
			if ( License.Instance.IsSuperSketcherEnabled && snapInfo.TrimmedCurve != null )
			{
				// The test is made on the underlying curve, so trimmed arcs of an ellipse also
				// qualify.
				if ( snapInfo.TrimmedCurve.Curve.IsGeometry<IEllipse>() )
				{
					foreach ( ITrimmedCurveEvaluation result in CardinalPoint.GetCurvePoints( snapInfo.TrimmedCurve ) )
					{
						yield return new SnapCardinalPointInstance( result.Point, Category );
					}
				}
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
			get
			{
				return SnapCategory.SnapEndpoint;
			}
		}
	}
}
