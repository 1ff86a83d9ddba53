/*
 * Shows one pattern member as an outline of trimmed curves, colored by whether the member is
 * valid, invalid or unknown. The constructor turns each curve into a point or a high-accuracy
 * polyline once, so Render only draws the cached shapes. Each shape is drawn in two passes, a
 * wider whitened backing and then the main color. Box picking tests the original curves, and the
 * color scheme depends on isDisco, read from the application when the preview is built.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	internal partial class OutlinePatternMemberPreview : BasePatternMemberPreview
	{
		private ICollection<ITrimmedCurve> trimmedCurves;
		private List<Point3D> points;
		private List<Point3D[]> lines;
		private readonly RenderStyle renderStyle;
		private bool isDisco;

		public OutlinePatternMemberPreview(UIObject parent, ICollection<ITrimmedCurve> trimmedCurves, RenderStyle renderStyle)
			: base(parent)
		{
			this.trimmedCurves = trimmedCurves;
			this.renderStyle = renderStyle;
			this.isDisco = ApplicationHelper.Instance.IsDisco;
			this.points = new List<Point3D>();
			this.lines = new List<Point3D[]>();
			foreach (var curve in trimmedCurves)
			{
				// A point curve is drawn as a ball at its start point; all other curves are drawn
				// as polylines.
				if (curve.IsGeometry<IPointCurve>())
					this.points.Add(curve.StartPoint);
				else
					this.lines.Add(curve.GetPolyline(PolylineAccuracy.High));
			}
		}

		public enum RenderStyle
		{
			Valid,
			Invalid,
			Unknown
		}

		protected ICollection<ITrimmedCurve> TrimmedCurves
		{
			get { return this.trimmedCurves; }
		}

		public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
		{
			// Partial selection passes when any curve is picked, full selection only when every
			// curve is; with no curves, partial gives false and full gives true.
			if (pickBoxInfo.PartialSelect)
			{
				foreach (var curve in this.trimmedCurves)
				{
					if (PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, curve))
					{
						return true;
					}
				}
				return false;
			}
			else
			{
				foreach (var curve in this.trimmedCurves)
				{
					if (!PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, curve))
					{
						return false;
					}
				}
				return true;
			}
		}

		public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
		{
			var lineColor = this.GetColor(highlight);
			// Line widths are used as given, while ball widths are scaled by pixelSize; for
			// example, with pixelSize 0.01 a highlighted ball is 0.06 wide and its backing 0.08.
			var lineWidth = highlight ? previewLineHighlightWidth : previewLineWidth;
			double ballWidth = highlight ? previewBallHighlightWidth : previewBallWidth;

			ballWidth *= pixelSize;
			// The backing keeps the line color's alpha but mixes the color with white by factor
			// 0.3, and is 2 wider, so a 1.5 line gets a 3.5 backing.
			var backColor =
				Color.FromArgb(lineColor.A, ColorValue.Mix(Color.White, lineColor, 0.3f).Color);
			var backWidth = lineWidth + OutlinePatternMemberPreview.previewLineBackWidthAdj;
			var backBallWidth = ballWidth + pixelSize * OutlinePatternMemberPreview.previewBallBackWidthAdj;

			if (this.lines != null)
			{
				// Drawing the backing first lets the main pass sit on top of it.
				graphics.DrawLines(this.lines, backWidth, backColor);
				graphics.DrawLines(this.lines, lineWidth, lineColor);
			}

			if (this.points != null)
			{
				graphics.DrawPoints(this.points, backBallWidth, backColor);
				graphics.DrawPoints(points, ballWidth, lineColor);
			}

			return true;
		}

		/// <summary>
		/// The copy re-reads isDisco and rebuilds the point and polyline caches from the same
		/// curves.
		/// </summary>
		public override BasePatternMemberPreview Clone()
		{
			return new OutlinePatternMemberPreview(null, this.trimmedCurves, this.renderStyle);
		}

		/// <summary>
		/// When isDisco is set, valid and unknown share the two stored colors and invalid is red at
		/// alpha 200 whether highlighted or not; otherwise valid is blue at alpha 200 or 255,
		/// invalid red at 150 or 200, unknown blue at 125 or 200.
		/// </summary>
		private Color GetColor(bool highlight)
		{
			if (this.isDisco)
			{
				switch (this.renderStyle)
				{
					case RenderStyle.Valid:
						if (!highlight)
							return OutlinePatternMemberPreview.previewLineColor.Color;
						else
							return OutlinePatternMemberPreview.previewLineHighlightColor.Color;
					case RenderStyle.Invalid:
						if (!highlight)
							return Color.FromArgb(200, Color.Red);
						else
							return Color.FromArgb(200, Color.Red);
					case RenderStyle.Unknown:
						if (!highlight)
							return OutlinePatternMemberPreview.previewLineColor.Color;
						else
							return OutlinePatternMemberPreview.previewLineHighlightColor.Color;
					// Reached only for values outside the three named styles.
					default:
						return Color.Red;
				}
			}
			else
			{
				switch (this.renderStyle)
				{
					case RenderStyle.Valid:
						if (!highlight)
							return Color.FromArgb(200, Color.Blue);
						else
							return Color.FromArgb(255, Color.Blue);
					case RenderStyle.Invalid:
						if (!highlight)
							return Color.FromArgb(150, Color.Red);
						else
							return Color.FromArgb(200, Color.Red);
					case RenderStyle.Unknown:
						if (!highlight)
							return Color.FromArgb(125, Color.Blue);
						else
							return Color.FromArgb(200, Color.Blue);
					default:
						return Color.Red;
				}
			}
		}

		private static float previewLineWidth = 1.5f;
		private static float previewLineHighlightWidth = 3f;
		private static float previewLineBackWidthAdj = 2f;
		private static float previewBallWidth = 5f;
		private static float previewBallHighlightWidth = 6f;
		private static float previewBallBackWidthAdj = 2f;
		private static ColorValue previewLineColor = new ColorValue(200, 35, 90, 40);
		private static ColorValue previewLineHighlightColor = new ColorValue(255, 35, 90, 40);
	}
}
