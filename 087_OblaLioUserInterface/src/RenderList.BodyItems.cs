/*
 * Builds the per-body render records for one part: GetBodyItems pairs each master design body with
 * the occurrence body at the same position, then works out each body's visibility, display, fill
 * style, colors, per-face overrides, thread overlays and thick-shell companions. It stores the
 * records in item.bodies and in this.bodyToItem. Face and surface color overrides are collected
 * once per part into the shared partPerFaceColor cache and reused on later builds. Displays that
 * still need faceting are queued into the build data. The ref flag is raised whenever the result
 * differs from the previous list. UpdateCounts then drops each visible record into one of many
 * per-category counters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;

namespace OblaLio.UserInterface
{
	public sealed partial class RenderList
	{
		/// <summary>
		/// Fills item.bodies, and item.thickShells when any exist, for item.part, with occurrence
		/// bodies taken from partOcc. anyAssemblyGeometryChanged is only ever set to true here and
		/// never cleared, so it builds up across calls. It is raised when the body count differs
		/// from oldBodies, when a body is absent from oldList, or when a body's visibility or
		/// runtime update state differs from its old record.
		/// </summary>
		private void GetBodyItems(RenderPartItem item, IPart partOcc, RenderListBuildData data, bool skipOldAppearance, IsSkipCrossCutProvider isSkipCrossCutProvider, RenderBodyItem[] oldBodies, ref bool anyAssemblyGeometryChanged)
		{
			IPart part = item.part;
			IList<IDesignBody> masterBodies = part.DesignBodies;
			// A part without bodies gets the shared empty array. It counts as a change only if the
			// previous build had bodies for it.
			if (masterBodies.Count == 0)
			{
				if (oldBodies != null && oldBodies.Length != 0)
				{
					anyAssemblyGeometryChanged = true;
				}
				item.bodies = Collections.EmptyArray<RenderBodyItem>.Default;
				return;
			}
			List<RenderThickShellItem> thickShells = new List<RenderThickShellItem>();
			// A null oldBodies also counts as a change, so a first build always reports changed
			// geometry for parts that have bodies.
			if (oldBodies == null || oldBodies.Length != masterBodies.Count)
			{
				anyAssemblyGeometryChanged = true;
			}
			// Indexed at the loop head by the same running position as masterBodies, so the two
			// lists are paired purely by order.
			IList<IDesignBody> occurrenceBodies = partOcc.DesignBodies;
			INominalThreadTable threadTable = part.ThreadTable;
			// A null table turns off the thread overlay check for every body of this part further
			// down.
			if (!threadTable.HasThreadedBodies)
			{
				threadTable = null;
			}
			List<RenderBodyItem> bodyItems = new List<RenderBodyItem>(masterBodies.Count);
			Dictionary<INominalBody, BodyColorOverride> bodyColorOverrides = null;
			IList<IFaceColor> faceColors = ((IEvaluation)part).GetChildren<IFaceColor>();
			IList<ISurfaceColor> surfaceColors = ((IEvaluation)part).GetChildren<ISurfaceColor>();
			bool isSharedTopoReview = false;
			HashSet<IEvaluation> sharedTopoSelection = null;
			// During a shared-topology review, bodies outside the review selection are ghosted and
			// recolored later in the loop.
			if (data.window != null && data.window.IsDiscoSharedTopoReviewOperation)
			{
				isSharedTopoReview = true;
				sharedTopoSelection = data.window.SharedTopoWindowInfo.Selection;
			}
			// The override table for a part is built only on the first call that finds no cache
			// entry for it. Later calls reuse the cached table without rereading faceColors or
			// surfaceColors for as long as the entry exists.
			if (faceColors.Count > 0 || surfaceColors.Count > 0)
			{
				if (this.partPerFaceColor == null)
				{
					this.partPerFaceColor = new Dictionary<IPart, Dictionary<INominalBody, BodyColorOverride>>();
				}
				Dictionary<INominalBody, BodyColorOverride> partOverrides;
				if (!this.partPerFaceColor.TryGetValue(part, out partOverrides))
				{
					partOverrides = new Dictionary<INominalBody, BodyColorOverride>();
					this.partPerFaceColor.Add(part, partOverrides);
					// Face colors are grouped by parent body, then keyed by modeler face. A later
					// entry for the same face overwrites an earlier one. Any alpha below 255 marks
					// the body as having a transparent colored face.
					foreach (IFaceColor faceColor in faceColors)
					{
						INominalFace subject = faceColor.Subject;
						if (subject != null)
						{
							INominalBody parentBody = subject.Parent;
							BodyColorOverride bodyOverride;
							if (!partOverrides.TryGetValue(parentBody, out bodyOverride))
							{
								bodyOverride = new BodyColorOverride();
								partOverrides.Add(parentBody, bodyOverride);
							}
							if (bodyOverride.color == null)
							{
								bodyOverride.color = new Dictionary<Modeler.IFace, IColor>();
							}
							bodyOverride.color[((IDesignFace)subject).ModelerFace] = (IColor)faceColor;
							if (((IColor)faceColor).Color.A < byte.MaxValue)
							{
								bodyOverride.hasTranspColorFace = true;
							}
						}
					}
					// Surface colors whose subject is a face add a texture or a color for that
					// face. Those whose subject is a whole body set the body-level colorMaterial
					// instead.
					foreach (ISurfaceColor surfaceColor in surfaceColors)
					{
						INominalFace nominalFace = ((IWrapper)surfaceColor).Subject as INominalFace;
						if (nominalFace != null)
						{
							INominalBody parentBody = nominalFace.Parent;
							BodyColorOverride bodyOverride;
							if (!partOverrides.TryGetValue(parentBody, out bodyOverride))
							{
								bodyOverride = new BodyColorOverride();
								partOverrides.Add(parentBody, bodyOverride);
							}
							IColorMaterial colorMaterial = ((IColorMaterialProvider)surfaceColor).ColorMaterial;
							Texture texture;
							// A texture entry is used only when a texture file is named and the
							// texture lookup succeeds. Otherwise the material's plain color goes
							// into the color dictionary, as a face color would.
							if (colorMaterial.TextureFile != null && GraphicsSceneContext.TryGetColormaterialTexture(colorMaterial, out texture))
							{
								// A larger material scale gives a smaller UV scale. For example, a
								// base scale of 1 with TextureScaleX 2 yields 0.5.
								float scaleX = GraphicsSceneContext.TextureBaseScale.X / colorMaterial.TextureScaleX;
								float scaleY = GraphicsSceneContext.TextureBaseScale.Y / colorMaterial.TextureScaleY;
								DxWrapper.Vector2 scale = new DxWrapper.Vector2(scaleX, scaleY);
								DxWrapper.Vector2 offset = new DxWrapper.Vector2((float)colorMaterial.TextureOffsetX, (float)colorMaterial.TextureOffsetY);
								DxWrapper.Vector4 imageRotationMtx = GraphicsScene.GetImageRotationMtx(colorMaterial.TextureAngle);
								ColorTexture colorTexture = new ColorTexture(colorMaterial, texture, imageRotationMtx, offset, scale);
								if (bodyOverride.image == null)
								{
									bodyOverride.image = new Dictionary<Modeler.IFace, ColorTexture>();
								}
								bodyOverride.image[((IDesignFace)nominalFace).ModelerFace] = colorTexture;
								if (((IColor)colorMaterial).Color.A < byte.MaxValue)
								{
									bodyOverride.hasTranspImageFace = true;
								}
							}
							else
							{
								if (bodyOverride.color == null)
								{
									bodyOverride.color = new Dictionary<Modeler.IFace, IColor>();
								}
								bodyOverride.color[((IDesignFace)nominalFace).ModelerFace] = (IColor)colorMaterial;
								if (((IColor)colorMaterial).Color.A < byte.MaxValue)
								{
									bodyOverride.hasTranspColorFace = true;
								}
							}
						}
						else
						{
							// Reached only when the subject is not a face. Subjects that are
							// neither a face nor a body are ignored.
							INominalBody nominalBody = ((IWrapper)surfaceColor).Subject as INominalBody;
							if (nominalBody != null)
							{
								BodyColorOverride bodyOverride;
								if (!partOverrides.TryGetValue(nominalBody, out bodyOverride))
								{
									bodyOverride = new BodyColorOverride();
									partOverrides.Add(nominalBody, bodyOverride);
								}
								bodyOverride.colorMaterial = ((IColorMaterialProvider)surfaceColor).ColorMaterial;
							}
						}
					}
				}
				bodyColorOverrides = partOverrides;
			}
			// Occurrence and component parts make the whole build use per-face updates.
			if (part.Type == PartType.Occurrence || part.Type == PartType.Component)
			{
				data.updatePerFace = true;
			}
			bool isThickShellGraphics = data.window != null && data.window.ShellGraphics == ShellGraphics.Thick;
			int bodyIndex = 0;
			// bodyIndex walks occurrenceBodies in step with this enumeration.
			foreach (IDesignBody designBody in masterBodies)
			{
				IDesignBody occurrenceBody = occurrenceBodies[bodyIndex++];
				bool usePerFaceColors = bodyColorOverrides != null;
				bool showColorPreview = false;
				PerfaceColorPreview perfaceColorPreview;
				// A per-face preview entry exists only while color preview is active.
				// showColorPreview records whether the lookup found a key.
				if (AppearanceHelper.IsColorPreviewActive && AppearanceHelper.BodyToFaceColorPreview.TryGetValue((IEvaluation)designBody, out perfaceColorPreview))
				{
					showColorPreview = true;
				}
				else
				{
					perfaceColorPreview = null;
				}
				// Null when there is no window, which sends every overlay-dependent choice below
				// to its fallback.
				OverlayAppearance overlayAppearance = data.window?.GetOverlayAppearance(occurrenceBody);
				RenderBodyItem renderBodyItem = new RenderBodyItem(item);
				renderBodyItem.bodyType = designBody.Type;
				renderBodyItem.master.designBody = designBody;
				renderBodyItem.locked = NominalHelper.IsLocked(designBody);
				INominalBody nominalBody = designBody as INominalBody;
				if (nominalBody == null)
				{
					renderBodyItem.renderingStyle = RenderingStyle.Default;
					renderBodyItem.finishStyle = FinishStyle.None;
				}
				else
				{
					renderBodyItem.renderingStyle = nominalBody.RenderingStyle;
					renderBodyItem.finishStyle = nominalBody.FinishStyle;
				}
				RenderBodyItem oldItem = null;
				// With no previous list, oldItem stays null and no change is flagged here. The
				// count check above already covers that case.
				if (oldList != null && !oldList.bodyToItem.TryGetValue(occurrenceBody, out oldItem))
				{
					anyAssemblyGeometryChanged = true;
				}
				renderBodyItem.eval.eval = occurrenceBody;
				// Dictionary.Add throws if the same occurrence body is added twice during one
				// build.
				this.bodyToItem.Add(occurrenceBody, renderBodyItem);
				bool copyOldAppearance = false;
				// Old appearance values are reused only under the debug switch, for nominal bodies
				// that have an old record, and when the caller does not ask to skip.
				if (GraphicsScene.DebugTryOldAppearanceProperties && nominalBody != null && !skipOldAppearance && oldItem != null)
				{
					copyOldAppearance = true;
				}
				if (isSharedTopoReview)
				{
					if (sharedTopoSelection != null && !sharedTopoSelection.Contains(occurrenceBody))
					{
						renderBodyItem.ghost = true;
					}
				}
				else
				{
					renderBodyItem.ghost = (overlayAppearance != null && overlayAppearance.Ghost);
				}
				// Overlay per-face colors are dropped for dimmed items, so those render without
				// them.
				if (overlayAppearance != null && !item.isDimmed)
				{
					renderBodyItem.overlayOverride = overlayAppearance.ColorOverrides;
				}
				else
				{
					renderBodyItem.overlayOverride = null;
				}
				renderBodyItem.windowOverride = null;
				if (data.overrides != null)
				{
					data.overrides.TryGetBodyFaceColorOverrideTable(nominalBody, out renderBodyItem.windowOverride);
				}
				// Visibility priority is an explicit overlay value first, then the old value when
				// it was not itself forced by an overlay, then the body's own visibility under the
				// build overrides.
				if (overlayAppearance != null && overlayAppearance.IsVisible != null)
				{
					renderBodyItem.visible = overlayAppearance.IsVisible.Value;
					renderBodyItem.updateVisible = true;
				}
				else if (copyOldAppearance && !oldItem.updateVisible)
				{
					renderBodyItem.visible = oldItem.visible;
				}
				else
				{
					renderBodyItem.visible = AppearanceHelper.IsVisible((IHasVisibility)occurrenceBody, data.overrides);
				}
				IBodyDisplay oldBodyDisplay = (oldItem != null) ? oldItem.bodyDisplay : null;
				// Display priority is the overlay's display, then the window's lookup (which is
				// given the old display), then the scene's default for the master body.
				if (overlayAppearance != null && overlayAppearance.BodyDisplay != null)
				{
					renderBodyItem.bodyDisplay = overlayAppearance.BodyDisplay;
				}
				else if (data.window != null)
				{
					renderBodyItem.bodyDisplay = data.window.GetBodyDisplay(designBody, occurrenceBody, item.path, oldBodyDisplay);
				}
				else
				{
					renderBodyItem.bodyDisplay = GraphicsSceneContext.GetBodyDisplay(designBody);
				}
				// hasAmiMeshing is OR-ed in, so it stays true once any body in the build has a
				// non-empty melmedex mesh.
				if (renderBodyItem.bodyDisplay.TryGetActualBodyDisplay(out renderBodyItem.actualBodyDisplay))
				{
					this.hasAmiMeshing |= (renderBodyItem.actualBodyDisplay.melmedexBodyMesh != null && !((IHasMesh)renderBodyItem.actualBodyDisplay.melmedexBodyMesh).IsEmpty);
				}
				// Fill style follows the same priority as visibility, with a Preview check
				// inserted before the default. A forced value sets updateFillStyle so that later
				// copies will not reuse it.
				if (overlayAppearance != null && overlayAppearance.FillStyle != null)
				{
					renderBodyItem.fillStyle = overlayAppearance.FillStyle.Value;
					renderBodyItem.updateFillStyle = true;
				}
				else if (copyOldAppearance && !oldItem.updateFillStyle)
				{
					renderBodyItem.fillStyle = oldItem.fillStyle;
				}
				else if (AppearanceHelper.TryColorPreview && AppearanceHelper.EvalToFillStylePreview.Contains(designBody))
				{
					renderBodyItem.fillStyle = FillStyle.Preview;
				}
				else
				{
					renderBodyItem.fillStyle = AppearanceHelper.GetFillStyle(designBody, null);
				}
				// The block-material branch below may clear these flags. That keeps its
				// translucent color and turns off per-face coloring for the body.
				bool resolveColor = true;
				Color bodyColor = Color.Empty;
				bool allowPerface = true;
				if (GraphicsSceneContext.AmiIntegration && renderBodyItem.actualBodyDisplay != null)
				{
					// Blocked geometry is drawn as Preview fill with the body color at alpha 40,
					// out of 255. resolveColor false keeps that color when the default branch runs
					// later.
					if (renderBodyItem.IsVisible && UserSettings.Default.BlockingSettings.EnableAdvancedTools && (GraphicsSceneContext.AmiShowMeshed || OblaLio.BlockModeler.BlockingVisibility.GhostBlockedGeometry) && (renderBodyItem.actualBodyDisplay.melmedexMesh == null || renderBodyItem.actualBodyDisplay.melmedexMesh.coloringMode == 0))
					{
						IBlockMaterial blockMaterial;
						if (BlockingBodies.BodyToBlockMaterial.TryGetValue(nominalBody, out blockMaterial) && blockMaterial.IsActive && RenderPartItem.IsBlockMaterialVisible(blockMaterial, item.path, this.buildData.overrides))
						{
							// updateFillStyle is set only when the fill style actually changes to
							// Preview.
							renderBodyItem.updateFillStyle = (renderBodyItem.fillStyle != FillStyle.Preview);
							renderBodyItem.fillStyle = FillStyle.Preview;
							renderBodyItem.updateColor = true;
							allowPerface = false;
							bodyColor = AppearanceHelper.GetColor(designBody, data.overrides);
							bodyColor = Color.FromArgb(40, bodyColor);
							resolveColor = false;
							usePerFaceColors = false;
						}
					}
					if (renderBodyItem.actualBodyDisplay.melmedexMesh != null)
					{
						// A pending mesh switches the body to Clip fill, overriding any fill style
						// chosen above.
						if (renderBodyItem.actualBodyDisplay.melmedexMesh.pending)
						{
							renderBodyItem.fillStyle = FillStyle.Clip;
							renderBodyItem.updateFillStyle = true;
						}
						// The first mesh aspect's visibility decides showAmiMesh. In Selected mode
						// this applies only to displays not listed in amiPreviewBodyClip.
						if (!renderBodyItem.actualBodyDisplay.melmedexMesh.pendingTransform)
						{
							IList<IAnalysisMeshAspect> meshAspects = ((IEvaluation)occurrenceBody).GetChildren<IAnalysisMeshAspect>();
							if ((AmiMeshPreviewClip)GraphicsSceneContext.amiPreviewClip == AmiMeshPreviewClip.All)
							{
								if (meshAspects.Count > 0)
								{
									renderBodyItem.showAmiMesh = AppearanceHelper.IsVisible(meshAspects[0], data.overrides);
								}
							}
							else if ((AmiMeshPreviewClip)GraphicsSceneContext.amiPreviewClip == AmiMeshPreviewClip.Selected && meshAspects.Count > 0 && !GraphicsSceneContext.amiPreviewBodyClip.Contains(renderBodyItem.actualBodyDisplay))
							{
								renderBodyItem.showAmiMesh = AppearanceHelper.IsVisible(meshAspects[0], data.overrides);
							}
						}
					}
				}
				// Color sources are tried in order and the first that applies wins. Every branch
				// except the old-copy and default branches disables per-face colors.
				if (data.window != null && data.window.IsDiscoQuickScope)
				{
					Color color = AppearanceHelper.GetColor(designBody, data.overrides);
					if (!renderBodyItem.ghost)
					{
						ColorHls colorHls = (ColorHls)color;
						// Near-grey colors keep their greyness but are lightened and mixed toward
						// the highlight color. For example, Light 0.6 gives light 1.6, a new Light
						// of 0.8 and a mix weight of 0.32.
						if (colorHls.Saturation < 0.0001)
						{
							colorHls.Hue = 0.0f;
							float light = colorHls.Light + 1f;
							colorHls.Light = light * 0.5f;
							color = (Color)ColorValue.Mix((ColorValue)colorHls.Color, (ColorValue)GraphicsScene.facePrimaryHighlightColor, light * 0.2f);
						}
						else
						{
							// Colored bodies are pushed to full saturation at mid lightness, so
							// each hue stands out.
							colorHls.Saturation = 1f;
							colorHls.Light = 0.5f;
							color = (Color)colorHls;
						}
					}
					renderBodyItem.SetColors(color, ColorValue.Empty);
					renderBodyItem.updateColor = true;
					usePerFaceColors = false;
				}
				else if (isSharedTopoReview)
				{
					Color sharedColor = AppearanceHelper.GetColor(designBody, data.overrides);
					ColorHls sharedHls = (ColorHls)sharedColor;
					// Saturation is capped rather than set. Ghosted bodies take one of two
					// lightness values depending on the view's sketch color setting.
					if (sharedHls.Saturation > GraphicsScene.ShareTopoSaturationInternal)
					{
						sharedHls.Saturation = GraphicsScene.ShareTopoSaturationInternal;
					}
					if (renderBodyItem.ghost)
					{
						sharedHls.Light = (((GraphicsScene)data.view).AdjustSketchColor ? GraphicsScene.ShareTopoLightInternal : GraphicsScene.ShareTopoLightInternal2);
					}
					else
					{
						sharedHls.Light = GraphicsScene.ShareTopoLightInternal;
					}
					sharedColor = (Color)sharedHls;
					renderBodyItem.SetColors(sharedColor, ColorValue.Empty);
					renderBodyItem.updateColor = true;
					renderBodyItem.SetColors(sharedColor, ColorValue.Empty);
					usePerFaceColors = false;
				}
				else if (data.window != null && data.window.IsDiscoSetupAutomaticContact)
				{
					renderBodyItem.updateColor = true;
					// Automatic-contact setup draws all bodies in one fixed light grey.
					bodyColor = Color.FromArgb(210, 210, 210);
					renderBodyItem.SetColors(bodyColor, ColorValue.Empty);
					usePerFaceColors = false;
				}
				else if (overlayAppearance != null && overlayAppearance.HasColor)
				{
					renderBodyItem.updateColor = true;
					renderBodyItem.hasOverlayAppearColor = true;
					usePerFaceColors = false;
					bodyColor = AppearanceHelper.GetColor(designBody, data.overrides);
					ColorValue edgeColor = RenderBodyItem.GetEdgeColor(nominalBody, data.overrides);
					// The overlay turns the body's own color into its final color, while the edge
					// color comes from the body as usual.
					renderBodyItem.SetColors(overlayAppearance.ResolveColor(bodyColor), edgeColor);
				}
				else if (copyOldAppearance && renderBodyItem.CanCopyColorsFromOldItem(oldItem))
				{
					renderBodyItem.explicitEdgeColor = oldItem.explicitEdgeColor;
					renderBodyItem.bodyColor = oldItem.bodyColor;
					renderBodyItem.edgeColor = oldItem.edgeColor;
					renderBodyItem.wireColor = oldItem.wireColor;
				}
				else if (GraphicsSceneContext.AmiIntegration && !GraphicsSceneContext.amiMeshingAutoUpdate && renderBodyItem.actualBodyDisplay != null && renderBodyItem.actualBodyDisplay.melmedexMesh != null && renderBodyItem.actualBodyDisplay.melmedexMesh.pending && !GraphicsSceneContext.amiOldMeshFaceColor.IsEmpty)
				{
					renderBodyItem.updateColor = true;
					renderBodyItem.hasOverlayAppearColor = true;
					usePerFaceColors = false;
					bodyColor = (Color)GraphicsSceneContext.amiOldMeshFaceColor;
					renderBodyItem.SetColors(bodyColor, ColorValue.Empty);
				}
				else
				{
					// When the block-material branch cleared resolveColor, bodyColor keeps its
					// alpha-40 value instead of being read again.
					ColorValue mainColor = RenderBodyItem.GetEdgeColor(nominalBody, data.overrides);
					if (resolveColor)
					{
						bodyColor = AppearanceHelper.GetColor(designBody, data.overrides);
					}
					renderBodyItem.SetColors(bodyColor, mainColor);
				}
				INominalBody occurrenceNominalBody = occurrenceBody as INominalBody;
				if (nominalBody != null)
				{
					// Markup colors come only from the item's own override list, and only when it
					// is non-empty.
					if (item.overrides != null && item.overrides.Count > 0)
					{
						renderBodyItem.markupColors = GetPerFaceColors(item.overrides, nominalBody);
					}
					BodyColorOverride material = null;
					// The body-level material is skipped only for a body under an opaque color
					// preview, meaning a preview entry with a negative AlphaPreview.
					if (!AppearanceHelper.TryColorPreview || AppearanceHelper.AlphaPreview >= 0 || !AppearanceHelper.EvalToColorPreview.ContainsKey(nominalBody))
					{
						// A successful lookup here also leaves material set, so the per-face step
						// below does not look it up again.
						if (usePerFaceColors && bodyColorOverrides.TryGetValue(nominalBody, out material) && material.colorMaterial != null)
						{
							renderBodyItem.material = material.colorMaterial;
							if (material.colorMaterial.TextureFile != null && GraphicsSceneContext.TryGetColormaterialTexture(material.colorMaterial, out renderBodyItem.texture))
							{
								renderBodyItem.SetMaterialTextureInfo(material.colorMaterial);
							}
						}
					}
					// Under Preview fill, a non-negative AlphaPreview marks the body as having
					// transparent faces. Otherwise it is marked as having opaque faces, which
					// feeds the counters in UpdateCounts.
					if (perfaceColorPreview != null)
					{
						renderBodyItem.perFaceColorPreview = perfaceColorPreview;
						if (renderBodyItem.fillStyle == FillStyle.Preview)
						{
							if (AppearanceHelper.AlphaPreview >= 0)
							{
								renderBodyItem.hasTranspFace = true;
							}
							else
							{
								renderBodyItem.hasOpaqueFace = true;
							}
						}
					}
					if (usePerFaceColors)
					{
						// A preview key whose value is null clears per-face colors for the body.
						if (showColorPreview && perfaceColorPreview == null)
						{
							renderBodyItem.perFaceColor = null;
						}
						else
						{
							if (material == null)
							{
								bodyColorOverrides.TryGetValue(nominalBody, out material);
							}
							// A body-level material alone, with no face colors or images, does not
							// make per-face colors.
							if (material != null && (material.color != null || material.image != null))
							{
								renderBodyItem.perFaceColor = material;
								if (renderBodyItem.fillStyle == FillStyle.Preview)
								{
									if (material.hasTranspColorFace || material.hasTranspImageFace)
									{
										renderBodyItem.hasTranspFace = true;
									}
									else
									{
										renderBodyItem.hasOpaqueFace = true;
									}
								}
							}
						}
					}
				}
				// Each window override color marks the body transparent or opaque by its alpha, so
				// one body can set both flags.
				if (renderBodyItem.windowOverride != null && renderBodyItem.fillStyle == FillStyle.Preview)
				{
					foreach (IColor overrideColor in renderBodyItem.windowOverride.Values)
					{
						if (overrideColor.Color.A < byte.MaxValue)
						{
							renderBodyItem.hasTranspFace = true;
						}
						else
						{
							renderBodyItem.hasOpaqueFace = true;
						}
					}
				}
				if (occurrenceNominalBody != null)
				{
					// Only nominal occurrence bodies can be excluded from cross cuts, and only
					// when a provider was passed.
					renderBodyItem.skipCut = (isSkipCrossCutProvider != null && isSkipCrossCutProvider.IsSkipCrossCut(occurrenceNominalBody, part, item.path, data.part));
				}
				else
				{
					renderBodyItem.skipCut = false;
				}
				renderBodyItem.skipClip = AppearanceHelper.GetSkipClip(occurrenceNominalBody);
				// A body skipped by clipping is always skipped by cross cuts too.
				renderBodyItem.skipCut |= renderBodyItem.skipClip;
				if (renderBodyItem.IsVisible)
				{
					// Per-face drawing is needed when any face-level coloring or capping applies.
					// Overlay colors, a missing display, a missing master evaluation, or a
					// disabled allowPerface leave perface untouched.
					if (!renderBodyItem.hasOverlayAppearColor && renderBodyItem.actualBodyDisplay != null && renderBodyItem.master.eval != null && allowPerface)
					{
						renderBodyItem.perface = (renderBodyItem.perFaceColor != null && (renderBodyItem.perFaceColor.color != null || renderBodyItem.perFaceColor.image != null))
							|| renderBodyItem.perFaceColorPreview != null
							|| renderBodyItem.windowOverride != null
							|| renderBodyItem.overlayOverride != null
							|| renderBodyItem.actualBodyDisplay.punchCapDisplays != null
							|| renderBodyItem.actualBodyDisplay.IsClippedDisplay;
					}
					Dictionary<INominalBody, HashSet<INominalFace>> hiddenFaces;
					// Hidden faces recorded for this window and body force per-face drawing even
					// without face colors.
					if (GraphicsSceneContext.HiddenFacesInternal.Count > 0 && GraphicsSceneContext.HiddenFacesInternal.TryGetValue(data.window, out hiddenFaces) && hiddenFaces.ContainsKey(occurrenceNominalBody))
					{
						renderBodyItem.perface = true;
					}
					// These melmedex mesh states turn per-face drawing off again, after the two
					// checks above.
					if (GraphicsSceneContext.AmiIntegration && renderBodyItem.actualBodyDisplay != null && renderBodyItem.actualBodyDisplay.melmedexMesh != null && (renderBodyItem.actualBodyDisplay.melmedexMesh.displayState == 3 || renderBodyItem.actualBodyDisplay.melmedexMesh.coloringMode != 0))
					{
						renderBodyItem.perface = false;
					}
					// Only visible bodies are counted.
					this.UpdateCounts(renderBodyItem);
				}
				ICollection<PerfaceThreadInfo> perfaceThreadInfoCollection;
				// Thread overlays are built only for threaded bodies whose display returns
				// per-face thread info.
				if (renderBodyItem.bodyDisplay != null && threadTable != null && threadTable.IsNominalBodyThreaded(nominalBody) && renderBodyItem.bodyDisplay.TryGetThreadOverlay(occurrenceBody, out perfaceThreadInfoCollection))
				{
					int threadIndex = 0;
					renderBodyItem.threadOverlay = new ThreadOverlay[perfaceThreadInfoCollection.Count];
					foreach (PerfaceThreadInfo perfaceThreadInfo in perfaceThreadInfoCollection)
					{
						Geometry.BoxUV boxUV = perfaceThreadInfo.BoxUV;
						renderBodyItem.threadOverlay[threadIndex] = default(ThreadOverlay);
						renderBodyItem.threadOverlay[threadIndex].face = perfaceThreadInfo.Face;
						// uScale is one over the thread circumference, or 0.01 for a non-positive
						// radius. For example, radius 2 gives 1/(4π), about 0.0796.
						float uScale = (float)((perfaceThreadInfo.Radius > 0.0) ? (1.0 / (perfaceThreadInfo.Radius * 3.1415926535897931 * 2.0)) : 0.01);
						float vScale = 400f;
						renderBodyItem.threadOverlay[threadIndex].uvScale = new DxWrapper.Vector2(uScale, vScale);
						// V bounds are stored pre-multiplied by vScale. For example, V from 0.001
						// to 0.002 becomes 0.4 to 0.8, while U bounds are stored raw.
						renderBodyItem.threadOverlay[threadIndex].uvBox = new DxWrapper.Vector4((float)boxUV.IntervalU.Low, (float)boxUV.IntervalV.Low * vScale, (float)boxUV.IntervalU.High, (float)boxUV.IntervalV.High * vScale);
						// The thread color is the bitwise complement of the packed body color with
						// its hue then turned by 180 degrees, so it contrasts with the body.
						ColorHls threadHls = (ColorHls)Color.FromArgb((int)(~renderBodyItem.bodyColor.Value));
						threadHls.Hue += 180f;
						renderBodyItem.threadOverlay[threadIndex].color = ColorValue.FromColor((Color)threadHls);
						threadIndex++;
					}
				}
				// Textured vertices are needed for thread overlays, body textures or per-face
				// images. The mesh is validated with the matching vertex stride.
				renderBodyItem.needUV = (renderBodyItem.threadOverlay != null || renderBodyItem.texture != null || (renderBodyItem.perFaceColor != null && renderBodyItem.perFaceColor.image != null));
				renderBodyItem.bodyDisplay.ValidateBodyMesh(renderBodyItem.needUV ? DxWrapper.CustomVertex.PositionNormalTextured.StrideSize : DxWrapper.CustomVertex.PositionNormal.StrideSize);
				renderBodyItem.runtimeState = renderBodyItem.bodyDisplay.RuntimeUpdateState;
				// Each display is queued for faceting only once per build. faceCount adds the
				// master body's face count for each queued display.
				if (!renderBodyItem.bodyDisplay.IsBodyFacetingReady(renderBodyItem.needUV) && !data.bodyDisplaysToFacet.Contains(renderBodyItem.bodyDisplay))
				{
					data.bodyDisplaysToFacet.Add(renderBodyItem.bodyDisplay);
					data.faceCount += renderBodyItem.master.designBody.Faces.Count;
				}
				// Once a change is known, these per-body comparisons are skipped.
				if (!anyAssemblyGeometryChanged)
				{
					if (oldItem.IsVisible != renderBodyItem.IsVisible)
					{
						anyAssemblyGeometryChanged = true;
					}
					if (oldItem.runtimeState != renderBodyItem.bodyDisplay.RuntimeUpdateState)
					{
						anyAssemblyGeometryChanged = true;
					}
				}
				// In thick-shell mode each midsurface body gets a companion item that takes the
				// body's color and visibility.
				if (isThickShellGraphics)
				{
					INominalMidsurfaceBody nominalMidsurfaceBody = designBody as INominalMidsurfaceBody;
					if (nominalMidsurfaceBody != null)
					{
						RenderThickShellItem renderThickShellItem = new RenderThickShellItem(item);
						renderThickShellItem.display = GraphicsSceneContext.GetThickShellDisplay(nominalMidsurfaceBody);
						renderThickShellItem.SetColors((Color)renderBodyItem.bodyColor);
						renderThickShellItem.thickShellMaster = nominalMidsurfaceBody;
						renderThickShellItem.thickShell = (occurrenceBody as INominalMidsurfaceBody);
						renderThickShellItem.visible = renderBodyItem.IsVisible;
						thickShells.Add(renderThickShellItem);
						if (renderThickShellItem.visible)
						{
							this.visibleThickShellCnt++;
						}
						if (!renderThickShellItem.display.IsUpToDate)
						{
							// Unlike body displays, thick-shell displays are not checked for
							// duplicates before being queued.
							data.thickShellDisplaysToFacet.Add(renderThickShellItem.display);
						}
					}
				}
				bodyItems.Add(renderBodyItem);
				if (renderBodyItem.IsVisible)
				{
					// For a limit-style subdivision display, a clone is added after the body. The
					// clone has Preview fill, alpha 20 and no per-face data, and it is counted
					// separately. The original record is then switched to the other display.
					SubDivBodyDisplay subDivBodyDisplay = renderBodyItem.actualBodyDisplay as SubDivBodyDisplay;
					if (subDivBodyDisplay != null && subDivBodyDisplay.DisplayStyle == Modeler.SubDivDisplayStyle.Limit)
					{
						RenderBodyItem limitItem = renderBodyItem.Clone();
						limitItem.perface = false;
						limitItem.perFaceColor = null;
						limitItem.perFaceColorPreview = null;
						limitItem.hasOpaqueFace = false;
						limitItem.hasTranspFace = false;
						limitItem.fillStyle = FillStyle.Preview;
						limitItem.bodyColor = ColorValue.FromColorValue(20, renderBodyItem.bodyColor);
						this.UpdateCounts(limitItem);
						bodyItems.Add(limitItem);
						renderBodyItem.bodyDisplay = subDivBodyDisplay.otherDisplay;
						renderBodyItem.actualBodyDisplay = subDivBodyDisplay.otherDisplay;
					}
				}
			}
			// item.thickShells is assigned only when at least one shell was built.
			if (thickShells.Count > 0)
			{
				item.thickShells = thickShells.ToArray();
			}
			item.bodies = bodyItems.ToArray();
		}

		/// <summary>
		/// Adds one to a counter chosen by ghosting, body alpha, rendering style, texture and
		/// whether eval.eval is set. A translucent body with opaque faces, or an opaque body with
		/// transparent faces, counts in one extra category. A melmedex mesh in display state 3
		/// counts once more in a ghost counter.
		/// </summary>
		private void UpdateCounts(RenderBodyItem bodyItem)
		{
			// Ghosts are split only by transparency or Clip fill, whatever their rendering style.
			if (bodyItem.ghost)
			{
				if (bodyItem.bodyColor.A < byte.MaxValue || bodyItem.fillStyle == FillStyle.Clip)
				{
					this.ghostT.Count++;
				}
				else
				{
					this.ghost.Count++;
				}
			}
			else if (bodyItem.bodyColor.A < byte.MaxValue)
			{
				if (bodyItem.hasOpaqueFace)
				{
					if (bodyItem.FillStyle == FillStyle.OpaqueMetal || bodyItem.renderingStyle == RenderingStyle.Metallic)
					{
						this.metallicMO.Count++;
					}
					else if (bodyItem.renderingStyle == RenderingStyle.Sketch)
					{
						this.sketchMO.Count++;
					}
					else if (bodyItem.renderingStyle == RenderingStyle.Hatch)
					{
						this.hatchMO.Count++;
					}
					else if (bodyItem.texture == null)
					{
						this.plasticMO.Count++;
					}
					else
					{
						this.texturedMO.Count++;
					}
				}
				if (bodyItem.FillStyle == FillStyle.OpaqueMetal || bodyItem.renderingStyle == RenderingStyle.Metallic)
				{
					if (bodyItem.eval.eval == null)
					{
						this.metallicTL.Count++;
					}
					else
					{
						this.metallicT.Count++;
					}
				}
				else if (bodyItem.renderingStyle == RenderingStyle.Sketch)
				{
					if (bodyItem.eval.eval == null)
					{
						this.sketchTL.Count++;
					}
					else
					{
						this.sketchT.Count++;
					}
				}
				else if (bodyItem.renderingStyle == RenderingStyle.Hatch)
				{
					if (bodyItem.eval.eval == null)
					{
						this.hatchTL.Count++;
					}
					else
					{
						this.hatchT.Count++;
					}
				}
				else if (bodyItem.eval.eval == null)
				{
					this.plasticTL.Count++;
				}
				else if (bodyItem.texture == null)
				{
					this.plasticT.Count++;
				}
				else
				{
					this.texturedT.Count++;
				}
			}
			else
			{
				if (bodyItem.hasTranspFace)
				{
					if (bodyItem.FillStyle == FillStyle.OpaqueMetal || bodyItem.renderingStyle == RenderingStyle.Metallic)
					{
						this.metallicMT.Count++;
					}
					else if (bodyItem.renderingStyle == RenderingStyle.Sketch)
					{
						this.sketchMT.Count++;
					}
					else if (bodyItem.renderingStyle == RenderingStyle.Hatch)
					{
						this.hatchMT.Count++;
					}
					else if (bodyItem.texture == null)
					{
						this.plasticMT.Count++;
					}
					else
					{
						this.texturedMT.Count++;
					}
				}
				// For opaque bodies a texture takes priority over every rendering style, unlike
				// the translucent branch above.
				if (bodyItem.texture != null)
				{
					this.textured.Count++;
				}
				else if (bodyItem.FillStyle == FillStyle.OpaqueMetal || bodyItem.renderingStyle == RenderingStyle.Metallic)
				{
					if (bodyItem.eval.eval == null)
					{
						this.metallicL.Count++;
					}
					else
					{
						this.metallic.Count++;
					}
				}
				else if (bodyItem.renderingStyle == RenderingStyle.Sketch)
				{
					if (bodyItem.eval.eval == null)
					{
						this.sketchL.Count++;
					}
					else
					{
						this.sketch.Count++;
					}
				}
				else if (bodyItem.renderingStyle == RenderingStyle.Hatch)
				{
					if (bodyItem.eval.eval == null)
					{
						this.hatchL.Count++;
					}
					else
					{
						this.hatch.Count++;
					}
				}
				else if (bodyItem.eval.eval == null)
				{
					this.plasticL.Count++;
				}
				else
				{
					this.plastic.Count++;
				}
			}
			// This extra ghost count applies on top of the count made above, including for bodies
			// already counted as ghosts.
			if (bodyItem.actualBodyDisplay != null && bodyItem.actualBodyDisplay.melmedexMesh != null && bodyItem.actualBodyDisplay.melmedexMesh.displayState == 3)
			{
				if (bodyItem.bodyColor.A < byte.MaxValue)
				{
					this.ghostT.Count++;
					return;
				}
				this.ghost.Count++;
			}
		}
	}
}
