/*
 * Holds the render state for one blocking and builds its draw list per material. CheckUpdate goes
 * through each active block material and takes the face and edge runs stored under its HexaId in
 * the display's dictionaries. Colours and fill style come from the material's first live body and
 * its first mesh. The results go into one array with the opaque entries first and the transparent
 * entries after them, and two counts record where that split falls. The small classes at the end
 * pair a block face or edge with a bounding box, and a block vertex with a colour.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;
using System.Drawing;

namespace OblaLio.UserInterface
{
    public class RenderBlockingItem
    {
        #region PerBodyMaterialGraphics struct

        /// <summary>
        /// One draw-list entry for one material: the face and edge colours, already converted to
        /// ColorValue, and the face and edge runs from the display.
        /// </summary>
        public struct PerBodyMaterialGraphics
        {
            internal ColorValue faceColor;
            internal ColorValue edgeColor;
            internal DxWrapper.MeshRenderingRun[] faceRuns;
            internal DxWrapper.MeshRenderingRun[] edgeRuns;
        }

        #endregion

        internal RenderPartItem partItem;
        public IBlocking Blocking;
        public bool IsVisible;
        internal Box box;
        internal BlockingDisplay Display;
        internal BlockVertexRenderItem[] Vertices;
        internal BlockFaceRenderItem[] Faces;
        internal BlockVolumeRenderItem[] Volumes;
        internal bool showQuality;
        /// <summary>
        /// Number of opaque entries at the front of materialGraphics; transpMatCnt counts the
        /// transparent entries that follow them.
        /// </summary>
        internal int opaqueMatCnt = 0;
        internal int transpMatCnt = 0;
        /// <summary>
        /// Null when the display has no material face rendering or when no material produced an
        /// entry.
        /// </summary>
        internal PerBodyMaterialGraphics[] materialGraphics = null;
        /// <summary>
        /// The display update state seen last; CheckUpdate compares it with Display's state to
        /// decide whether to rebuild.
        /// </summary>
        internal int melmedexMeshUpdateState;

        private RenderBlockingItem()
        {

        }

        internal RenderBlockingItem(IBlocking blocking)
        {
            // Only Blocking is set here; the other fields are filled in later.
            Blocking = blocking;
        }

        public Box GetBoundingBox(Matrix trans)
        {
            // The stored box mapped through trans.
            return trans * this.box;
        }

        #region blocking with material fill

        /// <summary>
        /// Rebuilds materialGraphics only when melmedexMeshUpdateState differs from the display's, so
        /// repeated calls with no change cost nothing. An override colour replaces each body's own
        /// colour and forces shaded fill.
        /// </summary>
        internal void CheckUpdate(IHasVisualOverride visualOverride)
        {
            if (melmedexMeshUpdateState != this.Display.melmedexMeshUpdateState)
            {
                melmedexMeshUpdateState = this.Display.melmedexMeshUpdateState;

                // Cleared before the rebuild, so a display with no material face rendering ends
                // with zero counts and a null array.
                opaqueMatCnt = 0;
                transpMatCnt = 0;
                materialGraphics = null;
                if (this.Display.materialFaceRendering != null)
                {
                    List<PerBodyMaterialGraphics> opaqueList = new List<PerBodyMaterialGraphics>();
                    List<PerBodyMaterialGraphics> transpList = new List<PerBodyMaterialGraphics>();
                    // One scratch item serves every entry: SetColors fills its bodyColor and
                    // edgeColor, which are copied out before the next entry overwrites them.
                    RenderBodyItem styleBodyItem = new RenderBodyItem(null);
                    styleBodyItem.item = this.partItem;

                    foreach (IBlockMaterial blockMaterial in this.Blocking.BlockMaterials)
                    {
                        if (blockMaterial.IsActive)
                        {
                            // Computed once per material and used for both its body entry and its
                            // mesh entry.
                            Color? overrideBodyColor = AppearanceHelper.GetColorOverride(blockMaterial, visualOverride);
                            foreach (INominalBody iBody in blockMaterial.Bodies)
                            {
                                if (iBody.IsDeleted)
                                    continue;

                                DxWrapper.MeshRenderingRun[] faceRuns;
                                // Runs are keyed by the material's HexaId, so a body entry and a
                                // mesh entry of the same material get the same runs.
                                this.Display.materialFaceRendering.TryGetValue(blockMaterial.HexaId, out faceRuns);
                                DxWrapper.MeshRenderingRun[] edgeRuns;
                                this.Display.materialEdgeRendering.TryGetValue(blockMaterial.HexaId, out edgeRuns);
                                // With neither face runs nor edge runs the loop ends, and the
                                // material adds no body entry.
                                if (faceRuns == null && edgeRuns == null)
                                    break;

                                PerBodyMaterialGraphics newMatGraphics = new PerBodyMaterialGraphics();
                                newMatGraphics.faceRuns = faceRuns;
                                newMatGraphics.edgeRuns = edgeRuns;

                                Color curColor, curEdgeColor;
                                if (overrideBodyColor != null)
                                {
                                    curColor = overrideBodyColor.Value;
                                    curEdgeColor = Color.Empty;
                                    // An override colour forces shaded fill and an empty edge
                                    // colour, whatever the body's own settings.
                                    styleBodyItem.fillStyle = FillStyle.Shaded;
                                }
                                else
                                {
                                    curColor = AppearanceHelper.GetColor(iBody, visualOverride);
                                    curEdgeColor = (Color)RenderBodyItem.GetEdgeColor(iBody, visualOverride);
                                    styleBodyItem.fillStyle = AppearanceHelper.GetFillStyle((IHasLayer)iBody, visualOverride);
                                }
                                styleBodyItem.SetColors(curColor, (ColorValue)curEdgeColor);

                                newMatGraphics.faceColor = styleBodyItem.bodyColor;
                                newMatGraphics.edgeColor = styleBodyItem.edgeColor;

                                // Example: a colour with alpha 128 goes to the transparent list
                                // even with shaded fill; a colour with alpha 255 goes there only
                                // when the fill style is Transparent.
                                if ((styleBodyItem.bodyColor.A < 255) || (styleBodyItem.fillStyle == FillStyle.Transparent))
                                    transpList.Add(newMatGraphics);
                                else
                                    opaqueList.Add(newMatGraphics);

                                // Only the first body that is not deleted adds an entry for the
                                // material.
                                break;
                            }

                            // Meshes follow the same pattern, so a material that has both bodies
                            // and meshes can add two entries, and only its first mesh counts.
                            foreach (IMesh iMesh in blockMaterial.Meshes)
                            {
                                DxWrapper.MeshRenderingRun[] faceRuns;
                                this.Display.materialFaceRendering.TryGetValue(blockMaterial.HexaId, out faceRuns);
                                DxWrapper.MeshRenderingRun[] edgeRuns;
                                this.Display.materialEdgeRendering.TryGetValue(blockMaterial.HexaId, out edgeRuns);
                                if (faceRuns == null && edgeRuns == null)
                                    break;

                                PerBodyMaterialGraphics newMatGraphics = new PerBodyMaterialGraphics();
                                newMatGraphics.faceRuns = faceRuns;
                                newMatGraphics.edgeRuns = edgeRuns;

                                Color curColor, curEdgeColor;
                                if (overrideBodyColor != null)
                                {
                                    curColor = overrideBodyColor.Value;
                                    curEdgeColor = Color.Empty;
                                    styleBodyItem.fillStyle = FillStyle.Shaded;
                                }
                                else
                                {
                                    curColor = AppearanceHelper.GetColor(iMesh, visualOverride);
                                    // Without an override, a mesh draws its edges in its face
                                    // colour.
                                    curEdgeColor = curColor;
                                    styleBodyItem.fillStyle = AppearanceHelper.GetFillStyle((IHasLayer)iMesh, visualOverride);
                                }
                                styleBodyItem.SetColors(curColor, (ColorValue)curEdgeColor);

                                newMatGraphics.faceColor = styleBodyItem.bodyColor;
                                newMatGraphics.edgeColor = styleBodyItem.edgeColor;

                                if ((styleBodyItem.bodyColor.A < 255) || (styleBodyItem.fillStyle == FillStyle.Transparent))
                                    transpList.Add(newMatGraphics);
                                else
                                    opaqueList.Add(newMatGraphics);

                                break;
                            }
                        }
                    }

                    opaqueMatCnt = opaqueList.Count;
                    transpMatCnt = transpList.Count;
                    // Example: two opaque entries and one transparent entry give an array of
                    // three, with the opaque entries at indices 0 and 1 and the transparent one at
                    // index 2.
                    if (opaqueMatCnt + transpMatCnt > 0)
                    {
                        this.materialGraphics = new PerBodyMaterialGraphics[opaqueMatCnt + transpMatCnt];
                        if (opaqueMatCnt > 0)
                            opaqueList.CopyTo(this.materialGraphics);
                        if (transpMatCnt > 0)
                            transpList.CopyTo(this.materialGraphics, opaqueMatCnt);
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// A data holder that pairs a block face with its bounding box.
    /// </summary>
    public class BlockFaceRenderItem
    {
        public IBlockFace Face;
        public Box BoundingBox;
    }

    public class BlockEdgeRenderItem
    {
        public IBlockEdge Edge;
        public Box BoundingBox;
    }

    /// <summary>
    /// Pairs a block vertex with the colour it is drawn in.
    /// </summary>
    public class BlockVertexRenderItem
    {
        public IBlockVertex Vertex;
        public ColorValue Color;
    }
}
