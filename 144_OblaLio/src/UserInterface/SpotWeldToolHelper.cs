/*
 * Builds, edits and re-detects spot welds from guiding edges, base faces and mating faces picked
 * in an interaction window. TryRedetectMatingFaces drives the main path: it computes weld points
 * without mates, shoots search rays from each point through TryGetMatingFacesFromGeometry and the
 * TryAutoSelectMatingFaces overloads to find mating faces, then hands the result to
 * TryCreateOrModifyExistingSpotWeld. That method either edits the existing weld's references in
 * place or deletes it and creates a new one under a different parent, with AllowModification
 * gating both paths. A single growing list of candidate faces, passed by ref, is shared across
 * every ray search of one detection run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Drawing;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    public class SpotWeldToolHelper
    {
        /// <summary>
        /// Returns true only when a weld was changed or created; outputSpotWeld then holds it.
        /// isEditing is set whenever existingSpotWeld is non-null, and oldWasDeleted only when the
        /// old weld had to be deleted because its parent differs from the new parent.
        /// </summary>
        public static bool TryCreateOrModifyExistingSpotWeld(ISpotWeld existingSpotWeld, IList<INominalEdge> guidingEdges,
            IList<INominalFace> baseFaces, IList<INominalFace> matingFaces, double? inputIncrement, int? inputNumberOfPoints,
            bool useNumPoints, double inputStartOffset, double inputEdgeOffset, double inputEndOffset, double inputSearchRange,
            bool inputExplicitMating, ISpotWeldGeometry geometry, IEvaluation lowestCommonEvaluation, out bool isEditing, out bool oldWasDeleted, 
            out IInstance lowestCommonInstance, out ISpotWeld outputSpotWeld)
        {
            isEditing = false;
            oldWasDeleted = false;

            outputSpotWeld = null;
            lowestCommonInstance = null;
            // By default the caller's references are used as given; they are replaced below only
            // when the common evaluation is an instance.
            IList<INominalEdge> existingGuidingEdges = guidingEdges;
            IList<INominalFace> existingBaseFaces = baseFaces;
            IList<INominalFace> existingMatingFaces = matingFaces;

            IEvaluation parent = lowestCommonEvaluation;
            lowestCommonInstance = lowestCommonEvaluation as IInstance;

            // When the common evaluation is an instance, the weld is owned by the instance's
            // source, so each edge and face is mapped into that source's input space before it is
            // compared or stored.
            if (lowestCommonInstance != null)
            {
                parent = lowestCommonInstance.Source;
                existingGuidingEdges = new List<INominalEdge>();
                foreach (INominalEdge edge in guidingEdges)
                {
                    existingGuidingEdges.Add(SpotWeldHelper.GetOccurrenceInInputSpace(edge, lowestCommonInstance));
                }
                existingBaseFaces = new List<INominalFace>();
                foreach (INominalFace face in baseFaces)
                {
                    existingBaseFaces.Add(SpotWeldHelper.GetOccurrenceInInputSpace(face, lowestCommonInstance));
                }
                existingMatingFaces = new List<INominalFace>();
                foreach (INominalFace face in matingFaces)
                {
                    existingMatingFaces.Add(SpotWeldHelper.GetOccurrenceInInputSpace(face, lowestCommonInstance));
                }
            }


            // Increment and number of points are mutually exclusive; for example useNumPoints true
            // with increment 5 and 4 points yields increment null and points 4, and useNumPoints
            // false yields increment 5 and points null.
            double? validatedIncrement = inputIncrement;
            int? validatedPoints = inputNumberOfPoints;
            if (useNumPoints)
            {
                validatedIncrement = null;
            }
            else
            {
                validatedPoints = null;
            }

            double startOffset = inputStartOffset;
            double endOffset = inputEndOffset;
            double edgeOffset = inputEdgeOffset;
            double searchRange = inputSearchRange;
            // Explicit mating is passed on as true or null, never false.
            bool? validatedExplicitMating = inputExplicitMating ? true : (bool?)null;

            // Edit Mode
            if (existingSpotWeld != null)
            {
                // Work on the master weld so the edit applies to its definition rather than to an
                // occurrence of it.
                ISpotWeld oldSpotWeld = Occurrence.GetMaster(existingSpotWeld);
                IEvaluation oldSpotWeldParent = oldSpotWeld.Parent;
                isEditing = true;

                // Same owner: the weld can keep its identity and only its references are swapped.
                if (oldSpotWeldParent == parent)
                {
                    // AllowModification receives the unmapped lists; it only checks their counts
                    // and the evaluation, so mapping makes no difference there.
                    if (!AllowModification(isEditing, geometry, guidingEdges, baseFaces, lowestCommonEvaluation))
                    {
                        return false;
                    }

                    bool sameBaseFaces = CollectionHelper.Equals(oldSpotWeld.BaseFaces, existingBaseFaces);
                    bool sameMatingFaces = CollectionHelper.Equals(oldSpotWeld.MatingFaces, existingMatingFaces);
                    bool sameGuidingEdges = CollectionHelper.Equals(oldSpotWeld.GuidingEdges, existingGuidingEdges);

                    // Nothing to change, so false is returned and outputSpotWeld stays null.
                    if (sameBaseFaces && sameMatingFaces && sameGuidingEdges)
                    {
                        return false;
                    }

                    // References are cleared and refilled rather than merged, so the weld ends up
                    // with exactly the new lists in the new order.
                    oldSpotWeld.GuidingEdges.Clear();
                    oldSpotWeld.BaseFaces.Clear();
                    oldSpotWeld.MatingFaces.Clear();
                    foreach (INominalFace baseFace in existingBaseFaces)
                    {
                        oldSpotWeld.BaseFaces.Add(baseFace);
                    }

                    foreach (INominalEdge edge in existingGuidingEdges)
                    {
                        oldSpotWeld.GuidingEdges.Add(edge);
                    }
                    foreach (INominalFace matingFace in existingMatingFaces)
                    {
                        oldSpotWeld.MatingFaces.Add(matingFace);
                    }

                    // Caches are reset before Update so the recomputed weld does not reuse results
                    // derived from the old references.
                    oldSpotWeld.TryResetCaches();
                    oldSpotWeld.Update();
                    // The caller gets back the occurrence it passed in, not the master that was
                    // edited.
                    outputSpotWeld = existingSpotWeld;
                    return true;
                }
                else
                {
                    // Delete old spot weld
                    startOffset = oldSpotWeld.StartOffset;
                    endOffset = oldSpotWeld.EndOffset;
                    edgeOffset = oldSpotWeld.EdgeOffset;
                    searchRange = oldSpotWeld.SearchRange;
                    validatedExplicitMating = oldSpotWeld.ExplicitMating ? true : (bool?)null;
                    validatedIncrement = oldSpotWeld.Increment;
                    validatedPoints = oldSpotWeld.NumberOfPoints;
                    // The old weld's mode flag keeps only one of increment or point count, as
                    // above.
                    if (oldSpotWeld.UseNumberOfPoints)
                    {
                        validatedIncrement = null;
                    }
                    else
                    {
                        validatedPoints = null;
                    }
                    oldSpotWeld.Delete();
                    oldWasDeleted = true;
                }
            }

            // Runs for new welds and for the recreate path; with isEditing false it also requires
            // valid geometry with generated mates.
            if (!AllowModification(isEditing, geometry, guidingEdges, baseFaces, lowestCommonEvaluation))
            {
                return false;
            }

            // The new weld is built from the mapped references and the chosen (or copied) settings
            // under the resolved parent.
            outputSpotWeld = SpotWeld.Create(parent, existingGuidingEdges, existingBaseFaces, existingMatingFaces, startOffset, endOffset, edgeOffset, validatedIncrement, validatedPoints, searchRange, validatedExplicitMating);

            return outputSpotWeld != null;
        }
        /// <summary>
        /// Returns false when there is no common evaluation or no base faces or guiding edges. Only
        /// when isEdit is false does the geometry matter, which lets an edit go ahead even if the
        /// current geometry is invalid.
        /// </summary>
        public static bool AllowModification(bool isEdit, ISpotWeldGeometry spotWeldGeometry, IList<INominalEdge> guidingEdges, IList<INominalFace> baseFaces, IEvaluation lowestCommonEvaluation)
        {
            if (lowestCommonEvaluation == null || baseFaces.Count == 0 || guidingEdges.Count == 0)
            {
                return false;
            }

            // A new spot weld needs valid geometry with at least one generated mate.
            if (!isEdit)
            {
                if (spotWeldGeometry == null || !spotWeldGeometry.IsValid)
                {
                    return false;
                }
                if (spotWeldGeometry.TotalMatesGenerated == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Computes weld points without creating a weld, so callers can preview or test a
        /// configuration first.
        /// </summary>
        public static ISpotWeldGeometry GetGeometry(IList<INominalFace> baseFaces, IList<INominalEdge> guidingEdges, IList<INominalFace> matingFaces,
            double startOffset, double endOffset, double edgeOffset, double? increment, int? numberofPoints, double searchRange, bool useNumberOfPoints, bool explicitMating)
        {
            // The guiding edges must form chains; if chaining fails the shared invalid-data
            // instance is returned instead of running the point computation.
            IList<NominalEdgeChain> chains = NominalEdgeChain.CreateChains(guidingEdges, false);
            if (chains == null)
            {
                return InvalidSpotWeldData.Instance;
            }

            // Note the argument order here: number of points comes before increment, unlike this
            // method's own parameter list.
            return SpotWeldHelper.GetSpotWeldGeometry(chains, SpotWeld.GetGuideEdgesMap(guidingEdges, baseFaces), baseFaces, matingFaces, useNumberOfPoints, startOffset, endOffset, edgeOffset, numberofPoints, increment, searchRange, explicitMating, BuildVersion.MajorReleaseVersions.V232);
        }
        /// <summary>
        /// Tells if an edge belongs to base faces. 
        /// </summary>
        public static bool IsEdgeBelongToBaseFaces(INominalEdge edge, ICollection<INominalFace> faces)
        {
            // An empty or null face collection, or a null edge, counts as no match.
            if (faces == null || faces.Count == 0)
            {
                return false;
            }
            if (edge == null)
            {
                return false;
            }
            // True when any face adjacent to the edge is in the collection.
            foreach (INominalFace face in edge.Faces)
            {
                if (faces.Contains(face))
                {
                    return true; // Return on the first match.
                }
            }
            return false;
        }

        /// <summary>
        /// Re-runs mating-face detection for an existing weld and reports the outcome on the
        /// session status queue. Returns true only when the weld was edited or recreated.
        /// </summary>
        public static bool TryRedetectMatingFaces(IInteractionWindow window, ISpotWeld spotWeld)
        {
            if (spotWeld == null)
            {
                return false;
            }

            // If the weld is in a view, convert it to model space.
            IDrawingView view = DrawingViewHelper.TryGetView(spotWeld);
            spotWeld = DrawingViewHelper.ConvertToModelSpace(spotWeld);

            // Keep only the guiding edges and base faces that still exist.
            IList<INominalEdge> orphanEdges = spotWeld.GuidingEdges.Filter(edge => edge != null && !edge.IsDeleted);
            IList<INominalFace> orphanFaces = spotWeld.BaseFaces.Filter(face => face != null && !face.IsDeleted);

            // Compute the spot weld points without mating faces.
            ISpotWeldGeometry curSPG = GetGeometry(orphanFaces, orphanEdges, Collections.EmptyList<INominalFace>.Default, 
                spotWeld.StartOffset, spotWeld.EndOffset, spotWeld.EdgeOffset, spotWeld.Increment, spotWeld.NumberOfPoints, spotWeld.SearchRange, 
                spotWeld.UseNumberOfPoints, false);
            bool redetected = false;
            bool locationChanged = false;
            // A zero edge offset switches on the extra planar edge test in the ray search.
            bool edgeOffsetIsZero = Accuracy.LengthIsZero(spotWeld.EdgeOffset);

            IList <INominalFace> matingFaces;
            if (curSPG != null && curSPG.IsValid && TryGetMatingFacesFromGeometry(window, view, curSPG, spotWeld.SearchRange, edgeOffsetIsZero, out matingFaces))
            {
                // Make sure that the faces we're getting to spotweld are all in the same evaluation space.
                IEvaluation commonEval;
                // Base and mating faces must share one evaluation; otherwise no weld is touched
                // and the failure message is reported.
                if (SpotWeldHelper.TryGetCommonEvaluation(orphanFaces, matingFaces, spotWeld, out commonEval))
                {
                    bool isEdit;
                    ISpotWeld newSpotWeld = null;
                    IInstance lowestCommonInstance;
                    // Increment, points and offsets are passed as null or zero because spotWeld is
                    // always non-null here: the in-place edit keeps the weld's own settings, and
                    // the recreate path copies them from the old weld. The delete flag is received
                    // as locationChanged.
                    redetected = TryCreateOrModifyExistingSpotWeld(spotWeld, orphanEdges, orphanFaces, matingFaces, null, null, false,
                        0, 0, 0, 0, false, curSPG, commonEval, out isEdit, out locationChanged, out lowestCommonInstance, out newSpotWeld);
                    if (redetected)
                    {
                        // Only a weld that was actually changed or created is stamped with the
                        // latest version.
                        newSpotWeld.UpdateCreatedInVersionToLatest();
                    }
                }
            }

            // report result
            if (redetected)
            {
                Session.Current.StatusQueue.ReportStatus(Resources.SpotWeldRedetectSuccess, StatusMessageType.Info);
                // A weld that had to be deleted and recreated under another parent gets an extra
                // message saying its location changed.
                if (locationChanged)
                {
                    Session.Current.StatusQueue.ReportStatus(Resources.SpotWeldChangedLocation, StatusMessageType.Info);
                }
            }
            else
            {
                Session.Current.StatusQueue.ReportStatus(Resources.SpotWeldRedetectFail, StatusMessageType.Info);
            }

            return redetected;
        }

        /// <summary>
        /// Walks the visible bodies of the view's root part when a view is given, otherwise of the
        /// part, and converts each to model space. Callers create a fresh sequence on every call.
        /// </summary>
        public static IEnumerable<IDesignBody> WalkModelSpaceBodies(IInteractionWindow window, IPart part, IDrawingView view)
        {
            return ((view != null)
                ? window.WalkVisibleBodies(view.RootPart)
                : window.WalkVisibleBodies(part))
                .Convert(input => DrawingViewHelper.ConvertToModelSpace(input));
        }

        /// <summary>
        /// Collects mating faces for every weld point of the geometry. Returns true only when at
        /// least one face was found; matingFaces is never null on return.
        /// </summary>
        public static bool TryGetMatingFacesFromGeometry(IInteractionWindow window, IDrawingView view, ISpotWeldGeometry geometry, double searchRange, bool edgeOffsetIsZero, out IList<INominalFace> matingFaces)
        {
            matingFaces = new List<INominalFace>();
            IList<INominalFace> disallowedFaces = new List<INominalFace>();
            if (window == null || geometry == null || !geometry.IsValid)
            {
                return false;
            }

            // Bodies are searched from the root part master of the window, not from the part that
            // owns the weld.
            IPart rootPart = CurrentPartHelper.GetRootPartMaster(window);
            if (rootPart == null)
            {
                return false;
            }

            // circlePoints keeps the first point of each pair whose base face resolves;
            // allBaseFaces gathers the distinct faces of those points and of their paired points,
            // and becomes the starting candidate pool, so base faces never count as newly added
            // candidates.
            IList<SpotWeldPoint> circlePoints = new List<SpotWeldPoint>();
            List<INominalFace> allBaseFaces = new List<INominalFace>();
            foreach (Collections.Pair<SpotWeldPoint, SpotWeldPoint[]> weldPair in geometry.WeldPairs)
            {
                INominalFace baseFace = weldPair.First.GetNominalFace(window.Object.Context);
                if (baseFace != null)
                {
                    if (!allBaseFaces.Contains(baseFace))
                    {
                        allBaseFaces.Add(baseFace);
                    }
                    circlePoints.Add(weldPair.First);
                    if (weldPair.Second != null)
                    {
                        foreach (SpotWeldPoint pt in weldPair.Second)
                        {
                            baseFace = pt.GetNominalFace(window.Object.Context);
                            if (baseFace != null && !allBaseFaces.Contains(baseFace))
                            {
                                allBaseFaces.Add(baseFace);
                            }
                        }
                    }
                }
            }

            // heading stays true until some point finds mates on a body other than its own. After
            // that, the self-weld search is skipped for the remaining points.
            bool heading = true;
            foreach (SpotWeldPoint pt in circlePoints)
            {
                ILine[] rays = null;
                // Points for which no search rays can be built are skipped.
                if (SpotWeldPoint.GetSearchRays(pt.Location, pt.SurfaceNormal, pt.GoingAwayFromEdgeDir, out rays))
                {
                    List<INominalFace> direct;
                    // First pass excludes the body that holds the point's base face.
                    if (TryAutoSelectMatingFaces(window, rays, pt, searchRange, true, WalkModelSpaceBodies(window, rootPart, view), edgeOffsetIsZero, ref allBaseFaces, out direct) && direct != null)
                    {
                        foreach (INominalFace match in direct)
                        {
                            if (!matingFaces.Contains(match))
                            {
                                matingFaces.Add(match);
                            }
                        }
                        heading = false;
                    }

                    List<INominalFace> undirect;
                    // Second pass allows the point's own body; its results go to disallowedFaces
                    // and are used only if no point ever succeeded in the first pass.
                    if (heading && TryAutoSelectMatingFaces(window, rays, pt, searchRange, false, WalkModelSpaceBodies(window, rootPart, view), edgeOffsetIsZero, ref allBaseFaces, out undirect) && undirect != null)
                    {
                        foreach (INominalFace match in undirect)
                        {
                            if (!disallowedFaces.Contains(match))
                            {
                                disallowedFaces.Add(match);
                            }
                        }
                    }
                }
            }

            // Example: if no point found a face on another body, the faces found on each point's
            // own body become the result.
            if (heading)
            {
                matingFaces = disallowedFaces;
            }
            return matingFaces.Count > 0;
        }

        /// <param name="disAllowSelfWeld">True excludes the body that holds the base face from the search.</param>
        public static bool TryAutoSelectMatingFaces(IInteractionWindow window, ILine[] rays, SpotWeldPoint pt, double searchRange, bool disAllowSelfWeld, IEnumerable<IDesignBody> bodies, bool edgeOffsetIsZero,
            ref List<INominalFace> mateFaceCandidates, out List<INominalFace> winners)
        {
            winners = null;
            INominalFace baseFace = pt.GetNominalFace(window.Object.Context);
            if (baseFace == null)
            {
                return false;
            }
            INominalBody excludeBody = null;
            if (disAllowSelfWeld)
            {
                excludeBody = baseFace.GetParent<INominalBody>();
                if (excludeBody == null)
                {
                    return false;
                }
            }

            return TryAutoSelectMatingFaces(window, rays, pt, searchRange, bodies, disAllowSelfWeld, (IDesignBody)excludeBody, edgeOffsetIsZero, ref mateFaceCandidates, out winners);
        }

        /// <summary>
        /// Chooses between the horizontal search (rays[0] and rays[1]) and the straight search
        /// along the surface normal (rays[2]), so rays must hold at least three lines. A horizontal
        /// result that hit no edge wins at once. Otherwise the straight search decides: a
        /// horizontal edge hit is kept only if the straight search also hit an edge, else the
        /// straight result is used. If the straight search fails, a horizontal edge-hit result is
        /// still used.
        /// </summary>
        public static bool TryAutoSelectMatingFaces(IInteractionWindow window, ILine[] rays, SpotWeldPoint pt, double searchRange, IEnumerable<IDesignBody> bodies, bool disallowSelfWeld, IDesignBody excludeBody, bool edgeOffsetIsZero,
            ref List<INominalFace> mateFaceCandidates, out List<INominalFace> winners)
        {
            winners = null;

            List<INominalFace> horizontalSearch = null;
            List<INominalFace> straightsearch = null;
            bool pointIsEdgeHit = false;
            bool pointFoundFaces = false;
            bool useHorizontalSearch = false;
            IList<INominalFace> horizontalCandidates;
            // First, try horizontal rays
            pointFoundFaces = TryAutoSelectMatingFacesByRays(window, new ILine[] { rays[0], rays[1] }, pt, searchRange, bodies, disallowSelfWeld, excludeBody, edgeOffsetIsZero,
                ref mateFaceCandidates, out horizontalCandidates, out horizontalSearch, out pointIsEdgeHit);
            // A clean face hit from the horizontal rays needs no straight search.
            if (pointFoundFaces && !pointIsEdgeHit)
            {
                winners = horizontalSearch;

                return true;
            }

            IList<INominalFace> straightCandidates;
            // Otherwise, try the straight search along the surface normal.
            bool straightSearchIsEdgeHit = false;
            bool searchSucceeded = false;
            // Reached when the horizontal rays found nothing or only an edge hit.
            if (TryAutoSelectMatingFacesByRays(window, new ILine[] { rays[2] }, pt, searchRange, bodies, disallowSelfWeld, excludeBody, edgeOffsetIsZero,
                ref mateFaceCandidates, out straightCandidates, out straightsearch, out straightSearchIsEdgeHit))
            {
                // If the horizontal search is blank and the straight search is valid, use the straight mating faces.
                if (!pointFoundFaces)
                {
                    useHorizontalSearch = false;
                    searchSucceeded = true;
                }
                else if (pointFoundFaces && pointIsEdgeHit) // the horizontal search hit an edge: keep it only if the straight search hit an edge too
                {
                    searchSucceeded = true;
                    useHorizontalSearch = straightSearchIsEdgeHit;
                }
            }
            else
            {
                // Straight search failed: an edge-hit horizontal result is still better than
                // nothing.
                if (pointFoundFaces)
                {
                    useHorizontalSearch = true;
                    searchSucceeded = true;
                }
                else
                {
                    // Both searches failed, so the faces the straight search added to the shared
                    // pool are taken out again.
                    foreach (INominalFace avail in straightCandidates)
                    {
                        mateFaceCandidates.Remove(avail);
                    }
                }
            }

            if (searchSucceeded)
            {
                // When the horizontal result is kept, drop the candidates added by the straight search.
                if (useHorizontalSearch)
                {
                    foreach (INominalFace avari in straightCandidates)
                    {
                        mateFaceCandidates.Remove(avari);
                    }
                    winners = horizontalSearch;
                }
                else
                {
                    winners = straightsearch;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Casts the rays against the bodies, adds every face hit (other than the point's base
        /// face) to the shared candidate pool, and then lets SpotWeldHelper choose winners among
        /// the pool. addedCandidates lists only faces that were new to the pool, so callers can
        /// undo the addition. isEdgeHit comes from that final selection.
        /// </summary>
        public static bool TryAutoSelectMatingFacesByRays(IInteractionWindow window, ILine[] rays, SpotWeldPoint pt, double searchRange, IEnumerable<IDesignBody> bodies, bool disallowSelfWeld, IDesignBody excludeBody, bool edgeOffsetIsZero,
            ref List<INominalFace> mateFaceCandidates, out IList<INominalFace> addedCandidates, out List<INominalFace> winners, out bool isEdgeHit)
        {
            winners = new List<INominalFace>();
            isEdgeHit = false;

            addedCandidates = new List<INominalFace>();

            bool hitFace = false;

            Direction? planarNormalForFaceTest = null;
            // With zero edge offset, a plane through each ray origin is tested too; its normal is
            // the cross product of the surface normal and the away-from-edge direction, so the
            // plane contains both of those directions.
            if (edgeOffsetIsZero)
            {
                var dir = Direction.Cross(pt.SurfaceNormal, pt.GoingAwayFromEdgeDir);
                planarNormalForFaceTest = dir;
            }

            foreach (ILine ray in rays)
            {
                IPlane planarTest = null;
                if (planarNormalForFaceTest.HasValue)  
                {
                    planarTest = new Plane(ray.Origin, planarNormalForFaceTest.Value);
                }

                foreach (IDesignBody body in bodies)
                {
                    // The excluded body is the base face's own body when self-welds are
                    // disallowed.
                    if (excludeBody != null && body == excludeBody)
                    {
                        continue;
                    }
                    // Only displayed bodies.
                    IBodyDisplay display = GraphicsSceneContext.GetBodyDisplay(body);
                    if (display == null)
                    {
                        continue;
                    }
                    // Cheap Body Culling.
                    Box localBounding = display.BoundingBox;
                    if (localBounding.IsEmpty)
                    {
                        continue;
                    }
                    // The display box is in the body's local space, so it is moved to model space
                    // and inflated by 2.5 times the fit tolerance before testing the model-space
                    // ray.
                    Matrix matrix = TransformOcc.GetTransformFromMaster(body);
                    Box modelSpaceBounding = matrix * localBounding;

                    modelSpaceBounding = modelSpaceBounding.Inflate(2.5 * Accuracy.FitTolerance);

                    double t1, t2;
                    if (modelSpaceBounding.Intersect(ray, out t1, out t2))
                    {
                        // Skip bodies whose box lies wholly behind the ray origin.
                        if (Accuracy.LengthIsNegative(t1) && Accuracy.LengthIsNegative(t2))
                        {
                            continue;
                        }
                        // Skip bodies whose box starts beyond the search range along the ray.
                        if (t1 > searchRange && t2 > searchRange)
                        {
                            continue;
                        }
                        // Selection runs in the body's local space, so the ray is moved there with
                        // the inverse transform.
                        ILine localRay = ray.CreateTransformedCopy(matrix.Inverse);
                        List<IFace> candidates = new List<IFace>();
                        foreach (ISelectedGeometry sg in ((IBodyWithFacesInternal) display.Body.Form.Body).SelectGeometry(localRay, null, Accuracy.LengthAccuracy, false))
                        {
                            IFace f = sg.Target as IFace;
                            if (f != null)
                            {
                                candidates.Add(f);
                            }
                            // An edge hit contributes every face adjacent to that edge.
                            IEdge e = sg.Target as IEdge;
                            if (e != null)
                            {
                                candidates.AddRange(e.Faces);
                            }
                        }

                        if (planarTest != null)  
                        {
                            var localPlaneTest = planarTest.CreateTransformedCopy(matrix.Inverse);
                            // Sheet metal bodies use a distance threshold derived from their
                            // thickness instead of the default.
                            double accuracy = SpotWeldDefaults.AllowableDistance;
                            double sheetThickness;
                            if (SheetMetalHelper.TryGetSheetMetalThickness(body, out sheetThickness))
                            {
                                accuracy = SpotWeldDefaults.SheetMetalSlitAllowableDistance(sheetThickness);
                            }
                            foreach (IDesignEdge edge in display.Body.Edges)
                            {
                                var pointIntersections = DefaultModeler.Modeler.Intersect(localPlaneTest, edge.ModelerEdge);
                                if (pointIntersections == null || pointIntersections.Count < 1)
                                {
                                    continue;
                                }
                                foreach (var intPoint in pointIntersections)
                                {
                                    Point3D pt2 = intPoint.Point;
                                    double distance = (localPlaneTest.Origin - pt2).Magnitude;
                                    // Only intersections farther than the threshold and within the
                                    // search range count; for example with a threshold of 0.1 and
                                    // a range of 5, a point at distance 0.05 or 6 is ignored and
                                    // one at 2 adds the edge's faces.
                                    if (distance > searchRange || distance < accuracy)
                                    {
                                        continue;
                                    }
                                    candidates.AddRange(edge.ModelerEdge.Faces);
                                }
                            }
                        }

                        foreach (IFace face in candidates)
                        {
                            IDesignFace df = display.Body.Form.GetDesignFace(face);
                            if (df != null)
                            {
                                // The face is turned into the occurrence that matches this body,
                                // so faces from different instances of one master stay distinct.
                                INominalFace desFace = (Occurrence.GetEquivalentOccurrence(body, df)) as INominalFace;
                                if (desFace == null)
                                {
                                    continue;
                                }

                                // The point's own base face is never a mating candidate.
                                if (desFace != pt.GetNominalFace(desFace.Context))
                                {
                                    hitFace = true;
                                    if (!mateFaceCandidates.Contains(desFace))
                                    {
                                        mateFaceCandidates.Add(desFace);
                                        addedCandidates.Add(desFace);
                                    }
                                }
                            }
                        }

                    }
                }
            }

            // Winners are chosen only when some face other than the base face was hit.
            if (hitFace)
            {
                INominalFace baseFace = pt.GetNominalFace(window.Object.Context);
                if (baseFace == null)
                {
                    return false;
                }
                IDictionary<INominalFace, MateFaceCandidate> groupInfo;
                // Face data is gathered for the whole pool plus the base face, so the selection
                // sees candidates from earlier rays and points too, not only from this call.
                if (!SpotWeldHelper.TryGetFaceStructs(mateFaceCandidates.Concatenate(new INominalFace[] { baseFace }), out groupInfo))
                {
                    return false;
                }

                List<SelectedMatePoint> validSelections;
                // The planar normal is null unless the edge offset is zero.
                if (SpotWeldHelper.TryFindMatingFaceByRays(rays, baseFace, searchRange, disallowSelfWeld, false, groupInfo, edgeOffsetIsZero, planarNormalForFaceTest, BuildVersion.MajorReleaseVersions.V232, out validSelections, out isEdgeHit))
                {
                    foreach (SelectedMatePoint sel in validSelections)
                    {
                        winners.Add(sel.MateFace);
                    }
                }
            }

            return winners != null && winners.Count > 0;
        }
    }
}
