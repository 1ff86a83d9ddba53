/*
 * Represents a parallel snap. It keeps the segment from the anchor to the snapped point, and the
 * curve's polyline for highlighting. The segment gives the infinite line used for intersection
 * tracking. Conversions transform both point arrays and the snap point by one matrix.
 */
using OblaLio.Geometry;
using OblaLio.Properties;
using System.Drawing;

namespace OblaLio.UserInterface.Snap
{
	internal class SnapCurveParallelInstance : SnapInstance
	{
		/// <summary>
		/// The first point is the anchor and the second is the snapped point.
		/// </summary>
		readonly Point3D[] parallelLine;
		/// <summary>
		/// The polyline of the reference curve, used only for highlighting.
		/// </summary>
		readonly Point3D[] originalLine;

		public SnapCurveParallelInstance( Point3D snapPoint, Point3D[] parallelLine, Point3D[] originalLine, SnapCategory category )
			: base( snapPoint, category )
		{
			this.parallelLine = parallelLine;
			this.originalLine = originalLine;
		}

		public override void Render( IGraphics render, RenderMode renderMode )
		{
			SnapAnnotation.RenderSprite( render, "OblaLio.Resources.SnapCrosshairs.bmp", this.SnapPoint );
			render.HighLightLine( originalLine, Color.Green, RenderingType.Selected );
		}

		/// <summary>
		/// Returns null when the anchor and snapped point coincide, since no direction can be
		/// taken.
		/// </summary>
		public override Geometry.IHasCurve IntersectionTrack
		{
			get
			{
				if ( parallelLine[ 0 ] != parallelLine[ 1 ] )
					return new Line( parallelLine[ 0 ], ( parallelLine[ 1 ] - parallelLine[ 0 ] ).Direction );
				else
					return null;
			}
		}

		public override SnapInstance Clone()
		{
			// Clone passes the existing arrays, so the copy and the source refer to the same
			// arrays.
			return new SnapCurveParallelInstance( this.SnapPoint, parallelLine, originalLine, this.Category );
		}

		/// <summary>
		/// Each array is transformed element by element, so the two arrays may differ in length.
		/// </summary>
		public override SnapInstance ConvertToContext( IInteractionContext context )
		{
			Point3D[] newPoints = new Point3D[parallelLine.Length];
			Point3D[] origPoints = new Point3D[originalLine.Length];
			for ( int i = 0; i < originalLine.Length; i++ )
			{
				origPoints[ i ] = context.TransformToContext * originalLine[ i ];
			}
			for ( int i = 0; i < parallelLine.Length; i++ )
			{
				newPoints[ i ] = context.TransformToContext * parallelLine[ i ];
			}

			SnapInstance newInstance = new SnapCurveParallelInstance( context.TransformToContext * SnapPoint, newPoints, origPoints, this.Category );
			return newInstance;
		}

		public override SnapInstance ConvertToWindow( IInteractionContext context )
		{
			Point3D[] newPoints = new Point3D[parallelLine.Length];
			Point3D[] origPoints = new Point3D[originalLine.Length];
			for ( int i = 0; i < originalLine.Length; i++ )
			{
				origPoints[ i ] = context.TransformToWindow * originalLine[ i ];
			}
			for ( int i = 0; i < parallelLine.Length; i++ )
			{
				newPoints[ i ] = context.TransformToWindow * parallelLine[ i ];
			}
			return new SnapCurveParallelInstance( context.TransformToWindow * SnapPoint, newPoints, origPoints, Category );
		}

		/// <summary>
		/// A snap point on the anchor would collapse the parallel segment to zero length, so it is
		/// refused.
		/// </summary>
		public override bool TrySetSnapPoint( Point3D newValue )
		{
			if ( newValue == parallelLine[ 0 ] )
				return false;

			return base.TrySetSnapPoint( newValue );
		}

		public override string Name
		{
			get
			{
				return Resources.SnapCurveParallel;
			}
		}

		public override DCMSnapConstraint DcmConstraint
		{
			get
			{
				return DCMSnapConstraint.Parallel;
			}
		}
	}
}
