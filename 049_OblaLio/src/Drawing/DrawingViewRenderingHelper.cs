/*
 * Works out which solid bodies a drawing view draws once planar sections, composite sections,
 * broken-out regions and the view's extruded clip are applied, and which of their edges to hide.
 * ComputeSceneSpecificGeometry cuts each body with the view's section plane, then hands the list
 * to TryComputeCompositeAndPartialCutBodies. That method runs up to three stages in a fixed order:
 * broken-out cuts, the composite cut, then the extruded clip. Per-body state moves between stages
 * in CompositeCutResult values. Every body a stage creates goes into the caller's itemsToDispose
 * list, and results carry pushed rendering wrappers that hide clip edges and section-plane edges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Section;
using OblaLio.UserInterface;

// Ignore Obsolete warnings
#pragma warning disable 0618

namespace OblaLio.Drawing
{
    /// <summary>
    /// Static helpers for drawing-view rendering; the only mutable shared state is the static
    /// rejectEdgesInCuttingPlaneForAllBodies flag.
    /// </summary>
    internal static class DrawingViewRenderingHelper
    {
        /// <summary>
        /// Shared signature for the two clip-edge collectors below, so that the final stage of
        /// TryComputeCompositeAndPartialCutBodies can choose one once and call it per body. Both
        /// take every argument, even where one ignores the maps.
        /// </summary>
        public delegate ICollection<IEdge> GetDetailViewClippingEdgesDelegate(ICollection<IFace> capFaces, ICollection<IFace> clipFaces,
            IDictionary<IFace, IEdge> faceToOriginalEdge, IDictionary<IEdge, ISurface> originalEdgeToSurface,
            IDictionary<ITrimmedCurve, ISurface> clipEdgeToSurface, Matrix transToMaster);

        /// <summary>
        /// Static and process-wide: when true, every body that is not excluded from sectioning gets
        /// a wrapper that hides its section-plane edges, not just threads.
        /// </summary>
        internal static bool rejectEdgesInCuttingPlaneForAllBodies = false;

        /// <summary>
        /// Returns the view's outer outward section plane, or null when the view is null, has no
        /// total sections, or the lookup fails.
        /// </summary>
        internal static IPlane GetCurrentTotalSectionPlane(IDrawingView view)
        {
            if (view == null)
            {
                return null;
            }

            if (!view.HasTotalSections)
            {
                return null;
            }

            IPlane outwardPlane = null;

            // A failed try-get may still have written to the out argument, so the result is reset
            // to guarantee null on failure.
            if (!view.TryGetOuterOutwardSectionPlane(out outwardPlane))
            {
                outwardPlane = null;
            }

            return outwardPlane;
        }

        /// <summary>
        /// Same guards as GetCurrentTotalSectionPlane, but returns the outer view cross-section
        /// info, or null.
        /// </summary>
        internal static IViewCrossSectionInfo GetCrossSectionInfo(IDrawingView view)
        {
            if (view == null)
            {
                return null;
            }

            if (!view.HasTotalSections)
            {
                return null;
            }

            IViewCrossSectionInfo crossInfo = null;
            if (!view.TryGetOuterViewCrossSectionInfo(out crossInfo))
            {
                return null;
            }

            return crossInfo;
        }

        /// <summary>
        /// Converts the design body to model space, finds the equivalent occurrence under the
        /// view's root part, and asks the graphics scene context for that occurrence's display.
        /// Returns true only when a display is found. The two body outputs are still set when the
        /// display is null; on null input all three outputs come from TryGetHelper.Failed.
        /// </summary>
        internal static bool GetBodyDisplay(IDesignBody desBody, IDrawingView view, out IBodyDisplay display, out IDesignBody modelSpaceDesBody, out IDesignBody paperSpaceDesBody)
        {
            if (desBody == null)
            {
                TryGetHelper.Failed<IBodyDisplay, IDesignBody, IDesignBody>(out display, out modelSpaceDesBody, out paperSpaceDesBody);
                return false;
            }
            if (view == null)
            {
                TryGetHelper.Failed<IBodyDisplay, IDesignBody, IDesignBody>(out display, out modelSpaceDesBody, out paperSpaceDesBody);
                return false;
            }

            // The occurrence lookup at the next line takes the model-space body, so the conversion
            // must come first.
            modelSpaceDesBody = DrawingViewHelper.ConvertToModelSpace(desBody);
            paperSpaceDesBody = view.RootPart.GetEquivalentOccurrence(modelSpaceDesBody);

            display = GraphicsSceneContext.GetBodyDisplay(paperSpaceDesBody);

            return display != null;
        }

        /// <summary>
        /// Pushes a SkipSectionedEdgesBodyRenderingWrapper onto each qualifying body, so edges that
        /// lie in the section plane are not drawn. Without a view, a list, a section plane and
        /// cross-section info it changes nothing.
        /// </summary>
        private static void AttachSectionEdgeSkipWrappers(IDrawingView view, ICrossSectionInfo crossSectionInfo,
            IPlane newModelSectionPlane, Matrix rootTransform, IList<MasterNominalBodyWithTransformation> sceneSpecificHlr)
        {
            // eliminate the section lines if I've got a cross-section.
            if (sceneSpecificHlr == null || view == null)
            {
                return;
            }

            if(newModelSectionPlane == null || crossSectionInfo == null)
            {
                return;
            }

            // The wrappers are pushed onto the list's own entries, so the caller's result objects
            // change in place.
            foreach (MasterNominalBodyWithTransformation bodyAndTrans in sceneSpecificHlr)
            {
                if (bodyAndTrans == null)
                {
                    continue;
                }

                // Only threads qualify, or every body when the static flag is set. Bodies the
                // cross-section excludes keep all their edges.
                if (ShouldSkipRenderingEdgesInSectionPlane(bodyAndTrans.MasterNominalBody) && 
                    !ExcludeBodyFromSectioning(crossSectionInfo, bodyAndTrans))
                {
                    IWireRenderingWrapper wrap = new SkipSectionedEdgesBodyRenderingWrapper(
                        bodyAndTrans, rootTransform, newModelSectionPlane);
                    bodyAndTrans.PushRenderingWrapper(wrap);
                }
            }
        }

        /// <summary>
        /// True for INominalThread bodies, or for any body while
        /// rejectEdgesInCuttingPlaneForAllBodies is set.
        /// </summary>
        internal static bool ShouldSkipRenderingEdgesInSectionPlane(INominalBody nomBody)
        {
            return rejectEdgesInCuttingPlaneForAllBodies || nomBody is INominalThread;
        }

        /// <summary>
        /// Use the Part's section plane, if it exists and is different than what the CrossSection
        /// object indicates.
        /// </summary>
        /// <param name="crossSectionInfo"></param>
        /// <param name="sceneHLR"></param>
        /// <returns></returns>
        internal static IList<MasterNominalBodyWithTransformation> ComputeSceneSpecificGeometry(IDrawingView view,
            ICrossSectionInfo crossSectionInfo, IPlane newModelSectionPlane, IList<MasterNominalBodyWithTransformation> sceneHLR,
            Matrix rootTransform, IList<IDisposable> itemsToDispose, bool wantDetailViewClippingSurface,
            out IDictionary<ITrimmedCurve, ISurface> detailViewClippingSurface)
        {
            // Stays null unless the composite/partial stage builds a clipping-surface map.
            detailViewClippingSurface = null;

            // Count is read directly, so the list must not be null. An empty list is returned as
            // is, with no wrappers attached.
            if (sceneHLR.Count == 0)
            {
                return sceneHLR;
            }

            IList<MasterNominalBodyWithTransformation> retVal;

            bool composite = false;
            if (crossSectionInfo != null)
            {
                // A composite section carries its own clipping body, so it bypasses the single
                // planar cut below.
                composite = (crossSectionInfo.Subject as ICompositeCrossSection) != null;
            }

            // In this branch the bool result is ignored and retVal is whatever cutResult holds.
            // That is the input list when nothing applies or a lookup fails, and the empty list
            // when a broken region forces failure.
            if (newModelSectionPlane == null || composite)
            {
                IList<MasterNominalBodyWithTransformation> beginWith = sceneHLR;
                TryComputeCompositeAndPartialCutBodies(crossSectionInfo, view, beginWith, rootTransform,
                    itemsToDispose, wantDetailViewClippingSurface, out retVal, out detailViewClippingSurface);
            }
            else
            {
                // The suspension is a disposable scope that covers both the planar cuts and the
                // composite/partial stage that follows.
                using (SectionManager.SuspendCompaction())
                {
                    IList<MasterNominalBodyWithTransformation> workingSet = new List<MasterNominalBodyWithTransformation>();

                    // Now, let's transform the plane to model space - I don't hold up to drawing views right now since they should
                    //  be with respect to the master.
                    //
                    IPlane section = newModelSectionPlane.CreateTransformedCopy(rootTransform);

                    // Each entry ends one of three ways. It passes through unchanged (no master
                    // nominal body, or excluded), it is replaced by a cut body, or it is dropped
                    // because the cut failed or produced null.
                    foreach (MasterNominalBodyWithTransformation bodyAndTrans in sceneHLR)
                    {
                        if (bodyAndTrans.MasterNominalBody == null || ExcludeBodyFromSectioning(crossSectionInfo, bodyAndTrans))
                        {
                            workingSet.Add(bodyAndTrans);
                            continue;
                        }

                        // The model-space plane is moved into the body's local frame with the
                        // inverse projection, so the section is computed against the master
                        // nominal body.
                        IPlane localSection = section.CreateTransformedCopy(bodyAndTrans.Projection.Inverse);

                        // The planar section is obtained from SectionManager for this master body
                        // and local plane, not built here.
                        PlanarSection planar = SectionManager.DemandPlanarSection(bodyAndTrans.MasterNominalBody, localSection);
                        ISolidBody masterBody = ((IBodyForm)bodyAndTrans.MasterNominalBody.Form).Body;

                        ISolidBody tmp;
                        // When the entry's body is the master solid itself, the cut comes from the
                        // planar section object, and the result is not added to itemsToDispose
                        // here.
                        if (bodyAndTrans.Body == masterBody)
                        {
                            // This happens when the transform of the body is identity.
                            // The transform to master space is computed as:
                            //      occurrence transform * master solid body transform (inverse)
                            if (!planar.TryComputeCutBody(out tmp))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // Otherwise the transformed body is cut with the planar section's
                            // plane. A failed cut drops this body from the working set entirely.
                            if (!PlanarSection.TryComputeCutBody(bodyAndTrans.Body, planar.SectionPlane, out tmp))
                            {
                                continue;
                            }

                            // If the cut body is the same as the input body, then TryComputeCutBody returned the body with no modification
                            // so it's still in place as itemsToDispose.
                            if (tmp != null && bodyAndTrans.Body != tmp && masterBody != tmp)
                            {
                                itemsToDispose.Add(tmp);
                            }
                        }

                        // A successful cut that yields null also drops the body.
                        if (tmp != null)
                        {
                            // The new entry copies the original's path and transforms but carries
                            // the cut body.
                            workingSet.Add(new MasterNominalBodyWithTransformation(bodyAndTrans, tmp));
                        }
                    }

                    // Next, do I have to do the composite sections or partial sections?
                    IList<MasterNominalBodyWithTransformation> finalResult;
                    // Any false return falls back to the planar-cut set. That includes the
                    // broken-region failure where finalResult is the empty list, so here those
                    // bodies are still drawn.
                    if (TryComputeCompositeAndPartialCutBodies(crossSectionInfo, view, workingSet, rootTransform,
                        itemsToDispose, wantDetailViewClippingSurface, out finalResult, out detailViewClippingSurface))
                    {
                        retVal = finalResult;
                    }
                    else
                    {
                        retVal = workingSet;
                    }
                }
            }

            // Runs after every cut, so the wrappers wrap the final bodies. With no section plane
            // it returns at once, which makes the composite-only path attach nothing.
            AttachSectionEdgeSkipWrappers(view, crossSectionInfo, newModelSectionPlane, rootTransform, retVal);

            return retVal;
        }

        /// <summary>
        /// A body counts as excluded only when cross-section info exists, its occurrence along the
        /// entry's path is found, and the info excludes that occurrence. Null info or a missing
        /// occurrence means the body is sectioned.
        /// </summary>
        internal static bool ExcludeBodyFromSectioning(ICrossSectionInfo crossSectionInfo,
            MasterNominalBodyWithTransformation bodyAndTrans)
        {
            if (crossSectionInfo == null)
            {
                return false;
            }

            INominalBody bodyOcc = bodyAndTrans.Path.GetEquivalentOccurrence(bodyAndTrans.MasterNominalBody);
            if (bodyOcc == null)
            {
                return false;
            }

            return crossSectionInfo.ExcludeBodyFromSectioning(bodyOcc);
        }

        /// <summary>
        /// Collector used when no clipping-surface map is wanted. It returns the union of the edges
        /// of all clip faces, and cap faces and every map are ignored. Two clip faces that share an
        /// edge contribute it once.
        /// </summary>
        public static ICollection<IEdge> GetDetailViewClippingEdgesIgnoreDictionaries(ICollection<IFace> capFaces,
            ICollection<IFace> clipFaces, IDictionary<IFace, IEdge> faceToOriginalEdge,
            IDictionary<IEdge, ISurface> originalEdgeToSurface, IDictionary<ITrimmedCurve, ISurface> clipEdgeToSurface,
            Matrix transToMaster)
        {
            // get the full list of clipping edges ignoring cap faces/edges (I've already sorted out the clipping surfaces)
            Collections.Set<IEdge> retVal = new Collections.Set<IEdge>();
            foreach (IFace clipFace in clipFaces)
            {
                foreach (IEdge clipEdge in clipFace.Edges)
                {
                    if (!retVal.Contains(clipEdge))
                    {
                        retVal.Add(clipEdge);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Collector used when a clipping-surface map is wanted. Besides the edges, it records for
        /// each new edge the surface of the original edge that produced its clip face.
        /// </summary>
        public static ICollection<IEdge> GetDetailViewClippingEdgesFillDictionaries(ICollection<IFace> capFaces,
            ICollection<IFace> clipFaces, IDictionary<IFace, IEdge> faceToOriginalEdge,
            IDictionary<IEdge, ISurface> originalEdgeToSurface, IDictionary<ITrimmedCurve, ISurface> clipEdgeToSurface,
            Matrix transToMaster)
        {
            Collections.Set<IEdge> retVal = new Collections.Set<IEdge>();

            // start by going through the faces and building maps, and also get the list of edges
            foreach (IFace clipFace in clipFaces)
            {
                // Cap faces are skipped when a cap collection is given; the only call site passes
                // null, so no face is skipped there.
                if (capFaces != null && capFaces.Contains(clipFace))
                {
                    continue;
                }

                IEdge origEdge = null;
                ISurface origSurface;
                // A face with no original edge, or whose original edge has no surface, contributes
                // no edges at all, so those edges stay drawn.
                if (!faceToOriginalEdge.TryGetValue(clipFace, out origEdge) || !originalEdgeToSurface.TryGetValue(origEdge, out origSurface))
                {
                    continue;
                }

                foreach (IEdge clipEdge in clipFace.Edges)
                {
                    // The Set check makes an edge shared by two clip faces map to the surface of
                    // the first face that reaches it; later faces do not overwrite it.
                    if (!retVal.Contains(clipEdge))
                    {
                        retVal.Add(clipEdge);
                        // The key is the clip edge moved by the inverse of transToMaster, the same
                        // conversion used when trajectory edges are saved near the end of
                        // TryComputeCompositeAndPartialCutBodies.
                        clipEdgeToSurface.Add(TrimmedCurve.Create(clipEdge, transToMaster.Inverse), origSurface);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// This code is the common path for all sections types, except for a cross-section. Because of the need to compute a
        /// the sheet body used for cutting, there's no way to make a single delegate to do this work.
        /// 
        /// Given a list of bodies that have come out of some stage of the process above, try to see if there
        /// are compositesections or broken out sections, and if so apply them.
        /// 
        /// </summary>
        /// <param name="crossSectionInfo"></param>
        /// <param name="view"></param>
        /// <param name="sceneHLR"></param>
        /// <param name="itemsToDispose"></param>
        /// <param name="cutResult"></param>
        /// <returns>If cuts were actually applied, not if the operation was tried and failed.</returns>
        static bool TryComputeCompositeAndPartialCutBodies(ICrossSectionInfo crossSectionInfo, IDrawingView view, IList<MasterNominalBodyWithTransformation> sceneHLR,
            Matrix rootTransform, IList<IDisposable> itemsToDispose, bool wantDetailViewClippingSurface, out IList<MasterNominalBodyWithTransformation> cutResult,
            out IDictionary<ITrimmedCurve, ISurface> detailViewClippingSurface)
        {
            // Set only in the final extruded-clip stage, and only when clipping surfaces are
            // wanted or a non-manifold result forces them on.
            detailViewClippingSurface = null;

            // An empty list comes back unchanged and reports that no cuts were applied.
            if (sceneHLR.Count < 1)
            {
                cutResult = sceneHLR;
                return false;
            }

            // Easy cases...
            bool composite = false;
            // An aligned composite section turns off broken-out processing.
            bool compositeAligned = false;
            if (crossSectionInfo != null)
            {
                ICompositeCrossSection compositeSection = crossSectionInfo.Subject as ICompositeCrossSection;
                if (compositeSection != null)
                {
                    composite = true;
                    compositeAligned = compositeSection.IsAligned;
                }
            }

            IViewRegion region;
            // Broken-out cuts need an outer region on the view and a composite section that is not
            // aligned.
            bool wantBrokenOut = view.TryGetOuterRegion(out region) && !compositeAligned;
            IEnumerable<BrokenOutClippingInfo> brokenInfoEnum = null;

            bool brokenOut = false;
            if(wantBrokenOut)
            {
                brokenOut = ViewRegionHelper.GetDrawingViewBrokenOutClippingSheetBodies(view, region, out brokenInfoEnum);
            }

            ISolidBody compositeBody = null;
            ISolidBody compositeBodyBroken = null;
            IPlane compositePlane = null;
            bool brokenForceFail = false;
            ITrimmedCurve compositeTraj = null;
            if (composite)
            {
                // Without a composite clipping body the input is returned unchanged and false is
                // reported.
                if (!ViewRegionHelper.GetDrawingViewOverallCompositeSectionClippingBody(view, out compositeBody, out compositeBodyBroken, out compositePlane, out brokenForceFail))
                {
                    cutResult = sceneHLR;
                    return false;
                }

                // A forced failure returns the empty list and false, so this function itself
                // yields no bodies to draw.
                if(brokenForceFail)
                {
                    cutResult = EmptyList<MasterNominalBodyWithTransformation>.Default;
                    return false;
                }

                // The composite trajectory follows the Z direction of the composite plane. Without
                // one the input is returned unchanged.
                compositeTraj = ViewRegionHelper.GetDrawingViewClippingTrajectory(compositePlane.DirZ, view);
                if (compositeTraj == null)
                {
                    cutResult = sceneHLR;
                    return false;
                }
            }

            ISolidBody clipBody;
            IPlane clipPlane;
            // The same failure flag is reused. Its composite value was already handled above, so
            // overwriting it loses nothing.
            bool needsInitialExtrudedClip = ViewRegionHelper.GetDrawingViewClippingSheetBody(view, out clipBody, out clipPlane, out brokenForceFail);
            if (brokenForceFail)
            {
                cutResult = EmptyList<MasterNominalBodyWithTransformation>.Default;
                return false;
            }

            // None of the three stages applies, so the input is returned as is, with true.
            if (!brokenOut && !needsInitialExtrudedClip && !composite)
            {
                cutResult = sceneHLR;
                return true;
            }

            // otherwise, need to run through all the composite sections first
            cutResult = new List<MasterNominalBodyWithTransformation>();
            // Holds each body's state between stages; each stage builds a fresh list, and bodies
            // that fail a stage are left out of it.
            LazyList<CompositeCutResult> compositeResult = new LazyList<CompositeCutResult>();

            foreach (MasterNominalBodyWithTransformation bodyAndTrans in sceneHLR)
            {
                // Bodies with no occurrence along their path go straight to the output and skip
                // every stage.
                INominalBody bodyOcc = bodyAndTrans.Path.GetEquivalentOccurrence(bodyAndTrans.MasterNominalBody);
                if (bodyOcc == null)
                {
                    cutResult.Add(bodyAndTrans);
                    continue;
                }

                // Frequently, hte transforms involving the master nominal body are identity. Since it's expensive to find
                // sheet body intersections with composite bodies, cheaply check if the clip body even affects the topology first.
                // I cannot now release the "transform to master" code, because we need to back it out for the rendering.

                compositeResult.Add(new CompositeCutResult()
                {
                    CompositeBody = bodyAndTrans.Body,
                    ClipFacesComposite = new Collections.Set<IFace>(),
                    BodyAndTrans = bodyAndTrans,
                    BodyOcc = bodyOcc,
                    TransToMaster = bodyOcc.GetTransformFromMaster().Inverse,
                    NonManifold = false,
                    LastOpenBodyClipEdges = null
                });
            }

            // Broken-out stage: each body is cut in turn by every broken-out sheet body, each cut
            // working on the previous result.
            if (brokenOut)
            {
                LazyList<CompositeCutResult> nextResult = new LazyList<CompositeCutResult>();

                foreach (CompositeCutResult compResult in compositeResult)
                {
                    MasterNominalBodyWithTransformation bodyAndTrans = compResult.BodyAndTrans;
                    ISolidBody currResult = compResult.CompositeBody;
                    Matrix transToMaster = compResult.TransToMaster;
                    INominalBody bodyOcc = compResult.BodyOcc;

                    // faceSkipList and edgeSkipList carry the faces and crumpled edges made by the
                    // last successful cut into the next cut, so later cuts can tell those faces
                    // apart.
                    ICollection<IFace> clipFacesBroken = new Collections.Set<IFace>();
                    ICollection<IFace> faceSkipList = null;
                    ICollection<IEdge> edgeSkipList = null;
                    ICollection<IEdge> nonManifoldEdges;
                    ICollection<IVertex> badVertices;
                    bool nonManifold = false;
                    bool brokenOutFailed = false;
                    foreach (BrokenOutClippingInfo clippingInfo in brokenInfoEnum)
                    {
                        ICrossSectionInfo currInfo = clippingInfo.CrossSectionInfo;
                        if(currInfo == null)
                        {
                            continue;
                        }

                        IViewCrossSectionInfo viewCrossInfo = view.GetViewCrossSectionInfo(currInfo);
                        // Broken regions whose cross-section is missing from the view, or which
                        // exclude this body, leave it untouched.
                        if(viewCrossInfo == null || viewCrossInfo.ExcludeBodyFromSectioning(bodyOcc))
                        {
                            continue;
                        }

                        // For the first cut (no skip edges yet), an open body is flagged for
                        // non-manifold finishing and its topology check is skipped. For every
                        // other cut the topology is checked, and nonManifold is overwritten.
                        bool needsNonManifoldFixingFinish = false;
                        if(edgeSkipList == null)
                        {
                            needsNonManifoldFixingFinish = !currResult.IsClosedBody;
                        }

                        if(!needsNonManifoldFixingFinish)
                        {
                            nonManifold = currResult.GetNonManifoldTopology(out nonManifoldEdges, out badVertices);
                        }

                        IDictionary<ITrimmedCurve, IEdge> clipEdgeToOriginalEdge = null;
                        ICollection<IEdge> skippingCrumpledCompositeEdges = null;
                        // The two edge-tracking containers are created only when non-manifold
                        // handling is needed; otherwise null tells the boolean not to track.
                        if (needsNonManifoldFixingFinish || nonManifold || edgeSkipList != null)
                        {
                            clipEdgeToOriginalEdge = new Dictionary<ITrimmedCurve, IEdge>();
                            skippingCrumpledCompositeEdges = new Collections.Set<IEdge>();
                        }

                        ICollection<IFace> currClipFaces = new Collections.Set<IFace>();
                        ISolidBody partialBody;
                        FaceReplacementTracker tracker;
                        // Cookie-cut inside the broken-out sheet body, with the carried-over face
                        // and edge skip lists passed in.
                        GraphicalBooleanStatus status = ViewRegionHelper.TryComputePartialBody(BooleanOperation.CookieCutInside, true,
                            (IDesignBody)compResult.BodyAndTrans.MasterNominalBody, currResult, clippingInfo.SheetBody,
                            clippingInfo.Trajectory, clippingInfo.Plane, transToMaster,
                            true, out partialBody, out tracker, null, currClipFaces, faceSkipList, null, null,
                            clipEdgeToOriginalEdge, skippingCrumpledCompositeEdges, null, null, edgeSkipList);

                        // One failed cut abandons the body: it reaches neither cutResult nor the
                        // next stage, so it disappears from the output.
                        if (status == GraphicalBooleanStatus.Failed)
                        {
                            brokenOutFailed = true;
                            break;
                        }

                        if(status == GraphicalBooleanStatus.Success)
                        {
                            // A new body is queued for disposal unless it is the current body, the
                            // stage's starting body, or the master solid.
                            if (partialBody != null && partialBody != currResult && partialBody != compResult.CompositeBody &&
                                partialBody != ((IBodyForm)compResult.BodyAndTrans.MasterNominalBody.Form).Body)
                            {
                                itemsToDispose.Add(partialBody);
                            }
                            currResult = partialBody;
                        }

                        // After a Success currResult already equals partialBody, so this applies
                        // only to a status other than Success, Failed and NotApplicable.
                        if (status != GraphicalBooleanStatus.NotApplicable &&
                            status != GraphicalBooleanStatus.Failed && partialBody != currResult &&
                            partialBody != null && partialBody != ((IBodyForm)compResult.BodyAndTrans.MasterNominalBody.Form).Body)
                        {
                            itemsToDispose.Add(partialBody);
                        }

                        if(status == GraphicalBooleanStatus.Success)
                        {
                            // On success the carry-over lists are replaced, not merged, so only
                            // the latest cut's clip faces are skipped by the next cut.
                            clipFacesBroken = currClipFaces;
                            faceSkipList = new Collections.Set<IFace>(clipFacesBroken);

                            // Must copy since it's displayed without translating to model space later, in call below.
                            if(skippingCrumpledCompositeEdges != null)
                            {
                                edgeSkipList = new Collections.Set<IEdge>(skippingCrumpledCompositeEdges);
                            }
                            else
                            {
                                edgeSkipList = null;
                            }
                        }
                    }

                    if(!brokenOutFailed)
                    {
                        // Broken-out is the only stage, so the body is final here. The existing
                        // comment below explains why the extrusion check is not made first.
                        if(!needsInitialExtrudedClip && !composite)
                        {
                            // The decision, so early, to not compute cut bodies is an optimization that assumes body intersections with the initial extrusion
                            // are uncommon. Therefore, I'm just going to punish the case when they do intersect somewhat as opposed to adding complexity to the
                            // processing algorithm to check intersections first.

                            MasterNominalBodyWithTransformation newBodyAndTrans = new MasterNominalBodyWithTransformation(bodyAndTrans, currResult);

                            // Last chance to get skip edges.
                            if(clipFacesBroken.Count > 0 || (edgeSkipList != null && edgeSkipList.Count > 0))
                            {
                                // The hidden edges are all edges of the last cut's clip faces plus
                                // the crumpled edges from that cut.
                                Collections.Set<IEdge> allEdges = new Collections.Set<IEdge>();
                                foreach(IFace skippingClipFace in clipFacesBroken)
                                {
                                    foreach(IEdge e in skippingClipFace.Edges)
                                    {
                                        allEdges.Add(e);
                                    }
                                }

                                if (edgeSkipList != null)
                                {
                                    foreach (IEdge e in edgeSkipList)
                                    {
                                        allEdges.Add(e);
                                    }
                                }

                                newBodyAndTrans.PushRenderingWrapper(new SkipCompositeSectionClipEdgesRenderingWrapper(newBodyAndTrans, allEdges));
                            }

                            cutResult.Add(newBodyAndTrans);
                        }
                        else
                        {
                            // Later stages follow, so topology is rechecked on the result. A
                            // non-manifold body switches clipping surfaces on for the final stage,
                            // even if the caller passed false.
                            nonManifold = currResult.GetNonManifoldTopology(out nonManifoldEdges, out badVertices);
                            if(nonManifold)
                            {
                                wantDetailViewClippingSurface = true;
                            }

                            nextResult.Add(new CompositeCutResult()
                            {
                                CompositeBody = currResult,
                                ClipFacesComposite = clipFacesBroken,
                                BodyAndTrans = bodyAndTrans,
                                BodyOcc = bodyOcc,
                                TransToMaster = transToMaster,
                                NonManifold = nonManifold,
                                LastOpenBodyClipEdges = edgeSkipList
                            });
                        }
                    }
                }

                // either the code above short circuited because it didn't need to run two sections, or else we continue and have to do extra
                // computations
                if(!needsInitialExtrudedClip && !composite)
                {
                    return true;
                }

                // Bodies that failed a broken-out cut are not in nextResult, so later stages never
                // see them.
                compositeResult = nextResult;
            }
            else if (!needsInitialExtrudedClip && !composite)
            {
                foreach(CompositeCutResult compResult in compositeResult)
                {
                    cutResult.Add(compResult.BodyAndTrans);
                }
                return true;
            }

            if (composite)
            {
                LazyList<CompositeCutResult> nextResult = new LazyList<CompositeCutResult>();

                // do whatever special composite stuff is needed
                foreach (CompositeCutResult compResult in compositeResult)
                {
                    MasterNominalBodyWithTransformation bodyAndTrans = compResult.BodyAndTrans;

                    // composite is true only when crossSectionInfo is not null, so the call is
                    // reached with valid info.
                    bool bodyExcluded = crossSectionInfo.ExcludeBodyFromSectioning(compResult.BodyOcc);
                    ISolidBody finalClipBodyUsed = compositeBody;
                    ICollection<IFace> clipFacesComposite = compResult.ClipFacesComposite;
                    INominalBody bodyOcc = null;
                    Matrix transToMaster = Matrix.Identity;
                    // An excluded body with a non-aligned section skips the composite cut. It is
                    // final when there is no extruded clip, and otherwise is passed on unchanged.
                    // An excluded body with an aligned section is still cut, using
                    // compositeBodyBroken when it exists.
                    if (bodyExcluded)
                    {
                        if (!compositeAligned)
                        {
                            if (!needsInitialExtrudedClip)
                            {
                                // There should be a CompositeCutResult on the list that has this object...
                                cutResult.Add(bodyAndTrans);
                                continue;
                            }

                            nextResult.Add(new CompositeCutResult()
                            {
                                CompositeBody = compResult.CompositeBody,
                                ClipFacesComposite = clipFacesComposite,
                                BodyAndTrans = bodyAndTrans,
                                BodyOcc = compResult.BodyOcc,
                                TransToMaster = compResult.TransToMaster,
                                NonManifold = compResult.NonManifold,
                                LastOpenBodyClipEdges = compResult.LastOpenBodyClipEdges
                            });

                            continue;
                        }

                        // If broken or composite are excluded, but the other is not, then we have to clip with the whole
                        // solid body to clean up the broken out mess.
                        // 
                        if (compositeBodyBroken != null)
                        {
                            finalClipBodyUsed = compositeBodyBroken;
                        }
                    }


                    bodyOcc = compResult.BodyOcc;
                    transToMaster = compResult.TransToMaster;
                    ISolidBody newBody;
                    ISolidBody baseBodySource = compResult.CompositeBody;

                    ICollection<IFace> compositeClipFaces = new Collections.Set<IFace>();
                    FaceReplacementTracker tracker;
                    ICollection<IEdge> lastOpenEdges = compResult.LastOpenBodyClipEdges;
                    IDictionary<ITrimmedCurve, IEdge> lastOpenEdgeToExistingEdge = null;
                    List<IEdge> addedOpenEdges = null;
                    if (lastOpenEdges != null)
                    {
                        lastOpenEdgeToExistingEdge = new Dictionary<ITrimmedCurve, IEdge>();
                        addedOpenEdges = new List<IEdge>();
                    }

                    // The composite cut receives the clip faces from the broken-out stage, so it
                    // can tell them from the new composite faces.
                    GraphicalBooleanStatus currentResult = ViewRegionHelper.TryComputePartialBody(true, (IDesignBody)compResult.BodyAndTrans.MasterNominalBody,
                        baseBodySource, finalClipBodyUsed, compositeTraj, compositePlane, transToMaster, out newBody, out tracker, null,
                        compositeClipFaces, clipFacesComposite, null, null, lastOpenEdgeToExistingEdge, addedOpenEdges, null, null, lastOpenEdges);

                    // A composite cut that fails or does not apply drops the body from the output.
                    if (currentResult == GraphicalBooleanStatus.Failed || currentResult == GraphicalBooleanStatus.NotApplicable)
                    {
                        continue;
                    }

                    // Disposal follows the same rule as the broken-out stage: only bodies that are
                    // neither the stage input nor the master solid.
                    if (newBody != baseBodySource && newBody != null && newBody != ((IBodyForm)compResult.BodyAndTrans.MasterNominalBody.Form).Body)
                    {
                        itemsToDispose.Add(newBody);
                    }

                    bool needsFinishCheckNonManifold = compResult.NonManifold;
                    // Without an extruded clip the composite result is final. Its composite
                    // clip-face edges and its added open edges are hidden by one wrapper.
                    if (!needsInitialExtrudedClip)
                    {
                        MasterNominalBodyWithTransformation newBodyAndTrans = new MasterNominalBodyWithTransformation(bodyAndTrans, newBody);

                        if (compositeClipFaces.Count > 0 || (addedOpenEdges != null && addedOpenEdges.Count > 0))
                        {
                            Collections.Set<IEdge> skipEdges = new Collections.Set<IEdge>();
                            foreach (IFace sclip in compositeClipFaces)
                            {
                                foreach (IEdge se in sclip.Edges)
                                {
                                    skipEdges.Add(se);
                                }
                            }

                            if (addedOpenEdges != null)
                            {
                                foreach (IEdge e in addedOpenEdges)
                                {
                                    skipEdges.Add(e);
                                }
                            }

                            newBodyAndTrans.PushRenderingWrapper(new SkipCompositeSectionClipEdgesRenderingWrapper(newBodyAndTrans, skipEdges));
                        }

                        cutResult.Add(newBodyAndTrans);
                    }
                    else
                    {
                        ICollection<IEdge> nonmanifoldEdges;
                        ICollection<IVertex> badVertices;

                        // The extruded clip follows, so a non-manifold composite result forces the
                        // clipping-surface map on.
                        needsFinishCheckNonManifold = newBody.GetNonManifoldTopology(out nonmanifoldEdges, out badVertices);
                        if (needsFinishCheckNonManifold)
                        {
                            wantDetailViewClippingSurface = true;
                        }

                        // The clip faces carried forward are now the composite ones, replacing the
                        // broken-out faces from the earlier stage.
                        nextResult.Add(new CompositeCutResult()
                        {
                            CompositeBody = newBody,
                            ClipFacesComposite = compositeClipFaces,
                            BodyAndTrans = bodyAndTrans,
                            BodyOcc = bodyOcc,
                            TransToMaster = transToMaster,
                            NonManifold = needsFinishCheckNonManifold,
                            LastOpenBodyClipEdges = addedOpenEdges
                        });

                    }
                }

                if (!needsInitialExtrudedClip)
                {
                    return true;
                }

                compositeResult = nextResult;
            }

            // Extruded-clip stage. edgeSurfaceMap takes the first map that a successful clip
            // fills, and clipEdgeToSurface is the map being filled for the current body.
            IDictionary<IEdge, ISurface> edgeSurfaceMap = null;
            IDictionary<IEdge, ISurface> clipEdgeToSurface = null;
            GetDetailViewClippingEdgesDelegate getClipEdgesDel;
            // The delegate chosen here decides whether the edge collection also fills
            // detailViewClippingSurface.
            if (wantDetailViewClippingSurface)
            {
                detailViewClippingSurface = new Dictionary<ITrimmedCurve, ISurface>();
                clipEdgeToSurface = new Dictionary<IEdge, ISurface>();
                getClipEdgesDel = new GetDetailViewClippingEdgesDelegate(DrawingViewRenderingHelper.GetDetailViewClippingEdgesFillDictionaries);
            }
            else
            {
                getClipEdgesDel = new GetDetailViewClippingEdgesDelegate(DrawingViewRenderingHelper.GetDetailViewClippingEdgesIgnoreDictionaries);
            }

            // This trajectory overload takes only the view, unlike the composite one, which takes
            // the composite plane's Z direction.
            ITrimmedCurve brokenOutTraj = ViewRegionHelper.GetDrawingViewClippingTrajectory(view);

            foreach (CompositeCutResult compResult in compositeResult)
            {
                MasterNominalBodyWithTransformation bodyAndTrans = compResult.BodyAndTrans;
                Matrix transToMaster = compResult.TransToMaster;
                ISolidBody currResult = compResult.CompositeBody;
                ICollection<IFace> clipFacesComposite = compResult.ClipFacesComposite;
                bool nonManifold = compResult.NonManifold;

                ISolidBody bodyMasterSpace = bodyAndTrans.Body;
                // A body with no solid is dropped. The partially filled map is cleared so the next
                // body starts empty.
                if (bodyMasterSpace == null)
                {
                    if (clipEdgeToSurface != null)
                    {
                        clipEdgeToSurface.Clear();
                    }
                    continue;
                }

                ICollection<IFace> clipFacesBroken = new List<IFace>();
                ISolidBody brokenOutResult;
                FaceReplacementTracker tracker;
                IDictionary<IFace, IEdge> faceToEdge = null;
                ICollection<IEdge> lastOpenEdges = compResult.LastOpenBodyClipEdges;
                IDictionary<ITrimmedCurve, IEdge> lastOpenEdgeToExistingEdge = null;
                ICollection<IEdge> addedOpenEdges = null;

                if (wantDetailViewClippingSurface)
                {
                    faceToEdge = new Dictionary<IFace, IEdge>();

                    // Open or non-manifold bodies also track open edges added by the clip, so
                    // their trajectory curves can be saved below.
                    if (!bodyMasterSpace.IsClosedBody || nonManifold)
                    {
                        lastOpenEdgeToExistingEdge = new Dictionary<ITrimmedCurve, IEdge>();
                        addedOpenEdges = new Collections.Set<IEdge>();
                    }
                }

                GraphicalBooleanStatus currentResult = ViewRegionHelper.TryComputePartialBody(nonManifold, (IDesignBody)compResult.BodyAndTrans.MasterNominalBody,
                    currResult, clipBody, brokenOutTraj, clipPlane, transToMaster, out brokenOutResult, out tracker, null,
                    clipFacesBroken, clipFacesComposite, faceToEdge, clipEdgeToSurface, lastOpenEdgeToExistingEdge, addedOpenEdges,
                    null, null, lastOpenEdges);

                // A failed or inapplicable clip drops the body and clears any surfaces recorded
                // for it.
                if (currentResult == GraphicalBooleanStatus.Failed || currentResult == GraphicalBooleanStatus.NotApplicable)
                {
                    if (clipEdgeToSurface != null)
                    {
                        clipEdgeToSurface.Clear();
                    }
                    continue;
                }

                // After the first successful body the map moves to edgeSurfaceMap and
                // clipEdgeToSurface becomes null. Later bodies therefore pass no map, and later
                // failures have nothing to clear.
                if (wantDetailViewClippingSurface && edgeSurfaceMap == null && clipEdgeToSurface != null)
                {
                    // first valid case - of course, if there's more then one valid case, then this is a bug somewhere.
                    edgeSurfaceMap = clipEdgeToSurface;
                    clipEdgeToSurface = null;
                }

                if (brokenOutResult != bodyMasterSpace && brokenOutResult != null && brokenOutResult != ((IBodyForm)bodyAndTrans.MasterNominalBody.Form).Body)
                {
                    itemsToDispose.Add(brokenOutResult);
                }

                // This wrapper is built on the pre-clip body. The body is swapped for the clip
                // result further down, after the composite wrapper is pushed.
                MasterNominalBodyWithTransformation newBodyAndTrans = new MasterNominalBodyWithTransformation(bodyAndTrans, currResult);

                // Result faces that trace back through the tracker to a composite clip face are
                // moved from the broken-out list to a separate list. Their edges are hidden,
                // except edges shared with a remaining broken-out clip face. Those are removed
                // here and are handled by the detail-view wrapper below instead.
                if (clipFacesComposite.Count > 0)
                {
                    List<IFace> remainingBrokenClipFaces = new List<IFace>();
                    foreach (IFace face in brokenOutResult.Faces)
                    {
                        foreach (IFace oldFace in tracker.OriginalItems(face))
                        {
                            if (clipFacesComposite.Contains(oldFace))
                            {
                                remainingBrokenClipFaces.Add(face);
                                clipFacesBroken.Remove(face);
                            }
                        }
                    }

                    Collections.Set<IEdge> edgeSkipList = new Collections.Set<IEdge>();
                    foreach (IFace f in remainingBrokenClipFaces)
                    {
                        foreach (IEdge e in f.Edges)
                        {
                            edgeSkipList.Add(e);
                        }
                    }

                    //Now axe from both lists
                    foreach (IFace f in clipFacesBroken)
                    {
                        foreach (IEdge e in f.Edges)
                        {
                            edgeSkipList.Remove(e);
                        }
                    }

                    newBodyAndTrans.PushRenderingWrapper(new SkipCompositeSectionClipEdgesRenderingWrapper(newBodyAndTrans, edgeSkipList));
                }

                newBodyAndTrans = new MasterNominalBodyWithTransformation(newBodyAndTrans, brokenOutResult);

                if (clipFacesBroken.Count > 0 || (addedOpenEdges != null && addedOpenEdges.Count > 0))
                {
                    // Cap faces are passed as null, so every broken-out clip face is considered.
                    // transToMaster converts each edge's key curve.
                    ICollection<IEdge> edgeSkipList = getClipEdgesDel(null, clipFacesBroken, faceToEdge, edgeSurfaceMap,
                        detailViewClippingSurface, transToMaster);

                    if(addedOpenEdges != null)
                    {
                        foreach(IEdge e in addedOpenEdges)
                        {
                            edgeSkipList.Add(e);
                        }
                    }

                    // Since badly behaved composite clipping surfaces create filthy clip edges, we must block them from rendering here.
                    newBodyAndTrans.PushRenderingWrapper(new DetailViewClippedEdgesRenderingWrapper(newBodyAndTrans, edgeSkipList));
                }

                // Save the trajectory edges...
                if (lastOpenEdgeToExistingEdge != null)
                {
                    // Each open trajectory curve whose existing edge has a surface in
                    // edgeSurfaceMap is recorded in master space against that surface, using the
                    // same inverse transform as the collector.
                    foreach (KeyValuePair<ITrimmedCurve, IEdge> val in lastOpenEdgeToExistingEdge)
                    {
                        ISurface sharedSurface;
                        if (edgeSurfaceMap.TryGetValue(val.Value, out sharedSurface))
                        {
                            detailViewClippingSurface.Add(TrimmedCurve.Create(val.Key, transToMaster.Inverse), sharedSurface);
                        }
                    }
                }

                cutResult.Add(newBodyAndTrans);
            }

            // Reaching here means at least one stage ran, so true is returned even when every body
            // was dropped.
            return true;
        }

        /// <summary>
        /// Per-body state handed from stage to stage. CompositeBody is the current solid,
        /// ClipFacesComposite the faces made by the previous stage, and LastOpenBodyClipEdges the
        /// open clip edges that stage added. Being a struct, each stage builds a new value rather
        /// than changing the old one.
        /// </summary>
        private struct CompositeCutResult
        {
            public ISolidBody CompositeBody { get; set; }
            public ICollection<IFace> ClipFacesComposite { get; set; }
            public MasterNominalBodyWithTransformation BodyAndTrans { get; set; }
            public INominalBody BodyOcc { get; set; }
            public Matrix TransToMaster { get; set; }
            public bool NonManifold { get; set; }
            public ICollection<IEdge> LastOpenBodyClipEdges { get; set; }
        }
    }
}
