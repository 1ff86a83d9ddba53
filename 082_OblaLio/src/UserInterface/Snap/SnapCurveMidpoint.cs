/*
 * Offers snaps at the midpoints of the hovered curve and of each of its sub-curves. Under the
 * newer selection-order filter it yields nothing at all for implicit datum lines and for datum
 * lines owned by a sketch curve container. The instances receive the end and midpoint settings
 * unchanged.
 */
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.UserInterface.Snap
{
	internal class SnapCurveMidpoint : SnapProvider
	{
		public SnapCurveMidpoint( IInteractionContext context )
			: base( context )
		{
		}

		public override IEnumerable<SnapInstance> Snap( Point3D cursorPoint, SnapInfo snapInfo )
		{
			if ( !IsCurve( snapInfo ) )
				yield break;

			// Unlike the end point and incident snaps, which only clear flags, this returns no
			// midpoint snaps at all for those datum lines.
			if ( Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchSelectionOrderNewFilter )
			{
				var effectiveCandidateForSnap = snapInfo.Candidate?.Eval;
				if ( effectiveCandidateForSnap is Sketch.IImplicitDatumLine )
					yield break;
				if ( effectiveCandidateForSnap is IDatumLine && effectiveCandidateForSnap.Parent is Sketch.IDCMSketchCurveContainer )
					yield break;
			}

			foreach ( ITrimmedCurveEvaluation result in MidPoint.GetCurvePoints( snapInfo.TrimmedCurve ) )
			{
				// If SnapMidpoint is off, this instance still exists but renders and reports as a
				// plain curve point.
				yield return new SnapCurveIncidentInstance( snapInfo.TrimmedCurve, result.Point, snapInfo.SnapSettings.SnapEndpoint, snapInfo.SnapSettings.SnapMidpoint, Category );
			}

			// Sub-curve midpoints carry the sub-curve as their curve, so the start and end markers
			// drawn are the sub-curve's.
			foreach ( var subCurve in snapInfo.TrimmedCurve.SubCurves )
			{
				foreach ( var subResult in MidPoint.GetCurvePoints( subCurve ) )
				{
					yield return new SnapCurveIncidentInstance( subCurve, subResult.Point, snapInfo.SnapSettings.SnapEndpoint, snapInfo.SnapSettings.SnapMidpoint, Category );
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
			get { return SnapCategory.SnapMidpoint; }
		}
	}
}
