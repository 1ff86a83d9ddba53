/*
 * Builds the sorted arrays that drive drawing. BuildRenderList zeroes every category counter, then
 * walks the part tree through TraverseIncompleteList. That walk recurses into child components,
 * switches to a referenced document's own incomplete list for external references, and hands each
 * part to CreateRenderPartItem. GetMeshItems turns each mesh of a part into a RenderBodyItem,
 * resolves its texture, visibility and color, and adds one to a mesh category counter.
 * AddRenderItem registers part items under their occurrence key, and FindItem and
 * FindCompatibleItem look up a reusable item from a previous list. Once the counters are filled,
 * BuildRenderList sizes the output arrays, turns the counts into contiguous run offsets and places
 * every visible body and mesh into its run.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using System.Drawing;
using System.Diagnostics;

namespace OblaLio.UserInterface
{
    // Collects all objects that need to be redrawn, and sorts them into blending order
    public sealed partial class RenderList
    {
        /// <summary>
        /// Returns one RenderBodyItem per mesh of item.part, or null when the part has no meshes.
        /// renderMeshes from the master part and occMeshes from partOcc are read by the same index,
        /// so both lists must be in the same order and occMeshes must be at least as long.
        /// anyAssemblyGeometryChanged is only ever set to true, never reset. It is set when the
        /// mesh count differs from oldMeshes, when a mesh has no entry in the previous list, or
        /// when its display's runtime state changed.
        /// </summary>
        private RenderBodyItem[] GetMeshItems(RenderPartItem item, IPart partOcc, RenderListBuildData data, RenderBodyItem[] oldMeshes, ref bool anyAssemblyGeometryChanged)
        {
            while (true)
            {
                IPart part = item.part;
                var renderMeshes = part.Meshes;
                if (renderMeshes.Count == 0)
                {
                    // A part that lost all its meshes counts as a geometry change; a part that had
                    // none before does not.
                    if (oldMeshes != null && oldMeshes.Length > 0)
                        anyAssemblyGeometryChanged = true;
                    return null;
                }
                var occMeshes = partOcc.Meshes;
                var result = CreateArray<RenderBodyItem>(renderMeshes.Count);
                // A null or differently sized previous array means the mesh set changed, even if
                // every single mesh would otherwise match.
                if (oldMeshes == null || oldMeshes.Length != result.Length)
                    anyAssemblyGeometryChanged = true;

                // Per-mesh textures come only from the window's active tool when it implements
                // IHasMeshTextures; otherwise the map stays null and every mesh takes the
                // facet-color path.
                IDictionary<IMesh, MeshTexture> meshTextures = null;
                if (data.window != null)
                {
                    var meshTexturesTool = data.window.ActiveTool as IHasMeshTextures;
                    if (meshTexturesTool != null)
                        meshTextures = meshTexturesTool.MeshTextures;
                }

                // Surface color materials are looked up later only when the part has at least one
                // ISurfaceColor child. The flag is declared outside the loop, so clearing it for a
                // tool texture keeps it cleared for every later mesh of this part.
                bool hasColor = part.GetChildren<ISurfaceColor>().Count > 0;
                for (int meshCount = 0; meshCount < renderMeshes.Count; meshCount++)
                {
                    var bodyItem = new RenderBodyItem(item);
                    // An identity master transform leaves the item's transform as the constructor
                    // set it instead of storing the identity.
                    if (!renderMeshes[meshCount].MasterTransform.IsIdentity)
                        bodyItem.transform = renderMeshes[meshCount].MasterTransform;
                    bodyItem.master.mesh = renderMeshes[meshCount];

                    IMesh occMesh = occMeshes[meshCount];
                    bodyItem.eval.eval = occMesh;
                    // Registering under the occurrence mesh is what lets a later build find this
                    // item again through oldList.bodyToItem.
                    bodyToItem.Add(occMesh, bodyItem);
                    OverlayAppearance overlayAppear = data.window == null ? null : data.window.GetOverlayAppearance(occMesh);
                    MeshDisplay meshDisplay = GraphicsSceneContext.GetMeshDisplay(renderMeshes[meshCount]);
                    // Without a MeshDisplay the item gets no display, texture or runtime state,
                    // and it is always reported as a geometry change further down.
                    if (meshDisplay != null)
                    {
                        // update the lattice here if it's null
                        if (meshDisplay.lattice == null)
                        {
                            // Only the first ILatticeBodyAspect child supplies lattice data, and a
                            // lattice already set is kept on later builds.
                            var lattices = renderMeshes[meshCount].GetChildren<ILatticeBodyAspect>();
                            if (lattices.Count > 0)
                                meshDisplay.lattice = lattices[0].ConnectedLatticeData;
                        }
                        bodyItem.bodyDisplay = bodyItem.actualBodyDisplay = meshDisplay;
                        // A connected mesh that is not solid marks the item as open form;
                        // otherwise bodyType keeps the constructor's value.
                        if (meshDisplay.ConnectedMesh != null && !meshDisplay.ConnectedMesh.IsSolid)
                            bodyItem.bodyType = DesignBodyType.OpenForm;
                        MeshTexture meshTexture = null;
                        // A tool texture takes priority over facet colors and switches to the
                        // mesh-deviation material, which is the material test that routes the item
                        // into a textured mesh category below.
                        if (meshTextures != null && meshTextures.TryGetValue(renderMeshes[meshCount], out meshTexture))
                        {
                            meshDisplay.CheckUpdateMeshTexTure(meshTexture);
                            bodyItem.texture = meshDisplay.meshTexture;
                            bodyItem.material = DefaultMeshDeviationMaterial.Instance;
                            hasColor = false;
                        }
                        else
                        {
                            meshDisplay.CheckUpdateMeshTexTure(null);
                            // While a color preview is active, a preview entry for the master mesh
                            // replaces the occurrence mesh's own facet colors; without such an
                            // entry the occurrence colors are used.
                            Pair<int, ColorValue>[] facetColor = AppearanceHelper.IsColorPreviewActive && AppearanceHelper.MeshToFacetColorPreview.TryGetValue(renderMeshes[meshCount], out Pair<int, ColorValue>[] val) ? val : occMesh.FacetColor;
                            if (facetColor != null)
                            {
                                // The facet color texture is rebuilt only when the array reference
                                // differs from the one the display last used, or when no texture
                                // exists yet. Changed values inside the same array do not trigger
                                // a rebuild.
                                if (facetColor != meshDisplay.facetColor || meshDisplay.facetColorTexture == null)
                                    meshDisplay.UpdateFacetColor(facetColor);
                                bodyItem.texture = meshDisplay.facetColorTexture;
                                // textureScale is the texture's pixel size, and it is set only
                                // when the display actually produced a texture.
                                if (bodyItem.texture != null)
                                    bodyItem.textureScale = new DxWrapper.Vector2(bodyItem.texture.Width, bodyItem.texture.Height);
                            }
                        }
                        // EnsureGraphics runs before the runtime state is copied, so the item
                        // records the state as it is after any graphics update.
                        meshDisplay.EnsureGraphics();
                        bodyItem.runtimeState = meshDisplay.runtimeUpdateState;
                    }
                    // Compares against the item registered for the same occurrence mesh in the
                    // previous list. A missing entry, a missing display or a changed runtime state
                    // all flag a geometry change.
                    if (oldList != null && oldList.bodyToItem.TryGetValue(occMesh, out RenderBodyItem prevItem))
                    {
                        if (meshDisplay == null || prevItem.runtimeState != meshDisplay.runtimeUpdateState)
                            anyAssemblyGeometryChanged = true;
                    }
                    else
                        anyAssemblyGeometryChanged = true;

                    // An overlay visibility overrides the normal rule and sets updateVisible;
                    // otherwise visibility follows AppearanceHelper with the build's overrides.
                    if (overlayAppear != null && overlayAppear.IsVisible.HasValue)
                    {
                        bodyItem.visible = overlayAppear.IsVisible.Value;
                        bodyItem.updateVisible = true;
                    }
                    else
                        bodyItem.visible = AppearanceHelper.IsVisible(occMesh, data.overrides);
                    // Only visible items get styles, colors and a category count.
                    if (bodyItem.IsVisible)
                    {
                        bodyItem.ghost = overlayAppear?.Ghost ?? false;

                        bodyItem.renderingStyle = renderMeshes[meshCount].RenderingStyle;
                        bodyItem.finishStyle = renderMeshes[meshCount].FinishStyle;

                        // A surface color material replaces the material. Its texture is attached
                        // only when it names a texture file and the scene context resolves one.
                        if (hasColor && SurfaceColor.TryGetSurfaceColorMaterial(renderMeshes[meshCount], out IColorMaterial colorMaterial))
                        {
                            bodyItem.material = colorMaterial;
                            if (colorMaterial.TextureFile != null && GraphicsSceneContext.TryGetColormaterialTexture(colorMaterial, out bodyItem.texture))
                                bodyItem.SetMaterialTextureInfo(colorMaterial);
                        }

                        Color color;
                        bool isBlockColored = false;
                        // Block coloring needs three things: the integration on, advanced blocking
                        // tools enabled, and either meshed display or ghosted blocked geometry.
                        if (GraphicsSceneContext.AmiIntegration && UserSettings.Default.BlockingSettings.EnableAdvancedTools && (GraphicsSceneContext.AmiShowMeshed || BlockModeler.BlockingVisibility.GhostBlockedGeometry))
                        {
                            // Only an active block material that is assigned to this master mesh
                            // and visible for this item's path applies.
                            if (BlockingBodies.BodyToBlockMaterial.TryGetValue(renderMeshes[meshCount], out IBlockMaterial blockMat) && blockMat.IsActive && RenderPartItem.IsBlockMaterialVisible(blockMat, item.path, buildData.overrides))
                            {
                                // updateFillStyle is raised only when the fill style actually
                                // changes to Empty.
                                bodyItem.updateFillStyle = bodyItem.fillStyle != FillStyle.Empty;
                                bodyItem.fillStyle = FillStyle.Empty;
                                bodyItem.updateColor = true;
                                color = AppearanceHelper.GetColor(renderMeshes[meshCount], data.overrides);
                                // The base color keeps its RGB but gets alpha 40 out of 255,
                                // giving block-colored meshes a faint tint.
                                color = Color.FromArgb(40, color);
                                bodyItem.SetColors(color, ColorValue.Empty);
                                isBlockColored = true;
                            }
                        }
                        if (!isBlockColored)
                        {
                            color = AppearanceHelper.GetColor(renderMeshes[meshCount], data.overrides);
                            // An overlay fill style overrides the layer-derived one and sets
                            // updateFillStyle.
                            if (overlayAppear != null && overlayAppear.FillStyle.HasValue)
                            {
                                bodyItem.fillStyle = overlayAppear.FillStyle.Value;
                                bodyItem.updateFillStyle = true;
                            }
                            else
                                bodyItem.fillStyle = AppearanceHelper.GetFillStyle((IHasLayer)renderMeshes[meshCount], null);

                            // Quick-scope mode recolors every non-ghost mesh. Grays are lightened
                            // and tinted toward the face highlight color, and colored meshes are
                            // pushed to full saturation at mid lightness.
                            if (data.window?.IsDiscoQuickScope ?? false)
                            {
                                if (!bodyItem.ghost)
                                {
                                    ColorHls color2 = (ColorHls)color;
                                    // Example for a gray with Light 0.4: len is 1.4, so Light
                                    // becomes 0.7 and the highlight color is mixed in with weight
                                    // 0.28. Light 0 gives Light 0.5 and weight 0.2.
                                    if (color2.Saturation < 0.0001)
                                    {
                                        color2.Hue = 0;
                                        float len = color2.Light + 1f;
                                        color2.Light = len * 0.5f;
                                        color = (Color)ColorValue.Mix((ColorValue)color2.Color, GraphicsScene.facePrimaryHighlightColor, len * 0.2f);
                                    }
                                    else
                                    {
                                        // With Saturation 1 and Light 0.5, only the hue of the
                                        // original color survives.
                                        color2.Saturation = 1f;
                                        color2.Light = 0.5f;
                                        color = (Color)color2;
                                    }
                                }
                                // Ghosts skip the recoloring but still receive their unmodified
                                // color and updateColor.
                                bodyItem.SetColors(color, ColorValue.Empty);
                                bodyItem.updateColor = true;
                            }
                            else if (data.window?.IsDiscoSetupAutomaticContact ?? false)
                            {
                                // Automatic-contact setup shows every mesh in one fixed light
                                // gray, which is opaque because the three-argument FromArgb uses
                                // alpha 255.
                                bodyItem.updateColor = true;
                                color = Color.FromArgb(210, 210, 210);
                                bodyItem.SetColors(color, ColorValue.Empty);
                            }
                            else if (overlayAppear != null && overlayAppear.HasColor)
                            {
                                // An overlay color is resolved against the base color, and
                                // hasOverlayAppearColor records that the color came from the
                                // overlay.
                                bodyItem.updateColor = true;
                                bodyItem.hasOverlayAppearColor = true;
                                bodyItem.SetColors(overlayAppear.ResolveColor(color), ColorValue.Empty);
                            }
                            else
                                bodyItem.SetColors(color, ColorValue.Empty);
                        }

                        // A fully transparent color hides the item and clears ghost, so the item
                        // is neither drawn nor counted.
                        if (bodyItem.bodyColor.A == 0)
                        {
                            bodyItem.ghost = false;
                            bodyItem.visible = false;
                        }
                        else
                        {
                            // Edge alpha scales from 0 to 30 with body alpha using integer
                            // division: alpha 255 gives 30, 128 gives 15 and 8 gives 0.
                            int outlineAlpha = 30 * (bodyItem.bodyColor.A) / 255;
                            bodyItem.edgeColor = ColorValue.FromColorValue(outlineAlpha, bodyItem.edgeColor);
                            // Each visible item with nonzero alpha adds one to exactly one of
                            // eight mesh counters. BuildRenderList repeats the same ghost, alpha,
                            // texture and material tests when it places meshes, and both must
                            // agree or the runs in visibleMeshItems overlap or overrun.
                            if (bodyItem.ghost)
                            {
                                if (bodyItem.bodyColor.A < 255)
                                    ghostTranspMesh.Count += 1;
                                else
                                    ghostMesh.Count += 1;
                            }
                            else if (bodyItem.bodyColor.A < 255)
                            {
                                if (bodyItem.texture != null)
                                {
                                    if (bodyItem.material is DefaultMeshDeviationMaterial)
                                        texturedTransparentMesh.Count += 1;
                                    else
                                        coloredTransparentMesh.Count += 1;
                                }
                                else
                                    transparentMesh.Count += 1;
                            }
                            else
                            {
                                if (bodyItem.texture != null)
                                {
                                    if (bodyItem.material is DefaultMeshDeviationMaterial)
                                        texturedMesh.Count += 1;
                                    else
                                        coloredMesh.Count += 1;
                                }
                                else
                                    plasticMesh.Count += 1;
                            }
                        }
                    }
                    // Hidden items are stored too, so result indices stay equal to mesh indices.
                    result[meshCount] = bodyItem;
                }
                return result;
            }
        }

        // Add the item to the render list..
        private void AddRenderItem(RenderPartItem item, int levelStartIndex)
        {
            // Keys the item by the occurrence equivalent of its path and part, the same key that
            // FindItem looks up.
            IPart partOcc = Occurrence.GetEquivalentOccurrence(item.path, item.part);
            AddRenderItem(item, partOcc, levelStartIndex);
        }

        /// <summary>
        /// Appends item to parts and records its index and how many items were appended since
        /// levelStartIndex. The first item for a key wins; a duplicate key is traced, and that item
        /// is neither stored nor indexed. An item with a non-identity transform is offered the
        /// preceding item in parts to share memory with; the very first item is never offered one.
        /// </summary>
        private void AddRenderItem(RenderPartItem item, IPart key, int levelStartIndex)
        {
            while (true)
            {
                if (!partToItem.ContainsKey(key))
                {
                    partToItem.Add(key, item);
                    int partCount = parts.Count;
                    parts.Add(item);

                    if (partCount > 0 && !item.TransformIsIdentity)
                    {
                        RenderPartItem prevItem = parts[partCount - 1];
                        item.TryToShareMemoryWith(prevItem);
                    }

                    item.itemIndex = parts.Count - 1;
                    // Example: with levelStartIndex 3 and five items already in parts, the new
                    // item gets itemIndex 5 and sameLevelItemsCount 2.
                    item.sameLevelItemsCount = partCount - levelStartIndex;
                    return;
                }

                Trace.WriteLine(string.Format("Duplicate RenderItem key {0}", key));
                return;
            }
        }

        // See if the current list has a compatible item
        // If so, we can reuse this instead of getting all its data again...
        private static RenderPartItem FindCompatibleItem(RenderList list, IComponent[] path, IPart part, out IPart partOcc, out bool isLightweight)
        {
            RenderPartItem val = FindItem(list, path, part, out partOcc);
            // isLightweight is always set for the caller, even when no item is found. It is true
            // while the part's document is not complete.
            isLightweight = !part.Context.Document.IsComplete;
            if (val != null && val.isLightweight != isLightweight)
                val = null; // lightweight/heavyweight changed
            return val;
        }

        /// <summary>
        /// Always outputs the occurrence key, even when list is null, so the caller has it either
        /// way. A hit counts only if the stored item holds the very same part reference and a path
        /// that ArrayHelper.Equals accepts. An entry under the same occurrence with another part or
        /// path is treated as no match.
        /// </summary>
        private static RenderPartItem FindItem(RenderList list, IComponent[] path, IPart part, out IPart partOcc)
        {
            while (true)
            {
                partOcc = Occurrence.GetEquivalentOccurrence(path, part);
                if (list == null)
                    return null;
                RenderPartItem item = null;
                if (list.partToItem.TryGetValue(partOcc, out item))
                {
                    if (!ReferenceEquals(item.part, part) || !ArrayHelper.Equals(item.path, path))
                        item = null;
                }

                return item;
            }
        }

        /// <summary>
        /// The Conditional attribute removes calls to this method outside DEBUG builds. Its match
        /// test uses the same part reference, path and lightweight flag as FindCompatibleItem.
        /// </summary>
        [Conditional("DEBUG")]
        private static void AssertCorrectItemFound(RenderList list, IComponent[] path, IPart part, RenderPartItem oldItem)
        {
            while (true)
            {
                if (list == null)
                    return;
                bool lw = !part.Context.Document.IsComplete;
                foreach (RenderPartItem item in list.parts)
                {
                    if (!ReferenceEquals(item.part, part))
                        continue;
                    if (!ArrayHelper.Equals(item.path, path))
                        continue;
                    if (item.isLightweight != lw)
                        continue;
                    break;
                }
                return;
            }
        }

        /// <summary>
        /// Rebuilds every output array from scratch. The counters must be zeroed first because
        /// traversal and GetMeshItems only add to them. After traversal each category count fixes
        /// its run length, and the run starts are prefix sums in a fixed order. The final loop then
        /// writes each visible item into the next free slot of its run. Returns true on every path.
        /// </summary>
        public bool BuildRenderList(RenderListIncomplete listIncomplete, RenderListBuildData data)
        {
            while (true)
            {
                // buildData is stored before traversal because code reached during it reads
                // buildData, as GetMeshItems does for block material visibility.
                buildData = data;
                metallicT.Count = 0;
                plasticT.Count = 0;

                plasticTL.Count = 0;
                metallicTL.Count = 0;

                plastic.Count = 0;
                plasticL.Count = 0;
                metallic.Count = 0;
                metallicL.Count = 0;
                sketch.Count = 0;
                sketchL.Count = 0;

                sketchT.Count = 0;

                sketchTL.Count = 0;
                hatch.Count = 0;
                hatchL.Count = 0;
                hatchT.Count = 0;
                hatchTL.Count = 0;
                textured.Count = 0;
                texturedT.Count = 0;

                // Results..
                plasticMesh.Count = 0;
                coloredMesh.Count = 0;
                texturedMesh.Count = 0;
                transparentMesh.Count = 0;
                coloredTransparentMesh.Count = 0;
                texturedTransparentMesh.Count = 0;
                ghostMesh.Count = 0;
                ghostTranspMesh.Count = 0;

                datumCnt = 0;
                sketchCnt = 0;
                miscCnt = 0;
                coordSysCnt = 0;
                refImageCnt = 0;
                visibleBeamCnt = 0;
                visibleThickShellCnt = 0;
                opaqueRefImageCnt = 0;

                // Both boxes are reset so bounds from the previous build do not carry over.
                entireBox = Box.Empty;
                visibleBox = Box.Empty;

                // Traversal starts at the root part with offset 0 and the root's own incomplete
                // list. It fills parts and the counters read below.
                TraverseIncompleteList(data.part, data.part, data.part.Context.Document, data.part.Context, listIncomplete, data.path, 0, data.transFromMaster, data, true);

                // These three totals together size visibleBodyItemsSorted and the unsorted
                // visibleBodyItems.
                opaqueBodyCount = plastic.Count + metallic.Count + textured.Count + sketch.Count + hatch.Count;
                transparentBodyCount = plasticT.Count + metallicT.Count + texturedT.Count + sketchT.Count + hatchT.Count;
                lwBodyCount = plasticL.Count + metallicL.Count + sketchL.Count + hatchL.Count
                    + plasticTL.Count + metallicTL.Count + sketchTL.Count + hatchTL.Count;

                int visibleCount = opaqueBodyCount + transparentBodyCount + lwBodyCount;
                visibleBodyItemsSorted = CreateArray<RenderBodyItem>(visibleCount);
                visibleBodyItems = CreateArray<RenderBodyItem>(visibleCount);
                // Bodies with mixed opacity also get extra arrays. Transparent bodies with an
                // opaque face go to visibleBodyItemsOpaqueFace, and opaque bodies with a
                // transparent face go to visibleBodyItemsTranspFace, each split into five runs.
                mixedOpaqueBodyCount = plasticMO.Count + metallicMO.Count + texturedMO.Count + sketchMO.Count + hatchMO.Count;
                visibleBodyItemsOpaqueFace = CreateArray<RenderBodyItem>(mixedOpaqueBodyCount);
                mixedTranspBodyCount = plasticMT.Count + metallicMT.Count + texturedMT.Count + sketchMT.Count + hatchMT.Count;
                visibleBodyItemsTranspFace = CreateArray<RenderBodyItem>(mixedTranspBodyCount);

                opaqueMeshCount = plasticMesh.Count + coloredMesh.Count + texturedMesh.Count;
                transpMeshCount = transparentMesh.Count + coloredTransparentMesh.Count + texturedTransparentMesh.Count;
                int visibleMeshCount = opaqueMeshCount + transpMeshCount + ghostMesh.Count + ghostTranspMesh.Count;
                visibleMeshItems = CreateArray<RenderBodyItem>(visibleMeshCount);

                datumItems = CreateArray<RenderPartItem>(datumCnt);
                sketchItems = CreateArray<RenderPartItem>(sketchCnt);
                miscItems = CreateArray<RenderPartItem>(miscCnt);
                coordSysItems = CreateArray<RenderPartItem>(coordSysCnt);

                visibleRefImageItemsSorted = CreateArray<RenderRefImageItem>(refImageCnt);
                visibleBeamItems = CreateArray<RenderBeamItem>(visibleBeamCnt);
                visibleBoltItems = CreateArray<RenderBoltItem>(visibleBoltCnt);
                visibleThickShellItems = CreateArray<RenderThickShellItem>(visibleThickShellCnt);

                // visibleBodyItemsSorted is laid out in this order: opaque plastic, metallic,
                // sketch, hatch and textured; then the transparent T runs in the same order; then
                // plasticL, metallicL, sketchL and hatchL; then the TL runs. Example: with
                // plastic.Count 3 and metallic.Count 2, plastic spans 0 to 2 and metallic spans 3
                // to 4. Metallic solids fill upward from 3 through len1a, and open forms fill
                // downward from 4 through len1b.
                int len = 0;
                int len0 = plastic.Count;
                int len1a = len0;
                int len1b = len1a + metallic.Count;
                int len2a = len1b;
                int len2b = len2a + sketch.Count;
                int len2c = len2b;
                int len2d = len2c + hatch.Count;
                int len2e = len2d;
                int len2f = len2e + textured.Count;

                // Mixed-opacity runs are plastic, metallic, sketch, hatch, textured. Each lenMO
                // and lenMT variable starts at one run's first slot and moves forward as items are
                // written.
                int lenMO1 = 0;
                int lenMO2 = lenMO1 + plasticMO.Count;
                int lenMO3 = lenMO2 + metallicMO.Count;
                int lenMO4 = lenMO3 + sketchMO.Count;
                int lenMO5 = lenMO4 + hatchMO.Count;

                int lenMT1 = 0;
                int lenMT2 = lenMT1 + plasticMT.Count;
                int lenMT3 = lenMT2 + metallicMT.Count;
                int lenMT4 = lenMT3 + sketchMT.Count;
                int lenMT5 = lenMT4 + hatchMT.Count;

                // lenOld equals len2f, the end of the opaque textured run, so the transparent runs
                // start right after the opaque block. From here on each variable marks one run's
                // start and only moves forward.
                int lenOld = len2e + textured.Count;
                int lenOlda = lenOld + plasticT.Count;
                int lenOldb = lenOlda + metallicT.Count;
                int lenOldc = lenOldb + sketchT.Count;
                int lenOldd = lenOldc + hatchT.Count;
                int lenOlde = lenOldd + texturedT.Count;

                int lenOlda0 = lenOlde + plasticL.Count;
                int lenOldb0 = lenOlda0 + metallicL.Count;
                int lenOldc0 = lenOldb0 + sketchL.Count;
                int lenOldd0 = lenOldc0 + hatchL.Count;

                int lenOlda1 = lenOldd0 + plasticTL.Count;
                int lenOldb1 = lenOlda1 + metallicTL.Count;
                int lenOldc1 = lenOldb1 + sketchTL.Count;

                // The Start values must be copied before the loop below moves the cursor variables
                // they are taken from.
                plastic.Start = len;
                metallic.Start = len1a;
                sketch.Start = len2a;
                hatch.Start = len2c;
                textured.Start = len2e;
                plasticT.Start = lenOld;
                metallicT.Start = lenOlda;
                sketchT.Start = lenOldb;
                hatchT.Start = lenOldc;
                texturedT.Start = lenOldd;

                plasticL.Start = lenOlde;
                metallicL.Start = lenOlda0;
                sketchL.Start = lenOldb0;
                hatchL.Start = lenOldc0;

                plasticTL.Start = lenOldd0;
                metallicTL.Start = lenOlda1;
                sketchTL.Start = lenOldb1;
                hatchTL.Start = lenOldc1;

                // Mesh runs go plastic, colored, textured, then transparent, colored transparent,
                // textured transparent, then ghost and ghost transparent. These must match the
                // order of the counts added in GetMeshItems.
                int len6 = 0;
                int len6a = plasticMesh.Count;
                int len6b = len6a + coloredMesh.Count;
                int len6c = len6b + texturedMesh.Count;
                int len6d = len6c + transparentMesh.Count;
                int len6e = len6d + coloredTransparentMesh.Count;
                int len6f = len6e + texturedTransparentMesh.Count;
                int len6g = len6f + ghostMesh.Count;

                plasticMesh.Start = len6;
                coloredMesh.Start = len6a;
                texturedMesh.Start = len6b;
                transparentMesh.Start = len6c;
                coloredTransparentMesh.Start = len6d;
                texturedTransparentMesh.Start = len6e;
                ghostMesh.Start = len6f;
                ghostTranspMesh.Start = len6g;

                int lenNew = 0;

                // Now finish off the sorted list..

                foreach (RenderPartItem item in parts)
                {
                    foreach (RenderBodyItem bodyItem in item.bodies)
                    {
                        // Hidden bodies take no slot in any array.
                        if (!bodyItem.IsVisible)
                            continue;

                        // Any alpha below 255 sends the body to a transparent run. Shrinkwrap or
                        // Outline is tested before the other rendering styles, so a Shrinkwrap
                        // body goes to the metallic run whatever its style.
                        if (bodyItem.bodyColor.A < 255)
                        {
                            // A transparent body with an opaque face is listed in the opaque-face
                            // array in addition to its transparent slot.
                            if (bodyItem.hasOpaqueFace)
                            {
                                if (bodyItem.FillStyle == FillStyle.Shrinkwrap || bodyItem.renderingStyle == RenderingStyle.Outline)
                                    visibleBodyItemsOpaqueFace[lenMO2++] = bodyItem;
                                else if (bodyItem.renderingStyle == RenderingStyle.Transparent)
                                    visibleBodyItemsOpaqueFace[lenMO3++] = bodyItem;
                                else if (bodyItem.renderingStyle == RenderingStyle.Outline_Transparent)
                                    visibleBodyItemsOpaqueFace[lenMO4++] = bodyItem;
                                else
                                {
                                    if (bodyItem.texture == null)
                                        visibleBodyItemsOpaqueFace[lenMO1++] = bodyItem;
                                    else
                                        visibleBodyItemsOpaqueFace[lenMO5++] = bodyItem;
                                }
                            }

                            if (bodyItem.FillStyle == FillStyle.Shrinkwrap || bodyItem.renderingStyle == RenderingStyle.Outline)
                            {
                                // A body with no evaluated body goes to the TL run of its style;
                                // all others go to the T run.
                                if (bodyItem.eval.eval == null)
                                    visibleBodyItemsSorted[lenOlda1++] = bodyItem;
                                else
                                    visibleBodyItemsSorted[lenOlda++] = bodyItem;
                            }
                            else if (bodyItem.renderingStyle == RenderingStyle.Transparent)
                            {
                                if (bodyItem.eval.eval == null)
                                    visibleBodyItemsSorted[lenOldb1++] = bodyItem;
                                else
                                    visibleBodyItemsSorted[lenOldb++] = bodyItem;
                            }
                            else if (bodyItem.renderingStyle == RenderingStyle.Outline_Transparent)
                            {
                                if (bodyItem.eval.eval == null)
                                    visibleBodyItemsSorted[lenOldc1++] = bodyItem;
                                else
                                    visibleBodyItemsSorted[lenOldc++] = bodyItem;
                            }
                            else
                            {
                                // Plain transparent bodies go three ways: no evaluated body to
                                // plasticTL, untextured to plasticT, textured to texturedT. The
                                // transparent runs do not separate open-form bodies.
                                if (bodyItem.eval.eval == null)
                                    visibleBodyItemsSorted[lenOldd0++] = bodyItem;
                                else if (bodyItem.texture == null)
                                    visibleBodyItemsSorted[lenOld++] = bodyItem;
                                else
                                    visibleBodyItemsSorted[lenOldd++] = bodyItem;
                            }
                        }
                        else
                        {
                            // An opaque body with a transparent face is listed in the
                            // transparent-face array in addition to its opaque slot.
                            if (bodyItem.hasTranspFace)
                            {
                                if (bodyItem.FillStyle == FillStyle.Shrinkwrap || bodyItem.renderingStyle == RenderingStyle.Outline)
                                    visibleBodyItemsTranspFace[lenMT2++] = bodyItem;
                                else if (bodyItem.renderingStyle == RenderingStyle.Transparent)
                                    visibleBodyItemsTranspFace[lenMT3++] = bodyItem;
                                else if (bodyItem.renderingStyle == RenderingStyle.Outline_Transparent)
                                    visibleBodyItemsTranspFace[lenMT4++] = bodyItem;
                                else
                                {
                                    if (bodyItem.texture == null)
                                        visibleBodyItemsTranspFace[lenMT1++] = bodyItem;
                                    else
                                        visibleBodyItemsTranspFace[lenMT5++] = bodyItem;
                                }
                            }

                            // Textured opaque bodies are tested first, so they land in the
                            // textured run even without an evaluated body.
                            if (bodyItem.texture != null)
                            {
                                // Open forms, with bodyType at or above OpenForm, fill each opaque
                                // run from its end backward, while solids fill it from its start
                                // forward, so solids come before open forms. Example: in a plastic
                                // run of 5 with 2 open forms, solids take slots 0, 1 and 2, and
                                // the open forms take 4 and then 3.
                                if (bodyItem.bodyType >= DesignBodyType.OpenForm)
                                    visibleBodyItemsSorted[--len2f] = bodyItem;
                                else
                                    visibleBodyItemsSorted[len2e++] = bodyItem;
                            }
                            else if (bodyItem.FillStyle == FillStyle.Shrinkwrap || bodyItem.renderingStyle == RenderingStyle.Outline)
                            {
                                if (bodyItem.eval.eval == null)
                                    visibleBodyItemsSorted[lenOlda0++] = bodyItem;
                                else if (bodyItem.bodyType >= DesignBodyType.OpenForm)
                                    visibleBodyItemsSorted[--len1b] = bodyItem;
                                else
                                    visibleBodyItemsSorted[len1a++] = bodyItem;
                            }
                            else if (bodyItem.renderingStyle == RenderingStyle.Transparent)
                            {
                                if (bodyItem.eval.eval == null)
                                    visibleBodyItemsSorted[lenOldb0++] = bodyItem;
                                else if (bodyItem.bodyType >= DesignBodyType.OpenForm)
                                    visibleBodyItemsSorted[--len2b] = bodyItem;
                                else
                                    visibleBodyItemsSorted[len2a++] = bodyItem;
                            }
                            else if (bodyItem.renderingStyle == RenderingStyle.Outline_Transparent)
                            {
                                if (bodyItem.eval.eval == null)
                                    visibleBodyItemsSorted[lenOldc0++] = bodyItem;
                                else if (bodyItem.bodyType >= DesignBodyType.OpenForm)
                                    visibleBodyItemsSorted[--len2d] = bodyItem;
                                else
                                    visibleBodyItemsSorted[len2c++] = bodyItem;
                            }
                            else
                            {
                                // Default opaque style: a body with no evaluated body goes to
                                // plasticL; otherwise it goes to the plastic run, split by body
                                // type.
                                if (bodyItem.eval.eval == null)
                                    visibleBodyItemsSorted[lenOlde++] = bodyItem;
                                else if (bodyItem.bodyType >= DesignBodyType.OpenForm)
                                    visibleBodyItemsSorted[--len0] = bodyItem;
                                else
                                    visibleBodyItemsSorted[len++] = bodyItem;
                            }
                        }
                        // visibleBodyItems keeps every visible body in traversal order, alongside
                        // its sorted slot.
                        visibleBodyItems[lenNew++] = bodyItem;
                    }
                    // Mesh items are placed with the same test order GetMeshItems used to count
                    // them: ghost first, then alpha, texture and material.
                    if (item.meshes != null)
                    {
                        foreach (RenderBodyItem meshItem in item.meshes)
                        {
                            if (!meshItem.IsVisible)
                                continue;

                            if (meshItem.ghost)
                            {
                                // Transparent ghosts fill the last run, and opaque ghosts fill the
                                // one before it.
                                if (meshItem.bodyColor.A < 255)
                                    visibleMeshItems[len6g++] = meshItem;
                                else
                                    visibleMeshItems[len6f++] = meshItem;
                            }
                            else if (meshItem.bodyColor.A < 255)
                            {
                                if (meshItem.texture != null)
                                {
                                    if (meshItem.material is DefaultMeshDeviationMaterial)
                                        visibleMeshItems[len6e++] = meshItem;
                                    else
                                        visibleMeshItems[len6d++] = meshItem;
                                }
                                else
                                    visibleMeshItems[len6c++] = meshItem;
                            }
                            else
                            {
                                if (meshItem.texture != null)
                                {
                                    if (meshItem.material is DefaultMeshDeviationMaterial)
                                        visibleMeshItems[len6b++] = meshItem;
                                    else
                                        visibleMeshItems[len6a++] = meshItem;
                                }
                                else
                                    visibleMeshItems[len6++] = meshItem;
                            }
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Walks the component tree depth first. All children are visited before
        /// CreateRenderPartItem runs for part itself, and it receives parts.Count as it was before
        /// the children. Each child gets its path extended by the component and its transform
        /// composed as transFromMaster * child.Transform. With recursive false, only part itself is
        /// processed.
        /// </summary>
        private void TraverseIncompleteList(IPart part, IPart rootPart, IDocument document, IEvalContext context, RenderListIncomplete listIncomplete, IComponent[] path, int offset, Matrix transFromMaster, RenderListBuildData data, bool recursive)
        {
            while (true)
            {
                int partCount = parts.Count;

                if (recursive)
                {
                    foreach (IComponent child in part.Components)
                    {
                        IPart childPart = child.Source;
                        // A component without a source part is skipped along with its whole
                        // subtree.
                        if (childPart == null) continue;
                        // A child defined through an external moniker comes from another document.
                        // Traversal switches to that document's context and incomplete list, and
                        // the offset becomes the length of the child's path.
                        if (child.Definition.Source is ExternalMoniker<IEvalSpace>)
                        {
                            // Must be an external document reference.
                            // Get its evalContext
                            IEvalContext childContext = childPart.Context;
                            IDocument childDocument = childContext.Document;
                            TargetId<PersistentId> childID = new TargetId<PersistentId>(childDocument, PersistentId.Empty);
                            // Meeting any external reference marks this list as unusable for
                            // traversal in a rebuild.
                            isUnusableForTraversalInRebuild = true;
                            RenderListIncomplete childListIncomplete;
                            // The referenced document's list is looked up by a TargetId of that
                            // document with an empty persistent id. Without one, the whole
                            // referenced subtree is traced and left out.
                            if (GraphicsSceneContext.RenderListsIncomplete.TryGetValue(childID, out childListIncomplete))
                                TraverseIncompleteList(childPart, rootPart, childDocument, childContext, childListIncomplete, ArrayHelper.Append(path, child), path.Length + 1, transFromMaster * child.Transform, data, true);
                            else
                                Trace.WriteLine(string.Format("ash: Missing RenderListsIncomplete {0}", childID));
                        }
                        else
                            TraverseIncompleteList(childPart, rootPart, document, context, listIncomplete, ArrayHelper.Append(path, child), offset, transFromMaster * child.Transform, data, true);
                    }
                }

                // Runs only after all children have been traversed, with partCount taken before
                // them.
                CreateRenderPartItem(part, rootPart, document, context, listIncomplete, path, offset, transFromMaster, partCount, data);
                return;
            }
        }
    }
}
