using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
namespace OblaLio.UserInterface
{
    /// <summary>Represents a list of items to render in a graphics scene.</summary>
	public sealed partial class RenderList
	{
        /// <summary>
        /// Returns null when the part has no custom objects; otherwise returns an array of the same
        /// length with visible items packed from index 0 upward and hidden items from the last
        /// index downward, so every slot is filled. For example, objects V1,H1,V2,H2
        /// (visible/hidden) give [V1,V2,H2,H1], which reverses the order of hidden items. No
        /// visible count is returned, so callers find the boundary through IsVisible.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214")]
        private static RenderCustomObjectItem[] GetCustomObjects(IPart part, IComponent[] path, IHasVisualOverride overrides)
        {
            // The loop body returns on its first pass on every path.
            while (true)
            {
                IList<ICustomObject> customObjects = ((IEvaluation)part).GetChildren<ICustomObject>();
                if (customObjects.Count == 0)
                    return null;
                int j = 0, jj = customObjects.Count - 1;
                RenderCustomObjectItem[] ret = new RenderCustomObjectItem[customObjects.Count];
                foreach (ICustomObject obj in customObjects)
                {
                    // Visibility is judged on the occurrence of the object under the given path,
                    // so per-instance layer and override settings apply, while the item keeps the
                    // master object.
                    IEvaluation newObj = Occurrence.GetEquivalentOccurrence(path, obj);

                    RenderCustomObjectItem customObjectItem = new RenderCustomObjectItem();

                    customObjectItem.CustomObject = obj;
                    customObjectItem.IsVisible = AppearanceHelper.IsVisible(newObj as IHasLayer, overrides);

                    if (customObjectItem.IsVisible)
                    {
                        // j and jj move toward each other and meet exactly when the last object is
                        // placed.
                        ret[j++] = customObjectItem;
                    }
                    else
                    {
                        ret[jj--] = customObjectItem;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Same partitioning as GetCustomObjects: null when the part has none, otherwise visible
        /// items from the front and hidden items from the back, judged on the occurrence under path
        /// while the item stores the master object.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214")]
        private static RenderExtensionObjectItem[] GetExtensionObjects(IPart part, IComponent[] path, IHasVisualOverride overrides)
        {
            while (true)
            {
                IList<IExtensionObject> extensionObjects = ((IEvaluation)part).GetChildren<IExtensionObject>();
                if (extensionObjects.Count == 0)
                    return null;
                int j = 0, jj = extensionObjects.Count - 1;
                RenderExtensionObjectItem[] ret = new RenderExtensionObjectItem[extensionObjects.Count];
                foreach (IExtensionObject obj in extensionObjects)
                {
                    IEvaluation newObj = Occurrence.GetEquivalentOccurrence(path, obj);

                    RenderExtensionObjectItem extensionObjectItem = new RenderExtensionObjectItem();
                    extensionObjectItem.ExtensionObject = obj;
                    extensionObjectItem.IsVisible = AppearanceHelper.IsVisible(newObj as IHasLayer, overrides);

                    if (extensionObjectItem.IsVisible)
                    {
                        ret[j++] = extensionObjectItem;
                    }
                    else
                    {
                        ret[jj--] = extensionObjectItem;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Builds one beam item per beam of the part with visible items first, and reports how many
        /// are visible through visibleBeamsCnt. Hidden items fill from the end, so
        /// ret[0..visibleBeamsCnt-1] are visible. When a BeamDisplay exists for the master beam,
        /// this also refreshes that display's colors and wire and, in faceted mode, its faceting,
        /// so calling it has side effects on shared display objects.
        /// </summary>
        private static RenderBeamItem[] GetBeams(RenderPartItem partItem, IPart part, IComponent[] path, IHasVisualOverride overrides, BeamGraphics beamGraphics, out int visibleBeamsCnt)
        {
            while (true)
            {
                // Set before the early return so the out value is zero when the part has no beams.
                visibleBeamsCnt = 0;
                var beams = ((IEvaluation)part).GetChildren<IBeam>();
                if (beams.Count == 0)
                    return null;
                int jj = beams.Count - 1;
                var ret = new RenderBeamItem[beams.Count];
                foreach (IBeam beam in beams)
                {
                    RenderBeamItem item = new RenderBeamItem();
                    item.item = partItem;
                    // The occurrence is used for visibility and mesh checks; the master is kept so
                    // incomplete rebuilds can test whether the master was deleted.
                    item.beam = Occurrence.GetEquivalentOccurrence(path, beam) as IBeam;
                    item.beamMaster = beam;
                    ISketchCurve beamCurve;
                    // The result is not checked; beamCurve is tested for null below to tell
                    // sketch-curve beams from plain beams.
                    CurveFolder.TryGetSketchCurveFromBeam(beam, out beamCurve);
                    // Mesh visibility is only evaluated when both scene flags are on, and only the
                    // first analysis mesh aspect of the beam occurrence counts; otherwise
                    // showAmiMesh keeps its default.
                    if (GraphicsSceneContext.AmiIntegration && GraphicsSceneContext.AmiShowMeshed)
                    {
                        IList<IAnalysisMeshAspect> analysisMeshes = ((IEvaluation)item.beam).GetChildren<IAnalysisMeshAspect>();
                        if (analysisMeshes.Count > 0)
                            item.showAmiMesh = AppearanceHelper.IsVisible(analysisMeshes[0], overrides);
                    }

                    if (beamCurve == null)
                    {
                        item.visible = AppearanceHelper.IsVisible(item.beam, overrides);
                    }
                    else
                    {
                        // The backing curve is mapped to its occurrence under path before
                        // visibility and color are read from it, so a beam drawn from a sketch
                        // curve follows the curve's layer and overrides rather than its own.
                        beamCurve = Occurrence.GetEquivalentOccurrence(path, beamCurve) as ISketchCurve;
                        
                        item.visible = AppearanceHelper.IsVisible(beamCurve, overrides);
                        item.isSketchCurve = true;
                    }

                    BeamDisplay display;
                    // Without a display for the master beam, item.display stays unset and
                    // SetColors is never called for this beam.
                    if (GraphicsSceneContext.TryGetBeamDisplay(beam, out display))
                    {
                        Color newColor;
                        bool usingLayerColor = false;
                        if (beamCurve == null)
                        {
                            newColor = AppearanceHelper.GetColor(beam, overrides);
                            // Comparing ToArgb values compares only the color components;
                            // System.Drawing.Color equality also compares how the color was
                            // created, so equal colors could otherwise differ.
                            usingLayerColor = beam.Layer.Color.ToArgb() == newColor.ToArgb();
                        }
                        else
                        {
                            newColor = ObjectLineStyleData.GetCurveColor(beamCurve, overrides);
                            usingLayerColor = beamCurve.Layer.Color.ToArgb() == newColor.ToArgb();
                        }
                        // Dimming comes from the owning part item, so every beam of a dimmed part
                        // is drawn dimmed.
                        item.SetColors(newColor, item.item.IsDimmed, usingLayerColor);
                        if (display.updateWire)
                        {
                            // The dirty flag is cleared before the wire is regenerated; if
                            // TryGetPath fails, the display keeps its previous wire and box and is
                            // not retried until updateWire is set again.
                            display.updateWire = false;
                            ITrimmedCurve path2;
                            if (beam.TryGetPath(out path2))
                            {
                                // The polyline uses the scene's current tessellation quality, and
                                // the box is taken from that polyline so it matches what is drawn.
                                display.wire = path2.GetPolyline(GraphicsSceneContext.TessellationQuality);
                                display.wireBox = new Box(display.wire);
                            }
                        }
                        if (beamGraphics == BeamGraphics.Faceted)
                        {
                            // Faceting is only ensured in faceted mode; other modes leave the
                            // display's faceting state as it was.
                            display.EnsureFaceting();
                        }
                        item.display = display;
                    }

                    // Same two-ended packing as the other helpers; visibleBeamsCnt doubles as the
                    // front write index.
                    if (item.visible)
                    {
                        ret[visibleBeamsCnt++] = item;
                    }
                    else
                    {
                        ret[jj--] = item;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Same layout as GetBeams for bolts: null with visibleBoltCnt 0 when there are none,
        /// otherwise visible items at the front and hidden items at the back. Unlike beams, colors
        /// are always set here, from the master bolt against its layer color.
        /// </summary>
        private static RenderBoltItem[] GetBolts(RenderPartItem partItem, IPart part, IComponent[] path, IHasVisualOverride overrides, out int visibleBoltCnt)
        {
            while (true)
            {
                visibleBoltCnt = 0;
                var bolts = ((IEvaluation)part).GetChildren<IBolt>();
                if (bolts.Count == 0)
                    return null;
                int jj = bolts.Count - 1;
                var ret = new RenderBoltItem[bolts.Count];
                foreach (IBolt bolt in bolts)
                {
                    RenderBoltItem item = new RenderBoltItem();
                    item.item = partItem;
                    item.bolt = Occurrence.GetEquivalentOccurrence(path, bolt) as IBolt;
                    item.boltMaster = bolt;
                    // Visibility uses the bolt occurrence under path, but color uses the master
                    // bolt.
                    item.visible = AppearanceHelper.IsVisible(item.bolt, overrides);
                    Color newColor = AppearanceHelper.GetColor(bolt, overrides);
                    bool usingLayerColor = bolt.Layer.Color.ToArgb() == newColor.ToArgb();
                    item.SetColors(newColor, item.item.IsDimmed, usingLayerColor);
                    if (item.visible)
                    {
                        ret[visibleBoltCnt++] = item;
                    }
                    else
                    {
                        ret[jj--] = item;
                    }
                }
                return ret;
            }
        }

        /// <summary>Determines if data should be visited recursively based on the open part implying which parts are concealed.</summary>
        /// <param name="sourcePart">Source part</param>
        /// <param name="rootPart"></param>
        /// <returns>Returns if we should visit this part for concealment.</returns>
        private static bool ShouldVisitPartRecursive(IPart sourcePart, IPart rootPart)
        {
            // Walks upward from the source part through the parts that own its occurrence's
            // immediate instance and returns false at the first part that is concealed inside
            // rootPart. A null sourcePart skips the loop and yields true, unlike ShouldVisitPart,
            // which returns false for null.
            IPart part = sourcePart;
            while(part != null)
            {
                if (!ShouldVisitPart(part, rootPart))
                    return false;
 
                // Climbing stops when the owning part is the part itself, which ends the loop for
                // non-occurrences and top-level parts.
                if (part is IOccurrence occurrence &&
                    ((IEvaluation)occurrence.ImmediateInstance).GetParentOrSelf<IPart>() is IPart parentOrSelf &&
                    parentOrSelf != part)
                {
                    // We have an occurrence (polyocc), so should check to see if the parent is concealed as well.
                    part = parentOrSelf;
                    continue;
                }
                break;
            }
            return true;
        }

        /// <summary>Determines if data should be visited based on the open part implying which parts are concealed.</summary>
        /// <param name="sourcePart">Source part</param>
        /// <param name="rootPart"></param>
        /// <returns>Returns if we should visit this part for concealment.</returns>
        private static bool ShouldVisitPart(IPart sourcePart, IPart rootPart)
        {
            // A component with no source part is never visited.
            if (sourcePart == null)
                return false;

            if (sourcePart.IsConcealedInside(rootPart))
                return false;

            return true;
        }

        /// <summary>
        /// Runs only in DEBUG builds, because calls to a Conditional method are removed otherwise.
        /// It walks every part under the root, using the root's occurrence when a root path is
        /// given, and looks up each visible part of a complete document in partToItem. Any
        /// exception during the walk is swallowed, so this never interrupts a build.
        /// </summary>
        [Conditional("DEBUG")]
        private void AssertNoMissingComponents(IComponent[] rootPath, IPart rootPart)
        {
            try
            {
                foreach (IPart part in
                ((rootPath != null) ? Occurrence.GetEquivalentOccurrence(rootPath, rootPart) : rootPart).WalkParts)
                {
                    if (ShouldVisitPartRecursive(part, rootPart) && ((IEvaluation)Occurrence.GetMaster(part)).Context.Document.IsComplete)
                    {
                        RenderPartItem partItem;
                        partToItem.TryGetValue(part, out partItem);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds part items in the exact order of the old render list instead of walking the
        /// component tree, mapping each old part and path to its current occurrence. Each item is
        /// inserted sameLevelItemsCount places back from the current end; for example, with 5 items
        /// already added and sameLevelItemsCount 2, it goes in at index 3.
        /// </summary>
        private void TraverseParts(RenderList oldRenderList, RenderListBuildData data, bool skipOldAppearance,
    IsSkipCrossCutProvider isSkipCrossCutProvider, ref bool anyAssemblyGeometryChanged,
    ref bool anyTransformsChanged, ref bool anyOrientationsChanged, ref Matrix transformChange,
    ref int nOldPartItemsMapped)
        {
            while (true)
            {
                IComponent[] path = data.path;
                // The count is read once from the old list, which is not modified in the loop.
                int cnt = oldRenderList.parts.Count;
                for (int i = 0; i < cnt; i++)
                {
                    RenderPartItem oldItem = oldRenderList.parts[i];

                    IPart oldPart = oldItem.part;
                    IComponent[] oldPath = oldItem.path;
                    IPart newPart = Occurrence.GetEquivalentOccurrence(oldPath, oldPart);
                    // The transform is recomputed from the current occurrence so
                    // LogAssemblyTransformChange can compare it with the placement stored on the
                    // old item.
                    Matrix transFromMaster = TransformOcc.GetTransformFromMaster((IEvaluation)newPart);
                    LogAssemblyTransformChange(transFromMaster, oldItem, ref anyTransformsChanged, ref anyOrientationsChanged, ref transformChange, ref nOldPartItemsMapped);

                    RenderPartItem partItem;
                    // Completeness is judged from the old part's document; one incomplete document
                    // marks the whole list incomplete.
                    if (((IEvaluation)oldPart).Context.Document.IsComplete)
                    {
                        partItem = this.BuildCompleteRenderPartItem(oldPart, newPart, oldPath, transFromMaster, data,
                                        skipOldAppearance, isSkipCrossCutProvider, oldItem, anyTransformsChanged, ref anyAssemblyGeometryChanged);
                    }
                    else
                    {
                        this.isComplete = false;
                        partItem = this.BuildIncompleteRenderPartItemFromItem(transFromMaster, data.part, oldItem,
                                        newPart, data, ref anyAssemblyGeometryChanged);
                    }

                    if (partItem != null)
                        this.AddRenderItem(partItem, newPart, this.parts.Count - oldItem.sameLevelItemsCount);
                }
                break;
            }
        }

        /// <summary>
        /// Depth-first, post-order traversal: all visible children are processed before the part
        /// itself, and nPartItems is recorded first so the part's own item is inserted ahead of
        /// every item its descendants added. The returned flag only ever changes to false here, and
        /// since each child call receives the current value and returns it, false persists for the
        /// rest of the walk.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214")]
        private bool TraverseParts(IPart part, IComponent[] path, Matrix transFromMaster, RenderListBuildData data, bool recursive, bool nominalBodyAppearanceGlobalUpdateStateChanged,
            IsSkipCrossCutProvider isSkipCrossCutProvider, ref bool anyAssemblyGeometryChanged, ref bool anyTransformsChanged, ref bool anyOrientationsChanged,
            ref Matrix transformChange, ref int nOldPartItemsMapped)
        {
            while (true)
            {
                int nPartItems = parts.Count;

                // Each child's transform is composed onto the parent's as transFromMaster *
                // child.Transform, and the component is appended to the path, so deeper parts
                // carry the full placement chain.
                foreach (IComponent child in part.Components)
                {
                    IPart childPart = child.Source;

                    // A concealed child is skipped unless it has sheet-metal unfold info whose
                    // folded part is not the master of the component's parent part.
                    if (!ShouldVisitPart(childPart, data.part))
                    {
                        ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(childPart);
                        if ((unfoldInfo == null) ||
                            (unfoldInfo.FoldedPart == Occurrence.GetMaster(((IEvaluation)child).Parent as IPart)))
                        {
                            continue;
                        }
                    }

                    recursive = this.TraverseParts(childPart, ArrayHelper.Append(path, child), transFromMaster * child.Transform,
                        data, recursive, nominalBodyAppearanceGlobalUpdateStateChanged, isSkipCrossCutProvider,
                        ref anyAssemblyGeometryChanged, ref anyTransformsChanged, ref anyOrientationsChanged,
                        ref transformChange, ref nOldPartItemsMapped);
                }

                IPart partOcc;
                bool matchingOldPartIsIncomplete;
                // Looks up the matching item in oldList and returns the current occurrence to use,
                // along with whether that match belongs to an incomplete document.
                RenderPartItem oldItem = FindCompatibleItem(oldList, path, part, out partOcc, out matchingOldPartIsIncomplete);
                // Called even when no old item matched, which marks transforms and orientations as
                // changed.
                LogAssemblyTransformChange(transFromMaster, oldItem, ref anyTransformsChanged, ref anyOrientationsChanged, ref transformChange, ref nOldPartItemsMapped);

                RenderPartItem partItem = null;
                if (!matchingOldPartIsIncomplete)
                {
                    partItem = this.BuildCompleteRenderPartItem(part, partOcc, path, transFromMaster,
                                                                          data, nominalBodyAppearanceGlobalUpdateStateChanged,
                                                                          isSkipCrossCutProvider, oldItem, anyTransformsChanged, ref anyAssemblyGeometryChanged);
                }
                else
                {
                    this.isComplete = false;
                    if (oldItem != null)
                    {
                        partItem = this.BuildIncompleteRenderPartItemFromItem(transFromMaster, data.part, oldItem, partOcc, data,
                                    ref anyAssemblyGeometryChanged);
                    }
                    else
                    {
                        // This branch adds its items inside the call below starting at nPartItems,
                        // so partItem stays null and nothing more is added here.
                        recursive = false;
                        this.BuildIncompleteRenderPartItemFromIncompleteList(part, path, transFromMaster, data.part, nPartItems, data,
                                                                             ref anyTransformsChanged, ref anyAssemblyGeometryChanged);
                    }
                }
                if (partItem != null)
                    this.AddRenderItem(partItem, partOcc, nPartItems);

                return recursive;
            }
        }

        /// <summary>
        /// Accumulates transform-change facts across all parts of one build through the ref
        /// arguments. An unmatched part sets both flags and clears transformChange. Otherwise, once
        /// any transform differs, each part's change must be the same pure translation. For
        /// example, if every part moves by translation T, transformChange ends as T and
        /// orientations stay unchanged. If one part moves by T and a later one by U, or a later one
        /// is unchanged (change is identity), orientations are flagged and transformChange becomes
        /// null. Parts mapped before the first differing transform are not compared.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214")]
        private static void LogAssemblyTransformChange(Matrix transFromMaster, RenderPartItem oldItem,
            ref bool anyTransformsChanged, ref bool anyOrientationsChanged, ref Matrix transformChange,
            ref int nOldPartItemsMapped)
        {
            while (true)
            {
                if (oldItem == null)
                {
                    anyTransformsChanged = true;
                    anyOrientationsChanged = true;
                    transformChange = null;
                    return;
                }
                // Counts only matched parts, so callers can compare this count with the number of
                // old items.
                nOldPartItemsMapped++;
                if (!anyTransformsChanged && transFromMaster != oldItem.Transform)
                    anyTransformsChanged = true;
                if (anyTransformsChanged && !anyOrientationsChanged)
                {
                    // change times the old transform gives the new one, so an identity rotation
                    // element means the part was only translated.
                    Matrix change = transFromMaster * oldItem.Transform.Inverse;
                    if (change.RotationElement.IsIdentity)
                    {
                        if (transformChange == null)
                            transformChange = change;
                        else if (transformChange != change)
                        {
                            anyOrientationsChanged = true;
                            transformChange = null;
                        }
                    }
                    else
                    {
                        anyOrientationsChanged = true;
                        transformChange = null;
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Used when an incomplete document has no old item to reuse: it marks geometry and
        /// transforms as changed and marks the list unusable for replay. Item creation is delegated
        /// to CreateRenderPartItem, fed from the incomplete render list stored for the part's
        /// document. If no such list exists, nothing is added.
        /// </summary>
        private void BuildIncompleteRenderPartItemFromIncompleteList(IPart part, IComponent[] path,
            Matrix transFromMaster, IPart rootPart, int startIndex, RenderListBuildData data,
            ref bool anyTransformsChanged, ref bool anyAssemblyGeometryChanged)
        {
            while (true)
            {
                anyAssemblyGeometryChanged = true;
                anyTransformsChanged = true;
                this.isUnusableForTraversalInRebuild = true;	// this list won't build if part items
                                                                //  change order
                IEvalContext partContext = ((IEvaluation)part).Context;
                RenderListIncomplete oldRenderListIncompleteProject;
                // The lookup key is the document paired with an empty persistent id, so there is
                // one incomplete list per document.
                TargetId<PersistentId> targetId = new TargetId<PersistentId>(
                    partContext.Document, PersistentId.Empty);
                if (GraphicsSceneContext.RenderListsIncomplete.TryGetValue(targetId, out oldRenderListIncompleteProject))
                {
                    // Finds the first component on the path whose source occurrence lives in the
                    // part's own context; if none does, pathIndex ends equal to the path length.
                    int pathIndex = 0;
                    foreach (IComponent c in path)
                    {
                        if (((IEvaluation)((IComponent)c).SourceOccurrence).Context == partContext)
                            break;
                        pathIndex++;
                    }
                    this.CreateRenderPartItem(part, rootPart, partContext.Document, partContext,
                        oldRenderListIncompleteProject, path, pathIndex, transFromMaster, startIndex, data);
                }
                return;
            }
        }

        /// <summary>
        /// Builds a part item for a document that is not complete by reusing the old item's
        /// sub-item arrays and dropping entries whose objects are deleted. Most category counters
        /// rise by one per part item that keeps at least one entry, not per entry. Reference
        /// images, beams and bolts instead count their surviving visible entries. Bodies are taken
        /// over whole and tallied into the per-style counters and bounding boxes.
        /// </summary>
        private RenderPartItem BuildIncompleteRenderPartItemFromItem(Matrix transFromMaster, IPart rootPart, RenderPartItem oldItem,
                    IPart partOcc, RenderListBuildData data, ref bool anyAssemblyGeometryChanged)
        {
            while (true)
            {
                RenderPartItem partItem = new RenderPartItem(rootPart, ((IEvaluation)oldItem.part).Context.Document, oldItem.part,
                    oldItem.path, data);
                // Dimming and the new placement are carried onto the fresh item, since they cannot
                // be re-derived from an incomplete document.
                partItem.isDimmed = oldItem.isDimmed;
                partItem.Transform = transFromMaster;
                if (oldItem.sketches != null)
                {
                    List<RenderSketchItem> newSketchItems = new List<RenderSketchItem>();
                    foreach (RenderSketchItem oldSketchItem in oldItem.sketches)
                    {
                        // Sketch items are also dropped when they stopped matching their
                        // occurrence, not only when their master was deleted.
                        if (!oldSketchItem.IsMasterDeletedOrStoppedMatchingOcc)
                            newSketchItems.Add(oldSketchItem);
                    }
                    if (newSketchItems.Count > 0)
                    {
                        partItem.sketches = newSketchItems.ToArray();
                        // For example, three surviving sketches still add one to sketchCnt.
                        this.sketchCnt++;
                    }
                }
                if (oldItem.datums != null)
                {
                    List<RenderDatumItem> datumCntDatums = new List<RenderDatumItem>();
                    foreach (RenderDatumItem datumItem in oldItem.datums)
                    {
                        if (!((IEvaluation)datumItem.Datum).IsDeleted)
                            datumCntDatums.Add(datumItem);
                    }
                    if (datumCntDatums.Count > 0)
                    {
                        partItem.datums = datumCntDatums.ToArray();
                        this.datumCnt++;
                    }
                }

                if (oldItem.spotWelds != null)
                {
                    List<RenderSpotWeldItem> spotWeldCntSpotWelds = new List<RenderSpotWeldItem>();
                    foreach (RenderSpotWeldItem spotWeldItem in oldItem.spotWelds)
                    {
                        // Null slots in these arrays are skipped as well as deleted objects.
                        if (null != spotWeldItem && !((IEvaluation)spotWeldItem.SpotWeld).IsDeleted)
                            spotWeldCntSpotWelds.Add(spotWeldItem);
                    }
                    if (spotWeldCntSpotWelds.Count > 0)
                    {
                        partItem.spotWelds = spotWeldCntSpotWelds.ToArray();
                        this.spotWeldCnt++;
                    }
                }

                if (oldItem.datumTargets != null)
                {
                    List<RenderDatumTargetItem> datumTargetCntDatums = new List<RenderDatumTargetItem>();
                    foreach (RenderDatumTargetItem datumTargetItem in oldItem.datumTargets)
                    {
                        if (null != datumTargetItem && !((IEvaluation)datumTargetItem.DatumTarget).IsDeleted)
                            datumTargetCntDatums.Add(datumTargetItem);
                    }
                    if (datumTargetCntDatums.Count > 0)
                    {
                        partItem.datumTargets = datumTargetCntDatums.ToArray();
                        this.datumTargetCnt++;
                    }
                }

                if (oldItem.weldObjects != null)
                {
                    List<RenderWeldItem> filletWeldCntWelds = new List<RenderWeldItem>();
                    foreach (RenderWeldItem welditem in oldItem.weldObjects)
                    {
                        RenderWeldItem theItem = welditem as RenderWeldItem;
                        // Welds are additionally dropped when hidden, which the other categories
                        // do not do.
                        if (null != theItem && theItem.IsVisible && !((IEvaluation)theItem.Weld).IsDeleted)
                            filletWeldCntWelds.Add(theItem);
                    }
                    if (filletWeldCntWelds.Count > 0)
                    {
                        partItem.weldObjects = filletWeldCntWelds.ToArray();
                        this.filletWeldCnt++;
                    }
                }

                if (oldItem.sheetMetalMarkers != null)
                {
                    List<RenderSheetMetalMarkerItem> sheetMetalMarkerCntMarkers = new List<RenderSheetMetalMarkerItem>();
                    foreach (RenderSheetMetalMarkerItem marker in oldItem.sheetMetalMarkers)
                    {
                        if (null != marker && !((IEvaluation)marker.SheetMetalMarker).IsDeleted)
                            sheetMetalMarkerCntMarkers.Add(marker);
                    }
                    if (sheetMetalMarkerCntMarkers.Count > 0)
                    {
                        partItem.sheetMetalMarkers = sheetMetalMarkerCntMarkers.ToArray();
                        this.sheetMetalMarkerCnt++;
                    }
                }

                if (oldItem.sheetMetalCrossBreaks != null)
                {
                    List<RenderSheetMetalCrossBreakItem> sheetMetalCrossBreakCntBreaks = new List<RenderSheetMetalCrossBreakItem>();
                    foreach (RenderSheetMetalCrossBreakItem cb in oldItem.sheetMetalCrossBreaks)
                    {
                        if (null != cb && !((IEvaluation)cb.SheetMetalCrossBreak).IsDeleted)
                            sheetMetalCrossBreakCntBreaks.Add(cb);
                    }
                    if (sheetMetalCrossBreakCntBreaks.Count > 0)
                    {
                        partItem.sheetMetalCrossBreaks = sheetMetalCrossBreakCntBreaks.ToArray();
                        this.sheetMetalCrossBreakCnt++;
                    }
                }

                if (oldItem.miscs != null)
                {
                    List<IEvaluation> miscCntMiscs = new List<IEvaluation>();
                    foreach (IEvaluation misc in oldItem.miscs)
                    {
                        if (!((IEvaluation)misc).IsDeleted)
                            miscCntMiscs.Add(misc);
                    }
                    if (miscCntMiscs.Count > 0)
                    {
                        partItem.miscs = miscCntMiscs.ToArray();
                        this.miscCnt++;
                    }
                }
                if (oldItem.coordSys != null)
                {
                    List<IEvaluation> coordSysCntCoordSys = new List<IEvaluation>();
                    foreach (IEvaluation coordSys in oldItem.coordSys)
                    {
                        if (!((IEvaluation)coordSys).IsDeleted)
                            coordSysCntCoordSys.Add(coordSys);
                    }
                    if (coordSysCntCoordSys.Count > 0)
                    {
                        partItem.coordSys = coordSysCntCoordSys.ToArray();
                        this.coordSysCnt++;
                    }
                }
                if (oldItem.refImages != null)
                {
                    List<RenderRefImageItem> refImageCntRefImages = new List<RenderRefImageItem>();
                    foreach (RenderRefImageItem refItem in oldItem.refImages)
                    {
                        // Hidden reference images are kept in the array, but only visible ones
                        // raise refImageCnt, per entry rather than per part.
                        if (!refItem.Item.IsDeleted)
                        {
                            refImageCntRefImages.Add(refItem);
                            if (refItem.visible)
                                this.refImageCnt++;
                        }
                    }
                    if (refImageCntRefImages.Count > 0)
                    {
                        partItem.refImages = refImageCntRefImages.ToArray();
                    }
                }
                if (oldItem.customObjects != null)
                {
                    List<RenderCustomObjectItem> customObjectCntCustomObjects = new List<RenderCustomObjectItem>();
                    // The null test reads the field while the loop reads the CustomObjects
                    // property.
                    foreach (RenderCustomObjectItem customObject in oldItem.CustomObjects)
                    {
                        if (!((IEvaluation)customObject.CustomObject).IsDeleted)
                            customObjectCntCustomObjects.Add(customObject);
                    }
                    if (customObjectCntCustomObjects.Count > 0)
                    {
                        partItem.customObjects = customObjectCntCustomObjects.ToArray();
                        this.customObjectCnt++;
                    }
                }

                if (oldItem.extensionObjects != null)
                {
                    List<RenderExtensionObjectItem> extensionObjectCntExtensionObjects = new List<RenderExtensionObjectItem>();
                    foreach (RenderExtensionObjectItem extensionObject in oldItem.ExtensionObjects)
                    {
                        if (!((IEvaluation)extensionObject.ExtensionObject).IsDeleted)
                            extensionObjectCntExtensionObjects.Add(extensionObject);
                    }
                    if (extensionObjectCntExtensionObjects.Count > 0)
                    {
                        partItem.extensionObjects = extensionObjectCntExtensionObjects.ToArray();
                        this.extensionObjectCnt++;
                    }
                }

                if (oldItem.beams != null)
                {
                    List<RenderBeamItem> beamCntBeams = new List<RenderBeamItem>();
                    foreach (RenderBeamItem beam in oldItem.beams)
                    {
                        // save beams that are not deleted (an occurrence by itself,
                        //  even if it isn't complete, is not considered deleted)
                        if (!((IEvaluation)beam.beamMaster).IsDeleted)
                        {
                            beamCntBeams.Add(beam);
                            // Only visible surviving beams are counted, one per beam, matching
                            // what GetBeams reports for complete parts.
                            if (beam.IsVisible)
                                this.visibleBeamCnt++;
                        }
                    }
                    if (beamCntBeams.Count > 0)
                    {
                        partItem.beams = beamCntBeams.ToArray();
                    }
                }

                if (oldItem.bolts != null)
                {
                    List<RenderBoltItem> boltCntBolts = new List<RenderBoltItem>();
                    foreach (RenderBoltItem bolt in oldItem.bolts)
                    {
                        // save bolts that are not deleted (an occurrence by itself,
                        //  even if it isn't complete, is not considered deleted)
                        if (!((IEvaluation)bolt.boltMaster).IsDeleted)
                        {
                            boltCntBolts.Add(bolt);
                            if (bolt.IsVisible)
                                this.visibleBoltCnt++;
                        }
                    }
                    if (boltCntBolts.Count > 0)
                    {
                        partItem.bolts = boltCntBolts.ToArray();
                    }
                }

                if (oldItem.datumReferenceFrames != null)
                {
                    List<RenderDatumReferenceFrameItem> datumReferenceFrameCntFrames =
                                            new List<RenderDatumReferenceFrameItem>();
                    foreach (RenderDatumReferenceFrameItem refFrameItem in oldItem.datumReferenceFrames)
                    {
                        if (null != refFrameItem && !((IEvaluation)refFrameItem.DatumReferenceFrame).IsDeleted)
                            datumReferenceFrameCntFrames.Add(refFrameItem);
                    }
                    if (datumReferenceFrameCntFrames.Count > 0)
                    {
                        partItem.datumReferenceFrames = datumReferenceFrameCntFrames.ToArray();
                        this.datumReferenceFrameCnt++;
                    }
                }

                if (oldItem.tracelines != null)
                {
                    List<RenderTracelineItem> tracelineCntTracelines = new List<RenderTracelineItem>();
                    foreach (RenderTracelineItem traceline in oldItem.tracelines)
                    {
                        if (null != traceline && !((IEvaluation)traceline.Traceline).IsDeleted)
                            tracelineCntTracelines.Add(traceline);
                    }
                    if (tracelineCntTracelines.Count > 0)
                    {
                        partItem.tracelines = tracelineCntTracelines.ToArray();
                        this.tracelineCnt++;
                    }
                }

                if (oldItem.features != null)
                {
                    List<RenderFeatureItem> datumReferenceFrameCntFeatures = new List<RenderFeatureItem>();
                    foreach (RenderFeatureItem k in oldItem.features)
                    {
                        if (null != k && !((IEvaluation)k.Feature).IsDeleted)
                            datumReferenceFrameCntFeatures.Add(k);
                    }
                    if (datumReferenceFrameCntFeatures.Count > 0)
                    {
                        partItem.features = datumReferenceFrameCntFeatures.ToArray();
                        this.datumReferenceFrameCnt++;
                    }
                }

                // The same bodies collection is assigned to the new item without filtering.
                partItem.bodies = oldItem.bodies;		// could probably check to see if
                                                        //  this changed
                BodyDisplayUpdateState cumulativeBodyDisplayUpdateState = BodyDisplayUpdateState.Empty;
                foreach (RenderBodyItem body in partItem.bodies)
                {
                    bool addToVisibleBox = false;
                    Box box;

                    if (body.bodyDisplay != null)
                        cumulativeBodyDisplayUpdateState =
                            BodyDisplayUpdateState.Max(cumulativeBodyDisplayUpdateState, body.bodyDisplay.RuntimeUpdateState);

                    // Because the body objects are shared with the old item, this re-points them
                    // to the new part item.
                    body.item = partItem;
                    // don't use HasGeometry because that's going to be false for some bodies that 
                    //  will have geometry after everything's complete
                    if (body.eval.eval == null && body.bodyDisplay != null)       // pieces aren't loaded yet, so I can't
                    {                                                      //  get anything more accurate
                        // With no evaluated geometry, the cached display bounds moved by the
                        // current placement stand in for the body's extent.
                        box = transFromMaster * body.bodyDisplay.BoundingBox;
                        addToVisibleBox = true;
                    }
                    else
                    {
                        // Bodies with evaluated geometry contribute no box here, since
                        // addToVisibleBox stays false.
                        box = Box.Empty;
                    }
                    // Hidden bodies add to no bucket counter. Visible bodies are bucketed by
                    // transparency first: an alpha below 255 uses the transparent branch, anything
                    // else the opaque branch.
                    if (body.IsVisible)
                    {
                        if (body.bodyColor.A < 255)
                        {
                            // A partly transparent body with opaque faces also counts in an MO
                            // bucket; for example, a Metallic body with alpha 128, an opaque face
                            // and a null eval adds one to metallicMO and one to metallicTL.
                            if (body.hasOpaqueFace)
                            {
                                if (body.FillStyle == FillStyle.OpaqueMetal || body.renderingStyle == RenderingStyle.Metallic)
                                    this.metallicMO.Count++;
                                else if (body.renderingStyle == RenderingStyle.Sketch)
                                    this.sketchMO.Count++;
                                else if (body.renderingStyle == RenderingStyle.Hatch)
                                    this.hatchMO.Count++;
                                else
                                {
                                    // For plastic-style bodies the texture decides between the
                                    // plastic and textured MO buckets.
                                    if (body.texture == null)
                                        this.plasticMO.Count++;
                                    else
                                        this.texturedMO.Count++;
                                }
                            }
                            // transparent parts follow - not the same check
                            //  as above!

                            if (body.FillStyle == FillStyle.OpaqueMetal || body.renderingStyle == RenderingStyle.Metallic)
                            {
                                // In each transparent style, the TL bucket counts bodies whose
                                // eval.eval is null and the T bucket counts the rest; textured
                                // plastic bodies with null eval still go to plasticTL.
                                if (body.eval.eval == null)
                                    this.metallicTL.Count++;
                                else
                                    this.metallicT.Count++;
                            }
                            else if (body.renderingStyle == RenderingStyle.Sketch)
                            {
                                if (body.eval.eval == null)
                                    this.sketchTL.Count++;
                                else
                                    this.sketchT.Count++;
                            }
                            else if (body.renderingStyle == RenderingStyle.Hatch)
                            {
                                if (body.eval.eval == null)
                                    this.hatchTL.Count++;
                                else
                                    this.hatchT.Count++;
                            }
                            else
                            {
                                if (body.eval.eval == null)
                                    this.plasticTL.Count++;
                                else if (body.texture == null)
                                    this.plasticT.Count++;
                                else
                                    this.texturedT.Count++;
                            }
                        }
                        else
                        {   // fully opaque
                            // An opaque body with some transparent faces is counted once in an MT
                            // bucket as well as in its opaque bucket below.
                            if (body.hasTranspFace)
                            {
                                if (body.FillStyle == FillStyle.OpaqueMetal || body.renderingStyle == RenderingStyle.Metallic)
                                    this.metallicMT.Count++;
                                else if (body.renderingStyle == RenderingStyle.Sketch)
                                    this.sketchMT.Count++;
                                else if (body.renderingStyle == RenderingStyle.Hatch)
                                    this.hatchMT.Count++;
                                else if (body.texture == null)
                                    this.plasticMT.Count++;
                                else
                                    this.texturedMT.Count++;
                            }

                            // In the opaque branch the texture is tested before the style, so a
                            // textured Metallic body counts under textured, while in the
                            // transparent branch the style wins and the same body counts under
                            // metallicT or metallicTL.
                            if (body.texture != null)
                                this.textured.Count++;
                            else if (body.FillStyle == FillStyle.OpaqueMetal || body.renderingStyle == RenderingStyle.Metallic)
                            {
                                if (body.eval.eval == null)
                                    this.metallicL.Count++;
                                else
                                    this.metallic.Count++;
                            }
                            else if (body.renderingStyle == RenderingStyle.Sketch)
                            {
                                if (body.eval.eval == null)
                                    this.sketchL.Count++;
                                else
                                    this.sketch.Count++;
                            }
                            else if (body.renderingStyle == RenderingStyle.Hatch)
                            {
                                if (body.eval.eval == null)
                                    this.hatchL.Count++;
                                else
                                    this.hatch.Count++;
                            }
                            else if (body.eval.eval == null)
                                this.plasticL.Count++;
                            else
                                this.plastic.Count++;
                        }
                        // visibleBox grows only for visible bodies, while entireBox below grows
                        // for every body that had a display-derived box, hidden or not.
                        if (addToVisibleBox)
                            this.visibleBox += box;
                    }
                    if (addToVisibleBox)
                        this.entireBox += box;
                }
                // Never null, unlike the complete-item builder's result, which the callers check.
                return partItem;
            }
        }
	}
}
