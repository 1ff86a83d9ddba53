/*
 * Draws the overlays for four kinds of mesh controls (face size, face style, match and boundary
 * layers) and splits sampled edge polylines into pieces by mesh spacing. Each Render method first
 * caches, once per RenderList behind a ready flag, which live and meshed faces each control covers
 * and whether their body is visible. It then saves device state, walks the parts applying each
 * part's transform and each body's pending transform, and draws the faces with a texture scale
 * taken from a control value. Device state is restored at the end, and markers for collected
 * vertices are drawn after it. The static helpers cut a polyline at arc-length intervals taken
 * from a list of spacings.
 */
namespace OblaLio.UserInterface
{
	using System;
	using System.Collections.Generic;
	using OblaLio;
	using OblaLio.Geometry;
	using OblaLio.Collections;
	using OblaLio.Inference;
	using DxWrapper;
	using System.Drawing;

	using Byte = System.Byte;
	using Float = System.Single;
	using Int16 = System.Int16;
	using Int32 = System.Int32;
	using Size = System.Drawing.Size;
	using String = System.String;
	using Vector2 = DxWrapper.Vector2;
	using Vector3 = DxWrapper.Vector3;
	using Vector4 = DxWrapper.Vector4;
	using Matrix = OblaLio.Geometry.Matrix;
	using ColorValue = OblaLio.ColorValue;
    using System.Linq;
    using BriveVik.MeshModeler;

    public abstract partial class GraphicsScene
	{
		/// <summary>
		/// Draws face size controls in cyan, with the texture scale taken from each item's resolved
		/// element size. The face list for each item is built on the first call for a RenderList
		/// and reused by later calls until the ready flag is cleared elsewhere.
		/// </summary>
		private void RenderMeshFaceControls(RenderList renderList)
		{
			// The cache pass runs only while the flag is false; it fills item.graphics and
			// item.count, which the drawing loop below reads.
			if (!renderList.meshFaceControlGraphicsReady)
			{
				IHasVisualOverride overrides = this.VisualOverrides;
				INominalBody currBody = null;
				IBodyDisplay currBodyDisplay = null;
				bool isBodyVisible = false;
				foreach (RenderPartItem part in renderList.meshFaceControlItems)
				{
					// Reset per part, because visibility is resolved through this part's
					// occurrence path; a body seen under another part must be looked up again.
					currBody = null;
					foreach (MeshFaceControlRenderItem item in part.meshFaceControls)
					{
						int currCount = 0;
						// Sized for every face of the control, but only the first item.count slots
						// are filled, since dead faces and faces with no mesh data are skipped.
						item.graphics = new MeshFaceControlRenderItem.Graphics[item.Control.Faces.Count];
						foreach (INominalFace face in item.Control.Faces)
						{
							// Faces that are no longer alive are left out of the cache.
							if (face.IsAlive())
							{
								// Consecutive faces of the same body share one visibility check
								// and one display lookup; the work is redone only when the parent
								// body changes.
								if (currBody != face.Parent)
								{
									currBody = face.Parent;
									isBodyVisible = AppearanceHelper.IsVisible(part.path.GetEquivalentOccurrence<INominalBody, IComponent>(currBody), overrides);
									currBodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)currBody);
									// The body's mesh is validated for the position, normal and
									// texture vertex layout and its graphics created before
									// PerFaceInfo is consulted below.
									currBodyDisplay.ValidateBodyMesh(CustomVertex.PositionNormalTextured.StrideSize);
									currBodyDisplay.EnsureGraphics();
								}
								OblaLio.Modeler.IFace modelerFace = ((IDesignFace)face).ModelerFace;
								// Only faces that have an entry in the body's per-face mesh info
								// can be drawn, so others are dropped and the next slot is reused.
								if (currBodyDisplay.PerFaceInfo.ContainsKey(modelerFace))
									item.graphics[currCount++] = new MeshFaceControlRenderItem.Graphics(modelerFace, isBodyVisible, currBodyDisplay);
							}
						}
						// Example: a control with 5 faces, one dead and one missing from
						// PerFaceInfo, leaves count at 3 with slots 3 and 4 unused.
						item.count = currCount;
					}
				}
				renderList.meshFaceControlGraphicsReady = true;
			}
			Device device = Gx.Device;
			// Each Set call returns the prior state, kept here and passed back in reverse order
			// after drawing so the pass leaves the device as it found it.
			int blendStateChange = device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			int depthStateChange = device.SetDepthState(Device.DepthState2);
			int renderStateChange = device.SetRenderState(Device.RenderStateDefault);
			EffectHandle lastShader = device.SetProgram(Device.ShaderFaceSizeControl);

			// Opaque cyan line color for the size controls.
			ColorValue ctrlColor = ColorValue.FromColor(255, Color.Cyan);
			device.SetLineColor(ctrlColor);

			device.BeginProgram();
			bool currHasTransform = false;
			// This outer push is balanced by PopTransform(currHasTransform) after the loop; part
			// transforms replace the top with SetTransform rather than pushing.
			PushTransform();
			foreach (RenderPartItem part in renderList.meshFaceControlItems)
			{
				// A non-identity part transform is set directly; an identity part only resets to
				// identity if an earlier part left a transform in place, which avoids needless
				// state changes.
				if (!(part.TransformIsIdentity))
				{
					currHasTransform = true;
					SetTransform(part.Transform);
				}
				else if (currHasTransform)
				{
					currHasTransform = false;
					SetTransform(Matrix.Identity);
				}
				// Tracks whether a body's pending transform has been pushed; it is kept across
				// items of the same part and popped when the body changes or the part ends.
				bool bodyHasTransform = false;
				IBodyDisplay currBodyDisplay = null;
				foreach (MeshFaceControlRenderItem item in part.meshFaceControls)
				{
					// The pitch comes straight from the item's resolved element size and is used
					// as both texture scale components.
					float ircPitch = (float)item.ResolveElementSize();
					Vector2 texScale = new Vector2((float)ircPitch, ircPitch);
					device.SetTexScale(texScale);
					for (int i = 0; i < item.count; ++i)
					{
						// Hidden bodies keep their cached slots but are not drawn.
						if (item.graphics[i].isBodyVisible)
						{
							// Body switches are rare because faces were cached body by body; on a
							// switch the previous body's transform is popped before the new body's
							// pending transform, if any, is pushed.
							if (currBodyDisplay != item.graphics[i].bodyDisplay)
							{
								currBodyDisplay = item.graphics[i].bodyDisplay;

								currBodyDisplay.EnsureGraphics();
								if (bodyHasTransform)
								{
									PopTransform();
									bodyHasTransform = false;
								}
								if (currBodyDisplay.IsTransformPending)
								{
									PushTransform();
									AddTransform(currBodyDisplay.PendingTransform);
									bodyHasTransform = true;
								}
							}
							// Each face is drawn twice, under two render states whose names differ
							// only in cull winding, so both windings of the face are drawn.
							device.SetRenderState(Device.RenderStateBias0Slope0Cullccw); ;
							currBodyDisplay.DrawFace(item.graphics[i].face);
							device.SetRenderState(Device.RenderStateBias0Slope0Cullcw); ;
							currBodyDisplay.DrawFace(item.graphics[i].face);
						}
					}
				}
				// Pops a body transform still pushed at the end of the part, keeping the stack
				// balanced before the next part sets its transform.
				if (bodyHasTransform)
					PopTransform();
			}
			device.EndProgram();
			// Balances the PushTransform made before the loop.
			PopTransform(currHasTransform);
			device.SetProgram(lastShader);
			device.SetRenderState(renderStateChange);
			device.SetDepthState(depthStateChange);
			device.SetBlendState(blendStateChange);
		}

		/// <summary>
		/// Draws face style controls: faces in translucent cyan, then blue, red and dark green
		/// markers at the end, side and corner vertices of controls that have a visible face. The
		/// face cache is built the same way as for the size controls.
		/// </summary>
		private void RenderMeshFaceStyleControls(RenderList renderList)
		{
			if (!renderList.meshFaceStyleControlGraphicsReady)
			{
				IHasVisualOverride overrides = this.VisualOverrides;
				INominalBody currBody;
				IBodyDisplay currBodyDisplay = null;
				bool isBodyVisible = false;
				foreach (RenderPartItem part in renderList.meshFaceStyleControlItems)
				{
					currBody = null;
					foreach (MeshFaceStyleControlRenderItem item in part.meshFaceStyleControls)
					{
						int currCount = 0;
						item.graphics = new MeshFaceStyleControlRenderItem.Graphics[item.Control.Faces.Count];
						ColorValue ctrlColor = ColorValue.Empty;
						foreach (INominalFace face in item.Control.Faces)
						{
							if (face.IsAlive())
							{
							    OblaLio.Modeler.IFace modelerFace;
								if (currBody != face.Parent)
								{
									currBody = face.Parent;
									isBodyVisible = AppearanceHelper.IsVisible(part.path.GetEquivalentOccurrence<INominalBody, IComponent>(currBody), overrides);
									currBodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)currBody);
									currBodyDisplay.ValidateBodyMesh(CustomVertex.PositionNormalTextured.StrideSize);
									currBodyDisplay.EnsureGraphics();
									Color origColor = AppearanceHelper.GetColor(currBody, overrides);
									Color compColor = Color.FromArgb(~origColor.ToArgb());
									ColorHls ctrlHls = (ColorHls)Color.FromArgb(255, compColor);
									ctrlHls.Hue += 180;
									if (ctrlHls.Light < 0.6)
										ctrlHls.Light = 0.1f;
									else
										ctrlHls.Light = 0.9f;
									ctrlColor = ColorValue.FromColor(200, ctrlHls);
								}
								modelerFace = ((IDesignFace)face).ModelerFace;
								if (currBodyDisplay.PerFaceInfo.ContainsKey(modelerFace))
									item.graphics[currCount++] = new MeshFaceStyleControlRenderItem.Graphics(modelerFace, isBodyVisible, currBodyDisplay);
							}
						}
						item.count = currCount;
					}
				}
				renderList.meshFaceStyleControlGraphicsReady = true;
			}
			Device device = Gx.Device;
			int blendStateChange = device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			int depthStateChange = device.SetDepthState(Device.DepthState2);
			int renderStateChange = device.SetRenderState(Device.RenderStateDefault);
			// Uses the face control program, not the face size control program used for the size
			// and boundary layer passes.
			EffectHandle lastShader = device.SetProgram(Device.ShaderFaceControl);

			// Alpha 60 makes these faces more transparent than the size controls.
			ColorValue ctrlColor1 = ColorValue.FromColor(60, Color.Cyan);
			device.SetLineColor(ctrlColor1);

			device.BeginProgram();
			bool currHasTransform = false;
			PushTransform();
			// Vertex markers are gathered across every part and item into sets keyed by position,
			// so a vertex shared by several controls is drawn once per set.
			HashSet<VertexKey> startVertices = new HashSet<VertexKey>();
			HashSet<VertexKey> sideVertices = new HashSet<VertexKey>();
			HashSet<VertexKey> endVertices = new HashSet<VertexKey>();
			foreach (RenderPartItem part in renderList.meshFaceStyleControlItems)
			{
				if (!(part.TransformIsIdentity))
				{
					currHasTransform = true;
					SetTransform(part.Transform);
				}
				else if (currHasTransform)
				{
					currHasTransform = false;
					SetTransform(Matrix.Identity);
				}
				bool bodyHasTransform = false;
				IBodyDisplay currBodyDisplay = null;
				foreach (MeshFaceStyleControlRenderItem item in part.meshFaceStyleControls)
				{
					// Default pitch of 1000 when ElementSize is null or not positive; otherwise
					// the pitch is its reciprocal, e.g. ElementSize 0.01 gives 100.
					double ircPitch = 1000;
					if (item.Control.ElementSize != null)
					{
						if (item.Control.ElementSize > 0d)
						{
							ircPitch = 1d / (double)(item.Control.ElementSize);
						}
					}
					// The pitch is capped at 0.2 / pixelSize; with pixelSize 0.002 the cap is 100,
					// so a pitch of 1000 becomes 100 while 50 stays 50.
					if (ircPitch > (0.2 / pixelSize))
						ircPitch = (0.2 / pixelSize);
					Vector2 texScale = new Vector2((float)ircPitch, (float)ircPitch);
					device.SetTexScale(texScale);
					for (int i = 0; i < item.count; ++i)
					{
						if (item.graphics[i].isBodyVisible)
						{
							if (currBodyDisplay != item.graphics[i].bodyDisplay)
							{
								currBodyDisplay = item.graphics[i].bodyDisplay;
								currBodyDisplay.EnsureGraphics();
								if (bodyHasTransform)
								{
									PopTransform();
									bodyHasTransform = false;
								}
								if (currBodyDisplay.IsTransformPending)
								{
									PushTransform();
									AddTransform(currBodyDisplay.PendingTransform);
									bodyHasTransform = true;
								}
							}
							// Faces here are drawn once, under the RenderStateDefault set above,
							// without the two cull passes of the other controls.
							currBodyDisplay.DrawFace(item.graphics[i].iFace);
						}
					}
					// A control's end vertices are collected only if at least one of its cached
					// faces is on a visible body; the loop stops at the first such face, so they
					// are added at most once per item.
					if (item.Control.EndVertices.Count > 0)
					{
						for (int i = 0; i < item.count; ++i)
						{
							if (item.graphics[i].isBodyVisible)
							{
								foreach (IEdgePoint startVertex in item.Control.EndVertices)
								{
									// Each listed point is cast to EdgePoint and keyed by its
									// vertex position.
									EdgePoint edgePoint = startVertex as EdgePoint;
									VertexKey vertexKey = new VertexKey(edgePoint.Vertex.Position);
									startVertices.Add(vertexKey);
								}
								break;
							}
						}
					}
					// Side vertices follow the same visible-face rule as the end vertices.
					if (item.Control.SideVertices.Count > 0)
					{
						for (int i = 0; i < item.count; ++i)
						{
							if (item.graphics[i].isBodyVisible)
							{
								foreach (IEdgePoint sideVertex in item.Control.SideVertices)
								{
									EdgePoint edgePoint = sideVertex as EdgePoint;
									VertexKey vertexKey = new VertexKey(edgePoint.Vertex.Position);
									sideVertices.Add(vertexKey);
								}
								break;
							}
						}
					}
					// Corner vertices follow the same visible-face rule and go into the set drawn
					// in dark green.
					if (item.Control.CornerVertices.Count > 0)
					{
						for (int i = 0; i < item.count; ++i)
						{
							if (item.graphics[i].isBodyVisible)
							{
								foreach (IEdgePoint endVertex in item.Control.CornerVertices)
								{
									EdgePoint edgePoint = endVertex as EdgePoint;
									VertexKey vertexKey = new VertexKey(edgePoint.Vertex.Position);
									endVertices.Add(vertexKey);
								}
								break;
							}
						}
					}
				}
				// Pops a body transform still pushed when the part ends.
				if (bodyHasTransform)
					PopTransform();
			}
			device.EndProgram();
			PopTransform(currHasTransform);
			device.SetProgram(lastShader);
			device.SetRenderState(renderStateChange);
			device.SetDepthState(depthStateChange);
			device.SetBlendState(blendStateChange);
			// Markers are drawn after the face program has ended and device states are restored,
			// using 16-segment circles of size 5 in a color per vertex kind.
			if (startVertices.Count > 0)
				DrawVertices(startVertices, GraphicsSceneContext.Circle16, 5.0f, Color.Blue);

			if (sideVertices.Count > 0)
				DrawVertices(sideVertices, GraphicsSceneContext.Circle16, 5.0f, Color.Red);

			if (endVertices.Count > 0)
				DrawVertices(endVertices, GraphicsSceneContext.Circle16, 5.0f, Color.DarkGreen);
		}

		/// <summary>
		/// Draws match controls: faces in translucent yellow, low faces in yellow after each part,
		/// and the two collected match vertices in orange and dark blue. Unlike the other passes,
		/// the body transform flag is reset for each item rather than each part.
		/// </summary>
		private void RenderMeshMatchControls(RenderList renderList)
		{
			if (!renderList.meshMatchControlGraphicsReady)
			{
				IHasVisualOverride overrides = this.VisualOverrides;
				INominalBody currBody = null;
				IBodyDisplay currBodyDisplay = null;
				bool isBodyVisible = false;
				foreach (RenderPartItem part in renderList.meshMatchControlItems)
				{
					currBody = null;
					foreach (MeshMatchControlRenderItem item in part.meshMatchControls)
					{
						int currCount = 0;
						item.graphics = new MeshMatchControlRenderItem.Graphics[item.Control.Faces.Count];
						foreach (INominalFace face in item.Control.Faces)
						{
							if (face.IsAlive())
							{
								if (currBody != face.Parent)
								{
									currBody = face.Parent;
									isBodyVisible = AppearanceHelper.IsVisible(part.path.GetEquivalentOccurrence<INominalBody, IComponent>(currBody), overrides);
									currBodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)currBody);
									currBodyDisplay.ValidateBodyMesh(CustomVertex.PositionNormalTextured.StrideSize);
									currBodyDisplay.EnsureGraphics();
								}
								OblaLio.Modeler.IFace modelerFace = ((IDesignFace)face).ModelerFace;
								if (currBodyDisplay.PerFaceInfo.ContainsKey(modelerFace))
									item.graphics[currCount++] = new MeshMatchControlRenderItem.Graphics(modelerFace, isBodyVisible, currBodyDisplay);
							}
						}
						item.count = currCount;
					}
				}
				renderList.meshMatchControlGraphicsReady = true;
			}
			Device device = Gx.Device;
			int blendStateChange = device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			int depthStateChange = device.SetDepthState(Device.DepthState2);
			int renderStateChange = device.SetRenderState(Device.RenderStateDefault);
			EffectHandle lastShader = device.SetProgram(Device.ShaderFaceControl);

			ColorValue ctrlColor = ColorValue.FromColor(80, Color.Yellow);
			device.SetLineColor(ctrlColor);

			device.BeginProgram();
			bool currHasTransform = false;
			PushTransform();
			// Low faces are gathered per part and drawn and cleared after that part; match
			// vertices are gathered across the whole pass.
			HashSet<IEvaluation> lowFaces = new HashSet<IEvaluation>();
			HashSet<VertexKey> vertices = new HashSet<VertexKey>();
			foreach (RenderPartItem part in renderList.meshMatchControlItems)
			{
				if (!(part.TransformIsIdentity))
				{
					currHasTransform = true;
					SetTransform(part.Transform);
				}
				else if (currHasTransform)
				{
					currHasTransform = false;
					SetTransform(Matrix.Identity);
				}
				foreach (MeshMatchControlRenderItem item in part.meshMatchControls)
				{
					// The pitch here is fixed at 500, still subject to the 0.2 / pixelSize cap;
					// with pixelSize 0.001 the cap is 200.
					double ircPitch = 500;
					if (ircPitch > (0.2 / pixelSize))
						ircPitch = (0.2 / pixelSize);
					Vector2 texScale = new Vector2((float)ircPitch, (float)ircPitch);
					device.SetTexScale(texScale);
					// Reset per item, and any body transform pushed for this item is popped at the
					// end of the item's loop.
					bool bodyHasTransform = false;
					IBodyDisplay currBodyDisplay = null;
					for (int i = 0; i < item.count; ++i)
					{
						if (item.graphics[i].isBodyVisible)
						{
							if (currBodyDisplay != item.graphics[i].bodyDisplay)
							{
								currBodyDisplay = item.graphics[i].bodyDisplay;
								currBodyDisplay.EnsureGraphics();
								if (bodyHasTransform)
								{
									PopTransform();
									bodyHasTransform = false;
								}
								if (currBodyDisplay.IsTransformPending)
								{
									PushTransform();
									AddTransform(currBodyDisplay.PendingTransform);
									bodyHasTransform = true;
								}
							}
							device.SetRenderState(Device.RenderStateBias0Slope0Cullccw); ;
							currBodyDisplay.DrawFace(item.graphics[i].iFace);
							device.SetRenderState(Device.RenderStateBias0Slope0Cullcw); ;
							currBodyDisplay.DrawFace(item.graphics[i].iFace);

							// The control's low faces are added once for every visible cached
							// face; the set keeps one entry per face, so repeats do not duplicate
							// drawing.
							HashSet<IEvaluation> tlowFaces = new HashSet<IEvaluation>(item.Control.LowFaces);
							CollectionHelper.AddRange(lowFaces, tlowFaces);
							// Vertices are taken only from controls whose vertex collection has
							// exactly two entries, and only entries that are EdgePoints are keyed.
							if (item.Control.VertexCollection.Count == 2)
							{
								foreach (IEvaluation vertexCollect in item.Control.VertexCollection)
								{
									EdgePoint edgePoint = vertexCollect as EdgePoint;
									if (edgePoint != null)
										vertices.Add(new VertexKey(edgePoint.Vertex.Position));
								}
							}
						}
					}
					if (bodyHasTransform)
						PopTransform();
				}
				// Drawn once per part while the face program is still active, then the set is
				// emptied for the next part and the yellow line color is set again before further
				// faces are drawn.
				if (lowFaces.Count > 0)
				{
					DrawMatchControlLowFaces(lowFaces, Color.Yellow);
					lowFaces.Clear();
					ctrlColor = ColorValue.FromColor(80, Color.Yellow);
					device.SetLineColor(ctrlColor);
				}
			}
			device.EndProgram();
			PopTransform(currHasTransform);
			device.SetProgram(lastShader);
			device.SetRenderState(renderStateChange);
			device.SetDepthState(depthStateChange);
			device.SetBlendState(blendStateChange);
			// Markers are drawn only when exactly two distinct positions were collected in the
			// whole pass; the first enumerated is orange and the second dark blue.
			if (vertices.Count == 2)
			{
				bool bFirst = true;
				foreach (VertexKey item in vertices)
				{
					// Each vertex is wrapped in its own set so DrawVertices can give it its own
					// color.
					HashSet<VertexKey> vertex = new HashSet<VertexKey>();
					vertex.Add(item);
					if (bFirst)
					{
						DrawVertices(vertex, GraphicsSceneContext.Circle16, 5.0f, Color.Orange);
						bFirst = false;
					}
					else
						DrawVertices(vertex, GraphicsSceneContext.Circle16, 5.0f, Color.DarkBlue);
				}
			}
		}

        /// <summary>
        /// Draws boundary layer controls in translucent dark blue with the face size program,
        /// drawing each face under both cull windings. The texture pitch comes from the layer count
        /// chosen by the inflation option.
        /// </summary>
        private void RenderMeshBoundaryLayersControls(RenderList renderList) {
            if (!renderList.meshBoundaryLayersControlGraphicsReady) {
                IHasVisualOverride overrides = this.VisualOverrides;
                INominalBody currBody = null;
                IBodyDisplay currBodyDisplay = null;
                bool isBodyVisible = false;
                foreach (RenderPartItem part in renderList.meshBoundaryLayersControlItems) {
                    currBody = null;
                    foreach (MeshBoundaryLayersControlRenderItem item in part.meshBoundaryLayersControls) {
                        int currCount = 0;
                        item.graphics = new MeshBoundaryLayersControlRenderItem.Graphics[item.Control.Faces.Count];
                        foreach (INominalFace face in item.Control.Faces) {
                            if (face.IsAlive()) {
                                if (currBody != face.Parent) {
                                    currBody = face.Parent;
                                    isBodyVisible = AppearanceHelper.IsVisible(part.path.GetEquivalentOccurrence<INominalBody, IComponent>(currBody), overrides);
                                    currBodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)currBody);
                                    currBodyDisplay.ValidateBodyMesh(CustomVertex.PositionNormalTextured.StrideSize);
                                    currBodyDisplay.EnsureGraphics();
                                }
                                OblaLio.Modeler.IFace modelerFace = ((IDesignFace)face).ModelerFace;
                                if (currBodyDisplay.PerFaceInfo.ContainsKey(modelerFace))
                                    item.graphics[currCount++] = new MeshBoundaryLayersControlRenderItem.Graphics(modelerFace, isBodyVisible, currBodyDisplay);
                            }
                        }
                        item.count = currCount;
                    }
                }
                renderList.meshBoundaryLayersControlGraphicsReady = true;
            }
            Device device = Gx.Device;
            int blendStateChange = device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int depthStateChange = device.SetDepthState(Device.DepthState2);
            int renderStateChange = device.SetRenderState(Device.RenderStateDefault);
            EffectHandle lastShader = device.SetProgram(Device.ShaderFaceSizeControl);

            // Alpha 60, dark blue, distinguishes these from the cyan size controls.
            ColorValue ctrlColor = ColorValue.FromColor(60, Color.DarkBlue);
            device.SetLineColor(ctrlColor);

            device.BeginProgram();
            bool currHasTransform = false;
            PushTransform();
            foreach (RenderPartItem part in renderList.meshBoundaryLayersControlItems) {
                if (!(part.TransformIsIdentity)) {
                    currHasTransform = true;
                    SetTransform(part.Transform);
                } else if (currHasTransform) {
                    currHasTransform = false;
                    SetTransform(Matrix.Identity);
                }
                foreach (MeshBoundaryLayersControlRenderItem item in part.meshBoundaryLayersControls) {
                    // Default pitch of 1000 applies when the relevant layer count is null or not
                    // positive.
                    double ircPitch = 1000;
                    // First layer thickness inflation reads NumLayers; every other option reads
                    // MaxLayers.
                    if (item.Control.InflationOptions == InflationOptions.FirstLayerThickness) {
                        if (item.Control.NumLayers != null)
                            if (item.Control.NumLayers > 0) {
                                // Pitch is 1 / (layers * 0.001), so 5 layers give 1 / 0.005 = 200
                                // and 1 layer gives 1000.
                                ircPitch = 1.0 / ((int)item.Control.NumLayers * 0.001);
                        }

                    } else {
                        if (item.Control.MaxLayers != null)
                            if (item.Control.MaxLayers > 0) {
                                ircPitch = 1.0 / ((int)item.Control.MaxLayers * 0.001);
                        }
                    }
                    // Capped at 0.2 / pixelSize like the style and match passes.
                    if (ircPitch > (0.2 / pixelSize))
                        ircPitch = (0.2 / pixelSize);
                    Vector2 texScale = new Vector2((float)ircPitch, (float)ircPitch);
                    device.SetTexScale(texScale);
                    // Per item, as in the match pass; the pop after the face loop keeps the stack
                    // balanced item by item.
                    bool bodyHasTransform = false;
                    IBodyDisplay currBodyDisplay = null;
                    for (int i = 0; i < item.count; ++i) {
                        if (item.graphics[i].isBodyVisible) {
                            if (currBodyDisplay != item.graphics[i].bodyDisplay) {
                                currBodyDisplay = item.graphics[i].bodyDisplay;
                                currBodyDisplay.EnsureGraphics();
                                if (bodyHasTransform) {
                                    PopTransform();
                                    bodyHasTransform = false;
                                }
                                if (currBodyDisplay.IsTransformPending) {
                                    PushTransform();
                                    AddTransform(currBodyDisplay.PendingTransform);
                                    bodyHasTransform = true;
                                }
                            }
                            device.SetRenderState(Device.RenderStateBias0Slope0Cullccw); ;
                            currBodyDisplay.DrawFace(item.graphics[i].iFace);
                            device.SetRenderState(Device.RenderStateBias0Slope0Cullcw); ;
                            currBodyDisplay.DrawFace(item.graphics[i].iFace);
                        }
                    }
                    if (bodyHasTransform)
                        PopTransform();
                }
            }
            device.EndProgram();
            PopTransform(currHasTransform);
            device.SetProgram(lastShader);
            device.SetRenderState(renderStateChange);
            device.SetDepthState(depthStateChange);
            device.SetBlendState(blendStateChange);
        }

        /// <summary>
        /// Splits a sampled edge polyline into consecutive sub-polylines whose arc lengths follow
        /// the block edge's current mesh spacings, reusing the last spacing once the list runs out.
        /// Returns an empty list when the edge has no spacings; otherwise rendering must hold at
        /// least one point.
        /// </summary>
        public static List<Vector3[]> GetBlockEdgeRendering(IBlockEdge blkEdge, Vector3[] rendering)
        {
            List<Vector3[]> retVal = new List<Vector3[]>();
            // Each spacing is the arc length of one piece, in order along the polyline.
            double[] blockMeshSizes = blkEdge.GetCurrentEdgeMeshSpacings();
            if (blockMeshSizes != null)
            {
                // The first piece starts at the polyline's first point; each later piece starts at
                // the cut point that ended the previous one.
                Vector3 prevPt = rendering[0];
                List<Vector3> subRendering = new List<Vector3>();
                subRendering.Add(prevPt);
                double interval = blockMeshSizes[0];
                double length = 0.0;
                int currSection = 0;
                int currentRenderingIndex = 1;
                // currentRenderingIndex advances only when a whole segment fits in the current
                // piece; after a cut the same segment is examined again from the cut point.
                while (currentRenderingIndex < rendering.Length)
                {
                    Vector3 nextPt = rendering[currentRenderingIndex];
                    double xdiff = (nextPt.X - prevPt.X);
                    double ydiff = (nextPt.Y - prevPt.Y);
                    double zdiff = (nextPt.Z - prevPt.Z);
                    double deltalength = System.Math.Sqrt(xdiff * xdiff + ydiff * ydiff + zdiff * zdiff);
                    length += deltalength;
                    // The segment fits if the length accumulated in this piece, including it, does
                    // not exceed the spacing, so its end point joins the piece.
                    if (length <= interval)
                    {
                        subRendering.Add(nextPt);
                        prevPt = nextPt;
                        currentRenderingIndex++;
                    }
                    else if (deltalength > 0.0)
                    {
                        xdiff = (nextPt.X - prevPt.X);
                        ydiff = (nextPt.Y - prevPt.Y);
                        zdiff = (nextPt.Z - prevPt.Z);
                        // The square root repeats deltalength, so factor is (interval - length
                        // before this segment) / deltalength, the fraction of the segment needed
                        // to reach the spacing. Example: interval 1 and segment (0,0,0) to (3,0,0)
                        // give factor 1/3 and a cut at (1,0,0); the rest is cut at (2,0,0), then
                        // (3,0,0) fits, giving pieces [0,1], [1,2], [2,3].
                        double factor = (deltalength - (length - interval)) / System.Math.Sqrt(xdiff * xdiff + ydiff * ydiff + zdiff * zdiff);
                        xdiff = prevPt.X + xdiff * factor;
                        ydiff = prevPt.Y + ydiff * factor;
                        zdiff = prevPt.Z + zdiff * factor;
                        nextPt = new Vector3(xdiff, ydiff, zdiff);
                        subRendering.Add(nextPt);
                        retVal.Add(subRendering.ToArray());
                        currSection++;
                        // Moves to the next spacing, or keeps the current one once the list is
                        // exhausted; e.g. spacings [1, 2] on a length of 5 give pieces of 1, 2 and
                        // 2.
                        interval = currSection < blockMeshSizes.Length ? blockMeshSizes[currSection] : interval;
                        length = 0.0;

                        subRendering.Clear();
                        prevPt = nextPt;
                        subRendering.Add(prevPt);
                    }
                    else
                    { currentRenderingIndex++; }
                }
                // The trailing piece, shorter than or equal to its spacing, is added; it always
                // holds at least its start point, so a piece can be a single point when the last
                // cut lands on the final point.
                if (subRendering.Count > 0)
                    retVal.Add(subRendering.ToArray());
            }
            return retVal;
        }

        /// <summary>
        /// Splits a sampled polyline of a block edge into pieces whose lengths come from the edge's
        /// bunching for the given bias, division count and end heights and growth ratios. Uses the
        /// same cutting loop as GetBlockEdgeRendering, and returns an empty list when the element
        /// size is not positive or the edge gives no sizes.
        /// </summary>
        public static List<Vector3[]> GetBlockEdgeSizeCtrlRendering(Vector3[] rendering, IBlockEdge blkEdge, AnalysisMeshControlBiasType biasType, double dSize,
                    double leftHeight, double rightHeight, double leftGrowthRatio, double rightGrowthRatio)
        {

            List<Vector3[]> retVal = new List<Vector3[]>();
            int numDivisions = 0;
            double elemSize = dSize;
            // A negative dSize is a division count: -4 on an edge of length 10 gives 4 divisions
            // of 2.5. A positive dSize is an element size, and the count rounds up unless the
            // remainder is tiny: 10 / 3 = 3.33, plus 0.999 floors to 4.
            if (dSize < 0)
            {
                elemSize = blkEdge.Length / (-dSize);
                numDivisions = (int)(-dSize);
            }
            else
            { numDivisions = (int)System.Math.Floor((blkEdge.Length / elemSize) + 0.999); }

            // A zero dSize leaves elemSize 0, so no bunching is requested and the list stays
            // empty.
            if (elemSize > 0)
            {
                string biasStr = null;
                // The growth ratio cap passed to the bunching is set very high.
                double maxGrowthRatio = 1e+10;
                // Maps each bias type to the name the bunching call expects; Rightweight maps to
                // "default", and a type not listed leaves the name null.
                switch (biasType)
                {
                    case AnalysisMeshControlBiasType.Uniform:
                        biasStr = "uniform";
                        break;
                    case AnalysisMeshControlBiasType.Rightweight:
                        biasStr = "default";
                        break;
                    case AnalysisMeshControlBiasType.Bigeometric2:
                        biasStr = "bigeometric2";
                        break;
                    case AnalysisMeshControlBiasType.Geometric2:
                        biasStr = "geo2";
                        break;
                    case AnalysisMeshControlBiasType.Geometric1:
                        biasStr = "geo1";
                        break;
                }
                double[] blockMeshSizes = blkEdge.GetEdgeBunching(biasStr, numDivisions, maxGrowthRatio, leftHeight,
                         rightHeight, leftGrowthRatio, rightGrowthRatio);
                if (blockMeshSizes != null)
                {
                    // Cutting starts at the polyline's first point, so rendering must hold at
                    // least one point.
                    Vector3 prevPt = rendering[0];

                    List<Vector3> subRendering = new List<Vector3>();
                    subRendering.Add(prevPt);
                    // From here elemSize holds the current piece's length from the bunching
                    // result, not the requested size.
                    elemSize = blockMeshSizes[0];
                    double length = 0.0;
                    int currSection = 0;
                    int currentRenderingIndex = 1;
                    while (currentRenderingIndex < rendering.Length)
                    {
                        Vector3 nextPt = rendering[currentRenderingIndex];
                        double xdiff = (nextPt.X - prevPt.X);
                        double ydiff = (nextPt.Y - prevPt.Y);
                        double zdiff = (nextPt.Z - prevPt.Z);
                        double deltalength = System.Math.Sqrt(xdiff * xdiff + ydiff * ydiff + zdiff * zdiff);
                        length += deltalength;
                        if (length <= elemSize)
                        {
                            subRendering.Add(nextPt);
                            prevPt = nextPt;
                            currentRenderingIndex++;
                        }
                        else if (deltalength > 0.0)
                        {
                            xdiff = (nextPt.X - prevPt.X);
                            ydiff = (nextPt.Y - prevPt.Y);
                            zdiff = (nextPt.Z - prevPt.Z);
                            // Fraction of the current segment needed to reach the piece length, as
                            // in GetBlockEdgeRendering.
                            double factor = (deltalength - (length - elemSize)) / System.Math.Sqrt(xdiff * xdiff + ydiff * ydiff + zdiff * zdiff);
                            xdiff = prevPt.X + xdiff * factor;
                            ydiff = prevPt.Y + ydiff * factor;
                            zdiff = prevPt.Z + zdiff * factor;
                            nextPt = new Vector3(xdiff, ydiff, zdiff);
                            subRendering.Add(nextPt);
                            retVal.Add(subRendering.ToArray());
                            currSection++;
                            // Once the bunching sizes run out, the last size is reused for the
                            // remaining pieces.
                            elemSize = currSection < blockMeshSizes.Length ? blockMeshSizes[currSection] : elemSize;
                            length = 0.0;

                            subRendering.Clear();
                            prevPt = nextPt;
                            subRendering.Add(prevPt);
                        }
                        else
                        { currentRenderingIndex++; }
                    }
                    // Adds the final, possibly short, piece.
                    if (subRendering.Count > 0)
                        retVal.Add(subRendering.ToArray());
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same cutting as the block edge helper, but the piece lengths come from
        /// CalculateBiasLocations for a plain edge of the given length, bias factor and bias type.
        /// </summary>
        public static List<Vector3[]> GetMeshEdgeSizeCtrlRendering(Vector3[] rendering, double dSize, double edgeLength, double biasFactor, AnalysisMeshControlBiasType biasType)
        {
            List<Vector3[]> retVal = new List<Vector3[]>();
            int numDivisions = 0;
            double elemSize = dSize;
            // Negative dSize means a division count, positive an element size rounded up to a
            // count, e.g. length 7 and size 2 give floor(3.5 + 0.999) = 4 divisions.
            if (dSize < 0)
            {
                elemSize = edgeLength / (-dSize);
                numDivisions = (int)(-dSize);
            }
            else
            { numDivisions = (int)System.Math.Floor((edgeLength / elemSize) + 0.999); }

            if (elemSize > 0)
            {
                // The sizes are used directly; unlike the block edge helper there is no null check
                // on the result.
                double[] blockMeshSizes = CalculateBiasLocations(numDivisions, elemSize, edgeLength, biasFactor, biasType);
                Vector3 prevPt = rendering[0];

                List<Vector3> subRendering = new List<Vector3>();
                subRendering.Add(prevPt);
                // elemSize now holds the first piece length from the bias result.
                elemSize = blockMeshSizes[0];
                double length = 0.0;
                int currSection = 0;
                int currentRenderingIndex = 1;
                while (currentRenderingIndex < rendering.Length)
                {
                    Vector3 nextPt = rendering[currentRenderingIndex];
                    double xdiff = (nextPt.X - prevPt.X);
                    double ydiff = (nextPt.Y - prevPt.Y);
                    double zdiff = (nextPt.Z - prevPt.Z);
                    double deltalength = System.Math.Sqrt(xdiff * xdiff + ydiff * ydiff + zdiff * zdiff);
                    length += deltalength;
                    // The current segment fits within the piece and is taken whole.
                    if (length <= elemSize)
                    {
                        subRendering.Add(nextPt);
                        prevPt = nextPt;
                        currentRenderingIndex++;
                    }
                    else if (deltalength > 0.0)
                    {
                        xdiff = (nextPt.X - prevPt.X);
                        ydiff = (nextPt.Y - prevPt.Y);
                        zdiff = (nextPt.Z - prevPt.Z);
                        // Fraction of the segment that reaches the piece length, used to place the
                        // cut point between prevPt and nextPt.
                        double factor = (deltalength - (length - elemSize)) / System.Math.Sqrt(xdiff * xdiff + ydiff * ydiff + zdiff * zdiff);
                        xdiff = prevPt.X + xdiff * factor;
                        ydiff = prevPt.Y + ydiff * factor;
                        zdiff = prevPt.Z + zdiff * factor;
                        nextPt = new Vector3(xdiff, ydiff, zdiff);
                        subRendering.Add(nextPt);
                        retVal.Add(subRendering.ToArray());
                        currSection++;
                        elemSize = currSection < blockMeshSizes.Length ? blockMeshSizes[currSection] : elemSize;
                        length = 0.0;

                        subRendering.Clear();
                        prevPt = nextPt;
                        subRendering.Add(prevPt);
                    }
                    else
                    { currentRenderingIndex++; }
                }
                // Adds the trailing piece, which starts at the last cut or the first point.
                if (subRendering.Count > 0)
                    retVal.Add(subRendering.ToArray());
            }
            return retVal;
        }
    }
}
