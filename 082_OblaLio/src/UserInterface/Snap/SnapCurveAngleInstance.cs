/*
 * Shows one angle snap at a point on a curve, holding a two-point dotted line that starts at the
 * contact point. The tangent flag selects the indicator drawn, the display name and the constraint
 * kind. Cloning and the context or window conversions build new instances, and the conversions
 * move all stored geometry by the same matrix.
 */
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface.Snap
{
	internal class SnapCurveAngleInstance : SnapExtensionInstance
	{
		/// <summary>
		/// True for the along-tangent snap; it drives Render, Name and DcmConstraint.
		/// </summary>
		readonly bool tangent;
		readonly ITrimmedCurve subjectCurve;
		readonly Direction tangentDir;

		/// <summary>
		/// Copies only the first two dotted-line points into a new array, so the clone does not
		/// share the source's array.
		/// </summary>
		protected SnapCurveAngleInstance( SnapCurveAngleInstance other )
			: base( other.SnapPoint, new Point3D[] { other.dottedLine[ 0 ], other.dottedLine[ 1 ] }, other.Category )
		{
			tangent = other.tangent;
			subjectCurve = other.subjectCurve;
			tangentDir = other.tangentDir;
			this.Category = other.Category;
		}

		public SnapCurveAngleInstance( Point3D snapPoint, Point3D[] dottedLine, bool tangent, ITrimmedCurve subjectCurve, Direction tangentDir, SnapCategory category )
			: base( snapPoint, dottedLine, category )
		{
			this.tangent = tangent;
			this.subjectCurve = subjectCurve;
			this.tangentDir = tangentDir;
		}

		public override void Render( IGraphics render, RenderMode renderMode )
		{
			// Tangent snaps draw the indicator at the contact point using the stored tangent
			// direction.
			if ( tangent )
				IndicatorHelper.DrawVertexTangentIndicator( render, dottedLine[ 0 ], tangentDir );
			else if ( dottedLine[ 0 ] != dottedLine[ 1 ] )
			{
				// Direction from the contact point toward the snapped point, which becomes the
				// perpendicular leg.
				Direction curveDir = ( dottedLine[ 1 ] - dottedLine[ 0 ] ).Direction;
				// Skips the perpendicular indicator when the two points coincide or the direction
				// is zero, since no leg exists to draw.
				if ( !curveDir.IsZero && dottedLine[ 1 ] != dottedLine[ 0 ] )
				{
					ITrimmedCurve trCurve = new LineSegment( dottedLine[ 0 ], dottedLine[ 1 ] );
					IndicatorHelper.DrawVertexPerpendicularIndicator( render, trCurve, subjectCurve, curveDir, tangentDir, dottedLine[ 0 ] );
				}
			}
			// The extension line is drawn in every case, including when no indicator was drawn.
			SnapAnnotation.RenderExtensionLine( render, dottedLine );
		}

		public override SnapInstance Clone()
		{
			return new SnapCurveAngleInstance( this );
		}

		public override SnapInstance ConvertToContext( IInteractionContext context )
		{
			// Transforms every dotted-line point, the snap point, the curve and the tangent with
			// the same matrix, so they stay consistent in context space.
			var newDottedLine = new Point3D[dottedLine.Length];
			for ( var i = 0; i < newDottedLine.Length; i++ )
			{
				newDottedLine[ i ] = context.TransformToContext * dottedLine[ i ];
			}

			var newInstance = new SnapCurveAngleInstance( context.TransformToContext * this.SnapPoint, newDottedLine, this.tangent,
				TrimmedCurve.Create( this.subjectCurve, context.TransformToContext ), context.TransformToContext * this.tangentDir, this.Category );

			return newInstance;
		}

		public override SnapInstance ConvertToWindow( IInteractionContext context )
		{
			// Same conversion as ConvertToContext, but using the window transform.
			var newDottedLine = new Point3D[dottedLine.Length];
			for ( var i = 0; i < newDottedLine.Length; i++ )
			{
				newDottedLine[ i ] = context.TransformToWindow * dottedLine[ i ];
			}

			var newInstance = new SnapCurveAngleInstance( context.TransformToWindow * this.SnapPoint, newDottedLine, this.tangent,
				TrimmedCurve.Create( this.subjectCurve, context.TransformToWindow ), context.TransformToWindow * this.tangentDir, this.Category );

			return newInstance;
		}

		public override string Name
		{
			get
			{
				if ( tangent )
					return Resources.SnapToTangent;
				else
					return Resources.SnapToPerpendicular;
			}
		}

		public override DCMSnapConstraint DcmConstraint
		{
			get
			{
				if ( tangent )
					return DCMSnapConstraint.Tangent;
				else
					return DCMSnapConstraint.Perpendicular;
			}
		}
	}
}
