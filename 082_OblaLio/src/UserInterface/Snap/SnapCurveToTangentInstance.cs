/*
 * Represents a tangent-point snap on a circle and exposes the tangent direction at that point. It
 * draws a tangent indicator with a point sprite over it. Conversions move both the point and the
 * direction with the same matrix.
 */
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface.Snap
{
	internal class SnapCurveToTangentInstance : SnapInstance
	{
		readonly Direction tangentDir;

		public SnapCurveToTangentInstance( Point3D snapPoint, Direction tangentDir, SnapCategory category )
			: base( snapPoint, category )
		{
			this.tangentDir = tangentDir;
		}

		public Direction TangentDirection
		{
			get
			{
				return tangentDir;
			}
		}

		public override void Render( IGraphics render, RenderMode renderMode )
		{
			// The indicator is drawn first, so the point sprite appears on top of it.
			IndicatorHelper.DrawVertexTangentIndicator( render, SnapPoint, tangentDir );

			SnapAnnotation.RenderSprite( render, "OblaLio.Resources.SketchPoint.bmp", SnapPoint );
		}

		public override SnapInstance Clone()
		{
			return new SnapCurveToTangentInstance( SnapPoint, tangentDir, Category );
		}

		public override SnapInstance ConvertToContext( IInteractionContext context )
		{
			// The direction is transformed as well, so it stays tangent after the change of space.
			return new SnapCurveToTangentInstance( context.TransformToContext * SnapPoint, context.TransformToContext * tangentDir, Category );
		}

		public override SnapInstance ConvertToWindow( IInteractionContext context )
		{
			return new SnapCurveToTangentInstance( context.TransformToWindow * SnapPoint, context.TransformToWindow * tangentDir, Category );
		}

		public override string Name
		{
			get
			{
				return Resources.SnapToTangent;
			}
		}

		public override DCMSnapConstraint DcmConstraint
		{
			get
			{
				return DCMSnapConstraint.Tangent;
			}
		}
	}
}
