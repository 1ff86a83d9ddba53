/*
 * Builds one RenderPartItem for a part occurrence, reusing collections from the previous item for
 * the same occurrence where one is given. Guide parts get only datum items and an empty body list.
 * Other parts get annotation, weld, sheet-metal, mesh-control, simulation and misc lists when a
 * window is present and only bodies are not requested, then bodies and meshes. Along the way the
 * method increments the RenderList's per-kind counters and flags, grows entireBox, and sets the
 * caller's anyAssemblyGeometryChanged when bodies, meshes or the display update state differ from
 * before.
 */
using System;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Drawing;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Forms;
using System.ComponentModel;
using System.Linq;

#pragma warning disable 1591

namespace OblaLio.UserInterface
{
    public sealed partial class RenderList
    {
        /// <summary>
        /// oldItem may be null. anyAssemblyGeometryChanged is never cleared here, only set to true,
        /// so the caller can accumulate it across many parts.
        /// </summary>
        private RenderPartItem BuildCompleteRenderPartItem(IPart part, IPart partOcc, IComponent[] path, Matrix transFromMaster, RenderListBuildData data, bool skipOldAppearance, IsSkipCrossCutProvider isSkipCrossCutProvider, RenderPartItem oldItem, bool anyTransformsChanged, ref bool anyAssemblyGeometryChanged)
        {
            RenderPartItem item = new RenderPartItem(data.part, part.Context.Document, part, path, data);
            // The item's transform is later compared with oldItem.transform to decide whether the
            // old sketch and datum geometry can be kept.
            item.Transform = transFromMaster;

            // Guide parts skip the redline, dimming, override and body work entirely.
            if (part.Type == PartType.Guide)
            {
                // Without a window the guide item keeps datums unset, so datumCnt is not
                // incremented.
                if (data.window != null)
                {
                    // The window-space section plane is moved into the part's local space by the
                    // inverse of transFromMaster; a null plane stays null.
                    var transformedWindowSpaceSectionalViewPlane = windowSpaceSectionalViewPlane == null ? null : windowSpaceSectionalViewPlane.CreateTransformedCopy(transFromMaster.Inverse);
                    // True only when anyTransformsChanged is set, an old item exists and its
                    // transform equals the new one.
                    bool wereTransformsCompletelyUnchanged = (anyTransformsChanged && oldItem != null && transFromMaster == oldItem.transform);
                    // A missing old item or old datum list becomes an empty array, so
                    // GetDatumItems never receives null.
                    var oldDatums = oldItem == null || oldItem.datums == null ? Collections.EmptyArray<RenderDatumItem>.Default : oldItem.datums;
                    item.datums = GetDatumItems(part, partOcc, data, path, item, lineStyleRenderingKey, transformedWindowSpaceSectionalViewPlane, wereTransformsCompletelyUnchanged, oldDatums);
                    if (item.datums != null)
                        datumCnt++;
                }
                // Bodies are set to an empty array rather than null, so code iterating item.bodies
                // needs no null check for guides.
                item.bodies = Collections.EmptyArray<RenderBodyItem>.Default;
            }
            else
            {
                // True only when the build root is a redline part, the path is non-empty and its
                // first component is not a redline component; an empty path (the root itself)
                // gives false.
                item.isRedLine = data.part is IRedlinePart && path.Length > 0 && !(path[0] is IRedlineComponent);
                item.isDimmed = data.view != null && data.view.IsPartDimmed(part, path, data.part);
                var transformedWindowSpaceSectionalViewPlane = windowSpaceSectionalViewPlane == null ? null : windowSpaceSectionalViewPlane.CreateTransformedCopy(transFromMaster.Inverse);
                bool wereTransformsCompletelyUnchanged = (anyTransformsChanged && oldItem != null && transFromMaster == oldItem.transform);
                // The window is assumed non-null throughout this block, including the BeamGraphics
                // and InvalidatePhysicsRootItem calls.
                if (data.window != null && !data.RenderBodiesOnly)
                {
                    // Dim-encoded faces take colours derived from the build overrides; otherwise
                    // the window supplies face colours for this path.
                    if (data.window.DimEncodedFaces)
                        item.overrides = GetDimFaceColors(part, data.overrides);
                    else
                        item.overrides = data.window.GetFaceColors(path, data.part);
                    var oldSketches = oldItem == null || oldItem.sketches == null ? Collections.EmptyArray<RenderSketchItem>.Default : oldItem.sketches;
                    item.sketches = RenderSketchItem.GetSketchItems(part, path,
                        lineStyleRenderingKey, transformedWindowSpaceSectionalViewPlane,
                        data.window.ShowLayoutCurves, wereTransformsCompletelyUnchanged,
                        oldSketches, data.window);
                    var oldDatums = oldItem == null || oldItem.datums == null ? Collections.EmptyArray<RenderDatumItem>.Default : oldItem.datums;
                    item.datums = GetDatumItems(part, partOcc, data, path, item, lineStyleRenderingKey, transformedWindowSpaceSectionalViewPlane, wereTransformsCompletelyUnchanged, oldDatums);
                    item.spotWelds = RenderSpotWeldItem.GetSpotWeldItems(part, path, data.overrides);
                    item.weldObjects = ARenderWeldItem.GetWeldItems(part, path, data.overrides);
                    // Datum targets are evaluated against the window's Object when one is set, and
                    // against the part otherwise.
                    IEvaluation obj;
                    obj = part;
                    if (data.window != null)
                    {
                        if (data.window.Object != null)
                        {
                            obj = data.window.Object;

                        }
                    }
                    item.datumTargets = RenderDatumTargetItem.GetDatumTargetItems(obj, part, path, data.overrides, lineStyleRenderingKey);
                    item.sheetMetalMarkers = RenderSheetMetalMarkerItem.GetSheetMetalMarkerItems(part, path, data.overrides);
                    item.sheetMetalCrossBreaks = RenderSheetMetalCrossBreakItem.GetSheetMetalCrossBreakItems(part, path, data.overrides);
                    // GetMiscItems fills item fields itself, including miscs and coordSys, which
                    // are counted below.
                    GetMiscItems(item, part, path, data.overrides, data.window);
                    // refImageCnt is passed by reference and updated inside GetRefImages.
                    item.refImages = GetRefImages(part, item, path, data.overrides, ref refImageCnt);
                    item.customObjects = GetCustomObjects(part, path, data.overrides);
                    item.extensionObjects = GetExtensionObjects(part, path, data.overrides);
                    int beamCnt;
                    // Beams and bolts add their returned element counts, unlike the other kinds,
                    // which add one per part.
                    item.beams = GetBeams(item, part, path, data.overrides, data.window.BeamGraphics, out beamCnt);
                    visibleBeamCnt += beamCnt;
                    int boltCnt;
                    item.bolts = GetBolts(item, part, path, data.overrides, out boltCnt);
                    visibleBoltCnt += boltCnt;
                    item.datumReferenceFrames = RenderDatumReferenceFrameItem.GetDatumReferenceFrameItems(part, path, data.overrides);
                    item.features = RenderFeatureItem.GetFeatureItems(part, path, data.overrides);
                    item.meshEdgeControls = MeshEdgeControlRenderItem.GetMeshEdgeControlRenderItems(part, path);
                    item.meshFaceControls = MeshFaceControlRenderItem.GetMeshFaceControlRenderItems(part, path);
                    item.meshFaceStyleControls = MeshFaceStyleControlRenderItem.GetMeshFaceStyleControlRenderItems(part, path);
                    item.meshBoundaryLayersControls = MeshBoundaryLayersControlRenderItem.GetMeshBoundaryLayersControlRenderItems(part, path);
                    item.meshMatchControls = MeshMatchControlRenderItem.GetMeshMatchControlRenderItems(part, path);
                    item.meshSuppressedEdges = MeshEdgeSuppressedRenderItem.GetMeshEdgeSuppressedRenderItems(part, path);
                    item.meshSuppressedVertices = MeshVertexSuppressedRenderItem.GetMeshVertexSuppressedRenderItems(part, path);
                    item.boundaryConditions = BoundaryConditionRenderItem.GetBoundaryConditionRenderItems(part, path);
                    item.specialResultsCalculation = SpecialResultsCalculationRenderItem.GetSpecialResultsCalculationRenderItems(part, path);
                    item.srVisualizationToolData = SrVisualizationToolDataRenderItem.GetSrVisualizationToolDataRenderItems(part, path, data.window);
                    // An empty path means this is the root part, so the window's physics root item
                    // is invalidated.
                    if (path.Length == 0)
                        data.window.InvalidatePhysicsRootItem();
                    item.tracelines = RenderTracelineItem.GetTracelineItems(part, path, data.overrides);

                    // Blocking items are built only when all three conditions hold; hasAmiMeshing
                    // is then set to true, because the count was just checked to be positive.
                    if (GraphicsSceneContext.AmiIntegration && UserSettings.Default.BlockingSettings.EnableAdvancedTools && BlockingBodies.BodyToBlockMaterial.Count > 0)
                    {
                        var count = 0;
                        RenderPartItem.GetBlockingRenderItems(part, path, item, data.overrides, out count);
                        blockingCnt += count;
                        hasAmiMeshing |= (BlockingBodies.BodyToBlockMaterial.Count > 0);
                    }
                }
                // Each counter counts parts whose list is non-null, not elements: a part with
                // three sketches adds 1 to sketchCnt. When the window block was skipped, these
                // lists stay unset and no counter moves.
                if (item.sketches != null)
                    sketchCnt++;
                if (item.datums != null)
                    datumCnt++;
                if (item.spotWelds != null)
                    spotWeldCnt++;
                if (item.datumTargets != null)
                    datumTargetCnt++;
                if (item.weldObjects != null)
                    filletWeldCnt++;
                if (item.sheetMetalMarkers != null)
                    sheetMetalMarkerCnt++;
                if (item.sheetMetalCrossBreaks != null)
                    sheetMetalCrossBreakCnt++;
                if (item.miscs != null)
                    miscCnt++;
                if (item.coordSys != null)
                    coordSysCnt++;
                if (item.customObjects != null)
                    customObjectCnt++;
                if (item.extensionObjects != null)
                    extensionObjectCnt++;
                if (item.datumReferenceFrames != null)
                    datumReferenceFrameCnt++;
                if (item.features != null)
                    featureCnt++;
                if (item.meshEdgeControls != null)
                    meshEdgeControlCnt++;
                if (item.meshFaceControls != null)
                    meshFaceControlCnt++;
                if (item.meshFaceStyleControls != null)
                    meshFaceStyleControlCnt++;
                if (item.meshBoundaryLayersControls != null)
                    meshBoundaryLayersControlCnt++;
                if (item.meshMatchControls != null)
                    meshMatchControlCnt++;
                if (item.boundaryConditions != null)
                    boundaryConditionCnt++;
                // Suppressed edges and suppressed vertices share a single counter, so a part
                // having both still adds only 1.
                if (item.meshSuppressedEdges != null || item.meshSuppressedVertices != null)
                    meshSuppressedEdgeCnt++;
                if (item.specialResultsCalculation != null)
                    specialResultsCalculationCnt++;
                if (item.srVisualizationToolData != null)
                    srVisualizationToolDataCnt++;
                if (item.tracelines != null)
                    tracelineCnt++;
            
                // Unlike sketches and datums, a missing old body list is passed as null rather
                // than replaced by an empty array.
                var oldBodies = oldItem == null ? null : oldItem.bodies;
                // GetBodyItems receives the item and must run before the loop below, which reads
                // item.bodies.
                GetBodyItems(item, partOcc, data, skipOldAppearance, isSkipCrossCutProvider, oldBodies, ref anyAssemblyGeometryChanged);
                var oldMeshes = oldItem != null ? oldItem.meshes : null;
                item.meshes = GetMeshItems(item, partOcc, data, oldMeshes, ref anyAssemblyGeometryChanged);
                // hasFacets is only OR-ed, so one part with meshes keeps it true for the whole
                // build.
                hasFacets |= item.meshes != null;

                // Starts from Empty and keeps the highest runtime update state among bodies that
                // have a display.
                BodyDisplayUpdateState maximumDisplayUpdateState = BodyDisplayUpdateState.Empty;
                foreach (RenderBodyItem i in item.bodies)
                {
                    if (i.bodyDisplay is not null)
                        maximumDisplayUpdateState = BodyDisplayUpdateState.Max(i.bodyDisplay.RuntimeUpdateState, maximumDisplayUpdateState);

                    // Only bodies whose eval.eval is null and that have a display grow entireBox,
                    // after their box is moved into master space by transFromMaster.
                    if (i.eval.eval is null && i.bodyDisplay is not null)
                        entireBox += transFromMaster * i.bodyDisplay.BoundingBox;
                }
                item.lastMaximumDisplayUpdateState = maximumDisplayUpdateState;

                // A change in the maximum display update state since the previous build marks
                // assembly geometry as changed, even if the body and mesh calls did not.
                if (oldItem is not null)
                {
                    if (oldItem.lastMaximumDisplayUpdateState != maximumDisplayUpdateState)
                        anyAssemblyGeometryChanged = true;
                }
            }
            return item;
        }
    }
}
