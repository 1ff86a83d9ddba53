/*
 * Draws a debug overlay at the scene's current cursor hit, showing where the hit lies on the
 * picked geometry. A face hit gets two iso-parameter curves through the hit, a normal arrow and a
 * coordinate label; the label also gets a draft value when the active tool is a draft analysis
 * tool. Edge and sketch-curve hits get start and end rings, a tangent arrow and a label with the
 * curve parameter. Each branch sets blend, depth and fill state, draws thick lines, then cones,
 * then a screen-space backing quad and text, and puts the saved states back.
 */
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
		/// Tests the hit target as a face, then as an edge, then as a sketch curve; the first match
		/// draws and returns, and a target of any other kind draws nothing.
		/// </summary>
		void ShowDebugCoordinates()
		{
			// With no hit there is nothing to annotate, so the method does nothing.
			if (!CurrentHit.IsEmpty)
			{
				OblaLio.INominalFace nominalFace = CurrentHit.TargetEvaluation as OblaLio.INominalFace;
				if (nominalFace != null)
				{
					// Each setter returns the previous state; those values are kept so the finally
					// block can put the device back as it was.
					int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
					int depthState = Gx.Device.SetDepthState(Device.DepthState0);
					DxWrapper.FillMode fillMode = Gx.Device.SetFillMode(DxWrapper.FillMode.Solid);
					// Any exception from the casts, projection or drawing is swallowed by the
					// catch, and the finally block still restores the three device states.
					try
					{
						OblaLio.Modeler.IFace modelerFace = ((OblaLio.IDesignFace)nominalFace).ModelerFace;
						OblaLio.Geometry.ISurface surface = ((OblaLio.Geometry.IHasSurface)modelerFace).Surface;
						// Projects the approximate hit point onto the face's surface, giving the
						// exact point, its UV parameters and the surface normal used below.
						OblaLio.Geometry.ISurfaceEvaluation surfaceEvaluation = ((OblaLio.Geometry.IHasSurface)((OblaLio.IDesignFace)nominalFace).ModelerFace).ProjectPoint(CurrentHit.ApproximatePoint);
						OblaLio.Geometry.BoxUV boxUV = ((OblaLio.Geometry.ITrimmedSurface)modelerFace).BoxUV;
						// The trimmed face's UV box bounds the iso-curves, so they span the face's
						// parameter range rather than the whole surface.
						double lowU = boxUV.IntervalU.Low;
						double highU = boxUV.IntervalU.High;
						double lowV = boxUV.IntervalV.Low;
						double highV = boxUV.IntervalV.High;
						OblaLio.Geometry.ParamUV param = surfaceEvaluation.Param;
						double u = param.U;
						OblaLio.Geometry.ParamUV param2 = surfaceEvaluation.Param;
						double v = param2.V;
						// For example, with U in [0,10], V in [0,5] and the hit at (3,2), the U
						// curve runs from (0,2) to (10,2) and the V curve from (3,0) to (3,5).
						OblaLio.Geometry.ParamUV alongUStart = new OblaLio.Geometry.ParamUV(lowU, v);
						OblaLio.Geometry.ParamUV alongUEnd = new OblaLio.Geometry.ParamUV(highU, v);
						OblaLio.Geometry.ITrimmedCurve curveAlongU = OblaLio.Modeler.DefaultModeler.Modeler.CreateSplineUV(alongUStart, alongUEnd, surface);
						OblaLio.Geometry.ParamUV alongVStart = new OblaLio.Geometry.ParamUV(u, lowV);
						OblaLio.Geometry.ParamUV alongVEnd = new OblaLio.Geometry.ParamUV(u, highV);
						OblaLio.Geometry.ITrimmedCurve curveAlongV = OblaLio.Modeler.DefaultModeler.Modeler.CreateSplineUV(alongVStart, alongVEnd, surface);
						// Thick-line drawing is bracketed by BeginThickLine and EndThickLine, and
						// the cones are drawn only after the batch is closed.
						Gx.Device.BeginThickLine(false, false, false);
						// Spline creation can yield null, so each iso-curve is drawn only when it
						// exists.
						if (curveAlongU != null)
						{
							OblaLio.Geometry.Point3D[] polylineAlongU = curveAlongU.GetPolyline(OblaLio.Geometry.PolylineAccuracy.High);
							// Each curve is drawn twice at alpha 150: a white pass first, then a
							// colored pass on top, dark red for U and dark green for V.
							Gx.Device.DrawThickPolyLine(polylineAlongU, -4.0, Color.FromArgb(150, Color.White));
							Gx.Device.DrawThickPolyLine(polylineAlongU, 0.0, Color.FromArgb(150, Color.FromArgb(128, 0, 0)));
						}
						if (curveAlongV != null)
						{
							OblaLio.Geometry.Point3D[] polylineAlongV = curveAlongV.GetPolyline(OblaLio.Geometry.PolylineAccuracy.High);
							Gx.Device.DrawThickPolyLine(polylineAlongV, -4.0, Color.FromArgb(150, Color.White));
							Gx.Device.DrawThickPolyLine(polylineAlongV, 0.0, Color.FromArgb(150, Color.FromArgb(0, 128, 0)));
						}
						// The arrow grows slowly as the view zooms in. For example, with
						// zoomFit/zoom = 16 the fourth root is 2, so the shaft is 2 × 35 = 70
						// pixel sizes long.
						double length = Math.Pow(zoomFit / zoom, 0.25) * pixelSize;
						OblaLio.Geometry.Direction normal = surfaceEvaluation.Normal;
						OblaLio.Geometry.Point3D hitPoint = surfaceEvaluation.Point;
						OblaLio.Geometry.Point3D arrowEnd = hitPoint + normal * length * 35.0;
						Gx.Device.DrawThickLine(hitPoint, arrowEnd, -4.0, Color.FromArgb(150, Color.White));
						Gx.Device.DrawThickLine(hitPoint, arrowEnd, 0.0, Color.FromArgb(150, Color.FromArgb(0, 0, 120)));
						Gx.Device.EndThickLine();
						// The cone starts at the shaft end and its tip lies 10 pixel sizes further
						// along the normal. The two DrawCone calls differ only in alpha and one
						// flag.
						OblaLio.Geometry.Point3D apex = arrowEnd + normal * pixelSize * 10.0;
						DrawCone(arrowEnd, apex, pixelSize * 2.0, 0.0, Color.FromArgb(100, Color.Blue), DepthBuffer.Relative, false, false, true);
						DrawCone(arrowEnd, apex, pixelSize * 2.0, 0.0, Color.FromArgb(150, Color.Blue), DepthBuffer.Relative, true, false, true);
						// The label sits 32 pixels right of and below the cursor, in client
						// coordinates.
						global::System.Drawing.Point labelLocation = PointToClient(global::System.Windows.Forms.Cursor.Position);
						labelLocation.X += 32;
						labelLocation.Y += 32;
						OblaLio.Geometry.ParamUV param3 = surfaceEvaluation.Param;
						string faceLabel;
						IAnalysisDraftTool analysisDraftTool = hostWindow.ActiveTool as IAnalysisDraftTool;
						if (analysisDraftTool != null)
						{
							IAnalysisDraftOptions draftToolOptions = analysisDraftTool.DraftToolOptions;
							// When the draft tool has no direction info, the world Z direction is
							// used as the draft direction.
							OblaLio.Geometry.Direction direction = OblaLio.Geometry.Direction.DirZ;
							if (analysisDraftTool.DraftDirectionDrawInfo != null)
							{
								direction = analysisDraftTool.DraftDirectionDrawInfo.Direction;
							}
							// Both arguments are unit directions, so the dot product is the cosine
							// between the draft direction and the normal. It is carried in double
							// and float side by side, and the label shows both.
							double draftCosine = OblaLio.Geometry.Vector.Dot(direction, normal);
							float draftCosineSingle = (float)draftCosine;
							double angleSine = Math.Sin(draftToolOptions.DraftDirectionAngle);
							float angleSineSingle = (float)angleSine;
							// When both draft directions count, absolute values are used, so faces
							// facing toward or away from the direction give the same value.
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
							// The shown value is cosine minus the sine of the draft angle. For
							// example, a cosine of 0.5 with an angle whose sine is 0.5 gives 0,
							// and a cosine of 0.7 gives 0.2.
							draftCosine -= angleSine;
							draftCosineSingle -= angleSineSingle;
							// Coordinates and UV use six decimals, while the two draft values
							// print unformatted.
							faceLabel = string.Format("x: {0:F6}\ny: {1:F6}\nz: {2:F6}\nu: {3:F6}\nv: {4:F6}\ndraft: {5} ({6}f)", new object[]
							{
								hitPoint.X,
								hitPoint.Y,
								hitPoint.Z,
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
								hitPoint.X,
								hitPoint.Y,
								hitPoint.Z,
								param3.U,
								param3.V
							});
						}
						// A GDI font is converted to a device font for measuring and drawing text,
						// and both are disposed when the label is done.
						using (System.Drawing.Font font = new System.Drawing.Font("Courier", 8f))
						{
							using (DxWrapper.Font deviceFont = Gx.Device.CreateFont(font))
							{
								// The measured size is kept and the rectangle is moved to the
								// label position, so the text and its backing quad line up.
								Rectangle rect = Gx.Device.MeasureString(deviceFont, faceLabel, DxWrapper.DrawStringFormat.Default);
								rect.Location = labelLocation;
								int argb = Color.FromArgb(180, Color.White).ToArgb();
								float z = 0f;
								float rhw = 1f;
								// The backing quad extends 2 pixels beyond the text on every side:
								// x and y move back by 2 and width and height grow by 4.
								int x = labelLocation.X - 2;
								int y = labelLocation.Y - 2;
								int width = rect.Width + 4;
								int height = rect.Height + 4;
								GraphicsBufferTransformedColored dynamicTransformedColored = Gx.Device.DynamicTransformedColored;
								// Four pre-transformed vertices are written into the dynamic
								// buffer, with screen positions, z 0, rhw 1 and a translucent
								// white color. They must be written between Lock and Unlock.
								Gx.Device.Dynamic.Lock(4, dynamicTransformedColored);
								// The vertices are top-left, top-right, bottom-left, bottom-right,
								// the order a triangle strip needs to cover the rectangle with two
								// triangles.
								dynamicTransformedColored[0] = new CustomVertex.TransformedColored(x, y, z, rhw, argb);
								dynamicTransformedColored[1] = new CustomVertex.TransformedColored(x + width, y, z, rhw, argb);
								dynamicTransformedColored[2] = new CustomVertex.TransformedColored(x, y + height, z, rhw, argb);
								dynamicTransformedColored[3] = new CustomVertex.TransformedColored(x + width, y + height, z, rhw, argb);
								Gx.Device.Dynamic.Unlock();
								// SetProgram returns the previous program handle, which is set
								// again after the quad is drawn.
								DxWrapper.EffectHandle programHandle = Gx.Device.SetProgram(Device.ShaderTransformedColored);
								Gx.Device.BeginProgram();
								Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.TransformedColored.StrideSize);
								Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
								Gx.Device.EndProgram();
								Gx.Device.SetProgram(programHandle);
								// The text is drawn after the quad so it appears on top of it.
								Gx.Device.DrawString(deviceFont, faceLabel, rect, DxWrapper.DrawStringFormat.Default, Color.FromArgb(180, Color.Black));
							}
						}
						// Returning here skips the edge and sketch-curve checks; the finally block
						// still restores state.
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
				// This branch is reached when the hit is not a face, and uses the refined hit
				// point rather than the approximate one.
				OblaLio.INominalEdge nominalEdge = CurrentHit.TargetEvaluation as OblaLio.INominalEdge;
				if (nominalEdge != null)
				{
					int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
					int depthState = Gx.Device.SetDepthState(Device.DepthState0);
					DxWrapper.FillMode fillMode = Gx.Device.SetFillMode(DxWrapper.FillMode.Solid);
					OblaLio.Modeler.IEdge modelerEdge = ((OblaLio.IDesignEdge)nominalEdge).ModelerEdge;
					// Projecting the refined point onto the edge's curve gives the on-curve point,
					// the tangent and the parameter t.
					OblaLio.Geometry.ICurveEvaluation curveEvaluation = ((OblaLio.Geometry.IHasCurve)modelerEdge).ProjectPoint(CurrentHit.RefinedPoint);
					OblaLio.Geometry.Direction tangent = curveEvaluation.Tangent;
					OblaLio.Geometry.Point3D hitPoint = curveEvaluation.Point;
					// The tangent arrow has a fixed length of 55 pixel sizes and does not use the
					// zoom scaling of the face branch.
					OblaLio.Geometry.Point3D arrowEnd = hitPoint + tangent * pixelSize * 55.0;
					OblaLio.Geometry.Direction screenDirZ = ScreenDirZ;
					// The rings are built in a plane perpendicular to the screen Z direction, so
					// they face the viewer.
					OblaLio.Geometry.Direction circleDirX = screenDirZ.ArbitraryPerpendicular;
					OblaLio.Geometry.Direction circleDirY = OblaLio.Geometry.Direction.Cross(screenDirZ, circleDirX);
					double startRadius = pixelSize * 3.0;
					double endRadius = startRadius;
					// For a closed edge the start and end points coincide, so the end ring is
					// drawn larger (5 versus 3 pixel sizes). This keeps the red start ring and the
					// blue end ring both visible.
					if (modelerEdge.StartPoint == modelerEdge.EndPoint)
					{
						endRadius = pixelSize * 5.0;
					}
					OblaLio.Geometry.Circle startCircle = new OblaLio.Geometry.Circle(modelerEdge.StartPoint, circleDirX, circleDirY, startRadius);
					// Each ring is sampled over the full turn from 0 to 2π into a polyline for
					// thick-line drawing.
					OblaLio.Geometry.Point3D[] startPolyline = ((OblaLio.Geometry.ICurve)startCircle).GetPolyline(new OblaLio.Geometry.Interval(0.0, OblaLio.Geometry.AngleHelper.TwoPi), new OblaLio.Geometry.PolylineAccuracy(0.05235987755982988, 10.0, 10.0));
					OblaLio.Geometry.Circle endCircle = new OblaLio.Geometry.Circle(modelerEdge.EndPoint, circleDirX, circleDirY, endRadius);
					OblaLio.Geometry.Point3D[] endPolyline = ((OblaLio.Geometry.ICurve)endCircle).GetPolyline(new OblaLio.Geometry.Interval(0.0, OblaLio.Geometry.AngleHelper.TwoPi), new OblaLio.Geometry.PolylineAccuracy(0.05235987755982988, 10.0, 10.0));
					Gx.Device.BeginThickLine(false, false, false);
					Gx.Device.DrawThickPolyLine(startPolyline, -4.0, Color.FromArgb(240, Color.White));
					Gx.Device.DrawThickPolyLine(startPolyline, -3.0, Color.FromArgb(160, Color.Red));
					Gx.Device.DrawThickPolyLine(endPolyline, -4.0, Color.FromArgb(240, Color.White));
					Gx.Device.DrawThickPolyLine(endPolyline, -3.0, Color.FromArgb(160, Color.Blue));
					Gx.Device.DrawThickLine(hitPoint, arrowEnd, -4.0, Color.FromArgb(150, Color.White));
					Gx.Device.DrawThickLine(hitPoint, arrowEnd, -2.0, Color.FromArgb(150, Color.FromArgb(0, 0, 120)));
					Gx.Device.EndThickLine();
					OblaLio.Geometry.Point3D apex = arrowEnd + tangent * pixelSize * 10.0;
					DrawCone(arrowEnd, apex, pixelSize * 3.0, 0.0, Color.FromArgb(100, Color.Blue), DepthBuffer.Relative, false, false, true);
					DrawCone(arrowEnd, apex, pixelSize * 3.0, 0.0, Color.FromArgb(150, Color.Blue), DepthBuffer.Relative, true, false, true);
					global::System.Drawing.Point labelLocation = PointToClient(global::System.Windows.Forms.Cursor.Position);
					labelLocation.X += 32;
					labelLocation.Y += 32;
					// Besides the coordinates and t, the label shows the reversal flags of both
					// the nominal edge and the modeler edge.
					string edgeLabel = string.Format("x: {0:F6}\ny: {1:F6}\nz: {2:F6}\nt: {3:F6}\nIsReversed: \n\tNomEdge: {4}\n\tModEdge: {5}", new object[]
					{
						hitPoint.X,
						hitPoint.Y,
						hitPoint.Z,
						curveEvaluation.Param,
						nominalEdge.IsReversed,
						modelerEdge.IsReversed
					});
					using (System.Drawing.Font font = new System.Drawing.Font("Courier", 8f))
					{
						using (DxWrapper.Font deviceFont = Gx.Device.CreateFont(font))
						{
							Rectangle rect = Gx.Device.MeasureString(deviceFont, edgeLabel, DxWrapper.DrawStringFormat.Default);
							rect.Location = labelLocation;
							int argb = Color.FromArgb(180, Color.White).ToArgb();
							float z = 0f;
							float rhw = 1f;
							int x = labelLocation.X - 2;
							int y = labelLocation.Y - 2;
							int width = rect.Width + 4;
							int height = rect.Height + 4;
							GraphicsBufferTransformedColored dynamicTransformedColored = Gx.Device.DynamicTransformedColored;
							Gx.Device.Dynamic.Lock(4, dynamicTransformedColored);
							dynamicTransformedColored[0] = new CustomVertex.TransformedColored(x, y, z, rhw, argb);
							dynamicTransformedColored[1] = new CustomVertex.TransformedColored(x + width, y, z, rhw, argb);
							dynamicTransformedColored[2] = new CustomVertex.TransformedColored(x, y + height, z, rhw, argb);
							dynamicTransformedColored[3] = new CustomVertex.TransformedColored(x + width, y + height, z, rhw, argb);
							Gx.Device.Dynamic.Unlock();
							DxWrapper.EffectHandle programHandle = Gx.Device.SetProgram(Device.ShaderTransformedColored);
							Gx.Device.BeginProgram();
							Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.TransformedColored.StrideSize);
							Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
							Gx.Device.EndProgram();
							Gx.Device.SetProgram(programHandle);
							Gx.Device.DrawString(deviceFont, edgeLabel, rect, DxWrapper.DrawStringFormat.Default, Color.FromArgb(180, Color.Black));
						}
					}
					// The saved fill, blend and depth states are restored once the label has been
					// drawn.
					Gx.Device.SetFillMode(fillMode);
					Gx.Device.SetBlendState(blendState);
					Gx.Device.SetDepthState(depthState);
					return;
				}
				// The sketch-curve branch mirrors the edge branch. It uses wider arrow passes (-5
				// and -3), a cone tip 20 pixel sizes beyond the shaft, and no reversal flags.
				OblaLio.Sketch.ISketchCurve sketchCurve = CurrentHit.TargetEvaluation as OblaLio.Sketch.ISketchCurve;
				if (sketchCurve != null)
				{
					int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
					int depthState = Gx.Device.SetDepthState(Device.DepthState0);
					DxWrapper.FillMode fillMode = Gx.Device.SetFillMode(DxWrapper.FillMode.Solid);
					// The refined hit point is projected onto the sketch curve's trimmed curve to
					// get the point, tangent and parameter.
					OblaLio.Geometry.ICurveEvaluation curveEvaluation = sketchCurve.TrimmedCurve.ProjectPointToCurve(CurrentHit.RefinedPoint);
					OblaLio.Geometry.Direction tangent = curveEvaluation.Tangent;
					OblaLio.Geometry.Point3D hitPoint = curveEvaluation.Point;
					OblaLio.Geometry.Point3D arrowEnd = hitPoint + tangent * pixelSize * 55.0;
					OblaLio.Geometry.Direction screenDirZ = ScreenDirZ;
					OblaLio.Geometry.Direction circleDirX = screenDirZ.ArbitraryPerpendicular;
					OblaLio.Geometry.Direction circleDirY = OblaLio.Geometry.Direction.Cross(screenDirZ, circleDirX);
					double startRadius = pixelSize * 3.0;
					double endRadius = startRadius;
					// A closed sketch curve gets the same larger end ring as a closed edge, so the
					// two rings do not overlap exactly.
					if (sketchCurve.TrimmedCurve.StartPoint == sketchCurve.TrimmedCurve.EndPoint)
					{
						endRadius = pixelSize * 5.0;
					}
					OblaLio.Geometry.Circle startCircle = new OblaLio.Geometry.Circle(sketchCurve.TrimmedCurve.StartPoint, circleDirX, circleDirY, startRadius);
					OblaLio.Geometry.Point3D[] startPolyline = ((OblaLio.Geometry.ICurve)startCircle).GetPolyline(new OblaLio.Geometry.Interval(0.0, OblaLio.Geometry.AngleHelper.TwoPi), new OblaLio.Geometry.PolylineAccuracy(0.05235987755982988, 10.0, 10.0));
					OblaLio.Geometry.Circle endCircle = new OblaLio.Geometry.Circle(sketchCurve.TrimmedCurve.EndPoint, circleDirX, circleDirY, endRadius);
					OblaLio.Geometry.Point3D[] endPolyline = ((OblaLio.Geometry.ICurve)endCircle).GetPolyline(new OblaLio.Geometry.Interval(0.0, OblaLio.Geometry.AngleHelper.TwoPi), new OblaLio.Geometry.PolylineAccuracy(0.05235987755982988, 10.0, 10.0));
					Gx.Device.BeginThickLine(false, false, false);
					Gx.Device.DrawThickPolyLine(startPolyline, -4.0, Color.FromArgb(240, Color.White));
					Gx.Device.DrawThickPolyLine(startPolyline, -3.0, Color.FromArgb(160, Color.Red));
					Gx.Device.DrawThickPolyLine(endPolyline, -4.0, Color.FromArgb(240, Color.White));
					Gx.Device.DrawThickPolyLine(endPolyline, -3.0, Color.FromArgb(160, Color.Blue));
					Gx.Device.DrawThickLine(hitPoint, arrowEnd, -5.0, Color.FromArgb(150, Color.White));
					Gx.Device.DrawThickLine(hitPoint, arrowEnd, -3.0, Color.FromArgb(150, Color.FromArgb(0, 0, 120)));
					Gx.Device.EndThickLine();
					OblaLio.Geometry.Point3D apex = arrowEnd + tangent * pixelSize * 20.0;
					DrawCone(arrowEnd, apex, pixelSize * 3.0, 0.0, Color.FromArgb(100, Color.Blue), DepthBuffer.Relative, false, false, true);
					DrawCone(arrowEnd, apex, pixelSize * 3.0, 0.0, Color.FromArgb(150, Color.Blue), DepthBuffer.Relative, true, false, true);
					global::System.Drawing.Point labelLocation = PointToClient(global::System.Windows.Forms.Cursor.Position);
					labelLocation.X += 32;
					labelLocation.Y += 32;
					// The label carries only the coordinates and the curve parameter t.
					string curveLabel = string.Format("x: {0:F6}\ny: {1:F6}\nz: {2:F6}\nt: {3:F6}", new object[]
					{
						hitPoint.X,
						hitPoint.Y,
						hitPoint.Z,
						curveEvaluation.Param
					});
					using (System.Drawing.Font font = new System.Drawing.Font("Courier", 8f))
					{
						using (DxWrapper.Font deviceFont = Gx.Device.CreateFont(font))
						{
							Rectangle rect = Gx.Device.MeasureString(deviceFont, curveLabel, DxWrapper.DrawStringFormat.Default);
							rect.Location = labelLocation;
							int argb = Color.FromArgb(180, Color.White).ToArgb();
							float z = 0f;
							float rhw = 1f;
							int x = labelLocation.X - 2;
							int y = labelLocation.Y - 2;
							int width = rect.Width + 4;
							int height = rect.Height + 4;
							GraphicsBufferTransformedColored dynamicTransformedColored = Gx.Device.DynamicTransformedColored;
							Gx.Device.Dynamic.Lock(4, dynamicTransformedColored);
							dynamicTransformedColored[0] = new CustomVertex.TransformedColored(x, y, z, rhw, argb);
							dynamicTransformedColored[1] = new CustomVertex.TransformedColored(x + width, y, z, rhw, argb);
							dynamicTransformedColored[2] = new CustomVertex.TransformedColored(x, y + height, z, rhw, argb);
							dynamicTransformedColored[3] = new CustomVertex.TransformedColored(x + width, y + height, z, rhw, argb);
							Gx.Device.Dynamic.Unlock();
							DxWrapper.EffectHandle programHandle = Gx.Device.SetProgram(Device.ShaderTransformedColored);
							Gx.Device.BeginProgram();
							Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.TransformedColored.StrideSize);
							Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
							Gx.Device.EndProgram();
							Gx.Device.SetProgram(programHandle);
							Gx.Device.DrawString(deviceFont, curveLabel, rect, DxWrapper.DrawStringFormat.Default, Color.FromArgb(180, Color.Black));
						}
					}
					// States are restored here after drawing, as in the edge branch.
					Gx.Device.SetFillMode(fillMode);
					Gx.Device.SetBlendState(blendState);
					Gx.Device.SetDepthState(depthState);
				}
			}
		}
	}
}
