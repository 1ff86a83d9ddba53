/*
 * Draws the scene overlays for volume-interference analysis, find-and-fix interference, preview
 * bodies and replace-face accuracy, each by tinting a source colour in HLS space and issuing mesh
 * and edge passes on the shared Gx.Device. Each public method saves the blend, depth, program and
 * sometimes render state it changes and puts them back after its passes.
 * DrawAnalysisVolumeInterference first draws the intersection volumes, then calls
 * DrawIntersectionSourceBodies to overlay the bodies that produced them, and finally highlights a
 * preselected volume. The scene-level transform stack, the frontColor and backColor fields and the
 * bodyAlpha field are shared with the rest of GraphicsScene and are changed only for the length of
 * a pass.
 */
using OblaLio.Commands;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;
using OblaLio.Modeler;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface {
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable {
		/// <summary>
		/// Runs three stages: the intersection volumes with an optional cross-section pass, then
		/// the source bodies over a cleared depth buffer, then a highlight of the preselected
		/// volume when volume is true. The highlight stage runs even when intersectBodies is empty.
		/// Any exception from any stage is caught and discarded.
		/// </summary>
		public void DrawAnalysisVolumeInterference(ICollection<INominalBody> nomBodies, IDictionary<ISolidBody, BodyDisplay> intersectBodies, bool volume) {
			IHasVisualOverride visualOverrides = ((IHasVisualOverrideProvider)this.HostWindow).VisualOverrides;
			try {
				if (intersectBodies.Count > 0) {
					// Depth is only read, not written, while the volumes are drawn, and it is
					// re-enabled once the source bodies are done.
					SetDepthBuffer(DepthBuffer.Read);
					ColorHls hlsColor = (ColorHls)((IHasPresentation)((IHasRootContext)this.HostWindow).RootContext).CurrentLayer.Color;
					// A near-grey layer colour (saturation below 0.0001) keeps its saturation and
					// only has its hue set to 120. Any other colour has its saturation forced to
					// 0.8. For example, a layer colour at saturation 0.3 and light 0.7 becomes
					// saturation 0.8 and light 0.45.
					if ((double)hlsColor.Saturation < 0.0001) {
						hlsColor.Hue = 120f;
					} else {
						hlsColor.Saturation = 0.8f;
					}
					hlsColor.Light = 0.45f;
					Color color = (Color)hlsColor;
					// The scene is dimmed with the value 200 only once; if it is already dimmed,
					// this call leaves it as it is.
					if (!this.isSceneDimmed) {
						this.DimScene(200);
					}
					// The previous blend and depth states returned here, and the previous program
					// in hVar, are what the end of this block restores.
					int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
					int depthState = Gx.Device.SetDepthState(Device.DepthState3);
					Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
					EffectHandle hVar = Gx.Device.SetProgram(this.IsClipping ? Device.ShaderBodyPhongClip : Device.ShaderBodyPhong);
					Gx.Device.BeginProgram();
					RenderBodyItem renderBodyItem = new RenderBodyItem(null);
					renderBodyItem.bodyType = DesignBodyType.Solid;
					renderBodyItem.bodyColor = ColorValue.FromColor(color);
					this.lastBodyColor = ColorValue.Empty;
					// One RenderBodyItem is reused for every body, and only actualBodyDisplay
					// changes per iteration; volumes whose solid is deleted are skipped.
					foreach (KeyValuePair<ISolidBody, BodyDisplay> keyValuePair in intersectBodies) {
						if (!((ITopology)keyValuePair.Key).IsDeleted) {
							renderBodyItem.actualBodyDisplay = keyValuePair.Value;
							this.DrawBodyItemInternal(renderBodyItem, false, false, Technique.Initial, false, false, true);
						}
					}
					Gx.Device.EndProgram();
					Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
					// The cross-section pass draws the same volumes again with the flat clip
					// shader in a darker shade of the colour.
					if (this.ShouldDoCrossCutRenderPass && this.ShowCrossSectionsFaces) {
						int alpha = this.bodyAlpha;
						// bodyAlpha is raised to 255 while clipping and set to 80 otherwise, and
						// the saved value is put back after the pass.
						this.bodyAlpha = (this.IsClipping ? 255 : 80);
						Gx.Device.SetProgram(Device.ShaderBodyFlatClip);
						Gx.Device.BeginProgram();
						// hlsColor still holds the 0.8 saturation set above, so a coloured layer
						// moves to 0.95 and a grey one keeps its near-zero saturation; light drops
						// to 0.2.
						if ((double)hlsColor.Saturation >= 0.0001) {
							hlsColor.Saturation = 0.95f;
						}
						hlsColor.Light = 0.2f;
						renderBodyItem.bodyColor = ColorValue.FromColor(hlsColor.Color);
						foreach (KeyValuePair<ISolidBody, BodyDisplay> keyValuePair2 in intersectBodies) {
							if (!((ITopology)keyValuePair2.Key).IsDeleted) {
								renderBodyItem.actualBodyDisplay = keyValuePair2.Value;
								// Each body is drawn twice: first under the no-blend, no-write
								// state with the fifth argument true, then with blending under
								// depth state 2. Depth state 3 is then restored so the next body
								// starts from the same state.
								Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
								this.DrawBodyItemInternal(renderBodyItem, false, false, Technique.Flat, true, false, true);
								Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
								Gx.Device.SetDepthState(Device.DepthState2);
								this.DrawBodyItemInternal(renderBodyItem, false, false, Technique.Flat, false, false, true);
								Gx.Device.SetDepthState(Device.DepthState3);
							}
						}
						Gx.Device.EndProgram();
						this.bodyAlpha = alpha;
					}
					// The depth buffer is cleared so the source bodies are drawn without being
					// depth-tested against the volumes just drawn.
					this.ClearDepthBuffer();
					this.DrawIntersectionSourceBodies(nomBodies, visualOverrides);
					Gx.Device.SetProgram(hVar);
					Gx.Device.SetBlendState(blendState);
					Gx.Device.SetDepthState(depthState);
					// DrawIntersectionSourceBodies leaves depth state 2 and its own blend and
					// render states set; the saved blend and depth states are put back here, and
					// depth is cleared again for later scene drawing.
					this.ClearDepthBuffer();
					this.SetDepthBuffer(DepthBuffer.Enabled);
				}
				if (volume) {
					SelectionHit preselectionHit = ((IHasSelection)((IHasRootContext)this.HostWindow).RootContext).PreselectionHit;
					BodyDisplay bodyDisplay;
					// The preselected target is looked up in intersectBodies, so only a hovered
					// intersection volume is highlighted, never a source body.
					if (!preselectionHit.IsEmpty && intersectBodies.TryGetValue(preselectionHit.Target as ISolidBody, out bodyDisplay)) {
						int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
						bodyDisplay.EnsureGraphics();
						Color color;
						Color backColor;
						// With the Original scheme both faces use the fixed selected-highlight
						// colour. Otherwise the layer colour gives a light front at 0.9 and a dark
						// back at 0.2.
						if (HighlightColorScheme == HighlightColorScheme.Original) {
							color = facePrimaryHighlightSelected;
							backColor = facePrimaryHighlightSelected;
						} else {
							ColorHls hlsColor = (ColorHls)((IHasPresentation)((IHasRootContext)this.HostWindow).RootContext).CurrentLayer.Color;
							if ((double)hlsColor.Saturation < 0.0001) {
								hlsColor.Hue = 120f;
							} else {
								hlsColor.Saturation = 1f;
							}
							hlsColor.Light = 0.9f;
							color = (Color)hlsColor;
							hlsColor.Light = 0.2f;
							backColor = (Color)hlsColor;
						}
						EffectHandle program = this.SetHighLightShader(GraphicsScene.graphicsDevice.ShaderHighLightSelect, color, backColor);
						Texture texture = Gx.Device.SetTexture(0, GraphicsDevice.HighLightSelectTexture);
						// After SetHighLightShader, W of the scene's frontColor and backColor
						// fields is overwritten with 0.4, and those values are what
						// SetHighlightParams receives.
						this.frontColor.W = 0.4f;
						this.backColor.W = 0.4f;
						Gx.Device.SetHighlightParams(this.frontColor, this.backColor);
						Gx.Device.SetSpotSize(0f);
						Gx.Device.BeginProgram();
						bodyDisplay.DrawMesh();
						Gx.Device.EndProgram();
						Gx.Device.SetTexture(0, texture);
						Gx.Device.SetProgram(program);
						Gx.Device.SetBlendState(blendState);
					}
				}
			} catch (Exception) {
			}
		}
		/// <summary>
		/// Works in two loops over nomBodies. The first draws every live source body as a shaded
		/// mesh with blending but no depth write. The second draws each body again with the
		/// highlight shader and then its edges. Both loops resolve an occurrence to its master's
		/// display and apply the occurrence transform combined with any pending display transform.
		/// </summary>
		private void DrawIntersectionSourceBodies(ICollection<INominalBody> nomBodies, IHasVisualOverride vo) {
			Gx.Device.SetBlendState(Device.BlendStateDoBlendNoWrite);
			Gx.Device.SetRenderState(Device.RenderStateBias0Slope5Cullnone);
			EffectHandle program = this.IsClipping ? Device.ShaderBodyPhongClip : Device.ShaderBodyPhong;
			program = Gx.Device.SetProgram(program);
			Gx.Device.BeginProgram();
			foreach (INominalBody item in nomBodies) {
				if (!((IDeleteStateProvider)item).IsDeleted) {
					bool useBody = true;
					Matrix matrix = null;
					// For an occurrence, the display belongs to the master body, and the
					// occurrence's TransformFromMaster places that master mesh at the occurrence's
					// position.
					INominalBody master = item;
					ITransformOcc transformOcc = item as ITransformOcc;
					if (transformOcc != null) {
						matrix = transformOcc.TransformFromMaster;
						master = Occurrence.GetMaster<INominalBody>(item);
					}
					BodyDisplay actualBodyDisplay;
					if (GraphicsSceneContext.TryGetActualBodyDisplay(master, out actualBodyDisplay)) {
						// DrawMesh is passed useBody false only when AmiIntegration is on, both
						// melmedex meshes exist, the mesh is not pending and the body mesh is
						// visible under the current overrides.
						if (GraphicsSceneContext.AmiIntegration && actualBodyDisplay.melmedexBodyMesh != null && actualBodyDisplay.melmedexMesh != null && !actualBodyDisplay.melmedexMesh.pending && GraphicsSceneContext.IsBodyMeshVisible(item, vo)) {
							useBody = false;
						}
						actualBodyDisplay.EnsureGraphics();
						// A pending display transform is multiplied after the occurrence
						// transform; with no occurrence transform, it is used alone.
						if (actualBodyDisplay.IsTransformPending) {
							matrix = ((matrix == null) ? actualBodyDisplay.PendingTransform : (matrix * actualBodyDisplay.PendingTransform));
						}
						// The transform is pushed only when there is one to apply, and the same
						// condition pops it after the draw, so the stack stays balanced.
						if (matrix != null) {
							this.PushTransform();
							this.AddTransform(matrix);
						}
						actualBodyDisplay.DrawMesh(useBody);
						if (matrix != null) {
							this.PopTransform();
						}
					}
				}
			}
			Gx.Device.EndProgram();
			// The program that was active before the first loop is restored here; the second
			// loop's highlight shaders replace it again body by body.
			Gx.Device.SetProgram(program);
			Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullnone);
			Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			Gx.Device.SetDepthState(Device.DepthState2);
			Gx.Device.SetSpotSize(0f);
			foreach (INominalBody item2 in nomBodies) {
				if (!((IDeleteStateProvider)item2).IsDeleted) {
					bool useBody = true;
					Matrix matrix2 = null;
					INominalBody master2 = item2;
					ITransformOcc transformOcc2 = item2 as ITransformOcc;
					if (transformOcc2 != null) {
						matrix2 = transformOcc2.TransformFromMaster;
						master2 = Occurrence.GetMaster<INominalBody>(item2);
					}
					BodyDisplay actualBodyDisplay2;
					if (GraphicsSceneContext.TryGetActualBodyDisplay(master2, out actualBodyDisplay2)) {
						if (GraphicsSceneContext.AmiIntegration && actualBodyDisplay2.melmedexBodyMesh != null && actualBodyDisplay2.melmedexMesh != null && !actualBodyDisplay2.melmedexMesh.pending && GraphicsSceneContext.IsBodyMeshVisible(item2, vo)) {
							useBody = false;
						}
						// This loop does not call EnsureGraphics; the first loop already called it
						// on the display found for the same master.
						if (actualBodyDisplay2.IsTransformPending) {
							matrix2 = ((matrix2 == null) ? actualBodyDisplay2.PendingTransform : (matrix2 * actualBodyDisplay2.PendingTransform));
						}
						if (matrix2 != null) {
							this.PushTransform();
							this.AddTransform(matrix2);
						}
						// With the Original scheme, the fixed face-highlight colour is used.
						// Otherwise the body's overlay-resolved colour becomes a light front at
						// 0.85 and a dark back at 0.2, and a near-grey colour again keeps its
						// saturation and only gets hue 120.
						Color color;
						Color backColor;
						if (HighlightColorScheme == HighlightColorScheme.Original) {
							color = GraphicsScene.facePrimaryHighlightColor;
							backColor = GraphicsScene.facePrimaryHighlightColor;
						} else {
							OverlayAppearance overlayAppearance = this.HostWindow.GetOverlayAppearance(item2);
							IHasVisualOverride visualOverrides = ((IHasVisualOverrideProvider)this.HostWindow).VisualOverrides;
							Color color2 = OverlayAppearanceExt.ResolveColor(overlayAppearance, AppearanceHelper.GetColor((IHasColor)item2, visualOverrides));
							ColorHls hlsColor = (ColorHls)color2;
							if ((double)hlsColor.Saturation < 0.0001) {
								hlsColor.Hue = 120f;
							} else {
								hlsColor.Saturation = 1f;
							}
							hlsColor.Light = 0.85f;
							color = (Color)hlsColor;
							hlsColor.Light = 0.2f;
							backColor = (Color)hlsColor;
						}
						Gx.Device.SetRenderState(Device.RenderStateBias0Slope5Cullnone);
						program = this.SetHighLightShader(GraphicsScene.graphicsDevice.ShaderHighLight, color, backColor);
						Texture texture = Gx.Device.SetTexture(0, GraphicsDevice.HighLightTexture);
						// The highlight alpha here is 0.5, against 0.4 for selection highlights
						// elsewhere in this class.
						this.frontColor.W = 0.5f;
						this.backColor.W = 0.5f;
						Gx.Device.SetHighlightParams(this.frontColor, this.backColor);
						Gx.Device.BeginProgram();
						actualBodyDisplay2.DrawMesh(useBody);
						Gx.Device.EndProgram();
						Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullnone);
						Gx.Device.SetProgram(Device.ShaderEdge);
						// Edges are drawn in the dark back colour with alpha 40, using the edge
						// shader after the highlight program has ended.
						Gx.Device.SetLineColor(ColorValue.FromColor(40, backColor));
						Gx.Device.BeginProgram();
						if (this.HostWindow.EdgeDisplayOptions.ShowRegularEdges) {
							actualBodyDisplay2.DrawRegularEdges(useBody);
						}
						// An unfolded body shows tangent edges according to the context's
						// ShowFlatTangentEdges. Any other body follows the window's
						// ShowTangentEdges option.
						if (actualBodyDisplay2.unfolded) {
							if (GraphicsSceneContext.ShowFlatTangentEdges) {
								actualBodyDisplay2.DrawTangentEdges(useBody);
							}
						} else if (this.HostWindow.EdgeDisplayOptions.ShowTangentEdges) {
							actualBodyDisplay2.DrawTangentEdges(useBody);
						}
						if (this.HostWindow.EdgeDisplayOptions.ShowSoftEdges) {
							actualBodyDisplay2.DrawSoftEdges(useBody);
						}
						Gx.Device.EndProgram();
						// The texture and program that were active before this body's highlight
						// are restored before the next body.
						Gx.Device.SetTexture(0, texture);
						Gx.Device.SetProgram(program);
						if (matrix2 != null) {
							this.PopTransform();
						}
					}
				}
			}
		}
		/// <summary>
		/// Draws the intersection volumes tinted from the given colour, then, when highlight is
		/// true, draws them again with the selection-highlight shader. Depth is only read
		/// throughout and is enabled again at the end. The highlight pass runs even when
		/// intersectBodies is empty, and any exception is caught and discarded.
		/// </summary>
		public void DrawFindFixVolumeInterference(IDictionary<ISolidBody, BodyDisplay> intersectBodies, Color color, bool highlight, bool dimScene) {
			try {
				this.SetDepthBuffer(DepthBuffer.Read);
				if (intersectBodies.Count > 0) {
					ColorHls hlsColor = (ColorHls)color;
					// A coloured input moves to saturation 0.85 and light 0.3; a near-grey one
					// only has its hue set to 120 before its light is changed.
					if ((double)hlsColor.Saturation < 0.0001) {
						hlsColor.Hue = 120f;
					} else {
						hlsColor.Saturation = 0.85f;
					}
					hlsColor.Light = 0.3f;
					Color color2 = (Color)hlsColor;
					// The scene is dimmed with the value 50 only when the caller asks for it and
					// it is not already dimmed.
					if (dimScene && !this.isSceneDimmed) {
						this.DimScene(50);
					}
					int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
					int depthState = Gx.Device.SetDepthState(Device.DepthState3);
					// The tinted colour goes through UpdateBodyColor at alpha 255 and becomes the
					// body material with the Lighten finish, which the device then uses for the
					// whole shaded pass.
					color2 = this.UpdateBodyColor(color2, 255);
					this.SetBodyMaterial(color2, FinishStyle.Lighten, 255);
					Gx.Device.SetMaterial(this.material);
					EffectHandle hVar = Gx.Device.SetProgram(this.IsClipping ? Device.ShaderBodyPhongClip : Device.ShaderBodyPhong);
					Gx.Device.BeginProgram();
					foreach (KeyValuePair<ISolidBody, BodyDisplay> keyValuePair in intersectBodies) {
						if (!((ITopology)keyValuePair.Key).IsDeleted) {
							BodyDisplay value = keyValuePair.Value;
							value.EnsureGraphics();
							value.DrawMesh();
						}
					}
					Gx.Device.EndProgram();
					Gx.Device.SetProgram(hVar);
					Gx.Device.SetBlendState(blendState);
					Gx.Device.SetDepthState(depthState);
					// The depth buffer is cleared after the shaded volumes, so the highlight pass
					// that follows is not depth-tested against them.
					this.ClearDepthBuffer();
				}
				if (highlight) {
					int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
					ColorHls hlsColor = (ColorHls)color;
					if ((double)hlsColor.Saturation < 0.0001) {
						hlsColor.Hue = 120f;
					} else {
						hlsColor.Saturation = 1f;
					}
					hlsColor.Light = 0.9f;
					Color color3 = (Color)hlsColor;
					hlsColor.Light = 0.2f;
					Color color4 = (Color)hlsColor;
					// Both highlight colours are made fully opaque here; the translucency of the
					// overlay comes from the 0.4 W values set just below.
					Color front = Color.FromArgb(255, color3);
					Color back = Color.FromArgb(255, color4);
					EffectHandle program = this.SetHighLightShader(GraphicsScene.graphicsDevice.ShaderHighLightSelect, front, back);
					Texture texture = Gx.Device.SetTexture(0, GraphicsDevice.HighLightSelectTexture);
					this.frontColor.W = 0.4f;
					this.backColor.W = 0.4f;
					Gx.Device.SetHighlightParams(this.frontColor, this.backColor);
					Gx.Device.SetSpotSize(0f);
					Gx.Device.BeginProgram();
					foreach (KeyValuePair<ISolidBody, BodyDisplay> keyValuePair2 in intersectBodies) {
						if (!((ITopology)keyValuePair2.Key).IsDeleted) {
							BodyDisplay value2 = keyValuePair2.Value;
							value2.EnsureGraphics();
							value2.DrawMesh();
						}
					}
					Gx.Device.EndProgram();
					Gx.Device.SetTexture(0, texture);
					Gx.Device.SetProgram(program);
					Gx.Device.SetBlendState(blendState);
				}
				this.SetDepthBuffer(DepthBuffer.Enabled);
			} catch (Exception) {
			}
		}
		/// <summary>
		/// The preview bodies front faces only, with light edges, as the enclosure preview draws them.
		/// </summary>
		public void DrawPreviewBodies(IDictionary<ISolidBody, BodyDisplay> enclosureBodies, Color color, int alpha) {
			DrawPreviewBodies(enclosureBodies, color, alpha, false, false);
		}

		/// <summary>
		/// Draws the preview bodies as shaded meshes at the given alpha, then their regular and
		/// laminar edges. doubleSide adds a pass with the opposite cull mode before the usual one.
		/// darkEdge swaps the light edge colour for a darker or lighter shade of the body colour,
		/// and any exception is caught and discarded.
		/// </summary>
		public void DrawPreviewBodies(IDictionary<ISolidBody, BodyDisplay> enclosureBodies, Color color, int alpha, bool doubleSide, bool darkEdge) {
			try {
				if (enclosureBodies.Count > 0) {
					ColorHls hlsColor = (ColorHls)color;
					if ((double)hlsColor.Saturation < 0.0001) {
						hlsColor.Hue = 120f;
					} else {
						hlsColor.Saturation = 0.85f;
					}
					hlsColor.Light = 0.3f;
					Color color2 = (Color)hlsColor;
					int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
					// Unlike the interference overlays, previews use depth state 2 and keep the
					// depth buffer's current mode.
					int depthState = Gx.Device.SetDepthState(Device.DepthState2);
					this.SetBodyMaterial(color2, FinishStyle.Lighten, alpha);
					Gx.Device.SetMaterial(this.material);
					EffectHandle hVar;
					if (this.isClipping) {
						hVar = Device.ShaderBodyPhongClip;
					} else {
						hVar = Device.ShaderBodyPhong;
					}
					EffectHandle program = Gx.Device.SetProgram(hVar);
					Gx.Device.BeginProgram();
					// The current render state is saved, because the cull mode is switched for the
					// mesh passes and must be restored before the edges are drawn.
					int renderState = Gx.Device.RenderState;
					// For a double-sided preview, a pass with counter-clockwise culling comes
					// before the usual clockwise-culled pass, so faces of both windings are drawn.
					if (doubleSide) {
						Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullccw);
						foreach (KeyValuePair<ISolidBody, BodyDisplay> keyValuePair in enclosureBodies) {
							if (!((ITopology)keyValuePair.Key).IsDeleted) {
								BodyDisplay value = keyValuePair.Value;
								value.EnsureGraphics();
								value.DrawMesh();
							}
						}
					}
					Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
					foreach (KeyValuePair<ISolidBody, BodyDisplay> keyValuePair2 in enclosureBodies) {
						if (!((ITopology)keyValuePair2.Key).IsDeleted) {
							BodyDisplay value2 = keyValuePair2.Value;
							value2.EnsureGraphics();
							value2.DrawMesh();
						}
					}
					Gx.Device.EndProgram();
					Gx.Device.SetRenderState(renderState);
					if (this.isClipping) {
						hVar = Device.ShaderEdgeClip;
					} else {
						hVar = Device.ShaderEdge;
					}
					Gx.Device.SetProgram(hVar);
					Gx.Device.BeginProgram();
					// Light edges use the body's own tinted colour at the preview alpha.
					if (!darkEdge) {
						ColorValue colorValue = ColorValue.FromColor(alpha, color2);
						Gx.Device.SetLineColor(colorValue);
						foreach (KeyValuePair<ISolidBody, BodyDisplay> keyValuePair3 in enclosureBodies) {
							if (!((ITopology)keyValuePair3.Key).IsDeleted) {
								BodyDisplay value3 = keyValuePair3.Value;
								// Bodies with no edges are skipped in both edge passes.
								if (((IBodyWithEdgesInternal)keyValuePair3.Key).Edges.Count > 0) {
									value3.DrawRegularEdges();
									value3.DrawLaminarEdges();
								}
							}
						}
					}
					if (darkEdge) {
						ColorHls hlsColor_ = (ColorHls)color2;
						// A translucent preview, or one whose colour is lighter than 0.3, gets
						// near-black edges at light 0.105. Otherwise the edges are light at 0.6.
						// For example, alpha 128 always gives light 0.105. These edges are always
						// drawn fully opaque.
						if (hlsColor_.Light > 0.3f || alpha < 255) {
							hlsColor_.Light = 0.105f;
						} else {
							hlsColor_.Light = 0.6f;
						}
						if ((double)hlsColor_.Saturation < 0.0001) {
							hlsColor_.Hue = 120f;
						} else {
							hlsColor_.Saturation = 0.875f;
						}
						ColorValue colorValue2 = ColorValue.FromColor(255, (Color)hlsColor_);
						Gx.Device.SetLineColor(colorValue2);
						foreach (KeyValuePair<ISolidBody, BodyDisplay> keyValuePair4 in enclosureBodies) {
							if (!((ITopology)keyValuePair4.Key).IsDeleted) {
								BodyDisplay value4 = keyValuePair4.Value;
								if (((IBodyWithEdgesInternal)keyValuePair4.Key).Edges.Count > 0) {
									value4.DrawRegularEdges();
									value4.DrawLaminarEdges();
								}
							}
						}
					}
					Gx.Device.EndProgram();
					Gx.Device.SetProgram(program);
					Gx.Device.SetBlendState(blendState);
					Gx.Device.SetDepthState(depthState);
				}
			} catch (Exception) {
			}
		}
		/// <summary>
		/// Draws the deviation overlay for a replaced face on the master design body's display, and
		/// does nothing when there is no display. The rendering data in info is rebuilt only when
		/// the display's update state or tessellation quality has moved on, and the new estimate is
		/// then copied to the options panel.
		/// </summary>
		public void DrawReplaceFaceAccuracy(AnalysisReplaceFaceAccuracyInfo info, IFillToolOptionsPanel options) {
			IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)Occurrence.GetMaster<INominalBody>(info.body));
			if (bodyDisplay != null) {
				bodyDisplay.EnsureGraphics();
				if (info.updateState != bodyDisplay.UpdateState || info.tessellationQuality != bodyDisplay.TessellationQuality) {
					info.UpdateRendering(bodyDisplay);
					options.EstimatedDeviation = info.actualDeviation;
				}
				// deviationScale is 1 when the estimated deviation is used. Otherwise it is the
				// user's deviation over the estimate; for example, 0.02 over an estimate of 0.01
				// gives 2.
				float deviationScale = options.UseEstimatedDeviation ? 1f : ((float)(options.Deviation / options.EstimatedDeviation));
				int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
				int depthState = Gx.Device.SetDepthState(Device.DepthState3);
				int renderState = Gx.Device.RenderState;
				EffectHandle program = Gx.Device.SetProgram(Device.ShaderFaceDeviation);
				Gx.Device.SetFaceDeviationInfo(deviationScale);
				// One material is built at alpha 0 and taken before the material is built again at
				// alpha 255, and both are passed to the device together for the deviation shader.
				this.SetBodyMaterial(options.DeviationColor, FinishStyle.Lighten, 0);
				Material material1 = this.material;
				this.SetBodyMaterial(options.DeviationColor, FinishStyle.Lighten, 255);
				Gx.Device.SetMaterial(material1, this.material);
				bool pushed = false;
				// The transform is pushed only for an occurrence that is not at identity, and
				// pushed records whether to pop it afterwards.
				if (!info.transformFromMaster.IsIdentity) {
					pushed = true;
					this.PushTransform();
					this.AddTransform(info.transformFromMaster);
				}
				if (info.dxVertexBuffer != null) {
					Gx.Device.BeginProgram();
					// dxIndexBuffer must have at least as many entries as dxVertexBuffer, since
					// both are indexed by the same loop counter.
					int sizeInBytes = CustomVertex.PositionNormalIndexed.StrideSize;
					Gx.Device.SetRenderState(Device.RenderStateBias0SlopeN5Cullccw);
					for (int i = 0; i < info.dxVertexBuffer.Length; i++) {
						Gx.Device.SetVertexBuffer(0, info.dxVertexBuffer[i], 0, sizeInBytes);
						Gx.Device.SetIndexBuffer(info.dxIndexBuffer[i]);
						// The vertex count is the buffer's size over the vertex stride. The
						// triangle count is the index buffer's size over 6, which means three
						// two-byte indices per triangle; a 600-byte index buffer gives 100
						// triangles.
						Gx.Device.DrawIndexedTriangleList(info.dxVertexBuffer[i].Size / sizeInBytes, 0, info.dxIndexBuffer[i].Size / 6);
					}
					// Every buffer is drawn once with counter-clockwise culling and then once with
					// clockwise culling, so both windings are covered.
					Gx.Device.SetRenderState(Device.RenderStateBias0SlopeN5Cullcw);
					for (int j = 0; j < info.dxVertexBuffer.Length; j++) {
						Gx.Device.SetVertexBuffer(0, info.dxVertexBuffer[j], 0, sizeInBytes);
						Gx.Device.SetIndexBuffer(info.dxIndexBuffer[j]);
						Gx.Device.DrawIndexedTriangleList(info.dxVertexBuffer[j].Size / sizeInBytes, 0, info.dxIndexBuffer[j].Size / 6);
					}
					Gx.Device.EndProgram();
				}
				if (pushed) {
					this.PopTransform();
				}
				Gx.Device.SetProgram(program);
				Gx.Device.SetRenderState(renderState);
				Gx.Device.SetDepthState(depthState);
				Gx.Device.SetBlendState(blendState);
			}
		}
		/// <summary>
		/// Returns null for an evaluation that is not an occurrence. It returns the occurrence's
		/// own transform when the root of its path is not a view or is the given view. Otherwise it
		/// copies the path, puts view at the root and returns the transform of the equivalent
		/// occurrence for the same master. For example, a path [viewA, inst1, inst2] asked for
		/// viewB is resolved as [viewB, inst1, inst2].
		/// </summary>
		private Matrix GetViewSpecificTransform(IEvaluation eval, IAbstractView view) {
			ITransformOcc transformOcc = eval as ITransformOcc;
			if (transformOcc == null) {
				return null;
			}
			if (!(((IOccurrence)transformOcc).PathToMaster[0] is IAbstractView) || (object)((IOccurrence)transformOcc).PathToMaster[0] == (object)view) {
				return transformOcc.TransformFromMaster;
			}
			// The path is copied before its root is replaced, so the occurrence's own PathToMaster
			// is left as it was.
			IInstance[] array = CollectionHelper.ToArray<IInstance>((ICollection<IInstance>)((IOccurrence)transformOcc).PathToMaster);
			array[0] = (IInstance)(object)view;
			return ((ITransformOcc)Occurrence.GetEquivalentOccurrence<IEvaluation, IInstance>((IList<IInstance>)array, Occurrence.GetMaster<IEvaluation>(eval))).TransformFromMaster;
		}

	}
}
