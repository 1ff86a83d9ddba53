using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	internal partial class PatternDirectionHandle : UIObject, ICloneable<PatternDirectionHandle>, ICloneable
	{
		readonly ILine line;
		readonly AxisId axis;
		readonly bool showLabel;

		const int cylinderLength = 50;
		const int coneLength = 15;
		const int arrowRadius = 5;
		
		bool selected;

		bool isRotation = false;
		double rotFlip = 1;

		/// <summary>
		/// A handle along line for the given axis; isRotation draws it as an arc around the line.
		/// </summary>
		public PatternDirectionHandle(UIObject parent, ILine line, AxisId axis, bool showLabel, bool selected, bool isRotation)
			: base(parent)
		{
			this.line = line;
			this.axis = axis;
			this.showLabel = showLabel;
			this.selected = selected;
			this.isRotation = isRotation;
		}

		public override IInteractionContext CurrentContext
		{
			get
			{
				// Defers to the active tool's context so the handle is picked in the same context
				// as the tool, falling back to the base when the tool has none.
				if (Window.ActiveTool != null)
					return Window.ActiveTool.CurrentContext ?? base.CurrentContext;
				return base.CurrentContext;
			}
		}

		public void FlipRotation()
		{
			// Flipping only matters for arcs; a straight handle keeps its sign so its direction
			// stays untouched.
			if (isRotation)
			{
				RotFlip = -RotFlip;
			}
		}

		public bool Selected
		{
			get { return selected; }
			set { selected = value; }
		}

		public Direction Direction
		{
			get { return line.Direction; }
		}

		public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
		{
			// The straight pick zone is a two-point polyline matching the drawn arrow length: 65
			// pixels (50 cylinder plus 15 cone) scaled to model units.
			if (!this.isRotation)
			{
				Point3D p1 = line.Origin;
				double pixelSize = graphics.PixelSize;
				Point3D p2 = line.Origin + ((cylinderLength + coneLength) * pixelSize * line.Direction);
				IList<Point3D> pSelPoints = new[] { p1, p2 };
				Point3D point;
				if (CursorRay.IsSelectPolyline(cursorRay, pSelPoints, out point))
				{
					return new SelectionHit(this, point, cursorRay.Ray);
				}
			}
			else
			{
				// Multiplying by RotFlip reverses the circle normal, so a flipped arc is picked on
				// the same circle as the one drawn.
				var flipDirection = (this.line.Direction * this.RotFlip).Direction;
				// Same 40-pixel arc radius as Render uses, so picking matches what is seen.
				double radians = 40;
				double pOddsAngleHeight = graphics.PixelSize;
				// The whole circle is tested, not only the drawn 1.4π sector, so clicks on the
				// undrawn gap also hit.
				ITrimmedCurve partialCurve = TrimmedCurve.Create(new Circle(line.Origin, flipDirection, pOddsAngleHeight * radians));
				Point3D point;
				if (partialCurve.Curve.TryIntersectLine(partialCurve.Interval, cursorRay.Ray, cursorRay.HitRadius, out point))
				{
					return new SelectionHit(this, point, cursorRay.Ray);
				}
			}
			return SelectionHit.Empty;
		}

		public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
		{
			//Draw axis
			if (!this.isRotation)
			{
				SelectionStyle selectionStyle;
				if (highLight)
					selectionStyle = SelectionStyle.Prehighlight;
				else
					selectionStyle = selected ? SelectionStyle.Primary : SelectionStyle.None;
				CoordinateSystemAxisDrawMethods.DrawAxis(graphics, axis, line.Origin, line.Direction, PatternDirectionHandle.cylinderLength, PatternDirectionHandle.coneLength, selectionStyle);
				if (showLabel)
				{
					CoordinateSystemDrawMethods.DrawLabel(graphics, axis, line.Origin, line.Direction, PatternDirectionHandle.cylinderLength, PatternDirectionHandle.coneLength);
				}
			}
			else
			{
				//Draw arc+cone
				var flipDirection = (this.line.Direction * this.RotFlip).Direction;
				///Torus - start
				double radians = 40;
				// 1.4π radians is about 252°, so the drawn arc leaves a gap in which the cone and
				// sphere stand out.
				const double cRadians90Deg = Math.PI * 1.4;
				AxisColor lAxesColor = graphics.GetAxisColor(axis);

				// Sizes are in pixels times PixelSize, so the handle keeps its screen size at any
				// zoom.
				var pOddsAngleHeight = graphics.PixelSize;
				var radiusTorus = arrowRadius * pOddsAngleHeight;
				var centerCircleTorus = line.Origin;
				var angleCircleTorus = pOddsAngleHeight * radians;

				graphics.DrawTorus(centerCircleTorus,
					flipDirection.ArbitraryPerpendicular,
					flipDirection,
					angleCircleTorus,
					radiusTorus,
					0,
					cRadians90Deg,
					lAxesColor.MainColor,
					DepthBuffer.Overlay
				);
				///Torus - end
				Circle circle = new Circle(centerCircleTorus, flipDirection, angleCircleTorus);
				Interval lInterval = new Interval(0, cRadians90Deg);
				var points = circle.GetPolyline(lInterval);
				// The last polyline point (end of the arc) carries the cone and the first point
				// carries the sphere.
				var projectStart = circle.ProjectPoint(points[points.Length - 1]); //конус
				var projectEnd = circle.ProjectPoint(points[0]); //сфера
				var pPointStartCons = projectStart.Point;
				Vector pVectorStartConsAmdDirection = pPointStartCons - centerCircleTorus;
				// Cone length is 8 pixels, e.g. 0.08 model units at a pixel size of 0.01.
				double lLengthCone = pOddsAngleHeight * 8;

				double radiusCone = arrowRadius * 0.95 * pOddsAngleHeight;//Для конуса расстояние от центра до ребра < чем у цилиндра для избежания перекрытий на тороидном угле
				Point3D pPointRingEndGraphic = pPointStartCons;
				graphics.DrawArrow(pPointRingEndGraphic,
					 pPointRingEndGraphic + ((arrowRadius * pOddsAngleHeight * 5) * projectStart.Tangent + lLengthCone * pVectorStartConsAmdDirection),
					 radiusCone, lAxesColor.MainColor);
				graphics.DrawSphere(projectEnd.Point, arrowRadius * pOddsAngleHeight, lAxesColor.MainColor,
								DepthBuffer.Overlay);
			}
			return true;
		}

		public override bool AbortMouseOperation()
		{
			return false;
		}

		public override MouseOperation MouseOperation
		{
			get
			{
				return MouseOperation.None;
			}
		}

		public double RotFlip
		{
			get { return this.rotFlip; }
			set { this.rotFlip = value; }
		}

		public override void MouseDown(ILine cursorRay)
		{

		}

		public override bool MouseMoved(ILine cursorRay)
		{
			return false;
		}

		public override void EndDrag(ILine cursorRay)
		{
			
		}


		public PatternDirectionHandle Clone()
		{
			// The clone is always a straight, unrotated handle with RotFlip reset to 1, whatever
			// this handle was.
			return new PatternDirectionHandle(null, this.line, this.axis, this.showLabel, this.selected, false);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}
	}
}
