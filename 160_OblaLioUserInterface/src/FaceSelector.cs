/*
 * Picks model faces that fall inside a rectangle or polygon pick box, together with the sheet
 * metal objects and holes built from them, and the face cross sections and section sketch curves
 * that lie in the sketching plane. Select3D gathers faces body by body through SelectFaces, which
 * sends each visible body to SelectFacesRectangle or SelectFacesPolygon. Each of those refines its
 * raw hits through ProcessResults according to the pick box's face selection method. SelectFaces
 * then drops faces registered as hidden for the host window and reshapes the result according to
 * the filter flags, and the TryUpselect helpers promote hit faces into whole objects. All geometry
 * tests run inside the graphics query partition, so occurrence bodies are tested in their master's
 * coordinate space and hits are mapped back to occurrence faces.
 */
namespace OblaLio.UserInterface
{
    using DxWrapper;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Sketch;
    using OblaLio.SheetMetal;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using OblaLio;
    using Box = OblaLio.Geometry.Box;
    using Matrix = OblaLio.Geometry.Matrix;

    /// <summary>
    /// FaceSelector is used to select Models Faces in OblaLio
    /// Faces listed in the HiddenFacesInternal member variable of GraphicsSceneContext
    /// are discarded from the selection.
    /// </summary>
    class FaceSelector : AbstractPickBoxSelector
    {
        /// <summary>
        /// When IncubatorOptions.ValdanoMark is set, only the AnyObject filter enables face
        /// picking, through SelectFaces2DValdanoTCHL, and no section results are added; otherwise
        /// only a window editing a section plane yields anything, namely cross sections and section
        /// curves.
        /// </summary>
        public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
        {
            if (IncubatorOptions.ValdanoMark)
            {
                ICollection<IEvaluation> selectionList = EmptyCollection<IEvaluation>.Default;
                if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.AnyObject))
                {
                    selectionList = SelectFaces2DValdanoTCHL(pickBoxInfo);
                }

                return selectionList;
            }

            if (pickBoxInfo.Window.SectionMode == SectionMode.EditSectionPlane)
            {
                return SelectCrossSectionsAndSectionCurves(pickBoxInfo);
            }
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Face picking runs when any of NominalOnlyFaces, AnyObject or OnlyFaces is allowed, but
        /// cross sections and section curves are always appended, so a filter that rejects faces
        /// can still return section hits; CompoundCollection joins the two results.
        /// </summary>
        public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
        {
            ICollection<IEvaluation> selectionList = EmptyCollection<IEvaluation>.Default;


            if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.NominalOnlyFaces)
                || IsAllowed(pickBoxInfo.Filter, PickBoxFilter.AnyObject)
                || IsAllowed(pickBoxInfo.Filter, PickBoxFilter.OnlyFaces))
            {
                double tick = SwissClock.SecondsTick;
                selectionList = SelectFaces(pickBoxInfo);
            }

            ICollection<IEvaluation> xsList = SelectCrossSectionsAndSectionCurves(pickBoxInfo);
            return CompoundCollection<IEvaluation>.Create(selectionList, xsList);
        }

        /// <summary>
        /// Collects raw face hits from every unconcealed, visible body of the pick box part,
        /// removes faces hidden in this window, reshapes the hits by the filter flags and then
        /// promotes them into sheet metal objects and holes; when Part is null the raw list is
        /// empty and only the later steps run on it.
        /// </summary>
        public ICollection<IEvaluation> SelectFaces(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> selectionList = new LazyList<IEvaluation>();
            if (pickBoxInfo.Part != null)
            {
                // The visual override is fetched once and reused for the visibility test of every
                // body in the loop.
                IHasVisualOverride visualOverride = PickBoxHelper.GetVisualOverride(pickBoxInfo.Window);
                foreach (INominalBody nomBody in pickBoxInfo.Part.WalkUnConcealedBodies)
                {
                    // sometimes models are realized in float bodies, for performance sake.
                    // we filter float-bodies contained in dead parts.
                    if ((pickBoxInfo.Part.Type == PartType.Design) || (nomBody.Parent.Type != PartType.Design))
                    {
                        // With SpecialResultsTab on, a body that has any IEnclosureBodyAspect
                        // child is never picked.
                        if (IncubatorOptions.SpecialResultsTab && nomBody.GetChildren<IEnclosureBodyAspect>().Any())
                        {
                            continue;
                        }

                        if (GraphicsSceneContext.IsBodyVisible(nomBody, visualOverride))
                        {
                            // Pick box types other than Rectangle and Polygon add nothing for the
                            // body.
                            switch (pickBoxInfo.Type)
                            {
                                case PickBoxInfo.PickBoxType.Rectangle:
                                    selectionList.AddRange(SelectFacesRectangle(nomBody, pickBoxInfo));

                                    break;
                                case PickBoxInfo.PickBoxType.Polygon:
                                    selectionList.AddRange(SelectFacesPolygon(nomBody, pickBoxInfo));
                                    break;
                            }
                        }
                    }
                }
            }

            // here traversing the designModel won't do us any good because
            // it won't show us models contained in concealed parts.
            // Since we need to iterate on all visible tree, this means
            // we may iterate on hidden models too which will cause huge
            // performance hits.        
            if (selectionList.Count > 0 && GraphicsSceneContext.HiddenFacesInternal.Count > 0)
            {
                Dictionary<INominalBody, HashSet<INominalFace>> dic;
                // HiddenFacesInternal is keyed first by host window and then by body, so faces
                // hidden in other windows never affect this pick, and the filter runs only when
                // this window has an entry.
                if (GraphicsSceneContext.HiddenFacesInternal.TryGetValue(pickBoxInfo.View.HostWindow, out dic))
                {
                    INominalBody prevNomBody = null;
                    HashSet<INominalFace> hiddenFaces = null;
                    LazyList<IEvaluation> visibleSelectionList = new LazyList<IEvaluation>();
                    // Iterates the lazy list's underlying List; the filtered copy is built into a
                    // separate list so the source is not changed while it is enumerated.
                    foreach (IEvaluation e in selectionList.List)
                    {
                        // Only INominalFace entries are copied, so any other entry drops out when
                        // the filtered list replaces the original.
                        INominalFace nomFace = e as INominalFace;
                        if(nomFace!=null)
                        {
                            INominalBody nomBody = nomFace.Parent;
                            
                            // The hidden set is looked up again only when the parent body changes;
                            // since faces were added body by body, this is usually one lookup per
                            // body, and a body with no entry leaves hiddenFaces null so all its
                            // faces are kept.
                            if (prevNomBody != nomBody)
                            {
                                prevNomBody = nomBody;
                                dic.TryGetValue(prevNomBody, out hiddenFaces);
                            }

                            if (hiddenFaces == null || !hiddenFaces.Contains(nomFace))
                            {
                                visibleSelectionList.Add(nomFace);
                            }
                        }
                    }

                    // Example: 10 hits with 2 of them hidden give a visible list of 8, which
                    // replaces the original; when nothing was removed the original list is kept.
                    if(visibleSelectionList.Count!=selectionList.Count)
                    {
                        selectionList = visibleSelectionList;
                    }
                }
            }

            ICollection<IEvaluation> newSelection = null;
            // NominalOnlyFaces enables sheet metal promotion below; OnlyFaces and AnyObject decide
            // between body, compressed and raw results.
            bool ignoreFilter = IsAllowed(pickBoxInfo.Filter, PickBoxFilter.NominalOnlyFaces);
            bool onlyFaces = IsAllowed(pickBoxInfo.Filter, PickBoxFilter.OnlyFaces);
            bool anyObject = IsAllowed(pickBoxInfo.Filter, PickBoxFilter.AnyObject);
            bool exclusiveBodies = false;

            // Under the legacy behavior, bodies are exclusive when OnlyFaces is set and the
            // window's filter settings are not smart; otherwise when OnlyFaces is set without
            // AnyObject.
            if (LegacyBehavior.IsCurrent(1.331))
            {
                exclusiveBodies = onlyFaces && !pickBoxInfo.Window.FilterSettings.IsSmart;
            }
            else
            {
                exclusiveBodies = onlyFaces && !anyObject;
            }

            // Some more processing if needed
            if (exclusiveBodies)
            {
                // nominal only model cannot check for full selection of siblings
                if (!pickBoxInfo.PartialSelect)
                {
                    // select model but only if they have most of their faces visible
                    newSelection = SelectionHelper.CompressSelection(selectionList.List);
                    // After compression every face is removed, leaving only the non-face entries
                    // that CompressSelection produced; removals go through the modifier inside the
                    // using block rather than directly on newSelection, which is being enumerated.
                    using (CollectionModifier<IEvaluation> modifier = CollectionHelper.GetModifier<IEvaluation>(newSelection))
                    {
                        foreach (IEvaluation eval in newSelection)
                        {
                            if (eval is INominalFace)
                            {
                                modifier.Remove(eval);
                            }
                        }
                    }
                    // Returning here skips both the sheet metal and the hole promotion for a
                    // full-containment pick with exclusive bodies.
                    return newSelection;
                }

                // Select parent models
                newSelection = new Set<IEvaluation>();
                // For a partial pick, the parent body of each hit face is added to a Set, so a
                // body hit by several faces appears once and the faces themselves are not kept.
                foreach (IEvaluation eval in selectionList)
                {
                    INominalFace face = eval as INominalFace;
                    if (face != null)
                    {
                        newSelection.Add(face.Parent);
                    }
                }
            }
            else if (onlyFaces)
            {
                // OnlyFaces without exclusive bodies still compresses the hits, but keeps any
                // faces that remain after compression.
                newSelection = SelectionHelper.CompressSelection(selectionList.List);
            }
            else
            {
                // With neither flag, the raw face list is passed on unchanged.
                newSelection = selectionList.List;
            }

            //  selects the sheetmetal bodies who are hit and hides the hitted faces
            if (ignoreFilter)
            {
                // ignoreFilter is already true inside this block, so exclusivity reduces to
                // AnyObject not being allowed.
                bool exclusiveSheetMetal = ignoreFilter && !anyObject;
                TryUpselectSheetMetal(pickBoxInfo, newSelection, exclusiveSheetMetal);
            }

            // select the faces of the holes who are hit and hide the hit faces
            TryUpselectNominalHoles(pickBoxInfo, newSelection, !anyObject);

            // The promotion helpers edit newSelection in place, so the returned collection already
            // contains the promoted objects.
            return newSelection;
        }
        /// <summary>
        /// Edits selectionList in place. For each sheet metal part that owns a hit face, every
        /// sheet metal object, and under the legacy behavior every junction, that
        /// IsObjectWithFacesHit accepts is added and its faces are removed. Once any object is
        /// added, the hit faces of objects that did not qualify are removed as well; with
        /// exclusiveSheetMetal every originally hit face is removed, so only promoted objects and
        /// non-face entries remain.
        /// </summary>
        private static void TryUpselectSheetMetal(PickBoxInfo pickBoxInfo, ICollection<IEvaluation> selectionList, bool exclusiveSheetMetal)
        {
            // The hit faces are copied into a snapshot before the loop because selectionList is
            // changed while objects are added and faces removed.
            var hitRootFaces = new List<INominalFace>(Walk.Filter<INominalFace>(selectionList));

            // A Set keeps each owning part once, however many of its faces were hit.
            var hitParts = new Set<IPart>();
            foreach (INominalFace hitRootFace in hitRootFaces)
            {
                hitParts.Add(hitRootFace.GetParent<IPart>());
            }

            // The connected groups of the picked faces are computed at most once, by the first
            // IsObjectWithFacesHit call that needs them, and then shared across all objects of all
            // parts.
            ICollection<ICollection<INominalFace>> hitRootFaceGroups = null;
            var modifiableFaces = new Set<INominalFace>();
            var hitObjectAdded = false;
            foreach (IPart p in hitParts)
            {
                // Parts of any other type are ignored here; their holes are handled by
                // TryUpselectNominalHoles.
                if (p.Type != PartType.SheetMetal)
                {
                    continue;
                }

                foreach (ISheetMetalObject o in p.GetChildren<ISheetMetalObject>())
                {
                    if (IsObjectWithFacesHit(o.Faces, hitRootFaces, ref hitRootFaceGroups, pickBoxInfo))
                    {
                        selectionList.Add(o);
                        selectionList.RemoveRange(o.Faces.Cast<IEvaluation>());
                        hitObjectAdded = true;
                    }
                    else
                    {
                        // Faces that this object shares with the hit faces are remembered so they
                        // can be discarded if another object is promoted.
                        modifiableFaces.AddRange(o.Faces.GetCommonValues(hitRootFaces));
                    }
                }

                if (LegacyBehavior.IsCurrent(1.259))
                {
                    foreach (ISheetMetalJunction o in p.GetChildren<ISheetMetalJunction>())
                    {
                        if (IsObjectWithFacesHit(o.Faces, hitRootFaces, ref hitRootFaceGroups, pickBoxInfo))
                        {
                            selectionList.Add(o);
                            selectionList.RemoveRange(o.Faces.Cast<IEvaluation>());
                            hitObjectAdded = true;
                        }
                        else
                        {
                            modifiableFaces.AddRange(o.Faces.GetCommonValues(hitRootFaces));
                        }
                    }
                }
            }

            // Example: if object A is fully hit and object B has 2 of its 5 faces hit, A is added,
            // A's faces are removed and B's 2 faces are removed too; if no object qualified, B's
            // faces stay selected.
            if (hitObjectAdded)
            {
                // for the discarded faces, we also remove faces of the objects that fell on the mouse when
                // the sheet metal wasn't selected but the face was
                selectionList.RemoveRange(new CollectionConverter<INominalFace, IEvaluation>(modifiableFaces));
            }

            // This removes every originally hit face, including faces of parts that are not sheet
            // metal.
            if (exclusiveSheetMetal)
            {
                selectionList.RemoveRange(new CollectionConverter<INominalFace, IEvaluation>(hitRootFaces));
            }
        }

        /// <summary>
        /// Works like TryUpselectSheetMetal but promotes INominalHole children, looking at every
        /// part that owns a hit face whatever its type; the caller passes exclusiveHoles as true
        /// when AnyObject is not allowed.
        /// </summary>
        private static void TryUpselectNominalHoles(PickBoxInfo pickBoxInfo, ICollection<IEvaluation> selectionList, bool exclusiveHoles)
        {
            var hitRootFaces = new List<INominalFace>(Walk.Filter<INominalFace>(selectionList));

            var hitParts = new Set<IPart>();
            foreach (INominalFace hitRootFace in hitRootFaces)
            {
                hitParts.Add(hitRootFace.GetParent<IPart>());
            }

            ICollection<ICollection<INominalFace>> hitRootFaceGroups = null;
            var modifiableFaces = new Set<INominalFace>();
            var hitObjectAdded = false;
            foreach (IPart p in hitParts)
            {
                {
                    // Holes are checked in all hit parts, not only in sheet metal parts.
                    foreach ( INominalHole o in p.GetChildren<INominalHole>())
                    {
                        if (IsObjectWithFacesHit(o.Faces, hitRootFaces, ref hitRootFaceGroups, pickBoxInfo))
                        {
                            // The hole is added and its own faces removed, so the hole replaces
                            // its faces in the selection.
                            selectionList.Add(o);
                            selectionList.RemoveRange(o.Faces.Cast<IEvaluation>());
                            hitObjectAdded = true;
                        }
                        else
                        {
                            modifiableFaces.AddRange(o.Faces.GetCommonValues(hitRootFaces));
                        }
                    }
                }
            }

            // Faces of holes that were hit only in part are dropped only when at least one hole
            // was promoted.
            if(hitObjectAdded)
            {
                // for the discarded faces, we also remove faces of the objects that fell on the mouse when
                // the hole wasn't selected but the face was
                selectionList.RemoveRange(new CollectionConverter<INominalFace, IEvaluation>(modifiableFaces));
            }

            // The snapshot taken before any promotion is removed, so faces of promoted sheet metal
            // objects that were already gone are simply not found again.
            if (exclusiveHoles)
            {
                selectionList.RemoveRange(new CollectionConverter<INominalFace, IEvaluation>(hitRootFaces));
            }
        }

        /// <summary>
        /// With a partial pick, any shared face counts as a hit. Otherwise the object counts when
        /// all its faces were picked; failing that, an object whose faces form two or more
        /// connected groups counts when any one of those groups lies wholly inside one connected
        /// group of picked faces. Example: object faces a, b, c, d in groups {a,b} and {c,d},
        /// picked faces a, b, x all connected; the first test fails because c and d are missing,
        /// but {a,b} is inside the picked group, so the result is true.
        /// </summary>
        private static bool IsObjectWithFacesHit(ICollection<INominalFace> objNomFaces, List<INominalFace> pickboxNomFaces, ref ICollection<ICollection<INominalFace>> pickboxNomFaceGroups, PickBoxInfo pickBoxInfo)
        {
            if (pickBoxInfo.PartialSelect)
            {
                return pickboxNomFaces.ContainsAny(objNomFaces);
            }

            var objectContainedInPickGroup = pickboxNomFaces.ContainsAll(objNomFaces);
            if (objectContainedInPickGroup) return true;

            // if the object isn't contained in a single connected face group, it may be partially hidden and be contained in multiple
            // connected groups. This is to handle just that case, check if object's connected face groups are contained in a single
            // connected pickbox face group.
            var objectConnectedFaceGroups = ConnectivityHelper.GetConnectedFaceGroups(objNomFaces);
            // An object made of a single connected group that failed the full containment test is
            // not hit.
            if (objectConnectedFaceGroups.Count < 2) return false;

            // The picked-face groups are computed only when first needed and handed back through
            // the ref parameter so later calls reuse them.
            if (pickboxNomFaceGroups == null)
            {
                pickboxNomFaceGroups = ConnectivityHelper.GetConnectedFaceGroups(pickboxNomFaces);
            }
            foreach (var objectConnectedGroup in objectConnectedFaceGroups)
            {
                foreach (var pickboxFaceGroup in pickboxNomFaceGroups)
                {
                    if (pickboxFaceGroup.ContainsAll(objectConnectedGroup))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Projects the body's bounding box into screen space; with no overlap it returns empty,
        /// and a body box wholly inside the pick box yields every occurrence face without mesh
        /// tests. Otherwise each master face is tested against the pick box through its display
        /// mesh, and faces that pass are mapped back to the occurrence; the raw faces are then
        /// refined by ProcessResults.
        /// </summary>
        private static ICollection<IEvaluation> SelectFacesRectangle(INominalBody nomBody, PickBoxInfo pickBoxInfo)
        {
            RectanglePickBox rectPickBox = pickBoxInfo.PickBox as RectanglePickBox;
            // The scenes used by the graphics queries below are brought up to date before any of
            // them runs.
            pickBoxInfo.UpdateScenesForGraphicsQueryIfNeeded();

            // Bodies are defined relative to occurrences, so make sure to use the partition we want
            // This also makes sure the bodies are being evaluated in their native coordinate space.
            using (new SetPartition(Partition.GraphicsQuery))
            {
                Transform4 viewScreenToWorld;

                // With a sketching plane, screen space is taken from the inverse of the plane's
                // frame transform; otherwise the view's projection transform is used.
                if (rectPickBox.Context.SketchingPlane != null)
                {
                    viewScreenToWorld = (Transform4)Matrix.CreateTransformToFrame(pickBoxInfo.Plane.Frame).Inverse;
                }
                else
                {
                    viewScreenToWorld = rectPickBox.View.TransformViewProjScreen;
                }

                // The display belongs to the master body, so geometry is read in master space and
                // carried into occurrence space by worldToBody.
                Matrix worldToBody = TransformOcc.GetTransformFromMaster(nomBody);
                INominalBody masterBody = Occurrence.GetMaster<INominalBody>(nomBody);

                IBodyDisplay display = GraphicsSceneContext.GetPrimaryBodyDisplay(masterBody);
                // A body whose master has no primary display cannot be picked.
                if (display == null)
                {
                    return EmptyCollection<IEvaluation>.Default;
                }

                // The display's bounding box is transformed into occurrence space before it is
                // projected.
                Box bBox = worldToBody * display.BoundingBox;
                if (bBox.IsEmpty)
                {
                    return EmptyCollection<IEvaluation>.Default;
                }

                Box pickBox = rectPickBox.GetPickBox(viewScreenToWorld);

                // Both the pick box and the body box are expressed through the same
                // viewScreenToWorld transform, so the 2D overlap and containment tests compare
                // like with like.
                Box bodyBox = rectPickBox.GetBox(bBox, viewScreenToWorld);

                // exit if no overlap
                if (!pickBox.Overlaps2D(bodyBox))
                {
                    return EmptyCollection<IEvaluation>.Default;
                }


                bool partialSelect = pickBoxInfo.PartialSelect;

                // go through each face to see if it is partially in the selection box.
                List<INominalFace> faces = new List<INominalFace>();
                // Full containment is decided from the bounding box alone, so occurrence faces are
                // taken directly without any visibility test here; ProcessResults may still filter
                // them.
                if (pickBox.Contains2D(bodyBox))
                {
                    foreach (INominalFace nomFace in nomBody.Faces)
                    {
                        faces.Add(nomFace);
                    }
                }
                else
                {
                    // Make sure body is faceted to the fidelity the site wants
                    display.EnsureBodyFaceting();

                    // The face mesh is "face-local" -- we must transform the mesh into 2D
                    // Therefore, we create this intermediate transform:
                    Transform4 viewScreenToBodyScreen;
                    // A pending display transform is folded into worldToBody itself, so the mesh
                    // tests below receive the adjusted transform too; both branches compute
                    // viewScreenToBodyScreen the same way from the resulting worldToBody.
                    if (display.IsTransformPending)
                    {
                        worldToBody = worldToBody * display.PendingTransform;
                        viewScreenToBodyScreen = (Transform4)worldToBody * viewScreenToWorld;
                    }
                    else
                    {
                        viewScreenToBodyScreen = (Transform4)worldToBody * viewScreenToWorld;
                    }

                    foreach (INominalFace nomFace in masterBody.Faces)
                    {
                        // A partial pick needs only some triangle pixel inside the box, a full
                        // pick needs every triangle inside; in both cases the mesh must be
                        // reported visible.
                        if (partialSelect)
                        {
                            bool isMeshVisible;
                            bool hasTrianglePixelInside = GraphicsSceneContext.IsFaceMeshCrossBox(display, nomFace, pickBox, worldToBody, viewScreenToWorld, viewScreenToBodyScreen, out isMeshVisible);
                            if (isMeshVisible && hasTrianglePixelInside)
                            {
                                // The master face that passed is converted to the matching face of
                                // this occurrence.
                                faces.Add(Occurrence.GetEquivalentOccurrence(nomBody, nomFace));
                            }
                        }
                        else
                        {
                            bool isMeshVisible;
                            bool allTrianglesInside = GraphicsSceneContext.IsFaceMeshInsideBox(display, nomFace, pickBox, worldToBody, viewScreenToWorld, viewScreenToBodyScreen, out isMeshVisible);
                            if (isMeshVisible && allTrianglesInside)
                            {
                                faces.Add(Occurrence.GetEquivalentOccurrence(nomBody, nomFace));
                            }
                        }
                    }
                }

                return ProcessResults(pickBoxInfo, nomBody, masterBody, faces);
            }
        }

        /// <summary>
        /// When every corner of the occurrence body's bounding box lies inside the polygon, all
        /// faces are taken; otherwise each master face is tested against the polygon tube through
        /// its display mesh. Unlike the rectangle path, the same mesh test is used whether or not
        /// the pick is partial.
        /// </summary>
        private ICollection<IEvaluation> SelectFacesPolygon(INominalBody nomBody, PickBoxInfo pickBoxInfo)
        {
            pickBoxInfo.UpdateScenesForGraphicsQueryIfNeeded();

            // The occurrence path is stored before the partition changes so master faces found
            // below can be mapped back to this occurrence through GetOriginal.
            PartPathHelper helper = new PartPathHelper();
            helper.StorePath(nomBody);

            // Bodies are defined relative to occurrences, so make sure to use the partition we want
            // This also makes sure the bodies are being evaluated in their native coordinate space.
            using (new SetPartition(Partition.GraphicsQuery))
            {
                Matrix worldToScreen = pickBoxInfo.TransformToPolygonPlane;
                Matrix worldToBody = TransformOcc.GetTransformFromMaster(nomBody);
                INominalBody masterBody = Occurrence.GetMaster<INominalBody>(nomBody);

                List<INominalFace> faces = new List<INominalFace>();
                Box bBox = ((IBounded)nomBody).GetBoundingBox(Matrix.Identity);
                bool leaveBoundingBoxLoop = true;
                // The loop stops at the first corner outside the polygon, which sends the body to
                // the per-face mesh test.
                foreach (Point3D p in bBox.Corners)
                {
                    if (!PickBoxHelper.SelectPointPolygon(pickBoxInfo, p))
                    {
                        leaveBoundingBoxLoop = false;
                        break;
                    }
                }
                if (leaveBoundingBoxLoop)
                {
                    //occurrence totaly inside polygon
                    faces.AddRange(nomBody.Faces);
                }
                else
                {
                    // The display is needed only for the mesh test, so a body wholly inside the
                    // polygon is picked even without one.
                    IBodyDisplay display = GraphicsSceneContext.GetPrimaryBodyDisplay(masterBody);
                    if (display == null)
                    {
                        return EmptyCollection<IEvaluation>.Default;
                    }

                    // Combines the polygon-plane projection with the occurrence transform so the
                    // mesh test works in one step from body space.
                    Matrix worldToBodyScreen = worldToScreen * worldToBody;

                    foreach (INominalFace nomFace in masterBody.Faces)
                    {
                        bool isMeshVisible;
                        bool hasTrianglePixelInside = GraphicsSceneContext.IsFaceMeshInsidePolygonTube(pickBoxInfo.View, display, nomFace, pickBoxInfo.PolygonPoints, worldToBodyScreen, out isMeshVisible);
                        if (isMeshVisible && hasTrianglePixelInside)
                        {
                            faces.Add(helper.GetOriginal(nomFace));
                        }
                    }
                }

                return ProcessResults(pickBoxInfo, nomBody, masterBody, faces);
            }
        }

        /// <summary>
        /// Marks the body as fully selected when the raw count equals the master's face count and
        /// the body has a single piece, then refines the raw faces by the pick box's face selection
        /// method; an unknown method yields an empty list.
        /// </summary>
        private static IList<IEvaluation> ProcessResults(PickBoxInfo pickBoxInfo, INominalBody nomBody, INominalBody masterNomBody, IList<INominalFace> rawSelection)
        {
            bool allSelected = false;
            // Example: a single-piece six-face block with all 6 faces hit counts as fully
            // selected; a two-piece body with every face hit does not, so its faces are still
            // split into connected groups.
            if (rawSelection.Count == masterNomBody.Faces.Count && masterNomBody.Form.Body.PieceCount == 1)
            {
                // the RectanglePickBox has selected every single face 
                allSelected = true;
            }

            IList<IEvaluation> newSelection;
            switch (pickBoxInfo.FaceSelectionMethod)
            {
                case PickboxFaceSelectionMethod.VisibleFaceGroupLit:
                    newSelection = DiscardHiddenFaceGroups(pickBoxInfo, nomBody, rawSelection, allSelected);
                    break;
                case PickboxFaceSelectionMethod.UnlitVisibleFaces:
                    newSelection = DiscardHiddenFaces(pickBoxInfo, rawSelection);
                    break;
                case PickboxFaceSelectionMethod.Legacy:
                    // Legacy returns every raw face as an evaluation without any visibility test.
                    newSelection = new ListConverter<INominalFace, IEvaluation>(rawSelection);
                    break;
                default:
                    newSelection = EmptyList<IEvaluation>.Default;
                    break;
            }

            return newSelection;
        }

        /// <summary>
        /// Splits the raw faces into connected groups, or treats them as one group when the body
        /// was fully selected, and keeps every group with at least one visible and lit face.
        /// Example: front group lit, back group occluded, so only the front faces are kept. With a
        /// single group, or when no group is lit, all raw faces are kept.
        /// </summary>
        private static IList<IEvaluation> DiscardHiddenFaceGroups(PickBoxInfo pickBoxInfo, INominalBody nomBody, IList<INominalFace> rawSelection, bool allFacesSelected)
        {
            IList<IEvaluation> newSelection = new List<IEvaluation>();

            // Walk through the groups of faces to find the lit one
            ICollection<ICollection<INominalFace>> groups;
            if (allFacesSelected)
            {
                // if all the faces are selected, they probably intersected our pickbox through pixels.
                // we won't be able to compute the visible group if there are multiple groups so don't waste time computing it
                groups = CollectionHelper.Create<ICollection<INominalFace>>(rawSelection);
            }
            else
            {
                groups = ConnectivityHelper.GetConnectedFaceGroups(rawSelection);
            }

            int nVisibleGroups = 0;
            // With only one group the lit test is skipped and the fallback keeps that group.
            if (groups.Count > 1)
            {
                foreach (ICollection<INominalFace> group in groups)
                {
                    // a group counts as visible as soon as one of its faces is found lit
                    bool isLit = false;
                    foreach (INominalFace nomFace in group)
                    {
                        FaceOcclusion occlusion;
                        // A face counts only when the view reports it visible and its occlusion is
                        // NotOccludedAndLit.
                        if (pickBoxInfo.View.IsFaceVisible(nomFace, out occlusion))
                        {
                            isLit = occlusion == FaceOcclusion.NotOccludedAndLit;
                        }

                        if (isLit)
                        {
                            nVisibleGroups++;

                            // we found the lit face group, put it in the selection list
                            foreach (INominalFace aboutToBeSelected in group)
                            {
                                newSelection.Add(aboutToBeSelected);
                            }
                            // Leaving at the first lit face adds each lit group once.
                            break;
                        }
                    }
                }
            }

            // An empty result here means no lit group was found or there was only one group, so
            // all faces are kept instead of none.
            if (newSelection.Count == 0)
            {
                // no lit group was found, so every group is kept
                foreach (ICollection<INominalFace> group in groups)
                {
                    foreach (INominalFace nomFace in group)
                    {
                        newSelection.Add(nomFace);
                    }
                }
            }

            // The call is compiled only in DEBUG builds because the target method carries the
            // Conditional attribute.
            DebugDumpBodySelections(nomBody, rawSelection, groups, nVisibleGroups, newSelection);

            return newSelection;
        }

        /// <summary>
        /// Keeps each face that is visible and lit on its own, without grouping and without a
        /// fallback, so the result may be empty.
        /// </summary>
        private static IList<IEvaluation> DiscardHiddenFaces(PickBoxInfo pickBoxInfo, IList<INominalFace> rawSelection)
        {
            IList<IEvaluation> newSelection = new List<IEvaluation>();
            foreach (INominalFace nomFace in rawSelection)
            {
                if (IsFaceVisible(nomFace, pickBoxInfo))
                {
                    newSelection.Add(nomFace);
                }
            }

            return newSelection;
        }

        /// <summary>
        /// A face that the view does not report as visible fails whatever its occlusion value.
        /// </summary>
        private static bool IsFaceVisible(INominalFace nomFace, PickBoxInfo pickBoxInfo)
        {
            FaceOcclusion occlusion;
            return pickBoxInfo.View.IsFaceVisible(nomFace, out occlusion) && occlusion == FaceOcclusion.NotOccludedAndLit;
        }

        /// <summary>
        /// Works like SelectFaces, but bodies come from
        /// SelectAllHelper.GetAllBodiesOnPlaneValdanoTCHL for the sketching plane. It has no
        /// enclosure-aspect skip, no hidden-face filter and no sheet metal or hole promotion, and
        /// both the partial and the full exclusive-body branches fall through to the final return.
        /// </summary>
        public ICollection<IEvaluation> SelectFaces2DValdanoTCHL(PickBoxInfo pickBoxInfo)
        {
            // Without a sketching plane there are no bodies on a plane to pick.
            if (pickBoxInfo.Context.SketchingPlane == null)
            {
                return EmptyCollection<IEvaluation>.Default;
            }

            LazyList<IEvaluation> selectionList = new LazyList<IEvaluation>();
            if (pickBoxInfo.Part != null)
            {
                foreach (INominalBody nomBody in SelectAllHelper.GetAllBodiesOnPlaneValdanoTCHL(pickBoxInfo.Window, pickBoxInfo.Part, pickBoxInfo.Context.SketchingPlane))
                {
                    // sometimes models are realized in float bodies, for performance sake.
                    // we filter float-bodies contained in dead parts.
                    if ((pickBoxInfo.Part.Type == PartType.Design) || (nomBody.Parent.Type != PartType.Design))
                    {
                        // The visual override is fetched again for each body in this loop.
                        if (GraphicsSceneContext.IsBodyVisible(nomBody, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)))
                        {
                            switch (pickBoxInfo.Type)
                            {
                                case PickBoxInfo.PickBoxType.Rectangle:
                                    selectionList.AddRange(SelectFacesRectangle(nomBody, pickBoxInfo));
                                    break;
                                case PickBoxInfo.PickBoxType.Polygon:
                                    selectionList.AddRange(SelectFacesPolygon(nomBody, pickBoxInfo));
                                    break;
                            }
                        }
                    }
                }
            }

            ICollection<IEvaluation> newSelection = null;
            bool ignoreFilter = IsAllowed(pickBoxInfo.Filter, PickBoxFilter.NominalOnlyFaces);
            bool exclusiveFaces = IsAllowed(pickBoxInfo.Filter, PickBoxFilter.OnlyFaces);
            bool anyObject = IsAllowed(pickBoxInfo.Filter, PickBoxFilter.AnyObject);
            bool exclusiveBodies = false;
            if (LegacyBehavior.IsCurrent(1.331))
            {
                exclusiveBodies = exclusiveFaces && !pickBoxInfo.Window.FilterSettings.IsSmart;
            }
            else
            {
                exclusiveBodies = exclusiveFaces && !anyObject;
            }

            // Some more processing if needed
            if (exclusiveBodies)
            {

                // nominal only model cannot check for full selection of siblings
                if (!pickBoxInfo.PartialSelect)
                {
                    // select model but only if they have most of their faces visible
                    newSelection = SelectionHelper.CompressSelection(selectionList.List);
                    // As in SelectFaces, every face is removed after compression, leaving only the
                    // non-face entries.
                    using (CollectionModifier<IEvaluation> modifier = CollectionHelper.GetModifier<IEvaluation>(newSelection))
                    {
                        foreach (IEvaluation eval in newSelection)
                        {
                            if (eval is INominalFace)
                            {
                                modifier.Remove(eval);
                            }
                        }
                    }
                }
                else
                {
                    // Select parent models
                    newSelection = new Set<IEvaluation>();
                    // Each hit face's parent body is added to a Set, so every body appears once.
                    foreach (IEvaluation eval in selectionList)
                    {
                        INominalFace face = eval as INominalFace;
                        if (face != null)
                        {
                            newSelection.Add(face.Parent);
                        }
                    }
                }

            }
            else if (exclusiveFaces)
            {
                newSelection = SelectionHelper.CompressSelection(selectionList.List);
            }
            else
            {
                newSelection = selectionList.List;
            }

            return newSelection;
        }
        /// <summary>
        /// Returns empty without a sketching plane. The Bodies filter together with a part adds
        /// faces whose cross sections are picked, and the SketchCurves filter adds picked curves of
        /// the section sketches in the plane.
        /// </summary>
        private static ICollection<IEvaluation> SelectCrossSectionsAndSectionCurves(PickBoxInfo pickBoxInfo)
        {
            if (pickBoxInfo.Context.SketchingPlane == null)
            {
                return EmptyCollection<IEvaluation>.Default;
            }

            LazyList<IEvaluation> selectionList = new LazyList<IEvaluation>();

            if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Bodies) && pickBoxInfo.Part != null)
            {                // body cross-sections
                selectionList.AddRange(SelectFaceCrossSections(pickBoxInfo));
            }

            if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.SketchCurves))
            {
                // section curves
                Set<ISketchCurveContainer> sectionCurveContainers = new Set<ISketchCurveContainer>();
                // Walk.Filter keeps only the ISectionSketch entries among all sketches in the
                // plane, and the Set stores each container once.
                sectionCurveContainers.AddRange(Walk.Filter<ISectionSketch>(pickBoxInfo.AllSketchesInPlane));
                selectionList.AddRange(PickBoxHelper.SelectSketchCurves(pickBoxInfo, sectionCurveContainers, pickBoxInfo.Context.SketchingPlane));
            }

            return selectionList.List;
        }

        /// <summary>
        /// Checks the cross sections of every unconcealed body of the part that passes the window's
        /// visibility test.
        /// </summary>
        private static ICollection<IEvaluation> SelectFaceCrossSections(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> selectionList = new LazyList<IEvaluation>();
            if (pickBoxInfo.Part != null)
            {
                foreach (INominalBody nomBody in pickBoxInfo.Part.WalkUnConcealedBodies)
                {
                    if (GraphicsSceneContext.IsBodyVisible(nomBody, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)))
                    {
                        selectionList.AddRange(SelectFaceCrossSections(nomBody, pickBoxInfo));
                    }
                }
            }

            return selectionList.List;
        }

        /// <summary>
        /// A face is added at most once, on the first of its cross-section curves that the pick box
        /// selects.
        /// </summary>
        private static ICollection<IEvaluation> SelectFaceCrossSections(INominalBody nomBody, PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> selectionList = new LazyList<IEvaluation>();

            foreach (var nomFace in nomBody.Faces)
            {
                // we have the sketching plane and dig in to make sure it crosses the face inside
                foreach (ITrimmedCurve crossSection in SelectionHelper.GetCrossSectionCurves(pickBoxInfo.Context, nomFace))
                {
                    if (PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, crossSection))
                    {
                        selectionList.Add(nomFace);
                        break;
                    }
                }
            }

            return selectionList.List;
        }


        /// <summary>
        /// Compiled only in DEBUG builds; it returns unless the pick-box debug key has the value
        /// all, builds a message from the selection count and list, and swallows any exception.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugDumpSelections(ICollection<IEvaluation> newSelectionList)
        {
            try
            {
                if (!DebugKeys.TestKey(DebugKeys.DebugPickBox, "all"))
                    return;

                // A null selection is treated as empty, so the message reports zero objects.
                if (newSelectionList == null) newSelectionList = EmptyCollection<IEvaluation>.Default;
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendFormat("Selected {0} objects", newSelectionList.Count);
                if (newSelectionList.Count == 0)
                {
                    stringBuilder.Append(".");
                }
                else
                {
                    stringBuilder.Append(": ");
                    string prefix = Environment.NewLine + "    ";
                    stringBuilder.Append(prefix);
                    stringBuilder.AppendFormat(StringHelper.CreateList(newSelectionList, prefix));
                }
            }
            catch (Exception)
            {
                // safest for multiple production
            }
        }

        /// <summary>
        /// Compiled only in DEBUG builds; it returns when the pick-box debug key is absent and
        /// swallows any exception.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugDumpBodySelections(INominalBody nomBody, IList<INominalFace> rawSelection, ICollection<ICollection<INominalFace>> groups, int nVisibleGroups, IList<IEvaluation> newSelection)
        {
            try
            {
                if (!DebugKeys.ContainsKey(DebugKeys.DebugPickBox))
                    return;

                nomBody = Occurrence.GetMaster<INominalBody>(nomBody);
            }
            catch (Exception)
            {
                // safest for multiple production
            }
        }

        /// <summary>
        /// Compiled only in DEBUG builds; it returns when the pick-box debug key is absent, and any
        /// exception is swallowed.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugDumpBodySelectionsFailure(INominalBody nomBody, [Localizable(false)] string reason)
        {
            try
            {
                if (!DebugKeys.ContainsKey(DebugKeys.DebugPickBox))
                    return;
            }
            catch (Exception)
            {
                // safest for multiple production
            }
        }
    }
}
