/*
 * Draws surface-analysis overlays on the scene: a UV wire grid on faces, draft-angle shading with
 * optional draft curves and a highlighted hit curve, a draft-direction arrow, draft probes with
 * angle labels, reflection stripes and a curvature dispatch. The drawing methods that change the
 * device's blend or depth state keep the returned or read previous value and restore it before
 * returning. Per body, an occurrence whose transform from master is not the identity gets
 * PushTransform and AddTransform before its master's display is drawn, and a flag makes sure
 * PopTransform runs only when a push happened. Probe drawing and probe hit-testing compute the
 * arrow length with the same zoom-dependent formula, so a probe is picked where it appears.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
	{
		/// <summary>
		/// For each body, draws the U and V grid lines of each face as thick lines. The grid is
		/// computed on demand by ComputeUVGrid while info.pending is set. Each face is drawn twice,
		/// once under DepthState0 and once under DepthState2. The "Off" line sets are drawn faint
		/// (alpha 30, then 20) and the "On" sets stronger (alpha 160, then 150), all in gray.
		/// </summary>
		public void DrawAnalysisWireGrid(Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>> faces, IAnalysisGridOptions options)
		{
			// The depth state is read here rather than returned by a setter, because SetDepthState
			// is called for every face and the original value must be restored at the end.
			int previousDepthState = Gx.Device.DepthState;
			int previousBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
			SetDepthBuffer(OblaLio.DepthBuffer.ReadWrite);
			foreach (KeyValuePair<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>> body in faces)
			{
				bool transform = false;
				INominalBodyOcc occ;
				// The flag records whether a transform was pushed, so the PopTransform after the
				// faces balances exactly one PushTransform.
				if ((object)(occ = body.Key as INominalBodyOcc) != null && !occ.TransformFromMaster.IsIdentity)
				{
					transform = true;
					PushTransform();
					AddTransform(occ.TransformFromMaster);
				}
				Color color = Color.Gray;
				// One BeginThickLine/EndThickLine bracket covers every face of this body.
				Gx.Device.BeginThickLine();
				foreach (KeyValuePair<IDesignFace, AnalysisGridFaceDrawInfo> faceEntry in body.Value)
				{
					IDesignFace face = faceEntry.Key;
					AnalysisGridFaceDrawInfo info = faceEntry.Value;
					if (info.pending)
					{
						ComputeUVGrid(face, info);
					}
					// First pass: faint Off lines, then stronger On lines, under DepthState0.
					Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
					Color lineColor = ColorValue.FromColor(30, color).Color;
					if (info.uLinesOff != null)
					{
						Gx.Device.DrawThickLines(info.uLinesOff, -1.0, lineColor);
					}
					if (info.vLinesOff != null)
					{
						Gx.Device.DrawThickLines(info.vLinesOff, -1.0, lineColor);
					}
					lineColor = ColorValue.FromColor(160, color).Color;
					if (info.uLinesOn != null)
					{
						Gx.Device.DrawThickLines(info.uLinesOn, -1.0, lineColor);
					}
					if (info.vLinesOn != null)
					{
						Gx.Device.DrawThickLines(info.vLinesOn, -1.0, lineColor);
					}
					// Second pass repeats the same line sets under DepthState2, with slightly
					// lower alphas.
					Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
					lineColor = ColorValue.FromColor(20, color).Color;
					if (info.uLinesOff != null)
					{
						Gx.Device.DrawThickLines(info.uLinesOff, -1.0, lineColor);
					}
					if (info.vLinesOff != null)
					{
						Gx.Device.DrawThickLines(info.vLinesOff, -1.0, lineColor);
					}
					lineColor = ColorValue.FromColor(150, color).Color;
					if (info.uLinesOn != null)
					{
						Gx.Device.DrawThickLines(info.uLinesOn, -1.0, lineColor);
					}
					if (info.vLinesOn != null)
					{
						Gx.Device.DrawThickLines(info.vLinesOn, -1.0, lineColor);
					}
				}
				Gx.Device.EndThickLine();
				if (transform)
				{
					PopTransform();
				}
			}
			// The depth values written by the grid passes are cleared before depth buffering is
			// turned off and the saved blend and depth states are restored.
			ClearDepthBuffer();
			SetDepthBuffer(OblaLio.DepthBuffer.None);
			Gx.Device.SetBlendState(previousBlendState);
			Gx.Device.SetDepthState(previousDepthState);
		}

		/// <summary>
		/// Shades faces with the ShaderAnalysisDraft program by draft angle against a pull
		/// direction. When ComputeDraftCurves is set, it then draws each body's draft curves as a
		/// wide white line under a thin purple line, and highlights info.HitTrimCurveGraphics in
		/// colors taken from the current layer.
		/// </summary>
		public void DrawAnalysisDraft(DrawAnalysisDraftInfo info, IAnalysisDraftDirectionDrawInfo directionInfo, IAnalysisDraftOptions options)
		{
			int previousBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
			int previousDepthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
			// Without direction info, the pull direction defaults to +Z.
			Direction direction = (directionInfo == null) ? Direction.DirZ : directionInfo.Direction;
			// The scene is dimmed only when DimGraphics is off and it is not already dimmed; the
			// shading alpha follows the same flag, 200 when DimGraphics is false and 60 when true.
			if (!info.DimGraphics && !isSceneDimmed)
			{
				DimScene(160);
			}
			int alpha = (!info.DimGraphics) ? 200 : 60;
			// With DraftDirectionBoth the sine is made non-negative. For example, an angle of -0.1
			// rad gives sin ≈ -0.0998, which becomes 0.0998.
			float draftSine = (float)Math.Sin(options.DraftDirectionAngle);
			if (options.DraftDirectionBoth && draftSine < 0f)
			{
				draftSine = 0f - draftSine;
			}
			DraftInfo di = default(DraftInfo);
			// Att packs, in order, the draft sine, the color transition, the both-directions flag
			// as 1 or 0, and 0 for the shader.
			di.Att = new Vector4(draftSine, options.DraftColorTransition, options.DraftDirectionBoth ? 1f : 0f, 0f);

			// Positive and negative colors come from the custom or the default option, and both
			// get the same alpha.
			di.PosColor = ((!options.IsDefaultDraftPositiveColor) ? Vector4.FromColor(Color.FromArgb(alpha, options.DraftPositiveColor)) : Vector4.FromColor(Color.FromArgb(alpha, options.DefaultDraftPositiveColor)));
			di.NegColor = ((!options.IsDefaultDraftNegativeColor) ? Vector4.FromColor(Color.FromArgb(alpha, options.DraftNegativeColor)) : Vector4.FromColor(Color.FromArgb(alpha, options.DefaultDraftNegativeColor)));
			EffectHandle previousProgram = Gx.Device.SetProgram(DxWrapper.Device.ShaderAnalysisDraft);
			Gx.Device.BeginProgram();
			// The render state is saved once because it is switched twice per body inside the
			// loop.
			int previousRenderState = Gx.Device.RenderState;
			foreach (KeyValuePair<INominalBody, AnalysisDraftFaceDrawInfo> body in info.Faces)
			{
				IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)Occurrence.GetMaster(body.Key));
				if (bodyDisplay == null)
				{
					continue;
				}
				bodyDisplay.EnsureGraphics();
				Direction vector = direction;
				Matrix transform = Matrix.Identity;
				bool transformed = false;
				INominalBodyOcc nominalBodyOcc;
				if ((object)(nominalBodyOcc = (body.Key as INominalBodyOcc)) != null && !nominalBodyOcc.TransformFromMaster.IsIdentity)
				{
					transformed = true;
					transform = nominalBodyOcc.TransformFromMaster;
					// The faces are drawn from the master's display with the occurrence transform
					// pushed, so the direction is mapped into master space by the inverse
					// transform. This keeps the shader comparing it with geometry in the same
					// frame.
					vector = nominalBodyOcc.TransformFromMaster.Inverse * vector;
				}
				if (transformed)
				{
					PushTransform();
					AddTransform(transform);
				}
				di.Dir = new Vector4(vector.X, vector.Y, vector.Z, 0.0);
				Gx.Device.SetDraftInfo(di);
				// The same faces are drawn under counter-clockwise and then clockwise culling, so
				// both orientations of each triangle are shaded.
				Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias0Slope0Cullccw);
				bodyDisplay.DrawFaces(body.Value.Faces);
				Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias0Slope0Cullcw);
				bodyDisplay.DrawFaces(body.Value.Faces);
				if (transformed)
				{
					PopTransform();
				}
			}
			Gx.Device.SetRenderState(previousRenderState);
			Gx.Device.EndProgram();
			Gx.Device.SetProgram(previousProgram);
			// The curve overlay is drawn under DepthState0 after the shader program is ended and
			// restored.
			if (options.ComputeDraftCurves)
			{
				Color color = Color.FromArgb(200, 255, 255, 255);
				Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
				foreach (KeyValuePair<INominalBody, AnalysisDraftFaceDrawInfo> body in info.Faces)
				{
					AnalysisDraftFaceDrawInfo value = body.Value;
					if (value.Curves == null)
					{
						continue;
					}
					IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)Occurrence.GetMaster(body.Key));
					if (bodyDisplay == null)
					{
						continue;
					}
					bodyDisplay.EnsureGraphics();
					bool transformed = false;
					INominalBodyOcc nominalBodyOcc;
					if ((object)(nominalBodyOcc = (body.Key as INominalBodyOcc)) != null && !nominalBodyOcc.TransformFromMaster.IsIdentity)
					{
						transformed = true;
						PushTransform();
						AddTransform(nominalBodyOcc.TransformFromMaster);
					}
					using (new CustomLine.Pen(customLine, -4f, -1, 1f, false))
					{
						// The first curve loop converts the points to DirectX form on first use
						// and caches them in TrimCurveGraphics.Points. The second loop below reads
						// Points without converting, so it must run after this one.
						foreach (KeyValuePair<ITrimmedCurve, Pair<TrimCurveRendering, TrimCurveGraphics>> curve in value.Curves)
						{
							TrimCurveGraphics second = curve.Value.Second;
							if (second.Points == null)
							{
								second.Points = ConvertPosition.ArrayToDirectX(curve.Value.First.Points);
							}
							customLine.Draw(second.Points, color);
						}
					}
					if (transformed)
					{
						PopTransform();
					}
				}
				Color red = Color.Purple;
				{
					foreach (KeyValuePair<INominalBody, AnalysisDraftFaceDrawInfo> body in info.Faces)
					{
						AnalysisDraftFaceDrawInfo value = body.Value;
						if (value.Curves == null)
						{
							continue;
						}
						IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)Occurrence.GetMaster(body.Key));
						if (bodyDisplay == null)
						{
							continue;
						}
						bodyDisplay.EnsureGraphics();
						bool transformed = false;
						INominalBodyOcc nominalBodyOcc;
						if ((object)(nominalBodyOcc = (body.Key as INominalBodyOcc)) != null && !nominalBodyOcc.TransformFromMaster.IsIdentity)
						{
							transformed = true;
							PushTransform();
							AddTransform(nominalBodyOcc.TransformFromMaster);
						}
						using (new CustomLine.Pen(customLine, -0.75f, -1, 1f, false))
						{
							foreach (KeyValuePair<ITrimmedCurve, Pair<TrimCurveRendering, TrimCurveGraphics>> curve in value.Curves)
							{
								TrimCurveGraphics second = curve.Value.Second;
								customLine.Draw(second.Points, red);
							}
						}
						if (transformed)
						{
							PopTransform();
						}
					}
					// The hit curve takes the current layer's color at lightness 0.6. A near-gray
					// layer color (saturation below 0.0001) gets hue 120 and keeps its saturation,
					// and noRedCurve remembers that; other colors get saturation 0.75.
					if (info.HitTrimCurveGraphics != null)
					{
						ColorHls colorHls = (ColorHls)((IHasPresentation)((IHasRootContext)HostWindow).RootContext).CurrentLayer.Color;
						bool noRedCurve = false;
						colorHls.Light = 0.6f;
						if ((double)colorHls.Saturation < 0.0001)
						{
							colorHls.Hue = 120f;
							noRedCurve = true;
						}
						else
						{
							colorHls.Saturation = 0.75f;
						}
						IBodyDisplay hitBodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)Occurrence.GetMaster(info.HitTrimCurveBody));
						if (hitBodyDisplay != null)
						{
							hitBodyDisplay.EnsureGraphics();
							bool hitTransformed = false;
							if (info.HitTrimCurveBody is INominalBodyOcc)
							{
								INominalBodyOcc hitOcc = info.HitTrimCurveBody as INominalBodyOcc;
								if (!hitOcc.TransformFromMaster.IsIdentity)
								{
									hitTransformed = true;
									PushTransform();
									AddTransform(hitOcc.TransformFromMaster);
								}
							}
							// A pending display transform is applied on top of any occurrence
							// transform. The push happens only if none was done yet, so the single
							// PopTransform below stays balanced.
							if (hitBodyDisplay.IsTransformPending)
							{
								if (!hitTransformed)
								{
									PushTransform();
								}
								AddTransform(hitBodyDisplay.PendingTransform);
								hitTransformed = true;
							}
							// The hit curve is drawn wide at alpha 120, then thin at lightness
							// 0.25. Its saturation is raised to 0.875 unless the color was the
							// near-gray case.
							Color hitColor = Color.FromArgb(120, (Color)colorHls);
							using (new CustomLine.Pen(customLine, -8f, -1, 1f, false))
							{
								customLine.Draw(info.HitTrimCurveGraphics.Points, hitColor);
							}
							colorHls.Light = 0.25f;
							if (!noRedCurve)
							{
								colorHls.Saturation = 0.875f;
							}
							hitColor = (Color)colorHls;
							using (new CustomLine.Pen(customLine, -1f, -1, 1f, false))
							{
								customLine.Draw(info.HitTrimCurveGraphics.Points, hitColor);
							}
							if (hitTransformed)
							{
								PopTransform();
							}
						}
					}
				}
			}
			Gx.Device.SetDepthState(previousDepthState);
			Gx.Device.SetBlendState(previousBlendState);
		}

		/// <summary>
		/// Draws a translucent light-blue arrow along the draft direction: a cylinder shaft, a
		/// sphere at its base and a cone head, all sized in pixel units. For example, with
		/// PixelSize 0.1 the shaft is 2.0 long with radius 0.25, and the cone runs from 2.0 to 4.0
		/// along dir with base radius 0.5.
		/// </summary>
		public void DrawAnalysisDraftDirection(IAnalysisDraftDirectionDrawInfo di, IAnalysisDraftOptions options)
		{
			Point3D origin;
			Direction dir;
			if (di != null)
			{
				origin = di.Origin;
				dir = di.Direction;
			}
			else
			{
				// Without direction info, the arrow is placed where the ray through the canvas
				// center meets the plane through the world origin that is perpendicular to the
				// view's Z axis, and it points along +Z.
				Geometry.Plane plane = new Geometry.Plane(Point3D.Origin, Projection.Inverse.DirZ);
				ICursorRay cursorRay = new CursorRay(this, canvasWidth / 2.0, canvasHeight / 2.0, true);
				plane.TryGetPointInPlane(cursorRay.Ray, out Point3D point);
				origin = point;
				dir = Direction.DirZ;
			}
			double shaftLength = 20.0 * PixelSize;
			double shaftRadius = 2.5 * PixelSize;
			double headRadius = 5.0 * PixelSize;
			Color color = Color.FromArgb(100, Color.LightBlue);
			Point3D shaftEnd = origin + shaftLength * dir;
			Point3D pt = shaftEnd + shaftLength * dir;
			DrawCylinder(origin, shaftEnd, shaftRadius, color, OblaLio.DepthBuffer.ReadWrite, true, true, false);
			DrawSphere(origin, shaftRadius, color, OblaLio.DepthBuffer.ReadWrite, true, true, false);
			DrawCone(shaftEnd, pt, headRadius, 0.0, color, OblaLio.DepthBuffer.ReadWrite, true, true, false);
		}

		/// <summary>
		/// Draws the arrows of all probes, then the active probe's arrow, and only after that all
		/// text labels, so the labels lie over every arrow. The active probe is never drawn hot.
		/// One font is created for all labels and disposed afterwards.
		/// </summary>
		public void DrawAnalysisDraftProbe(DraftProbe activeProbe, int hotProbe, Dictionary<int, DraftProbe> probes, IAnalysisDraftDirectionDrawInfo info, IAnalysisDraftOptions options)
		{
			int previousBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
			int previousDepthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
			foreach (KeyValuePair<int, DraftProbe> probe in probes)
			{
				DrawDraftProbeArrow(probe.Value, probe.Key == hotProbe, info);
			}
			if (activeProbe != null)
			{
				DrawDraftProbeArrow(activeProbe, hot: false, info);
			}
			using (System.Drawing.Font font = new System.Drawing.Font("Courier", 8f))
			{
				using (DxWrapper.Font fnt = Gx.Device.CreateFont(font))
				{
					foreach (KeyValuePair<int, DraftProbe> probe in probes)
					{
						DrawDraftProbeText(probe.Value, probe.Key == hotProbe, fnt, info, options);
					}
					if (activeProbe != null)
					{
						DrawDraftProbeText(activeProbe, hot: false, fnt, info, options);
					}
				}
			}
			Gx.Device.SetBlendState(previousBlendState);
			Gx.Device.SetDepthState(previousDepthState);
		}

		/// <summary>
		/// The arrow is 45 scale units long. Scale is pixelSize, shrunk by sqrt(zoomFit/zoom) when
		/// zoomed in past zoomFit. For example, zoom = 4·zoomFit gives scale = 0.5·pixelSize and a
		/// 22.5-pixel-size arrow. GetClosestDraftProbe uses the same formula.
		/// </summary>
		private void DrawDraftProbeArrow(DraftProbe probe, bool hot, IAnalysisDraftDirectionDrawInfo info)
		{
			ColorHls colorHls = (ColorHls)Color.Blue;
			colorHls.Light = 0.85f;
			Color color = (Color)colorHls;
			colorHls.Light = 0.35f;
			Color innerColor = (Color)colorHls;
			double scale = 1.0;
			if (zoom > zoomFit)
			{
				scale = Math.Sqrt(zoomFit / zoom);
			}
			scale *= pixelSize;
			Point3D probePoint = probe.ProbePoint;
			Point3D point = probePoint + probe.ProbeDir * scale * 45.0;
			Gx.Device.BeginThickLine();
			// A wide light outer line is drawn, then a narrower dark inner line, with both widths
			// a little larger when the probe is hot.
			Gx.Device.DrawThickLine(probePoint, point, hot ? (-4.5f) : (-4.2f), color);
			Gx.Device.DrawThickLine(probePoint, point, hot ? (-2.5f) : (-1.75f), innerColor);
			Gx.Device.EndThickLine();
			// A hot probe gets a slightly larger base sphere and cone head.
			if (hot)
			{
				DrawSphere(probePoint, pixelSize * 2.5, color, OblaLio.DepthBuffer.None, false, false, true);
				DrawSphere(probePoint, pixelSize * 1.5, innerColor, OblaLio.DepthBuffer.None, false, false, true);
				Point3D pt = point + probe.ProbeDir * pixelSize * 16.5;
				DrawCone(point, pt, pixelSize * 3.5, pixelSize, color, OblaLio.DepthBuffer.None, false, false, true);
				pt = point + probe.ProbeDir * pixelSize * 15.5;
				DrawCone(point, pt, pixelSize * 2.5, 0.0, innerColor, OblaLio.DepthBuffer.None, false, false, true);
			}
			else
			{
				DrawSphere(probePoint, pixelSize * 2.0, color, OblaLio.DepthBuffer.None, false, false, true);
				DrawSphere(probePoint, pixelSize * 1.0, innerColor, OblaLio.DepthBuffer.None, false, false, true);
				Point3D pt = point + probe.ProbeDir * pixelSize * 16.0;
				DrawCone(point, pt, pixelSize * 3.0, pixelSize, color, OblaLio.DepthBuffer.None, false, false, true);
				pt = point + probe.ProbeDir * pixelSize * 15.0;
				DrawCone(point, pt, pixelSize * 2.0, 0.0, innerColor, OblaLio.DepthBuffer.None, false, false, true);
			}
		}

		/// <summary>
		/// Labels a probe with its draft angle, asin of the dot product between the pull direction
		/// and the probe direction, on a filled background box.
		/// </summary>
		private void DrawDraftProbeText(DraftProbe probe, bool hot, DxWrapper.Font font, IAnalysisDraftDirectionDrawInfo info, IAnalysisDraftOptions options)
		{
			Direction direction = Direction.DirZ;
			if (info != null)
			{
				direction = info.Direction;
			}
			double angle = Vector.Dot(direction, probe.ProbeDir);
			if (options.DraftDirectionBoth && angle < 0.0)
			{
				angle = 0.0 - angle;
			}
			// The dot product is clamped to [-1, 1] so that Acos cannot get a value pushed out of
			// range by rounding.
			if (angle < -1.0)
			{
				angle = -1.0;
			}
			if (angle > 1.0)
			{
				angle = 1.0;
			}
			// π/2 − acos(d) is the angle from the plane perpendicular to the pull direction. For
			// example, d = 0.5 gives acos = π/3, so the angle is π/6 (30°); d = 0 gives 0.
			angle = Math.PI / 2.0 - Math.Acos(angle);
			string text = $"{Angle.Format(angle, ((IHasUnits)((IHasRootContext)hostWindow).RootContext).Units)}";
			Point3D point3D = probe.ProbePoint;
			Project(ref point3D);
			// The projected point is rounded to the nearest pixel, and the label is placed 18 px
			// right and 16 px down from it.
			System.Drawing.Point location = new System.Drawing.Point((int)(point3D.X + 0.5) + 18, (int)(point3D.Y + 0.5) + 16);
			Rectangle rctF = Gx.Device.MeasureString(font, text);
			rctF.Location = location;

			Color color = hot ? Color.FromArgb(122, 193, 255) : Color.FromArgb(254, 252, 200);
			Color textColor = Color.Black;
			float z = 0f;
			float rhw = 1f;
			// The background rectangle extends 2 px beyond the measured text on every side, so it
			// is 4 px wider and taller than the text.
			int left = location.X - 2;
			int top = location.Y - 2;
			int width = rctF.Width + 4;
			int height = rctF.Height + 4;
			int argb = color.ToArgb();
			GraphicsBufferTransformedColored dynamicTransformedColored = Gx.Device.DynamicTransformedColored;
			// Four pre-transformed vertices are written between Lock and Unlock and then drawn as
			// a two-triangle strip with the transformed-colored shader, before the text is drawn
			// on top.
			Gx.Device.DynamicSmall.Lock(4, dynamicTransformedColored);
			dynamicTransformedColored[0] = new CustomVertex.TransformedColored(left, top, z, rhw, argb);
			dynamicTransformedColored[1] = new CustomVertex.TransformedColored(left + width, top, z, rhw, argb);
			dynamicTransformedColored[2] = new CustomVertex.TransformedColored(left, top + height, z, rhw, argb);
			dynamicTransformedColored[3] = new CustomVertex.TransformedColored(left + width, top + height, z, rhw, argb);

			Gx.Device.DynamicSmall.Unlock();
			EffectHandle previousProgram = Gx.Device.SetProgram(DxWrapper.Device.ShaderTransformedColored);
			Gx.Device.BeginProgram();
			Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
			Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
			Gx.Device.EndProgram();
			Gx.Device.SetProgram(previousProgram);
			Gx.Device.DrawString(font, text, rctF, DrawStringFormat.Default, textColor);
		}

		/// <summary>
		/// Returns the key of the probe whose arrow segment the cursor ray passes within 1.5 times
		/// the hit radius of, choosing the smallest ray parameter, or -1 if none does. The segment
		/// length matches DrawDraftProbeArrow. On equal parameters the first probe found is kept,
		/// because the comparison is strict.
		/// </summary>
		public int GetClosestDraftProbe(ICursorRay cursorRay, Dictionary<int, DraftProbe> probes)
		{
			int result = -1;
			ILine ray = cursorRay.Ray;
			Point3D origin = ray.Origin;
			Direction direction = ray.Direction;
			double closestParam = double.MaxValue;
			double hitRadius = cursorRay.HitRadius * 1.5;
			double scale = 1.0;
			if (zoom > zoomFit)
			{
				scale = Math.Sqrt(zoomFit / zoom);
			}
			scale *= pixelSize;
			foreach (KeyValuePair<int, DraftProbe> probe in probes)
			{
				Point3D probePoint = probe.Value.ProbePoint;
				Point3D ptTo = probePoint + probe.Value.ProbeDir * scale * 45.0;
				if (CurveHelper.SelectSegment(origin, direction, hitRadius, probePoint, ptTo, out Point3D ptCur))
				{
					double param = ray.ProjectPoint(ptCur).Param;
					if (closestParam > param)
					{
						closestParam = param;
						result = probe.Key;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Draws stripe reflections with the ShaderZebra program and the zebra texture, scaled
		/// equally on both axes by ReflectionDensity. Each body's faces use a material in the
		/// body's resolved overlay color at alpha 240. The texture, program and depth and blend
		/// states are restored at the end.
		/// </summary>
		public void DrawAnalysisReflection(Dictionary<INominalBody, IList<IDesignFace>> faces, IAnalysisReflectionOptions options)
		{
			int blendStateEnable = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
			int depthCompare = Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
			Vector2 vec = new Vector2(options.ReflectionDensity, options.ReflectionDensity);
			if (!isSceneDimmed)
			{
				DimScene(160);
			}
			IHasVisualOverride visualOverride = VisualOverrides;
			EffectHandle prevEffectInfo = Gx.Device.SetProgram(DxWrapper.Device.ShaderZebra);
			Texture prevTexture = Gx.Device.SetTexture(0, GraphicsDevice.zebra);
			Gx.Device.SetTexScale(vec);
			foreach (KeyValuePair<INominalBody, IList<IDesignFace>> body in faces)
			{
				IDesignBody master = Occurrence.GetMaster(body.Key);
				IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay(master);
				if (bodyDisplay == null)
				{
					continue;
				}
				bodyDisplay.EnsureGraphics();
				bool pushedTransform = false;
				if (body.Key is INominalBodyOcc)
				{
					INominalBodyOcc nominalBodyOcc = body.Key as INominalBodyOcc;
					if (!nominalBodyOcc.TransformFromMaster.IsIdentity)
					{
						pushedTransform = true;
						PushTransform();
						AddTransform(nominalBodyOcc.TransformFromMaster);
					}
				}
				// A pending display transform is stacked on any occurrence transform, with at most
				// one push, so one pop restores the stack.
				if (bodyDisplay.IsTransformPending)
				{
					if (!pushedTransform)
					{
						PushTransform();
					}
					AddTransform(bodyDisplay.PendingTransform);
					pushedTransform = true;
				}
				Color color = HostWindow.GetOverlayAppearance(master).ResolveColor(AppearanceHelper.GetColor(master, visualOverride));
				var colorValue = ColorValue.FromColor(240, color);
				Material m = default(Material);
				m.Diffuse = colorValue;
				m.Ambient = colorValue;
				m.Specular = colorValue;
				Gx.Device.SetMaterial(m);
				// ZebraInfo gets the view's origin point (0,0,1) and the three axis directions
				// mapped back through the inverse world projection.
				Matrix inverse = worldProjection.Inverse;
				Point3D pt = inverse * new Point3D(0.0, 0.0, 1.0);
				Direction x = inverse * Direction.DirX;
				Direction y = inverse * Direction.DirY;
				Direction z = inverse * Direction.DirZ;
				ZebraInfo zi = new ZebraInfo(x, y, z, pt);
				Gx.Device.SetZebraInfo(zi);
				Gx.Device.BeginProgram();
				// As in the draft shading, the faces are drawn under both cull modes, and the
				// render state returned by the first setter is restored after EndProgram.
				int renderState = Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias0Slope0Cullccw);
				bodyDisplay.DrawFaces(body.Value);
				Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias0Slope0Cullcw);
				bodyDisplay.DrawFaces(body.Value);
				Gx.Device.EndProgram();
				Gx.Device.SetRenderState(renderState);
				if (pushedTransform)
				{
					PopTransform();
				}
			}
			Gx.Device.SetTexture(0, prevTexture);
			Gx.Device.SetProgram(prevEffectInfo);
			Gx.Device.SetDepthState(depthCompare);
			Gx.Device.SetBlendState(blendStateEnable);
		}

		/// <summary>
		/// Dispatches to face and edge curvature drawing, skipping whichever collection is empty.
		/// </summary>
		public void DrawAnalysisCurvature(AnalysisFacesCurvatureDrawInfo facesDrawInfo, AnalysisEdgesCurvatureDrawInfo edgesDrawInfo, IAnalysisOptions options)
		{
			if (facesDrawInfo.Faces.Count > 0)
			{
				DrawAnalysisFaceCurvature(facesDrawInfo, options);
			}
			if (edgesDrawInfo.Edges.Count > 0)
			{
				DrawAnalysisEdgeCurvature(edgesDrawInfo, options);
			}
		}
	}
}
