/*
 * Offers a single end point snap at a datum point. It does so only when the super sketcher license
 * is enabled, the newer selection-order filter is on and the candidate evaluates to a datum point.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface.Snap
{
	internal class SnapDatumPoint : SnapProvider
	{
		public SnapDatumPoint( IInteractionContext context )
			: base( context )
		{
		}

		public override IEnumerable<SnapInstance> Snap( Point3D cursorPoint, SnapInfo snapInfo )
		{
			if ( !License.Instance.IsSuperSketcherEnabled )
				yield break;
			if ( !Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchSelectionOrderNewFilter )
				yield break;
			if ( snapInfo.TrimmedCurve == null )
				yield break;
			// Candidate is dereferenced directly here, with no null check before this line.
			if ( !( snapInfo.Candidate.Eval is IDatumPoint ) )
				yield break;

			// The datum's position is read from the start point of its trimmed curve.
			yield return new SnapDatumPointInstance( snapInfo.TrimmedCurve.StartPoint, Category );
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
