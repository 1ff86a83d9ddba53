/*
 * Draws annotation graphics for the scene: barcode glyphs and texts, a debug view of linear
 * dimensions, styled annotation line chains with selection and preselection halos, and small
 * primitives such as filled triangles, circles, oblique and datum lines and leader arrows. Most
 * methods build Point3D polylines, wrap them in chain collections and pass them to
 * DrawLinesWithWeight when a lineweight is requested, or to DrawLines otherwise. Filled shapes
 * take one of two paths. When printGraphics is null they go through the Gx.Device pipeline;
 * otherwise the points are projected and filled with System.Drawing. DrawAnnotationLines changes
 * the device depth state for its whole run and restores the previous state in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Rasterizer;

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
	{
		public void DrawBarcode(IBarcode barcode, Color color, Matrix transform, bool? enableZBuffer = null)
		{
			// The bool given to Create comes from enableZBuffer, or from
			// HideAnnotationsBehindModel when enableZBuffer is null; the settings object is
			// disposed when the block ends.
			using (GraphicsScene.TextDrawingSetup.TextDrawingSettings textDrawingSettings = GraphicsScene.TextDrawingSetup.TextDrawingSettings.Create(enableZBuffer ?? this.HideAnnotationsBehindModel))
			{
				RenderInfo renderInfo = new RenderInfo(Gx.Device, this.printGraphics, Color.FromArgb(64, Color.Blue));
				// BeginText and EndText bracket all glyph and text rendering, and EndText runs
				// inside the using block, before the settings are disposed.
				ScanLine.BeginText(this.TransformInfo(transform), renderInfo);
				GlyphInfo glyphInfo = new GlyphInfo();
				// The glyph is rendered into glyphInfo first, and that same glyphInfo is then
				// handed to every RenderText call below.
				RenderTextHelper.RenderGlyph(barcode.Glyph, barcode.Height, glyphInfo, color);
				List<Pair<Point3D[], Color>> polygons = new List<Pair<Point3D[], Color>>();
				foreach (IText text in barcode.Texts)
				{
					RenderTextHelper.RenderText(GraphicsScene.graphicsDevice, text, text.Origin, glyphInfo, transform, polygons, color, false);
				}
				ScanLine.EndText();
			}
		}

		/// <summary>
		/// Debug view of a linear dimension. It draws both extension lines trimmed to their
		/// reference intervals, with an arrow on each, a circle at the draw-through point in the
		/// given color, and purple circles at both extension line origins. Marker radius is
		/// PixelSize * 3 and arrow size PixelSize * 4, so both keep a fixed size in pixels at any
		/// zoom.
		/// </summary>
		public void DebugDrawLinearDimensionDisplay(ILinearDimensionDisplay display, Color color, bool useLw, double lineweight, double defThin, double defThick)
		{
			// A null or invalid display draws nothing.
			if (display == null || !display.IsValid)
			{
				return;
			}
			IPlane plane;
			// The plane's DirZ serves as the normal of all three marker circles.
			display.Geometry.TryGetPlane(out plane);
			Circle throughPointCircle = new Circle(display.DrawThroughPoint, plane.DirZ, this.PixelSize * 3.0);
			Point3D[] throughPointMarker = throughPointCircle.GetPolyline(new Interval(0.0, AngleHelper.TwoPi), PolylineAccuracy.Low);
			Circle startOriginCircle = new Circle(display.Geometry.GetExtensionLine(0).Origin, plane.DirZ, this.PixelSize * 3.0);
			Point3D[] startOriginMarker = startOriginCircle.GetPolyline(new Interval(0.0, AngleHelper.TwoPi), PolylineAccuracy.Low);
			Circle endOriginCircle = new Circle(display.Geometry.GetExtensionLine(1).Origin, plane.DirZ, this.PixelSize * 3.0);
			Point3D[] endOriginMarker = endOriginCircle.GetPolyline(new Interval(0.0, AngleHelper.TwoPi), PolylineAccuracy.Low);
			ILine startExtensionLine = display.Geometry.GetExtensionLine(0);
			ILine endExtensionLine = display.Geometry.GetExtensionLine(1);
			Interval startReferenceInterval = display.Geometry.GetExtensionReferenceInterval(0);
			Interval endReferenceInterval = display.Geometry.GetExtensionReferenceInterval(1);
			// Trimming each infinite extension line to its reference interval gives the finite
			// segment that is drawn and whose endpoints carry the arrow.
			ITrimmedCurve startExtension = TrimmedCurve.Create(startExtensionLine, startReferenceInterval);
			ITrimmedCurve endExtension = TrimmedCurve.Create(endExtensionLine, endReferenceInterval);
			Point3D[] startSegment = new Point3D[]
			{
				startExtension.StartPoint,
				startExtension.EndPoint
			};
			Point3D[] endSegment = new Point3D[]
			{
				endExtension.StartPoint,
				endExtension.EndPoint
			};
			// Each wrapper holds one chain containing one polyline, the nesting
			// DrawAnnotationLines expects for Point3D[][] chains.
			Point3D[][][] startChains = new Point3D[][][]
			{
				new Point3D[][]
				{
					startSegment
				}
			};
			Point3D[][][] endChains = new Point3D[][][]
			{
				new Point3D[][]
				{
					endSegment
				}
			};
			Point3D[][][] throughPointChains = new Point3D[][][]
			{
				new Point3D[][]
				{
					throughPointMarker
				}
			};
			Point3D[][][] startOriginChains = new Point3D[][][]
			{
				new Point3D[][]
				{
					startOriginMarker
				}
			};
			Point3D[][][] endOriginChains = new Point3D[][][]
			{
				new Point3D[][]
				{
					endOriginMarker
				}
			};
			this.DrawAnnotationLines<Point3D[][]>(SystemLineStyleId.SystemSolidId, startChains, false, useLw, lineweight, null, color, SelectionStyle.Primary);
			this.DrawAnnotationLines<Point3D[][]>(SystemLineStyleId.SystemSolidId, endChains, false, useLw, lineweight, null, color, SelectionStyle.Primary);
			Direction startExtensionDirection = display.StartExtensionDirection;
			// When StartExtensionDirection matches the end-to-start direction, DrawArrow gets
			// EndPoint then StartPoint; otherwise the two points swap, so the arrow follows the
			// display's direction.
			if (startExtensionDirection.IsSameAs((startExtension.StartPoint - startExtension.EndPoint).Direction))
			{
				this.DrawArrow(startExtension.EndPoint, startExtension.StartPoint, this.PixelSize * 4.0, color, true, false);
			}
			else
			{
				this.DrawArrow(startExtension.StartPoint, startExtension.EndPoint, this.PixelSize * 4.0, color, true, false);
			}
			Direction endExtensionDirection = display.EndExtensionDirection;
			if (endExtensionDirection.IsSameAs((endExtension.StartPoint - endExtension.EndPoint).Direction))
			{
				this.DrawArrow(endExtension.EndPoint, endExtension.StartPoint, this.PixelSize * 4.0, color, true, false);
			}
			else
			{
				this.DrawArrow(endExtension.StartPoint, endExtension.EndPoint, this.PixelSize * 4.0, color, true, false);
			}
			this.DrawAnnotationLines<Point3D[][]>(SystemLineStyleId.SystemSolidId, throughPointChains, false, useLw, lineweight, null, color, SelectionStyle.Primary);
			this.DrawAnnotationLines<Point3D[][]>(SystemLineStyleId.SystemSolidId, startOriginChains, false, useLw, lineweight, null, Color.Purple, SelectionStyle.Primary);
			this.DrawAnnotationLines<Point3D[][]>(SystemLineStyleId.SystemSolidId, endOriginChains, false, useLw, lineweight, null, Color.Purple, SelectionStyle.Primary);
		}

		/// <summary>
		/// Draws line chains with a halo that depends on the selection style. A primary highlight
		/// with changed preselection gets a lightness 0.5 halo, then the curve widened by 2 *
		/// padding. Any other highlight with changed preselection, or a custom highlight, gets a
		/// lightness 0.6 halo, then the curve at its own width. In every other case only primary
		/// selections get a halo: light blue for secondary styles, otherwise the curve color
		/// lightened to 0.75. The curve is drawn last.
		/// </summary>
		public void DrawAnnotationLines<TPoint3DArrayCollection>(LineStyleId lineStyleId, IEnumerable<TPoint3DArrayCollection> lineChains, bool isCurve, bool drawLineWeight, double lineWeight, double? secondaryLineWeight, Color curveColor, SelectionStyle selectionStyle) where TPoint3DArrayCollection : ICollection<Point3D[]>
		{
			// SetDepthState returns the previous state, which the finally block restores, so even
			// a failed draw does not leave the annotation depth setting on the device.
			int depthState = Gx.Device.SetDepthState(Gx.DepthState(this.HideAnnotationsBehindModel, false));
			try
			{
				// A null secondary weight falls back to lineWeight.
				double secondaryWeight = (secondaryLineWeight != null) ? secondaryLineWeight.Value : lineWeight;
				// Padding is a quarter of the lineweight, at least one pixel and at most 35
				// pixels. With PixelSize 0.1: lineWeight 0.2 gives max(0.05, 0.1) = 0.1, and
				// lineWeight 20 gives 5, capped to 3.5.
				double padding = Math.Max(lineWeight / 4.0, this.PixelSize);
				padding = Math.Min(35.0 * this.PixelSize, padding);
				ColorHls colorHls = (ColorHls)curveColor;
				// Near-zero saturation counts as gray; for gray colors the halo branches set the
				// hue to 120 instead of changing saturation.
				bool isGray = colorHls.Saturation < 0.0001;
				if (selectionStyle.IsHighlight && selectionStyle.IsPrimary && this.IsPreselectionChanged)
				{
					colorHls.Light = 0.5f;
					if (isGray)
					{
						colorHls.Hue = 120f;
					}
					else
					{
						colorHls.Saturation = 0.75f;
					}
					float alpha = 1f;
					// Without lineweights the halo is eight times lineWeight wide, or 8 when
					// lineWeight is zero or negative; lineWeight 0.5 gives 4.
					double preselectWidth = (lineWeight <= 0.0) ? 8.0 : (8.0 * lineWeight);
					int graphicsBufferDest = -1;
					Color color = Color.FromArgb(255, colorHls);
					if (drawLineWeight)
					{
						// With lineweights the halo is the weight plus six paddings; weight 1 and
						// padding 0.25 give 2.5.
						this.DrawLinesWithWeight<TPoint3DArrayCollection>(lineChains, false, false, (float)(lineWeight + 6.0 * padding), new float?((float)(secondaryWeight + 6.0 * padding)), 1f, color, true);
					}
					else
					{
						foreach (TPoint3DArrayCollection points in lineChains)
						{
							this.DrawLines(points, (float)preselectWidth, color);
						}
					}
					// The second pass draws the curve in its own color over the halo: three times
					// the weight, or 3 for non-positive weights.
					preselectWidth = ((lineWeight <= 0.0) ? 3.0 : (3.0 * lineWeight));
					graphicsBufferDest = -1;
					if (drawLineWeight)
					{
						// In this branch the curve is widened by two paddings, so it stays thicker
						// than its normal weight while preselected.
						this.DrawLinesWithWeight<TPoint3DArrayCollection>(lineChains, false, false, (float)(lineWeight + 2.0 * padding), new float?((float)(secondaryWeight + 2.0 * padding)), 1f, curveColor, true);
					}
					else
					{
						foreach (TPoint3DArrayCollection collection in lineChains)
						{
							this.DrawLines(collection, (float)preselectWidth, graphicsBufferDest, alpha, curveColor);
						}
					}
				}
				else if ((selectionStyle.IsHighlight && this.IsPreselectionChanged) || selectionStyle.IsCustomHighlight)
				{
					// Lightness 0.6 makes this halo lighter than the 0.5 used for a preselected
					// primary highlight.
					colorHls.Light = 0.6f;
					if (isGray)
					{
						colorHls.Hue = 120f;
					}
					else
					{
						colorHls.Saturation = 0.75f;
					}
					float highlightAlpha = 1f;
					double highlightWidth = (lineWeight <= 0.0) ? 8.0 : (8.0 * lineWeight);
					int highlightBufferDest = -1;
					Color highlightColor = Color.FromArgb(255, colorHls);
					if (drawLineWeight)
					{
						this.DrawLinesWithWeight<TPoint3DArrayCollection>(lineChains, false, false, (float)(lineWeight + 6.0 * padding), new float?((float)(secondaryWeight + 6.0 * padding)), 1f, highlightColor, true);
					}
					else
					{
						foreach (TPoint3DArrayCollection highlightPoints in lineChains)
						{
							this.DrawLines(highlightPoints, (float)highlightWidth, highlightBufferDest, highlightAlpha, highlightColor);
						}
					}
					// After the halo the curve is drawn at its plain weight, with 1 used for
					// non-positive weights.
					highlightWidth = ((lineWeight <= 0.0) ? 1.0 : lineWeight);
					int curveBufferDest = -1;
					if (drawLineWeight)
					{
						this.DrawLinesWithWeight<TPoint3DArrayCollection>(lineChains, false, false, (float)lineWeight, new float?((float)secondaryWeight), 1f, curveColor, true);
					}
					else
					{
						foreach (TPoint3DArrayCollection curvePoints in lineChains)
						{
							this.DrawLines(curvePoints, (float)highlightWidth, curveBufferDest, highlightAlpha, curveColor);
						}
					}
				}
				else
				{
					// Plain or selected display: secondary styles replace the color with light
					// blue, and all others lighten the curve color to 0.75.
					if (selectionStyle.IsSecondary)
					{
						colorHls = new ColorHls(Color.LightBlue);
					}
					else
					{
						colorHls.Light = 0.75f;
						if (isGray)
						{
							colorHls.Hue = 120f;
						}
						else
						{
							colorHls.Saturation = 0.875f;
						}
					}
					// Only primary styles draw a halo, six times the weight on the non-lineweight
					// path, or 6 for non-positive weights.
					if (selectionStyle.IsPrimary)
					{
						double selectWidth = (lineWeight <= 0.0) ? 6.0 : (6.0 * lineWeight);
						int selectBufferDest = -1;
						float selectAlpha = 1f;
						Color selectColor = Color.FromArgb(255, colorHls);
						if (drawLineWeight)
						{
							this.DrawLinesWithWeight<TPoint3DArrayCollection>(lineChains, false, false, (float)(lineWeight + 6.0 * padding), new float?((float)(secondaryWeight + 6.0 * padding)), 1f, selectColor, true);
						}
						else
						{
							foreach (TPoint3DArrayCollection selectPoints in lineChains)
							{
								this.DrawLines(selectPoints, (float)selectWidth, selectBufferDest, selectAlpha, selectColor);
							}
						}
					}
					if (drawLineWeight)
					{
						// Primary styles thicken the final curve by two paddings. This final pass
						// is the only one that passes isCurve through; the halo passes always send
						// false.
						float extraWeight = 0f;
						if (selectionStyle.IsPrimary)
						{
							extraWeight = (float)(2.0 * padding);
						}
						this.DrawLinesWithWeight<TPoint3DArrayCollection>(lineChains, isCurve, false, (float)lineWeight + extraWeight, new float?((float)secondaryWeight + extraWeight), 1f, curveColor, true);
					}
					else
					{
						// Only on the non-lineweight path, an Invisible system line style lowers
						// the alpha to InvisibleLineAlpha. The cast assumes lineStyleId is a
						// SystemLineStyleId.
						if (((SystemLineStyleId)lineStyleId).Type == SystemLineStyleId.SystemLineStyleType.Invisible)
						{
							curveColor = Color.FromArgb(GraphicsScene.InvisibleLineAlpha, curveColor);
						}
						foreach (TPoint3DArrayCollection linePoints in lineChains)
						{
							this.DrawLines(linePoints, (float)lineWeight, curveColor);
						}
					}
				}
			}
			finally
			{
				Gx.Device.SetDepthState(depthState);
			}
		}

		/// <summary>
		/// Fills one triangle, on the device when printGraphics is null, otherwise as a polygon on
		/// printGraphics.
		/// </summary>
		public void DrawFilledTriangle(Color color, Point3D point, Point3D tail1, Point3D tail2)
		{
			int argb = color.ToArgb();
			if (this.printGraphics == null)
			{
				// The three vertices share one ARGB color and are written into the small dynamic
				// buffer between Lock and Unlock, before it is bound and drawn.
				CustomVertex.PositionColored[] vertices = new CustomVertex.PositionColored[]
				{
					new CustomVertex.PositionColored(point.X, point.Y, point.Z, argb),
					new CustomVertex.PositionColored(tail1.X, tail1.Y, tail1.Z, argb),
					new CustomVertex.PositionColored(tail2.X, tail2.Y, tail2.Z, argb)
				};
				GraphicsBufferPositionColored dynamicPositionColored = Gx.Device.DynamicPositionColored;
				// SetProgram returns the active program; it is restored after EndProgram, so later
				// draws keep their shader.
				EffectHandle effectHandle = Gx.Device.SetProgram(Device.ShaderPositionColored);
				Gx.Device.SetAlphaScale(1f);
				Gx.Device.DynamicSmall.Lock(3, dynamicPositionColored);
				dynamicPositionColored.Write(vertices);
				Gx.Device.DynamicSmall.Unlock();
				Gx.Device.BeginProgram();
				Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionColored.StrideSize);
				Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, 3);
				Gx.Device.EndProgram();
				Gx.Device.SetProgram(effectHandle);
				return;
			}
			PointF[] screenPoints = new PointF[3];
			// Project rewrites each point through its ref parameter; only the resulting X and Y
			// feed the fill.
			this.Project(ref point);
			this.Project(ref tail1);
			this.Project(ref tail2);
			screenPoints[0].X = (float)point.X;
			screenPoints[0].Y = (float)point.Y;
			screenPoints[1].X = (float)tail1.X;
			screenPoints[1].Y = (float)tail1.Y;
			screenPoints[2].X = (float)tail2.X;
			screenPoints[2].Y = (float)tail2.Y;
			using (Brush brush = new SolidBrush(color))
			{
				this.printGraphics.FillPolygon(brush, screenPoints);
			}
		}

		/// <summary>
		/// Builds one segment of length size, centered on center and running along the direction of
		/// dirX + dirY. With size 2, dirX (1,0,0) and dirY (0,1,0), the direction is
		/// (0.707,0.707,0) and the ends are center ± (0.707,0.707,0). Returns false with an empty
		/// array for a non-positive size, a zero direction, or opposite directions whose sum is
		/// zero.
		/// </summary>
		public static bool TryGetObliqueLineGeometry(double size, Point3D center, Direction dirX, Direction dirY, out Point3D[][] lines)
		{
			lines = EmptyArray<Point3D[]>.Default;
			if (size <= 0.0)
			{
				return false;
			}
			if (dirX.IsZero || dirY.IsZero)
			{
				return false;
			}
			Direction direction = (dirX + dirY).Direction;
			if (direction.IsZero)
			{
				return false;
			}
			Point3D startPoint = center + direction * (size * 0.5);
			Point3D endPoint = center - direction * (size * 0.5);
			lines = new Point3D[][]
			{
				new Point3D[]
				{
					startPoint,
					endPoint
				}
			};
			return true;
		}

		public void DrawObliqueLine(Color color, double size, Point3D center, bool useLineWeight, double lineWeight, Direction lineweightPlaneNormal, Direction dirX, Direction dirY)
		{
			Point3D[][] lines;
			// The segment comes from DatumTargetPoint's helper; if it cannot be built, nothing is
			// drawn.
			if (!DatumTargetPoint.TryGetObliqueLineGeometry(size, center, dirX, dirY, out lines))
			{
				return;
			}
			// On the lineweight path the segment becomes a single chain, with both weights equal
			// to lineWeight.
			if (useLineWeight)
			{
				this.DrawLinesWithWeight<Point3D[][]>(new Point3D[][][]
				{
					lines
				}, false, false, (float)lineWeight, new float?((float)lineWeight), 1f, color, true);
				return;
			}
			this.DrawLines(lines, (float)lineWeight, color);
		}

		/// <summary>
		/// This overload sends the same segment through DrawAnnotationLines with the solid system
		/// line style, so the selection style decides the halo.
		/// </summary>
		public void DrawObliqueLine(Color color, double size, Point3D center, bool useLineWeight, double lineWeight, Direction lineweightPlaneNormal, Direction dirX, Direction dirY, SelectionStyle style)
		{
			Point3D[][] lines;
			if (!DatumTargetPoint.TryGetObliqueLineGeometry(size, center, dirX, dirY, out lines))
			{
				return;
			}
			this.DrawAnnotationLines<Point3D[][]>(SystemLineStyleId.SystemSolidId, new Point3D[][][]
			{
				lines
			}, false, useLineWeight, lineWeight, null, color, style);
		}

		/// <summary>
		/// Draws a segment of length size along dirY, centered on center; dirX is only checked for
		/// zero. Size 4 gives ends at center ± 2·dirY.
		/// </summary>
		public void DrawDatumSymbolLine(Color color, double size, Point3D center, bool useLineWeight, double lineWeight, Direction lineweightPlaneNormal, Direction dirX, Direction dirY)
		{
			if (size <= 0.0)
			{
				return;
			}
			if (dirX.IsZero || dirY.IsZero)
			{
				return;
			}
			Point3D[][] lines = new Point3D[][]
			{
				new Point3D[]
				{
					center + dirY * (size * 0.5),
					center - dirY * (size * 0.5)
				}
			};
			if (useLineWeight)
			{
				this.DrawLinesWithWeight<Point3D[][]>(new Point3D[][][]
				{
					lines
				}, false, false, (float)lineWeight, new float?((float)lineWeight), 1f, color, true);
				return;
			}
			this.DrawLines(lines, (float)lineWeight, color);
		}

		/// <summary>
		/// A non-positive radius draws nothing. The device path fills the full angle range through
		/// DrawRoundelPart, and the print path tessellates the circle and fills the projected
		/// polygon.
		/// </summary>
		public void DrawFilledCircle(Color color, double radius, Point3D location, Direction dirZ)
		{
			if (radius <= 0.0)
			{
				return;
			}
			ICircle circle = new Circle(location, dirZ, radius);
			if (this.printGraphics == null)
			{
				this.DrawRoundelPart(circle, 0.0, AngleHelper.TwoPi, color);
				return;
			}
			Point3D[] polyline = circle.GetPolyline(new Interval(0.0, AngleHelper.TwoPi), GraphicsSceneContext.TessellationQuality);
			// If tessellation returns no points, nothing is filled.
			if (polyline == null || polyline.Length == 0)
			{
				return;
			}
			for (int i = 0; i < polyline.Length; i++)
			{
				this.Project(ref polyline[i]);
			}
			PointF[] screenPoints = new PointF[polyline.Length];
			for (int j = 0; j < polyline.Length; j++)
			{
				screenPoints[j].X = (float)polyline[j].X;
				screenPoints[j].Y = (float)polyline[j].Y;
			}
			using (Brush brush = new SolidBrush(color))
			{
				this.printGraphics.FillPolygon(brush, screenPoints);
			}
		}

		public void DrawCircle(Color color, double radius, Point3D location, Direction dirZ, bool useLineWeight, double lineWeight)
		{
			if (radius <= 0.0)
			{
				return;
			}
			// The tessellated ring is one chain and is passed with isCurve true, unlike the
			// straight segments elsewhere in this file.
			Point3D[] points = new Circle(location, dirZ, radius).GetPolyline(new Interval(0.0, AngleHelper.TwoPi), GraphicsSceneContext.TessellationQuality);
			if (useLineWeight)
			{
				this.DrawLinesWithWeight<Point3D[][]>(new Point3D[][][]
				{
					new Point3D[][]
					{
						points
					}
				}, true, true, (float)lineWeight, new float?((float)lineWeight), 1f, color, true);
				return;
			}
			this.DrawLines(new Point3D[][]
			{
				points
			}, (float)lineWeight, color);
		}

		public void DrawFilledArrow(Color color, Point3D point, Direction arrowDir, Direction arrowPerpendicularDir, double letterHeight, bool useLineWeight, double lineWeight, Direction lineweightPlaneNormal)
		{
			// Arrow length is 1.4 letter heights, and width is that length times the tangent of a
			// fixed angle; letterHeight 10 gives a length of 14.
			double arrowLength = 1.4 * letterHeight;
			double arrowWidth = Math.Tan(0.2617993877991494) * arrowLength;
			this.DrawArrow(color, point, arrowDir, arrowPerpendicularDir, arrowLength, arrowWidth, LeaderTerminatorFillStyle.FilledTriangle, useLineWeight, lineWeight, lineweightPlaneNormal);
		}

		/// <summary>
		/// Returns the arrowhead triangle: the tip, plus both points of the third polyline from
		/// GetAnnotationArrowPoints, the same corners DrawArrow fills for FilledTriangle. Returns
		/// false with an empty array for zero directions, or when length and width are both zero.
		/// </summary>
		public static bool TryGetAnnotationArrowPointGeometry(Point3D position, Direction arrowDir, Direction arrowPerpendicularDir, double arrowLength, double arrowWidth, out Point3D[] arrow)
		{
			arrow = EmptyArray<Point3D>.Default;
			if (arrowDir.IsZero || arrowPerpendicularDir.IsZero)
			{
				return false;
			}
			if (Accuracy.LengthIsZero(arrowLength) && Accuracy.LengthIsZero(arrowWidth))
			{
				return false;
			}
			Point3D[][] annotationArrowPoints = AnnotationGeometryHelper.GetAnnotationArrowPoints(position, arrowDir, arrowPerpendicularDir, arrowLength, arrowWidth);
			arrow = new Point3D[]
			{
				position,
				annotationArrowPoints[2][0],
				annotationArrowPoints[2][1]
			};
			return true;
		}

		public void DrawArrow(Color color, Point3D tipPoint, Direction arrowDir, Direction arrowPerpendicularDir, double arrowLength, double arrowWidth, LeaderTerminatorFillStyle style, bool useLineWeight, double lineWeight, Direction lineweightPlaneNormal)
		{
			if (arrowDir.IsZero || arrowPerpendicularDir.IsZero)
			{
				return;
			}
			// Rejection needs both length and width to be zero; an arrow with only one zero
			// dimension is still built.
			if (Accuracy.LengthIsZero(arrowLength) && Accuracy.LengthIsZero(arrowWidth))
			{
				return;
			}
			Point3D[][] annotationArrowPoints = AnnotationGeometryHelper.GetAnnotationArrowPoints(tipPoint, arrowDir, arrowPerpendicularDir, arrowLength, arrowWidth);
			// Filled and Hollow draw the same outline. FilledTriangle fills the tip triangle
			// first, then draws the outline over it. LineCornerFilled keeps only the first two
			// polylines. Line and any other style draw nothing.
			switch (style)
			{
			case LeaderTerminatorFillStyle.Filled:
			case LeaderTerminatorFillStyle.Hollow:
				if (useLineWeight)
				{
					this.DrawLinesWithWeight<Point3D[][]>(new Point3D[][][]
					{
						annotationArrowPoints
					}, false, false, (float)lineWeight, new float?((float)lineWeight), 1f, color, true);
					return;
				}
				this.DrawLines(annotationArrowPoints, (float)lineWeight, color);
				return;
			case LeaderTerminatorFillStyle.FilledTriangle:
				this.DrawFilledTriangle(color, tipPoint, annotationArrowPoints[2][0], annotationArrowPoints[2][1]);
				if (useLineWeight)
				{
					this.DrawLinesWithWeight<Point3D[][]>(new Point3D[][][]
					{
						annotationArrowPoints
					}, false, false, (float)lineWeight, new float?((float)lineWeight), 1f, color, true);
					return;
				}
				this.DrawLines(annotationArrowPoints, (float)lineWeight, color);
				return;
			case LeaderTerminatorFillStyle.LineCornerFilled:
				annotationArrowPoints = new Point3D[][]
				{
					annotationArrowPoints[0],
					annotationArrowPoints[1]
				};
				if (useLineWeight)
				{
					this.DrawLinesWithWeight<Point3D[][]>(new Point3D[][][]
					{
						annotationArrowPoints
					}, false, false, (float)lineWeight, new float?((float)lineWeight), 1f, color, true);
					return;
				}
				this.DrawLines(annotationArrowPoints, (float)lineWeight, color);
				break;
			case LeaderTerminatorFillStyle.Line:
				break;
			default:
				return;
			}
		}
	}
}
