#pragma warning disable 1591
using System;
using System.Drawing;
using DxWrapper;

namespace OblaLio.UserInterface
{
	#pragma warning disable 1591
	public abstract partial class GraphicsScene : ISpinnable, OblaLio.IHasVisualOverrideProvider, OblaLio.IGraphics, OblaLio.IHasCursorRay, ICustomSelection, OblaLio.WpfInterop, OblaLio.INotifyDisposed, System.IDisposable
	{
		#pragma warning restore 1591
		/// <summary>
		/// Draws a debug overlay for the current hit: on a face, iso-curves, a normal arrow and a
		/// coordinate label; on an edge or sketch curve, end circles, a tangent arrow and a label.
		/// Only the first matching hit type is drawn, and nothing is drawn when the hit is empty.
		/// </summary>
		void ShowDebugCoordinates()
		{
			if (!CurrentHit.IsEmpty)
			{
				OblaLio.INominalFace nominalFace = CurrentHit.TargetEvaluation as OblaLio.INominalFace;
				if (nominalFace != null)
				{
					// The previous blend, depth and fill states are kept so the finally block can
					// put them back.
					int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
					int depthState = Gx.Device.SetDepthState(Device.DepthState0);
					DxWrapper.FillMode fillMode = Gx.Device.SetFillMode(DxWrapper.FillMode.Solid);
					try
					{
						OblaLio.Modeler.IFace modelerFace = ((OblaLio.IDesignFace)nominalFace).ModelerFace;
						OblaLio.Geometry.ISurface surface = ((OblaLio.Geometry.IHasSurface)modelerFace).Surface;
						// The approximate hit point is projected onto the surface to get its exact
						// point, normal and UV parameters.
						OblaLio.Geometry.ISurfaceEvaluation surfaceEvaluation = ((OblaLio.Geometry.IHasSurface)((OblaLio.IDesignFace)nominalFace).ModelerFace).ProjectPoint(CurrentHit.ApproximatePoint);
						OblaLio.Geometry.BoxUV boxUV = ((OblaLio.Geometry.ITrimmedSurface)modelerFace).BoxUV;
						double low = boxUV.IntervalU.Low;
						double high = boxUV.IntervalU.High;
						double low2 = boxUV.IntervalV.Low;
						double high2 = boxUV.IntervalV.High;
						OblaLio.Geometry.ParamUV param = surfaceEvaluation.Param;
						double u = param.U;
						OblaLio.Geometry.ParamUV param2 = surfaceEvaluation.Param;
						double v = param2.V;
						// One iso-curve runs across the full U range of the face box at the hit's
						// V. The next one runs across the full V range at the hit's U.
						OblaLio.Geometry.ParamUV paramUV = new OblaLio.Geometry.ParamUV(low, v);
						OblaLio.Geometry.ParamUV paramUV2 = new OblaLio.Geometry.ParamUV(high, v);
						OblaLio.Geometry.ITrimmedCurve trimmedCurve = OblaLio.Modeler.DefaultModeler.Modeler.CreateSplineUV(paramUV, paramUV2, surface);
						OblaLio.Geometry.ParamUV paramUV3 = new OblaLio.Geometry.ParamUV(u, low2);
						OblaLio.Geometry.ParamUV paramUV4 = new OblaLio.Geometry.ParamUV(u, high2);
						OblaLio.Geometry.ITrimmedCurve trimmedCurve2 = OblaLio.Modeler.DefaultModeler.Modeler.CreateSplineUV(paramUV3, paramUV4, surface);
						Gx.Device.BeginThickLine(false, false, false);
						// Spline creation can return null, and then that curve is simply not
						// drawn.
						if (trimmedCurve != null)
						{
							OblaLio.Geometry.Point3D[] polyline = trimmedCurve.GetPolyline(OblaLio.Geometry.PolylineAccuracy.High);
							// The white pass is drawn before the coloured pass so the coloured
							// line sits on top of it.
							Gx.Device.DrawThickPolyLine(polyline, -4.0, Color.FromArgb(150, Color.White));
							Gx.Device.DrawThickPolyLine(polyline, 0.0, Color.FromArgb(150, Color.FromArgb(128, 0, 0)));
						}
						if (trimmedCurve2 != null)
						{
							OblaLio.Geometry.Point3D[] polyline2 = trimmedCurve2.GetPolyline(OblaLio.Geometry.PolylineAccuracy.High);
							Gx.Device.DrawThickPolyLine(polyline2, -4.0, Color.FromArgb(150, Color.White));
							Gx.Device.DrawThickPolyLine(polyline2, 0.0, Color.FromArgb(150, Color.FromArgb(0, 128, 0)));
						}
						// Arrow length grows with the fourth root of zoomFit / zoom, so it changes
						// slowly as the view zooms. For example, zoomFit / zoom = 16 gives a
						// factor of 2, so the normal is 70 pixelSize long instead of 35.
						double length = Math.Pow(zoomFit / zoom, 0.25) * pixelSize;
						OblaLio.Geometry.Direction normal = surfaceEvaluation.Normal;
						OblaLio.Geometry.Point3D point = surfaceEvaluation.Point;
						OblaLio.Geometry.Point3D point2 = point + normal * length * 35.0;
						Gx.Device.DrawThickLine(point, point2, -4.0, Color.FromArgb(150, Color.White));
						Gx.Device.DrawThickLine(point, point2, 0.0, Color.FromArgb(150, Color.FromArgb(0, 0, 120)));
						// Thick lines must be ended before the cones are drawn, because cones go
						// through a different draw path.
						Gx.Device.EndThickLine();
						OblaLio.Geometry.Point3D apex = point2 + normal * pixelSize * 10.0;
						// The cone is drawn twice, with different alpha and a different flag, both
						// at the arrow tip.
						DrawCone(point2, apex, pixelSize * 2.0, 0.0, Color.FromArgb(100, Color.Blue), DepthBuffer.Relative, false, false, true);
						DrawCone(point2, apex, pixelSize * 2.0, 0.0, Color.FromArgb(150, Color.Blue), DepthBuffer.Relative, true, false, true);
						// The label sits 32 pixels right of and below the cursor, in client
						// coordinates.
						global::System.Drawing.Point point3 = PointToClient(global::System.Windows.Forms.Cursor.Position);
						point3.X += 32;
						point3.Y += 32;
						OblaLio.Geometry.ParamUV param3 = surfaceEvaluation.Param;
						string faceLabel;
						IAnalysisDraftTool analysisDraftTool = hostWindow.ActiveTool as IAnalysisDraftTool;
						if (analysisDraftTool != null)
						{
							IAnalysisDraftOptions draftToolOptions = analysisDraftTool.DraftToolOptions;
							OblaLio.Geometry.Direction direction = OblaLio.Geometry.Direction.DirZ;
							// Without draw info the draft direction stays +Z.
							if (analysisDraftTool.DraftDirectionDrawInfo != null)
							{
								direction = analysisDraftTool.DraftDirectionDrawInfo.Direction;
							}
							// The draft value starts as the cosine between the draft direction and
							// the face normal. It is worked in double and float side by side so
							// the label shows both precisions.
							double draftCosine = OblaLio.Geometry.Vector.Dot(direction, normal);
							float draftCosineSingle = (float)draftCosine;
							double angleSine = Math.Sin(draftToolOptions.DraftDirectionAngle);
							float angleSineSingle = (float)angleSine;
							// With both draft directions enabled, signs are dropped so a face
							// angled toward either side of the direction gives the same value.
							if (draftToolOptions.DraftDirectionBoth)
							{
								if (draftCosine < 0.0)
								{
									draftCosine = -draftCosine;
								}
								if (draftCosineSingle < 0f)
								{
									draftCosineSingle = -draftCosineSingle;
								}
								if (angleSine < 0.0)
								{
									angleSine = -angleSine;
								}
								if (angleSineSingle < 0f)
								{
									angleSineSingle = -angleSineSingle;
								}
							}
							// Subtracting the sine of the draft angle moves the zero point to the
							// required angle. For example, a cosine of 0.5 with a sine of 0.1
							// shows 0.4, and a negative result means the face lies below that
							// angle.
							draftCosine -= angleSine;
							draftCosineSingle -= angleSineSingle;
							faceLabel = string.Format("x: {0:F6}\ny: {1:F6}\nz: {2:F6}\nu: {3:F6}\nv: {4:F6}\ndraft: {5} ({6}f)", new object[]
							{
								point.X,
								point.Y,
								point.Z,
								param3.U,
								param3.V,
								draftCosine,
								draftCosineSingle
							});
						}
						else
						{
							faceLabel = string.Format("x: {0:F6}\ny: {1:F6}\nz: {2:F6}\nu: {3:F6}\nv: {4:F6}", new object[]
							{
								point.X,
								point.Y,
								point.Z,
								param3.U,
								param3.V
							});
						}
						// The font and device font are created and disposed on every call.
						using (System.Drawing.Font font = new System.Drawing.Font("Courier", 8f))
						{
							using (DxWrapper.Font font2 = Gx.Device.CreateFont(font))
							{
								// The text is measured first so the background quad can be sized
								// to it, with 2 pixels of padding on each side.
								Rectangle rect = Gx.Device.MeasureString(font2, faceLabel, DxWrapper.DrawStringFormat.Default);
								rect.Location = point3;
								int argb = Color.FromArgb(180, Color.White).ToArgb();
								float rhw = 0f;
								float rhw2 = 1f;
								int x = point3.X - 2;
								int y = point3.Y - 2;
								int width = rect.Width + 4;
								int height = rect.Height + 4;
								GraphicsBufferTransformedColored dynamicTransformedColored = Gx.Device.DynamicTransformedColored;
								Gx.Device.Dynamic.Lock(4, dynamicTransformedColored);
								// The vertex order is top-left, top-right, bottom-left,
								// bottom-right, which is what a four-vertex triangle strip needs
								// to fill a rectangle. Any other order leaves a crossed or partial
								// quad.
								dynamicTransformedColored[0] = new CustomVertex.TransformedColored(x, y, rhw, rhw2, argb);
								dynamicTransformedColored[1] = new CustomVertex.TransformedColored(x + width, y, rhw, rhw2, argb);
								dynamicTransformedColored[2] = new CustomVertex.TransformedColored(x, y + height, rhw, rhw2, argb);
								dynamicTransformedColored[3] = new CustomVertex.TransformedColored(x + width, y + height, rhw, rhw2, argb);
								// The buffer must be unlocked before it is bound and drawn.
								Gx.Device.Dynamic.Unlock();
								// The previous program is kept and set back afterwards so later
								// drawing in the frame is unaffected.
								DxWrapper.EffectHandle programHandle = Gx.Device.SetProgram(Device.ShaderTransformedColored);
								Gx.Device.BeginProgram();
								Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.TransformedColored.StrideSize);
								Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
								Gx.Device.EndProgram();
								Gx.Device.SetProgram(programHandle);
								// The text is drawn last so it lands over the background quad.
								Gx.Device.DrawString(font2, faceLabel, rect, DxWrapper.DrawStringFormat.Default, Color.FromArgb(180, Color.Black));
							}
						}
						// The face path returns here on success, or in the catch on any exception.
						// In both cases the finally block restores the device states first.
						return;
					}
					catch
					{
						return;
					}
					finally
					{
						Gx.Device.SetFillMode(fillMode);
						Gx.Device.SetBlendState(blendState);
						Gx.Device.SetDepthState(depthState);
					}
				}
				// The edge path is reached only when the hit is not a face.
				OblaLio.INominalEdge nominalEdge = CurrentHit.TargetEvaluation as OblaLio.INominalEdge;
				if (nominalEdge != null)
				{
					int blendState2 = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
					int depthState2 = Gx.Device.SetDepthState(Device.DepthState0);
					DxWrapper.FillMode fillMode2 = Gx.Device.SetFillMode(DxWrapper.FillMode.Solid);
					OblaLio.Modeler.IEdge modelerEdge = ((OblaLio.IDesignEdge)nominalEdge).ModelerEdge;
					// Edges use the refined hit point, while faces use the approximate one.
					OblaLio.Geometry.ICurveEvaluation curveEvaluation = ((OblaLio.Geometry.IHasCurve)modelerEdge).ProjectPoint(CurrentHit.RefinedPoint);
					OblaLio.Geometry.Direction tangent = curveEvaluation.Tangent;
					OblaLio.Geometry.Point3D point4 = curveEvaluation.Point;
					OblaLio.Geometry.Point3D point5 = point4 + tangent * pixelSize * 55.0;
					// The marker circles lie in a plane perpendicular to the screen direction, so
					// they always face the viewer.
					OblaLio.Geometry.Direction screenDirZ = ScreenDirZ;
					OblaLio.Geometry.Direction direction2 = screenDirZ.ArbitraryPerpendicular;
					OblaLio.Geometry.Direction direction3 = OblaLio.Geometry.Direction.Cross(screenDirZ, direction2);
					double startRadius = pixelSize * 3.0;
					double radius = startRadius;
					// On a closed edge both ends are the same point. The end circle is made larger
					// so the two circles show as concentric rings.
					if (modelerEdge.StartPoint == modelerEdge.EndPoint)
					{
						radius = pixelSize * 5.0;
					}
					OblaLio.Geometry.Circle circle = new OblaLio.Geometry.Circle(modelerEdge.StartPoint, direction2, direction3, startRadius);
					// The circle is sampled over one full turn, from 0 to 2π.
					OblaLio.Geometry.Point3D[] polyline3 = ((OblaLio.Geometry.ICurve)circle).GetPolyline(new OblaLio.Geometry.Interval(0.0, OblaLio.Geometry.AngleHelper.TwoPi), new OblaLio.Geometry.PolylineAccuracy(0.05235987755982988, 10.0, 10.0));
					OblaLio.Geometry.Circle circle2 = new OblaLio.Geometry.Circle(modelerEdge.EndPoint, direction2, direction3, radius);
					OblaLio.Geometry.Point3D[] polyline4 = ((OblaLio.Geometry.ICurve)circle2).GetPolyline(new OblaLio.Geometry.Interval(0.0, OblaLio.Geometry.AngleHelper.TwoPi), new OblaLio.Geometry.PolylineAccuracy(0.05235987755982988, 10.0, 10.0));
					Gx.Device.BeginThickLine(false, false, false);
					// The start circle is red and the end circle is blue, each over a white
					// underlay.
					Gx.Device.DrawThickPolyLine(polyline3, -4.0, Color.FromArgb(240, Color.White));
					Gx.Device.DrawThickPolyLine(polyline3, -3.0, Color.FromArgb(160, Color.Red));
					Gx.Device.DrawThickPolyLine(polyline4, -4.0, Color.FromArgb(240, Color.White));
					Gx.Device.DrawThickPolyLine(polyline4, -3.0, Color.FromArgb(160, Color.Blue));
					Gx.Device.DrawThickLine(point4, point5, -4.0, Color.FromArgb(150, Color.White));
					Gx.Device.DrawThickLine(point4, point5, -2.0, Color.FromArgb(150, Color.FromArgb(0, 0, 120)));
					Gx.Device.EndThickLine();
					OblaLio.Geometry.Point3D apex2 = point5 + tangent * pixelSize * 10.0;
					DrawCone(point5, apex2, pixelSize * 3.0, 0.0, Color.FromArgb(100, Color.Blue), DepthBuffer.Relative, false, false, true);
					DrawCone(point5, apex2, pixelSize * 3.0, 0.0, Color.FromArgb(150, Color.Blue), DepthBuffer.Relative, true, false, true);
					global::System.Drawing.Point point6 = PointToClient(global::System.Windows.Forms.Cursor.Position);
					point6.X += 32;
					point6.Y += 32;
					// Both reversal flags are shown because the nominal edge and the modeler edge
					// each carry their own.
					string edgeLabel = string.Format("x: {0:F6}\ny: {1:F6}\nz: {2:F6}\nt: {3:F6}\nIsReversed: \n\tNomEdge: {4}\n\tModEdge: {5}", new object[]
					{
						point4.X,
						point4.Y,
						point4.Z,
						curveEvaluation.Param,
						nominalEdge.IsReversed,
						modelerEdge.IsReversed
					});
					using (System.Drawing.Font font5 = new System.Drawing.Font("Courier", 8f))
					{
						using (DxWrapper.Font font6 = Gx.Device.CreateFont(font5))
						{
							Rectangle rect3 = Gx.Device.MeasureString(font6, edgeLabel, DxWrapper.DrawStringFormat.Default);
							rect3.Location = point6;
							int argb3 = Color.FromArgb(180, Color.White).ToArgb();
							float rhw5 = 0f;
							float rhw6 = 1f;
							int x3 = point6.X - 2;
							int y3 = point6.Y - 2;
							int width3 = rect3.Width + 4;
							int height3 = rect3.Height + 4;
							GraphicsBufferTransformedColored dynamicTransformedColored3 = Gx.Device.DynamicTransformedColored;
							Gx.Device.Dynamic.Lock(4, dynamicTransformedColored3);
							dynamicTransformedColored3[0] = new CustomVertex.TransformedColored(x3, y3, rhw5, rhw6, argb3);
							dynamicTransformedColored3[1] = new CustomVertex.TransformedColored(x3 + width3, y3, rhw5, rhw6, argb3);
							dynamicTransformedColored3[2] = new CustomVertex.TransformedColored(x3, y3 + height3, rhw5, rhw6, argb3);
							dynamicTransformedColored3[3] = new CustomVertex.TransformedColored(x3 + width3, y3 + height3, rhw5, rhw6, argb3);
							Gx.Device.Dynamic.Unlock();
							DxWrapper.EffectHandle programHandle3 = Gx.Device.SetProgram(Device.ShaderTransformedColored);
							Gx.Device.BeginProgram();
							Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.TransformedColored.StrideSize);
							Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
							Gx.Device.EndProgram();
							Gx.Device.SetProgram(programHandle3);
							Gx.Device.DrawString(font6, edgeLabel, rect3, DxWrapper.DrawStringFormat.Default, Color.FromArgb(180, Color.Black));
						}
					}
					// Device states are restored in the same order as in the face path.
					Gx.Device.SetFillMode(fillMode2);
					Gx.Device.SetBlendState(blendState2);
					Gx.Device.SetDepthState(depthState2);
					return;
				}
				// The sketch-curve path is reached only when the hit is neither a face nor an
				// edge.
				OblaLio.Sketch.ISketchCurve sketchCurve = CurrentHit.TargetEvaluation as OblaLio.Sketch.ISketchCurve;
				if (sketchCurve != null)
				{
					int blendState3 = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
					int depthState3 = Gx.Device.SetDepthState(Device.DepthState0);
					DxWrapper.FillMode fillMode3 = Gx.Device.SetFillMode(DxWrapper.FillMode.Solid);
					OblaLio.Geometry.ICurveEvaluation curveEvaluation2 = sketchCurve.TrimmedCurve.ProjectPointToCurve(CurrentHit.RefinedPoint);
					OblaLio.Geometry.Direction tangent2 = curveEvaluation2.Tangent;
					OblaLio.Geometry.Point3D point7 = curveEvaluation2.Point;
					OblaLio.Geometry.Point3D point8 = point7 + tangent2 * pixelSize * 55.0;
					OblaLio.Geometry.Direction screenDirZ2 = ScreenDirZ;
					OblaLio.Geometry.Direction direction4 = screenDirZ2.ArbitraryPerpendicular;
					OblaLio.Geometry.Direction direction5 = OblaLio.Geometry.Direction.Cross(screenDirZ2, direction4);
					double startRadius2 = pixelSize * 3.0;
					double radius2 = startRadius2;
					// As with edges, a closed curve gets a larger end circle.
					if (sketchCurve.TrimmedCurve.StartPoint == sketchCurve.TrimmedCurve.EndPoint)
					{
						radius2 = pixelSize * 5.0;
					}
					OblaLio.Geometry.Circle circle3 = new OblaLio.Geometry.Circle(sketchCurve.TrimmedCurve.StartPoint, direction4, direction5, startRadius2);
					OblaLio.Geometry.Point3D[] polyline5 = ((OblaLio.Geometry.ICurve)circle3).GetPolyline(new OblaLio.Geometry.Interval(0.0, OblaLio.Geometry.AngleHelper.TwoPi), new OblaLio.Geometry.PolylineAccuracy(0.05235987755982988, 10.0, 10.0));
					OblaLio.Geometry.Circle circle4 = new OblaLio.Geometry.Circle(sketchCurve.TrimmedCurve.EndPoint, direction4, direction5, radius2);
					OblaLio.Geometry.Point3D[] polyline6 = ((OblaLio.Geometry.ICurve)circle4).GetPolyline(new OblaLio.Geometry.Interval(0.0, OblaLio.Geometry.AngleHelper.TwoPi), new OblaLio.Geometry.PolylineAccuracy(0.05235987755982988, 10.0, 10.0));
					Gx.Device.BeginThickLine(false, false, false);
					Gx.Device.DrawThickPolyLine(polyline5, -4.0, Color.FromArgb(240, Color.White));
					Gx.Device.DrawThickPolyLine(polyline5, -3.0, Color.FromArgb(160, Color.Red));
					Gx.Device.DrawThickPolyLine(polyline6, -4.0, Color.FromArgb(240, Color.White));
					Gx.Device.DrawThickPolyLine(polyline6, -3.0, Color.FromArgb(160, Color.Blue));
					Gx.Device.DrawThickLine(point7, point8, -5.0, Color.FromArgb(150, Color.White));
					Gx.Device.DrawThickLine(point7, point8, -3.0, Color.FromArgb(150, Color.FromArgb(0, 0, 120)));
					Gx.Device.EndThickLine();
					// The sketch tangent arrowhead is 20 pixelSize long, twice the edge arrowhead.
					OblaLio.Geometry.Point3D apex3 = point8 + tangent2 * pixelSize * 20.0;
					DrawCone(point8, apex3, pixelSize * 3.0, 0.0, Color.FromArgb(100, Color.Blue), DepthBuffer.Relative, false, false, true);
					DrawCone(point8, apex3, pixelSize * 3.0, 0.0, Color.FromArgb(150, Color.Blue), DepthBuffer.Relative, true, false, true);
					global::System.Drawing.Point point9 = PointToClient(global::System.Windows.Forms.Cursor.Position);
					point9.X += 32;
					point9.Y += 32;
					string curveLabel = string.Format("x: {0:F6}\ny: {1:F6}\nz: {2:F6}\nt: {3:F6}", new object[]
					{
						point7.X,
						point7.Y,
						point7.Z,
						curveEvaluation2.Param
					});
					using (System.Drawing.Font font7 = new System.Drawing.Font("Courier", 8f))
					{
						using (DxWrapper.Font font8 = Gx.Device.CreateFont(font7))
						{
							Rectangle rect4 = Gx.Device.MeasureString(font8, curveLabel, DxWrapper.DrawStringFormat.Default);
							rect4.Location = point9;
							int argb4 = Color.FromArgb(180, Color.White).ToArgb();
							float rhw7 = 0f;
							float rhw8 = 1f;
							int x4 = point9.X - 2;
							int y4 = point9.Y - 2;
							int width4 = rect4.Width + 4;
							int height4 = rect4.Height + 4;
							GraphicsBufferTransformedColored dynamicTransformedColored4 = Gx.Device.DynamicTransformedColored;
							Gx.Device.Dynamic.Lock(4, dynamicTransformedColored4);
							dynamicTransformedColored4[0] = new CustomVertex.TransformedColored(x4, y4, rhw7, rhw8, argb4);
							dynamicTransformedColored4[1] = new CustomVertex.TransformedColored(x4 + width4, y4, rhw7, rhw8, argb4);
							dynamicTransformedColored4[2] = new CustomVertex.TransformedColored(x4, y4 + height4, rhw7, rhw8, argb4);
							dynamicTransformedColored4[3] = new CustomVertex.TransformedColored(x4 + width4, y4 + height4, rhw7, rhw8, argb4);
							Gx.Device.Dynamic.Unlock();
							DxWrapper.EffectHandle programHandle4 = Gx.Device.SetProgram(Device.ShaderTransformedColored);
							Gx.Device.BeginProgram();
							Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.TransformedColored.StrideSize);
							Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
							Gx.Device.EndProgram();
							Gx.Device.SetProgram(programHandle4);
							Gx.Device.DrawString(font8, curveLabel, rect4, DxWrapper.DrawStringFormat.Default, Color.FromArgb(180, Color.Black));
						}
					}
					Gx.Device.SetFillMode(fillMode3);
					Gx.Device.SetBlendState(blendState3);
					Gx.Device.SetDepthState(depthState3);
				}
			}
		}
	}
}
