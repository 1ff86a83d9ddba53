/*
 * Represents a snap to a point on a trimmed curve. It decides on demand whether that point is an
 * allowed end point or midpoint. That decision drives the sprite drawn, the name, the category,
 * the constraint and whether the curve is offered for intersection tracking. The decision is made
 * again on every call, from the stored curve and the current snap point.
 */
using OblaLio.Geometry;
using OblaLio.Properties;
using System.Drawing;

namespace OblaLio.UserInterface.Snap
{
	public class SnapCurveIncidentInstance : SnapInstance
	{
		readonly ITrimmedCurve trimmedCurve;
		readonly bool allowSnapEndPoint;
		readonly bool allowSnapMidPoint;
		/// <summary>
		/// Defaults to true; only the four-argument public constructor can set it otherwise.
		/// </summary>
		readonly bool isOptional = true;

		protected SnapCurveIncidentInstance( SnapCurveIncidentInstance other )
			: base( other )
		{
			trimmedCurve = other.trimmedCurve;
			isOptional = other.isOptional;
			allowSnapEndPoint = other.allowSnapEndPoint;
			allowSnapMidPoint = other.allowSnapMidPoint;
		}

		/// <summary>
		/// Used by the conversions to copy the base state and transform the curve into context or
		/// window space with the matching matrix.
		/// </summary>
		protected SnapCurveIncidentInstance( SnapCurveIncidentInstance other, IInteractionContext context, bool toWindow )
			: base( other, context, toWindow )
		{
			Matrix transform = toWindow ? context.TransformToWindow : context.TransformToContext;

			trimmedCurve = TrimmedCurve.Create( other.trimmedCurve, transform );
			isOptional = other.isOptional;
			allowSnapEndPoint = other.allowSnapEndPoint;
			allowSnapMidPoint = other.allowSnapMidPoint;
		}

		public SnapCurveIncidentInstance( ITrimmedCurve trimmedCurve, Point3D snapPoint, bool allowSnapEndPoint, bool allowSnapMidPoint, SnapCategory category )
			: base( snapPoint, category )
		{
			this.trimmedCurve = trimmedCurve;
			this.allowSnapEndPoint = allowSnapEndPoint;
			this.allowSnapMidPoint = allowSnapMidPoint;
		}

		/// <summary>
		/// Passes false for both flags, so instances built this way always behave as plain curve
		/// points.
		/// </summary>
		public SnapCurveIncidentInstance( ITrimmedCurve trimmedCurve, Point3D snapPoint, bool isOptional, SnapCategory category )
			: this( trimmedCurve, snapPoint, false, false, category )
		{
			this.isOptional = isOptional;
		}

		public override void Render( IGraphics render, RenderMode renderMode )
		{
			bool endPoint, midPoint;
			// For a midpoint, the curve's start and end points are also marked so the user can see
			// what the midpoint divides.
			IsSpecialPoint( out endPoint, out midPoint );

			if ( endPoint )
			{
				SnapAnnotation.RenderSprite( render, "OblaLio.Resources.SnapDotEndpoint.bmp", SnapPoint );
			}
			else if ( midPoint )
			{
				SnapAnnotation.RenderSprite( render, "OblaLio.Resources.TriangleMediumColored.png", SnapPoint, Vector.Zero, Color.Green );
				SnapAnnotation.RenderSprite( render, "OblaLio.Resources.BallSmallColoredHighlit.png", trimmedCurve.StartPoint, Vector.Zero, Color.Green );
				SnapAnnotation.RenderSprite( render, "OblaLio.Resources.BallSmallColoredHighlit.png", trimmedCurve.EndPoint, Vector.Zero, Color.Green );
			}
			else
			{
				SnapAnnotation.RenderSprite( render, "OblaLio.Resources.SnapDotCurve.png", SnapPoint, Vector.Zero, Color.Green );
			}
		}

		public override bool IsOptional
		{
			get
			{
				return isOptional;
			}
		}

		/// <summary>
		/// A plain curve point offers its curve for intersection snapping. End and midpoints fall
		/// back to the base track because they are fixed points.
		/// </summary>
		public override IHasCurve IntersectionTrack
		{
			get
			{
				bool endPoint, midPoint;
				IsSpecialPoint( out endPoint, out midPoint );
				return endPoint || midPoint ? base.IntersectionTrack : trimmedCurve;
			}
		}

		public ITrimmedCurve OriginTrimmedCurve
		{
			get
			{
				return trimmedCurve;
			}
		}

		/// <summary>
		/// Asks which evaluation best describes the snap point and keeps it only when its flag
		/// allows it. For example, a midpoint hit with allowSnapMidPoint false reports neither end
		/// point nor midpoint.
		/// </summary>
		private void IsSpecialPoint( out bool endPoint, out bool midPoint )
		{
			ITrimmedCurveEvaluation evaluation = TrimmedCurveEvaluationHelper.GetBestEvaluation( trimmedCurve, SnapPoint );
			endPoint = evaluation is EndPoint && allowSnapEndPoint;
			midPoint = evaluation is MidPoint && allowSnapMidPoint;
		}

		/// <summary>
		/// The copy shares the same curve object.
		/// </summary>
		public override SnapInstance Clone()
		{
			return new SnapCurveIncidentInstance( this );
		}

		public override SnapInstance ConvertToContext( IInteractionContext context )
		{
			var newInstance = new SnapCurveIncidentInstance( this, context, false );
			return newInstance;
		}

		public override SnapInstance ConvertToWindow( IInteractionContext context )
		{
			var newInstance = new SnapCurveIncidentInstance( this, context, true );
			return newInstance;
		}

		public override string Name
		{
			get
			{
				bool endPoint, midPoint;
				IsSpecialPoint( out endPoint, out midPoint );
				if ( endPoint )
					return Resources.SnapCurveEndpoint;
				else if ( midPoint )
					return Resources.SnapCurveMidpoint;
				else
					return Resources.SnapCurveIncident;
			}
		}

		/// <summary>
		/// Falls back to the category given at construction when the point is neither an allowed
		/// end point nor an allowed midpoint.
		/// </summary>
		public override SnapCategory Category
		{
			get
			{
				bool endPoint, midPoint;
				IsSpecialPoint( out endPoint, out midPoint );
				if ( endPoint )
					return SnapCategory.SnapEndpoint;
				if ( midPoint )
					return SnapCategory.SnapMidpoint;
				return base.Category;
			}
		}

		public override DCMSnapConstraint DcmConstraint
		{
			get
			{
				bool endPoint, midPoint;
				IsSpecialPoint( out endPoint, out midPoint );
				if ( endPoint )
					return DCMSnapConstraint.Endpoint;
				if ( midPoint )
					return DCMSnapConstraint.Midpoint;
				return DCMSnapConstraint.Curve;
			}
		}
	}
}
