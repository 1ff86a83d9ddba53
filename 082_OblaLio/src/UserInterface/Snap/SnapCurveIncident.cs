/*
 * Offers a snap at the point on the hovered curve nearest the cursor, provided the cursor is
 * within hit distance. It applies the same end and midpoint flag rules as the end point snap. The
 * resulting instance can still be classed as an end or midpoint if the snapped point falls on one.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.UserInterface.Snap
{
	internal class SnapCurveIncident : SnapProvider
	{
		public SnapCurveIncident( IInteractionContext context )
			: base( context )
		{
		}

		public override IEnumerable<SnapInstance> Snap( Point3D cursorPoint, SnapInfo snapInfo )
		{
			if ( !IsCurve( snapInfo ) )
				yield break;

			bool canSnapToEndpoint = snapInfo.SnapSettings.SnapEndpoint;
			bool canSnapToMidpoint = snapInfo.SnapSettings.SnapMidpoint;

			// Implicit datum lines and datum lines owned by a sketch curve container lose their
			// end and midpoint classification under the newer filter.
			if ( Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchSelectionOrderNewFilter )
			{
				var effectiveCandidateForSnap = snapInfo.Candidate?.Eval;
				if ( effectiveCandidateForSnap is Sketch.IImplicitDatumLine || effectiveCandidateForSnap is IDatumLine && effectiveCandidateForSnap.Parent is Sketch.IDCMSketchCurveContainer )
				{
					canSnapToEndpoint = false;
					canSnapToMidpoint = false;
				}
			}

			Point3D newPoint;
			// Yields nothing when no curve point lies within the hit distance of the cursor.
			if ( SnapHelper.TryGetPointOnCurve( snapInfo.TrimmedCurve, cursorPoint, snapInfo.HitDistance, out newPoint ) )
			{
				yield return new SnapCurveIncidentInstance( snapInfo.TrimmedCurve, newPoint, canSnapToEndpoint, canSnapToMidpoint, Category );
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
			get { return SnapCategory.SnapCurve; }
		}
	}
}
