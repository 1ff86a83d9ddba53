/*
 * Offers angle snaps at a sketch anchor that lies exactly on the hovered curve, using the curve's
 * tangent at that point. The first result runs from the anchor across the plane normal to the
 * tangent and is flagged as non-tangent. For curves that are not straight lines, a second result
 * runs along the tangent line and is flagged as tangent.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface.Snap
{
	internal class SnapCurveAngle : SnapProvider
	{
		public SnapCurveAngle( IInteractionContext context )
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
			ICurveEvaluation curveEval = snapInfo.TrimmedCurve.ProjectPointToCurve( anchor );
			// Continue only when projecting the anchor onto the curve gives the anchor back, so
			// the anchor lies on the curve itself.
			if ( curveEval.Point != anchor )
				yield break;

			Point3D coincidentPoint = curveEval.Point;
			Direction tangentDir = curveEval.Tangent;

			// The plane's normal is the tangent, so the projected cursor sits on a line through
			// the contact point at right angles to the curve.
			Point3D cursorOrtho = new Plane( coincidentPoint, tangentDir ).ProjectPoint( cursorPoint ).Point;
			Point3D[] resultPointsTangent = { coincidentPoint, cursorOrtho };
			yield return new SnapCurveAngleInstance( cursorOrtho, resultPointsTangent, false, snapInfo.TrimmedCurve, tangentDir, this.Category );

			// On a straight line the tangent line is the line itself, so a tangent snap would add
			// nothing new.
			if ( !snapInfo.TrimmedCurve.IsGeometry<ILine>() )
			{
				cursorOrtho = ( new Line( coincidentPoint, tangentDir ) ).ProjectPoint( cursorPoint ).Point;
				Point3D[] perpendicularPoints = { coincidentPoint, cursorOrtho };
				yield return new SnapCurveAngleInstance( cursorOrtho, perpendicularPoints, true, snapInfo.TrimmedCurve, tangentDir, this.Category );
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
			get { return SnapCategory.SnapCurveAngle; }
		}
	}
}
