/*
 * Offers snaps at the end points of the hovered trimmed curve and of each of its sub-curves,
 * returning each one as a curve-incident instance. The snap settings decide whether those
 * instances are treated as end points or midpoints. Under the newer selection-order filter,
 * implicit datum lines and datum lines owned by a sketch curve container have both flags cleared.
 */
using OblaLio.Geometry;
using OblaLio.Properties;
using System.Collections.Generic;

namespace OblaLio.UserInterface.Snap
{
	internal class SnapCurveEndpoint : SnapProvider
	{
		public SnapCurveEndpoint( IInteractionContext context )
			: base( context )
		{
		}

		public override IEnumerable<SnapInstance> Snap( Point3D cursorPoint, SnapInfo snapInfo )
		{
			if ( snapInfo.TrimmedCurve == null )
				yield break;

			// These flags travel into every instance; an instance only acts as an end or midpoint
			// while its flag stays true.
			bool canSnapToMidpoint = snapInfo.SnapSettings.SnapMidpoint;
			bool canSnapToEndpoint = snapInfo.SnapSettings.SnapEndpoint;

			// Clearing the flags still yields the points, but they then render and report as plain
			// curve points.
			if ( Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchSelectionOrderNewFilter )
			{
				var effectiveCandidateForSnap = snapInfo.Candidate?.Eval;
				if ( effectiveCandidateForSnap is Sketch.IImplicitDatumLine || effectiveCandidateForSnap is IDatumLine && effectiveCandidateForSnap.Parent is Sketch.IDCMSketchCurveContainer )
				{
					canSnapToEndpoint = false;
					canSnapToMidpoint = false;
				}
			}

			// End points of the whole trimmed curve come first.
			foreach ( ITrimmedCurveEvaluation result in EndPoint.GetCurvePoints( snapInfo.TrimmedCurve ) )
			{
				yield return new SnapCurveIncidentInstance( snapInfo.TrimmedCurve, result.Point, canSnapToEndpoint, canSnapToMidpoint, Category );
			}

			// Each sub-curve's end points are yielded with the sub-curve, not the parent, as the
			// owning curve.
			foreach ( var subCurve in snapInfo.TrimmedCurve.SubCurves )
			{
				foreach ( var subResult in EndPoint.GetCurvePoints( subCurve ) )
				{
					yield return new SnapCurveIncidentInstance( subCurve, subResult.Point, canSnapToEndpoint, canSnapToMidpoint, Category );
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
			get { return SnapCategory.SnapEndpoint; }
		}
	}
}
