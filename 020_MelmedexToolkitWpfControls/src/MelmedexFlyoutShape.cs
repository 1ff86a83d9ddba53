/*
 * Builds a flyout's background geometry as a rounded rectangle unioned with a pointer shape aimed
 * at a target. The point overload draws a triangle from the target point to a base through the
 * rectangle's center, at right angles to the direction of the point. The target-rectangle overload
 * reduces the rectangle to a perimeter point and delegates to the point overload. The cutout
 * overload places the target in one of eight positions around the layout and draws a notch from
 * that side or corner to the target, or returns the plain rounded rectangle when none applies.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls
{
	/// <summary>
	/// The default MELMEDEX shape for Flyout layout.
	/// </summary>
	public class MelmedexFlyoutShape : IMelmedexFlyoutShape
	{
		/// <summary>
		/// Builds a rounded rectangle joined with a triangle that points to the target point.
		/// </summary>
		/// <param name="rect">The bounds of the layout.</param>
		/// <param name="cornerRadius">The corner radius of the layout.</param>
		/// <param name="target">The point the triangle points to.</param>
		/// <param name="triangleWidthFactor">The factor applied to the triangle width.</param>
		/// <returns>The combined geometry.</returns>
		public static System.Windows.Media.Geometry GetGeometry(Rect rect, CornerRadius cornerRadius, Point target, double triangleWidthFactor = 1.0)
		{
			// Only the top-left corner radius is used, for every corner of the rectangle.
			var triangleRadius = cornerRadius.TopLeft;
			var center = rect.GetCenter();
			// Half the shorter side sets the base half-width, so a 200x100 rect with factor 1
			// gives a base 100 long, centered on the rect center.
			var distance = Math.Min(rect.Width, rect.Height) / 2;

			var p1 = (Point)target;

			var vector = ((Vector)center - (Vector)p1);
			vector.Normalize();

			// The two quarter-turns of the unit vector point to opposite sides, so p2 and p3 lie
			// on one line through the center, across the direction to the target.
			var p2vec = vector.Rotate(Math.PI / 2) * distance * triangleWidthFactor;
			var p3vec = vector.Rotate(-Math.PI / 2) * distance * triangleWidthFactor;

			var p2 = center + p2vec;
			var p3 = center + p3vec;

			var segments = new LineSegment[]
			{
				new LineSegment(p2, true),
				new LineSegment(p3, true),
			};

			var pathFigure = new PathFigure(p1, segments, true);
			var path = new PathGeometry(new PathFigure[] { pathFigure });

			var background = new RectangleGeometry(rect, triangleRadius, triangleRadius);

			// The union keeps the triangle's base inside the rectangle, so only the tip beyond the
			// rectangle's edge adds to the outline.
			return new CombinedGeometry(GeometryCombineMode.Union, background, path);
		}

		public System.Windows.Media.Geometry GetGeometry(Rect rect, CornerRadius cornerRadius, Rect target, double triangleWidthFactor = 1.0)
		{
			var center = rect.GetCenter();
			var targetCenter = target.GetCenter();

			// Points from the target's center toward the layout's center, so the tip sits on the
			// side of the target that faces the layout.
			var vector = center - targetCenter;

			var p1 = target.GetPerimeterPoint(vector);
			return GetGeometry(rect, cornerRadius, p1, triangleWidthFactor);
		}

		public System.Windows.Media.Geometry GetGeometry(Rect rect, CornerRadius cornerRadius, double layoutCutout, Rect target)
		{
			var triangleRadius = cornerRadius.TopLeft;

			var layoutLeft = rect.TopLeft.X;
			var layoutTop = rect.TopLeft.Y;
			var layoutWidth = rect.Width;
			var layoutHeight = rect.Height;

			var targetLeft = target.TopLeft.X;
			var targetTop = target.TopLeft.Y;
			var targetWidth = target.Width;
			var targetHeight = target.Height;

			// top-left
			bool p1 = layoutLeft + layoutWidth <= targetLeft && layoutTop + layoutHeight <= targetTop;

			// top-right
			bool p2 = targetLeft + targetWidth <= layoutLeft && layoutTop + layoutHeight <= targetTop;

			// bottom-left
			bool p3 = layoutLeft + layoutWidth <= targetLeft && targetTop + targetHeight <= layoutTop;

			// bottom-right
			bool p4 = targetLeft + targetWidth <= layoutLeft && targetTop + targetHeight <= layoutTop;

			// top-center
			bool p5 = (targetLeft + targetWidth > layoutLeft || layoutLeft + layoutWidth > targetLeft) && layoutTop + layoutHeight <= targetTop;

			// bottom-center
			bool p6 = (targetLeft + targetWidth > layoutLeft || layoutLeft + layoutWidth > targetLeft) && targetTop + targetHeight <= layoutTop;

			// center-left
			bool p7 = layoutLeft + layoutWidth <= targetLeft && (targetTop + targetHeight > layoutTop || layoutTop + layoutHeight > targetTop);

			// center-right
			bool p8 = targetLeft + targetWidth <= layoutLeft && (targetTop + targetHeight > layoutTop || layoutTop + layoutHeight > targetTop);

			// Corner placements clamp the cutout to a quarter of the shorter side, and edge
			// placements clamp it by the edge it sits on; for example, a 200x32 layout with cutout
			// 10 at a corner gives 32/4 = 8.
			if (p1 || p2 || p3 || p4)
			{
				if (layoutHeight / 4 <= layoutCutout || layoutWidth / 4 <= layoutCutout)
				{
					layoutCutout = Math.Min(layoutHeight, layoutWidth) / 4;
				}
			}
			else
			{
				if (p5 || p6)
				{
					if (layoutWidth / 4 <= layoutCutout)
					{
						layoutCutout = (layoutWidth / 4);
					}
				}
				else if (p7 || p8)
				{
					if (layoutHeight / 4 <= layoutCutout)
					{
						layoutCutout = (layoutHeight / 4);
					}
				}
			}

			Point origin;
			Point p1a;
			Point p2a;

			// Corner flags are tested before edge flags because a diagonal target also satisfies
			// the matching edge flag.
			if (p1)
			{
				// The layout is above and left of the target, so the notch leaves the bottom-right
				// corner and runs layoutCutout up and left from it, with its tip at the target's
				// top-left.
				var x = rect.BottomRight.X;
				var y = rect.BottomRight.Y;

				p1a = new Point(x, y - layoutCutout);
				p2a = new Point(x - layoutCutout, y);
				origin = new Point(target.TopLeft.X, target.TopLeft.Y);
			}
			else if (p2)
			{
				var x = rect.BottomLeft.X;
				var y = rect.BottomLeft.Y;

				p1a = new Point(x, y - layoutCutout);
				p2a = new Point(x + layoutCutout, y);
				origin = new Point(target.TopRight.X, target.TopRight.Y);
			}
			else if (p3)
			{
				var x = rect.TopRight.X;
				var y = rect.TopRight.Y;

				p1a = new Point(x, y + layoutCutout);
				p2a = new Point(x - layoutCutout, y);
				origin = new Point(target.BottomLeft.X, target.BottomLeft.Y);
			}
			else if (p4)
			{
				var x = rect.TopLeft.X;
				var y = rect.TopLeft.Y;

				p1a = new Point(x, y + layoutCutout);
				p2a = new Point(x + layoutCutout, y);
				origin = new Point(target.BottomRight.X, target.BottomRight.Y);
			}
			else if (p5)
			{
				// Edge placements center a base 2 × layoutCutout wide on the facing edge, with the
				// tip at the middle of the target's nearer edge.
				var x = rect.Left + rect.Width / 2;
				var y = rect.Bottom;

				p1a = new Point(x - layoutCutout, y);
				p2a = new Point(x + layoutCutout, y);
				origin = new Point(target.Left + target.Width / 2, target.Top);
			}
			else if (p6)
			{
				var x = rect.Left + rect.Width / 2;
				var y = rect.Top;

				p1a = new Point(x - layoutCutout, y);
				p2a = new Point(x + layoutCutout, y);
				origin = new Point(target.Left + target.Width / 2, target.Bottom);
			}
			else if (p7)
			{
				var x = rect.Right;
				var y = rect.Top + rect.Height / 2;

				p1a = new Point(x, y - layoutCutout);
				p2a = new Point(x, y + layoutCutout);
				origin = new Point(target.Left, target.Top + target.Height / 2);
			}
			else if (p8)
			{
				var x = rect.Left;
				var y = rect.Top + rect.Height / 2;

				p1a = new Point(x, y - layoutCutout);
				p2a = new Point(x, y + layoutCutout);
				origin = new Point(target.Right, target.Top + target.Height / 2);
			}
			else
			{
				// A target overlapping the layout on both axes matches no flag and gets no
				// pointer.
				return new RectangleGeometry(rect, triangleRadius, triangleRadius);
			}

			var segments = new LineSegment[]
			{
				new LineSegment(p1a, true),
				new LineSegment(p2a, true),
			};

			// The closed figure runs from the tip to both base points and back to the tip.
			var pathFigure = new PathFigure(origin, segments, true);
			var path = new PathGeometry(new PathFigure[] { pathFigure });
			var background = new RectangleGeometry(rect, triangleRadius, triangleRadius);

			return new CombinedGeometry(GeometryCombineMode.Union, background, path);
		}
	}
}
