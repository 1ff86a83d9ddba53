namespace OblaLio.UserInterface {
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing;


	using OblaLio.Geometry;
	using OblaLio.Modeler;
	using OblaLio.Sketch;
	using OblaLio.Win32;

	using DxWrapper;
	using Matrix = OblaLio.Geometry.Matrix;

	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable {

		#region Occurrence drawing

		/// <summary>
		/// Draws the mirror plane and a preview of mirrorObjects reflected across it. Subdivision
		/// bodies are clipped at the plane on both sides, while other objects are drawn mirrored
		/// inside a pushed transform. gxCache is filled only on the first call and reused until
		/// something clears Ready, so changes to mirrorObjects after that are not picked up.
		/// </summary>
		public void DrawMirrorDetails(IEvalSpace space, IPlane mirrorPlane, bool reverseMirror, HashSet<IEvaluation> mirrorObjects, MirrorDetails gxCache) {
			void DrawBody(RenderBodyItem di) {
				var bodyDisplay = di.actualBodyDisplay;
				if (bodyDisplay != null) {
					bodyDisplay.EnsureGraphics();
					if (bodyDisplay.bodyRendering != null && !bodyDisplay.IsTransformPending)
						bodyDisplay.DrawMesh(true);
				}
			}

			var checkerBlendState = Device.BlendStateDoBlendDoWrite;
			var oldBlendState = Gx.Device.SetBlendState(checkerBlendState);

			var plane = GetGridSceneExtents(space, mirrorPlane);
			DrawPlane(mirrorPlane, plane, Color.FromArgb(40, Color.Blue), true);
			if (mirrorObjects.Count > 0) {
				var abstractView = GetAppropriateView(null);
				var renderList = abstractView.GetRenderList(new RenderListBuildData(abstractView, HostWindow));
				bool speed = License.Instance.IsSuperSketcherEnabled;
				if (!gxCache.Ready) {
					// Ready is set before the lists are built. The cache counts as built even when
					// every list stays empty.
					gxCache.Ready = true;
					var subds = new List<RenderBodyItem>();
					var comps = new List<IComponent>();
					var firstPass = new List<IEvaluation>();
					var secondPass = new List<IEvaluation>();
					foreach (var obj in mirrorObjects) {
						if (NominalHelper.IsAlive(obj)) {
							if (obj is IComponent comp)
								comps.Add(comp);
							else if (obj is IDesignBody designBody && designBody.Master().Form.Body is ISubDivBody) {
								// Subdivision bodies are drawn through their render list item, so
								// a body with no item in the current render list is skipped.
								if (renderList.bodyToItem.TryGetValue(designBody, out var item))
									subds.Add(item);
							} else {
								// With this license option, sketch curves under a datum are also
								// drawn, and they go in the second pass.
								if (speed && (obj is IDatum))
									foreach (IDCMSketchCurveContainer curveContainer in obj.GetChildren<IDCMSketchCurveContainer>())
										foreach (var curve in curveContainer.SketchCurves)
											secondPass.Add(curve);
								if (IsDrawSelectionFirstPass(obj.Master().GetType()))
									firstPass.Add(obj);
								else
									secondPass.Add(obj);
							}
						}
					}

					// Empty lists are not stored, so the drawing code below can test each list for
					// null instead of checking its count.
					if (subds.Count > 0)
						gxCache.subds = subds;
					if (comps.Count > 0)
						gxCache.comps = comps;
					if (firstPass.Count > 0)
						gxCache.firstPass = firstPass;
					if (secondPass.Count > 0)
						gxCache.secondPass = secondPass;
				}

				var prevProgram = Gx.Device.Program;
				var prevRenderState = Gx.Device.RenderState;
				var prevDepthState = Gx.Device.DepthState;
				DepthBuffer oldDepthBuffer = 0;
				ClipDatumPlane[] cutPlanes = null;
				PushTransform();
				Matrix transform = null;
				var mirrorTransform = Matrix.CreateMirror(mirrorPlane);

				var subds1 = gxCache.subds;
				if (subds1 != null) {
					// Reverse the sequence of rendering (because other part of code will reverse mirrorPlane for us)
					IPlane reversedMirrorPlane = reverseMirror ? mirrorPlane.Reverse() : mirrorPlane;

					#region draw the active part of the selection

					// The subdivision passes read and write depth. The previous depth buffer is
					// not restored from its real value: oldDepthBuffer stays 0 and is set back
					// only after the depth buffer is cleared.
					SetDepthBuffer(DepthBuffer.ReadWrite);
					Gx.Device.SetDepthState(Device.DepthState3);

					Gx.Device.SetProgram(Device.ShaderBodyPhongClip);
					cutPlanes = new ClipDatumPlane[] { new ClipDatumPlane(reversedMirrorPlane, false, false, false, false, Color.Empty) };

					SetCutPlanes(SceneBox, cutPlanes, false); // cut the part on right side, draw only on left

					// The first pass writes depth only, with no color. The blended passes that
					// follow are then depth-tested against these clipped halves.
					Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
					Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullnone);

					// The transform is switched only when an item's transform changes, so
					// consecutive items that share a transform cost one SetTransform. Identity
					// items go back to Matrix.Identity.
					foreach (var item in subds1) {
						if (!item.Item.transformIsIdentity) {
							if (transform != item.Item.Transform) {
								transform = item.Item.Transform;
								SetTransform(transform);
							}
						} else if (transform != item.Item.Transform) {
							transform = null;
							SetTransform(Matrix.Identity);
						}
						DrawBody(item);
					}

					// For the mirrored half, each item transform is added on top of
					// mirrorTransform, and identity items reset to the bare mirrorTransform.
					SetTransform(mirrorTransform);

					// The same plane is flipped so the mirrored copy keeps only the opposite side.
					cutPlanes[0].Inverse = true; // cut the part on left side, draw only on right
					SetCutPlanes(SceneBox, cutPlanes, false);

					transform = null;
					foreach (var item in subds1) {
						if (!item.Item.transformIsIdentity) {
							if (transform != item.Item.Transform) {
								transform = item.Item.Transform;
								SetTransform(mirrorTransform);
								AddTransform(transform);
							}
						} else if (transform != item.Item.Transform) {
							transform = null;
							SetTransform(mirrorTransform);
						}
						DrawBody(item);
					}

					Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

					cutPlanes[0].Inverse = false;
					SetCutPlanes(SceneBox, cutPlanes, false);

					// #25525 - Viewport disappear after moving the subdiv selection body for mirror drawing
					SetTransform(Matrix.Identity);
					transform = null;
					#endregion

					#region draw a highlighted border around the active part of the body
					foreach (var item in subds1) {
						if (!item.Item.transformIsIdentity) {
							if (transform != item.Item.Transform) {
								transform = item.Item.Transform;
								SetTransform(transform);
							}
						} else if (transform != item.Item.Transform) {
							transform = null;
							SetTransform(Matrix.Identity);
						}
						// The body color is mixed 60% toward the highlight color. Each body is
						// drawn twice, with opposite cull modes, so both front and back faces get
						// shaded.
						var bodyColor2 = ColorValue.Mix(item.bodyColor, facePrimaryHighlightColor, 0.6f);
						SetBodyMaterial(bodyColor2, FinishStyle.MattePlastic, 160);
						Gx.Device.SetMaterial(material);
						Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullccw);
						DrawBody(item);
						Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
						DrawBody(item);
					}

					SetTransform(mirrorTransform);

					cutPlanes[0].Inverse = true; // cut the part on left side, draw only on right
					SetCutPlanes(SceneBox, cutPlanes, false);

					transform = null;
					foreach (var item in subds1) {
						if (!item.Item.transformIsIdentity) {
							if (transform != item.Item.Transform) {
								transform = item.Item.Transform;
								SetTransform(mirrorTransform);
								AddTransform(transform);
							}
						} else if (transform != item.Item.Transform) {
							transform = null;
							SetTransform(mirrorTransform);
						}
						var bodyColor2 = ColorValue.Mix(item.bodyColor, facePrimaryHighlightColor, 0.6f);
						SetBodyMaterial(bodyColor2, FinishStyle.MattePlastic, 160);
						Gx.Device.SetMaterial(material);
						Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullccw);
						DrawBody(item);
						Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
						DrawBody(item);
					}
					#endregion

					ResetCutPlane();
					Gx.Device.SetProgram(prevProgram);
					Gx.Device.SetRenderState(prevRenderState);
					Gx.Device.SetDepthState(prevDepthState);
					// The depth written by the subdivision passes is cleared so that the objects
					// drawn after this do not test against it.
					ClearDepthBuffer();
					SetDepthBuffer(oldDepthBuffer);
					// The identity resets above leave transform at null, so mirrorTransform is set
					// again only when the last item had its own transform.
					if (transform != null)
						SetTransform(mirrorTransform);
				} else
					SetTransform(mirrorTransform);

				if (gxCache.firstPass != null)
					foreach (var obj in gxCache.firstPass)
						DrawObject(obj, SelectionStyle.Prehighlight);

				if (gxCache.secondPass != null)
					foreach (var obj in gxCache.secondPass)
						DrawObject(obj, SelectionStyle.Prehighlight);

				if (gxCache.comps != null)
					foreach (var obj in gxCache.comps)
						DrawObject(obj, SelectionStyle.Prehighlight);

				// Components are drawn once mirrored and again after PopTransform, which puts them
				// back in their unmirrored place.
				PopTransform(true);
				if (gxCache.comps != null)
					foreach (var obj in gxCache.comps)
						DrawObject(obj, SelectionStyle.Prehighlight);
			}

			Gx.Device.SetBlendState(oldBlendState);
		}
		#endregion Occurrence drawing

		#region Draw SubD Problem Areas

		/// <summary>
		/// Draws the given list of SubD bodies with the given colors.
		/// </summary>
		/// <param name="bodies">A collection of <see cref="INominalBody"/>s.</param>
		/// <param name="bodyColor">Color to paint the body itself.</param>
		/// <param name="edgeColor">Color to paint the body edges.</param>
		public void DrawBodyProblemArea(ICollection<INominalBody> bodies, ColorValue bodyColor, ColorValue edgeColor) {


			// SetDepthState returns the state it replaced, and that value is restored at the end.
			var prevDepthState = Gx.Device.SetDepthState(Device.DepthState0); // don't write depth so it doesn't effect lines drawn on top
			int prevBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			var prevProgram = Gx.Device.Program;

			foreach (var selectedNominal in bodies) {
				var body = selectedNominal.Master();
				if (GraphicsSceneContext.TryGetActualBodyDisplay(body, out BodyDisplay display)) {
					var hasTransform = false;
					var occurrence = selectedNominal as ITransformOcc;
					// Only occurrences whose transform is not the identity push a transform. The
					// pop further down is tied to hasTransform, so the pushes and pops stay
					// balanced.
					if (occurrence != null) {
						var currentTransform = occurrence.TransformFromMaster;
						if (!currentTransform.IsIdentity) {
							PushTransform();
							AddTransform(currentTransform);
							hasTransform = true;
						}
					}

					Gx.Device.SetProgram(Device.ShaderBodyPhong);

					material.Diffuse = material.Ambient = material.Specular = bodyColor;
					Gx.Device.SetMaterial(material);

					Gx.Device.BeginProgram();
					display.DrawMesh();
					Gx.Device.EndProgram();

					Gx.Device.SetProgram(Device.ShaderEdge);
					Gx.Device.SetLineColor(ColorValue.FromColor(edgeColor));

					Gx.Device.BeginProgram();
					// Each edge range is optional, and all of them share one edge vertex buffer.
					if (display.regularEdgesRange != null)
						Gx.Device.DrawLines(ref display.partDisplay.dxEdges, display.regularEdgesRange, CustomVertex.PositionOnly.StrideSize);
					if (display.laminarEdgesRange != null)
						Gx.Device.DrawLines(ref display.partDisplay.dxEdges, display.laminarEdgesRange, CustomVertex.PositionOnly.StrideSize);
					if (display.tangentEdgesRange != null)
						Gx.Device.DrawLines(ref display.partDisplay.dxEdges, display.tangentEdgesRange, CustomVertex.PositionOnly.StrideSize);
					Gx.Device.EndProgram();

					if (hasTransform) {
						PopTransform();
					}
				}
			}

			Gx.Device.SetProgram(prevProgram);
			Gx.Device.SetDepthState(prevDepthState);
			Gx.Device.SetBlendState(prevBlendState);
		}

		#endregion Draw SubD Problem Areas

		#region DrawSubDivProportionalDistances

		/// <summary>
		/// Three passes over the same vertices: a faint unshaded halo, a darker shaded halo, then
		/// the colored sphere on top. The halos are 0.5 larger in radius before scaling, so they
		/// show as a ring around each colored sphere.
		/// </summary>
		private void DrawSubDivProportionalDistances(SubDivProportionalDistancesInfo info) {

			var drawSize = PixelSize;
			// Past a zoom of 2 the spheres shrink by the square root of half the zoom. For
			// example, zoom 8 divides the pixel size by 2, so the rings grow more slowly than the
			// model does.
			if (zoom > 2) {
				drawSize /= Math.Sqrt(zoom / 2);
			}

			// FarRadius is the radius at d = 0 and NearRadius the radius at d = 1, both scaled for
			// DPI. The radius is radiusMin + radiusDif * d.
			var radiusMin = info.FarRadius * DpiScale; // don't get too close even if the data is out of range
			var radiusDif = (info.NearRadius - info.FarRadius) * DpiScale;

			ColorValue blackAnnulus = new ColorValue(30, 0, 0, 0);
			foreach (var pair in info.set) {
				Matrix transNom;
				if (pair.Key is ITransformOcc trans) {
					transNom = trans.TransformFromMaster;
				} else {
					transNom = Matrix.Identity;
				}
				foreach (Collections.Pair<IVertex, double> vd in pair.Value) {
					var v = vd.First;
					var d = vd.Second;
					Point3D c = transNom * v.Position;
					DrawSphere(c, (radiusMin + (radiusDif * d) + 0.5) * drawSize, blackAnnulus,
						DepthBuffer.Write, /*shaded: */false, /*backface:*/false, /*transparent*/true);
				}
			}
			blackAnnulus = new ColorValue(180, 0, 0, 0);
			foreach (var pair in info.set) {
				Matrix transNom;
				if (pair.Key is ITransformOcc trans) {
					transNom = trans.TransformFromMaster;
				} else {
					transNom = Matrix.Identity;
				}
				foreach (Collections.Pair<IVertex, double> vd in pair.Value) {
					var v = vd.First;
					var d = vd.Second;
					Point3D c = transNom * v.Position;
					DrawSphere(c, (radiusMin + (radiusDif * d) + 0.5) * drawSize, blackAnnulus,
						DepthBuffer.Write, /*shaded: */true, /*backface:*/false, /*transparent*/true);
				}
			}

			foreach (var pair in info.set) {
				Matrix transNom;
				if (pair.Key is ITransformOcc trans) {
					transNom = trans.TransformFromMaster;
				} else {
					transNom = Matrix.Identity;
				}
				foreach (Collections.Pair<IVertex, double> vd in pair.Value) {
					var v = vd.First;
					Point3D c = transNom * v.Position;
					var d = vd.Second;
					// d is expected in [0, 1]: d = 0 gives index 0, d = 0.5 gives index 4, d = 1
					// gives index 9. A value outside that range would index past the Colors table.
					int index = (int)(d * 9); // 10 different colors, no interpolation to keep it simple
					var color = SubDivProportionalDistancesInfo.Colors[index];
					DrawSphere(c, (radiusMin + (radiusDif * d)) * drawSize, color,
						DepthBuffer.Write, /*shaded: */true, /*backface:*/false, /*transparent*/true); // always visible (at least partially)
				}
			}
		}
		#endregion DrawSubDivProportionalDistances

		#region Screen Projection

		public bool IsPrimaryView => true;

		/// <summary>
		/// Converts from screen coordinates to a 3D modeler point suitable for hit testing
		/// </summary>
		/// <param name="screenX">Horizontal position in pixels</param>
		/// <param name="screenY">Vertical position in pixels</param>
		/// <returns></returns>
		/// <remarks>The initial Z == <see cref="screenPlaneZ"/></remarks>
		public Point3D GetScreenPoint(double screenX, double screenY) {
			// Builds a point at screenPlaneZ with no projection, so its X and Y stay in pixels.
			return new Point3D(screenX, screenY, screenPlaneZ);
		}

		/// <summary>
		/// Performs the complete model to screen transformation on the given point
		/// </summary>
		/// <param name="modelPt">Input: model point</param>
		/// <returns>Output: the transformed screen point (just like <see cref="Project"/> but doesn't modify the input)</returns>
		public Point3D GetScreenPoint(Point3D modelPt) {
			Project(ref modelPt);
			return modelPt;
		}


		/// <summary>
		/// Performs the complete model to screen transformation on the given point
		/// </summary>
		/// <param name="point">Input: model point.  Output: the transformed screen point.</param>
		/// <returns>True if successful; false if the point is invalid</returns>
		public bool TryGetScreenPoint(ref Point3D point) {
			return TryProject(ref point);
		}

		/// <summary>
		/// Converts from screen coordinates to model coordinates
		/// </summary>
		/// <param name="screenPt"></param>
		/// <returns>Output - the equivalent model point to the given screen position.</returns>
		public Point3D GetModelPoint(Point3D screenPt) {
			Unproject(ref screenPt);
			return screenPt;
		}


		/// <summary>
		/// Converts from screen coordinates to model coordinates
		/// </summary>
		/// <param name="screenX"></param>
		/// <param name="screenY"></param>
		/// <returns>The equivalent model point to the given screen position.</returns>
		public Point3D GetModelPoint(double screenX, double screenY) {
			var screenPt = new Point3D(screenX, screenY, screenPlaneZ);
			Unproject(ref screenPt);
			return screenPt;
		}

		/// <summary>
		/// Converts from screen coordinates to model coordinates
		/// </summary>
		/// <param name="screenPt"></param>
		/// <returns>The equivalent model point to the given screen position.</returns>
		public Point3D GetModelPoint(Point screenPt) {
			return GetModelPoint((double)screenPt.X, (double)screenPt.Y);
		}

		#endregion Screen Projection

		#region Draw Screen Overlays


		public void FillRectangle(Point3D[] rect, Color color, bool enableAlpha, bool useZBuffer) {
			// Blending is changed, and restored, only when enableAlpha is set. The depth test
			// follows useZBuffer and never writes depth.
			var prevBlendState = Gx.Device.BlendState;

			if (enableAlpha) {
				Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			}

			var prevDepthState = Gx.Device.SetDepthState(Gx.DepthState(useZBuffer, /*writeZ=*/false));
			var prevProgram = Gx.Device.SetProgram(Device.ShaderPositionColored);
			Gx.Device.SetAlphaScale(1f);

			Gx.Device.BeginProgram();
			var buffer = Gx.Device.DynamicPositionColored;

			Gx.Device.DynamicSmall.Lock(4, buffer);
			// The corners are stored in the order 0, 1, 3, 2 because a triangle strip needs a
			// zigzag order. rect is taken as four corners in order around the rectangle.
			buffer[0] = new CustomVertex.PositionColored((float)rect[0].X, (float)rect[0].Y, (float)rect[0].Z, color);
			buffer[1] = new CustomVertex.PositionColored((float)rect[1].X, (float)rect[1].Y, (float)rect[1].Z, color);
			buffer[2] = new CustomVertex.PositionColored((float)rect[3].X, (float)rect[3].Y, (float)rect[3].Z, color);
			buffer[3] = new CustomVertex.PositionColored((float)rect[2].X, (float)rect[2].Y, (float)rect[2].Z, color);
			Gx.Device.DynamicSmall.Unlock();

			Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionColored.StrideSize);
			Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
			Gx.Device.EndProgram();
			Gx.Device.SetProgram(prevProgram);

			if (enableAlpha) {
				Gx.Device.SetBlendState(prevBlendState);
			}

			Gx.Device.SetDepthState(prevDepthState);

		}


		/// <summary>
		/// Draws a rectangle on the current screen in 2D
		/// </summary>
		/// <param name="rect">The corners of the rectangle</param>
		/// <param name="color">Color to use</param>
		/// <param name="outline">Whether to draw the outline explicitly in addition to the fill</param>
		/// <param name="depthState">The current depth state</param>
		/// <param name="blendState">The current blending state</param>
		internal void FillScreenRectangle(Vector2[] rect, Color color, bool outline, int depthState, int blendState) {

			var argb = color.ToArgb();
			var prevDepthState = Gx.Device.SetDepthState(depthState);
			var prevBlendState = Gx.Device.SetBlendState(blendState);
			var prevProgram = Gx.Device.SetProgram(Device.ShaderTransformedColored);

			Gx.Device.BeginProgram();
			var buf = Gx.Device.DynamicTransformedColored;
			// Twelve slots are locked: four for the strip and eight for the four outline segments.
			// The last eight are left unfilled when outline is false and are not drawn.
			Gx.Device.DynamicSmall.Lock(12, buf);
			// Regular triangles and trianglestrip vertex order expect lower left, lower right, upper left, upper right
			// OblaLio gui uses your basic upper left = 0,0 system
			buf[0] = new CustomVertex.TransformedColored((float)rect[0].X, (float)rect[0].Y, 0f, 1f, argb);
			buf[1] = new CustomVertex.TransformedColored((float)rect[1].X, (float)rect[1].Y, 0f, 1f, argb);
			buf[2] = new CustomVertex.TransformedColored((float)rect[3].X, (float)rect[3].Y, 0f, 1f, argb);
			buf[3] = new CustomVertex.TransformedColored((float)rect[2].X, (float)rect[2].Y, 0f, 1f, argb);

			if (outline) {
				buf[4] = new CustomVertex.TransformedColored((float)rect[0].X, (float)rect[0].Y, 0f, 1f, argb);
				buf[5] = new CustomVertex.TransformedColored((float)rect[1].X, (float)rect[1].Y, 0f, 1f, argb);
				buf[6] = new CustomVertex.TransformedColored((float)rect[1].X, (float)rect[1].Y, 0f, 1f, argb);
				buf[7] = new CustomVertex.TransformedColored((float)rect[2].X, (float)rect[2].Y, 0f, 1f, argb);
				buf[8] = new CustomVertex.TransformedColored((float)rect[2].X, (float)rect[2].Y, 0f, 1f, argb);
				buf[9] = new CustomVertex.TransformedColored((float)rect[3].X, (float)rect[3].Y, 0f, 1f, argb);
				buf[10] = new CustomVertex.TransformedColored((float)rect[3].X, (float)rect[3].Y, 0f, 1f, argb);
				buf[11] = new CustomVertex.TransformedColored((float)rect[0].X, (float)rect[0].Y, 0f, 1f, argb);
			}

			Gx.Device.DynamicSmall.Unlock();

			Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
			Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
			if (outline) {
				// The outline starts at vertex 4. The count of 8 is passed as the primitive count
				// that this device wrapper expects.
				Gx.Device.DrawPrimitives(PrimitiveType.LineList, 4, 8);
			}
			Gx.Device.EndProgram();
			Gx.Device.SetProgram(prevProgram);
			Gx.Device.SetBlendState(prevBlendState);
			Gx.Device.SetDepthState(prevDepthState);
		}

		public void FillScreenPolygon(Vector2[] corners, Color color, bool outline, int depthState, int blendState) {

			// Vertices are uploaded in chunks of at most 900. That is a multiple of 3, so each
			// TriangleList chunk holds whole triangles.
			const int maxBatchSize = 900;
			int[] polygons = null;
			Vector2[] newVertices = null;
			int n = corners.Length;
			using (var tess = new PolygonTessellator()) {
				tess.StartPolygon(n, false);
				for (int i = 0; i < n; i++) {
					var pt = corners[i];
					tess.AddVertex(pt.X, pt.Y, 0, i);
				}
				// polygons holds triangle vertex indices. An index of n or more points into
				// newVertices, at index minus n, which holds points the tessellator added.
				tess.Tessellate(ref polygons, ref newVertices);
			}
			if (polygons == null || polygons.Length == 0) {
				return; // nothing to fill and/or something went wrong
			}

			var argb = color.ToArgb();
			var prevDepthState = Gx.Device.SetDepthState(depthState);
			var prevBlendState = Gx.Device.SetBlendState(blendState);
			var prevProgram = Gx.Device.SetProgram(Device.ShaderTransformedColored);

			Gx.Device.BeginProgram();
			var buf = Gx.Device.DynamicTransformedColored;

			int itemsRemaining = polygons.Length;
			int batchSize = itemsRemaining;
			if (batchSize > maxBatchSize) {
				batchSize = maxBatchSize;
			}
			Gx.Device.Dynamic.Lock(batchSize, buf);
			int indexInBatch = 0;

			for (int i = 0; i < polygons.Length; i++) {
				if (indexInBatch >= batchSize) {
					Gx.Device.Dynamic.Unlock();
					Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.TransformedColored.StrideSize);
					Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, indexInBatch);
					itemsRemaining -= indexInBatch;
					batchSize = itemsRemaining;
					if (batchSize > maxBatchSize) {
						batchSize = maxBatchSize;
					}
					if (batchSize > 0) {
						Gx.Device.Dynamic.Lock(batchSize, buf);
					}
					indexInBatch = 0;
				}

				int index = polygons[i];

				if (index >= n) {
					index -= n;
					var vertex = newVertices[index];
					buf[indexInBatch++] = new CustomVertex.TransformedColored((float)vertex.X, (float)vertex.Y, 0, 1, argb);
				} else {
					var vertex = corners[index];
					buf[indexInBatch++] = new CustomVertex.TransformedColored((float)vertex.X, (float)vertex.Y, 0, 1, argb);
				}

			}

			// Lock is skipped when the remaining count is 0, so Unlock is matched the same way.
			if (batchSize > 0) {
				Gx.Device.Dynamic.Unlock();
			}

			if (indexInBatch > 0) {
				Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.TransformedColored.StrideSize);
				Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, indexInBatch);
			}


			if (outline) {
				// The outline joins consecutive corners and closes the last corner back
				// to the first. That gives n segments of two vertices each.
				itemsRemaining = corners.Length * 2;
				batchSize = itemsRemaining;
				if (batchSize > maxBatchSize) {
					batchSize = maxBatchSize;
				}
				Gx.Device.Dynamic.Lock(batchSize, buf);
				indexInBatch = 0;

				for (int i = 0; i < corners.Length; i++) {
					if (indexInBatch >= batchSize) {
						Gx.Device.Dynamic.Unlock();
						Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.TransformedColored.StrideSize);
						Gx.Device.DrawPrimitives(PrimitiveType.LineList, 0, indexInBatch);
						itemsRemaining -= indexInBatch;
						batchSize = itemsRemaining;
						if (batchSize > maxBatchSize) {
							batchSize = maxBatchSize;
						}
						if (batchSize > 0) {
							Gx.Device.Dynamic.Lock(batchSize, buf);
						}
						indexInBatch = 0;
					}
					var a = corners[i];
					var b = corners[(i + 1) % corners.Length];
					buf[indexInBatch++] = new CustomVertex.TransformedColored((float)a.X, (float)a.Y, 0, 1, argb);
					buf[indexInBatch++] = new CustomVertex.TransformedColored((float)b.X, (float)b.Y, 0, 1, argb);
				}

				if (batchSize > 0) {
					Gx.Device.Dynamic.Unlock();
				}

				if (indexInBatch > 0) {
					Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.TransformedColored.StrideSize);
					Gx.Device.DrawPrimitives(PrimitiveType.LineList, 0, indexInBatch);
				}
			}

			Gx.Device.EndProgram();
			Gx.Device.SetProgram(prevProgram);
			Gx.Device.SetBlendState(prevBlendState);
			Gx.Device.SetDepthState(prevDepthState);
		}



		/// <summary>
		/// Draw a string aligned with the current viewport at the provided position with a specified offset
		/// </summary>
		/// <remarks>Use an empty color for the default</remarks>
		public void DrawScreenText(string text, Point3D screenPt, Vector screenOffset, Color color) {
			if (string.IsNullOrEmpty(text)) {
				return;
			}
			// Text drawing failures are traced and swallowed so that an overlay label cannot break
			// the frame.
			try {
				screenPt = screenPt + screenOffset;
				if (color.IsEmpty) {
					// An empty color means the default, which is black at alpha 150.
					color = Color.FromArgb(150, Color.Black);
				}
				var font = Gx.Device.GetFont(Device.Arial10, DpiScale);
				var clip = Gx.Device.MeasureString(font, text, DrawStringFormat.LeftVerticalCenter);
				// The rectangle is centered vertically on screenPt. The measured width keeps the
				// text from being clipped.
				clip = new Rectangle((int)screenPt.X, (int)screenPt.Y - clip.Height / 2, clip.Width, clip.Height);
				Gx.Device.DrawString(font, text, clip, DrawStringFormat.LeftVerticalCenter, color);
			} catch (Exception e) {
				Trace.WriteLine(e.Message);
				Trace.WriteLine(e.StackTrace);
			}
		}

		/// <summary>
		/// Draw 3D text that is aligned with the current viewport
		/// </summary>
		/// <remarks>Don't waste too many draw calls with this</remarks>
		public void DrawText(string text, Point3D modelPt, Vector screenOffset, Color color) {
			DrawScreenText(text, GetScreenPoint(modelPt), screenOffset, color);
		}

		/// <summary>
		/// Draws a line based on the appearance and points provided.
		/// </summary>
		public void DrawLine(IList<Point3D> points, LineAppearance appear) {
			if (points.Count == 0) {
				return;
			}
			// CustomLine is read once so that the Pen and Draw use the same instance.
			var line = CustomLine; // need to store for below
			// Only the Normal display style is depth-tested. Every other style draws over the
			// geometry.
			bool zBuffer = (appear.DisplayStyle == DisplayStyle.Normal);

			int prevDepthState = Gx.Device.SetDepthState(Gx.DepthState(zBuffer, false));
			int prevBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite); // for outline points and such

			using (new CustomLine.Pen(line, appear.Width, appear.Pattern, appear.PatternScale, false)) {
				var color = (appear.Color.IsEmpty)
					? GetSketchDarkColor(RubberBandColor, AdjustSketchColor)
					: appear.Color;

				line.Draw(ConvertPosition.ArrayToDirectX(points), color);
			}

			Gx.Device.SetBlendState(prevBlendState);
			Gx.Device.SetDepthState(prevDepthState);
		}

		#endregion Draw Screen Overlays

	}
}
