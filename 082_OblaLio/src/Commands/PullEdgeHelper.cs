/*
 * Cleans up after an edge pull or extrude: it deletes the consumed sketch curves, then merges the
 * resulting sheet bodies with the sheet bodies that owned the input edges. Bodies are merged only
 * when they share a parent. The overloads all funnel into the collection-based
 * ProcessExtrudeEdgeResults, which first gathers input bodies (splitting open forms with
 * SeparateLayoutFaces). For cut operations it tries SheetSubtractSheet first and falls back to
 * FuseNominalBodies. After a merge, DeleteMergeableEdges removes the smooth or seam edges left
 * along the join, and the TryGet helpers resolve a picked object to its body or curve.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Holds no state of its own; every method works only on the nominal and modeler bodies passed
    /// to it.
    /// </summary>
    public static class PullEdgeHelper
    {
        /// <summary>
        /// Treats the operation as an Add with no additional input bodies, so only fusion (never
        /// subtraction) is attempted.
        /// </summary>
        public static void ProcessExtrudeEdgeResults(PullResults results,
                                                     ICollection<INominalEdge> inputEdges,
                                                     ICollection<ISketchCurve> sketchCurves)
        {
            ProcessExtrudeEdgeResults(results, inputEdges, sketchCurves, ExtrudeType.Add, EmptyCollection<INominalBody>.Default);
        }

        /// <summary>
        /// Same as the full overload but with no additional input bodies.
        /// </summary>
        public static void ProcessExtrudeEdgeResults(PullResults results,
               ICollection<INominalEdge> inputEdges,
               ICollection<ISketchCurve> sketchCurves, ExtrudeType op)
        {
            ProcessExtrudeEdgeResults(results, inputEdges, sketchCurves, op, EmptyCollection<INominalBody>.Default);
        }

        /// <summary>
        /// A null sketchCurves skips curve deletion; the merge step then runs only on
        /// results.NominalBodies.
        /// </summary>
        public static void ProcessExtrudeEdgeResults(PullResults results,
                                                     ICollection<INominalEdge> inputEdges,
                                                     ICollection<ISketchCurve> sketchCurves, ExtrudeType op, ICollection<INominalBody> aditionalInputBodies)
        {
            if (sketchCurves != null)
            {
                // throw away the source curves
                foreach (ISketchCurve curve in sketchCurves)
                {
                    if (!curve.IsDeleted)
                    {
                        // Section curves are kept, and so are curves whose parent is not usable
                        // for geometry.
                        if (!(curve is ISectionCurve))
                        {
                            if (curve.Parent.UsableForGeometry)
                                curve.Delete();
                        }
                    }
                }
            }
            // Only want to process new bodies (99%)
            ProcessExtrudeEdgeResults(results.NominalBodies, inputEdges, op, aditionalInputBodies);
        }

        /// <summary>
        /// Works on master bodies throughout. For each live result body, it tries to merge it with
        /// each live surface input body that sits in the same parent. Input bodies are the owners
        /// of live input edges, the separated pieces of open-form owners, and aditionalInputBodies;
        /// the Set removes duplicates.
        /// </summary>
        public static void ProcessExtrudeEdgeResults(ICollection<INominalBody> resultNomBodies,
                                                     ICollection<INominalEdge> inputEdges,
                                                     ExtrudeType op, ICollection<INominalBody> aditionalInputBodies)
        {
            Set<INominalBody> nomBodiesSet = new Set<INominalBody>();
            if (inputEdges != null)
            {
                foreach (INominalEdge edge in inputEdges)
                {
                    if (edge != null && !edge.IsDeleted)
                    {
                        var owner = edge.Parent;
                        nomBodiesSet.Add(owner);
                    }
                }
            }
            // SeparateLayoutFaces returns a finished list, so the set is not modified while it is
            // being enumerated. The unsplit open-form bodies also stay in the set.
            nomBodiesSet.AddRange(SeparateLayoutFaces(nomBodiesSet));
            nomBodiesSet.AddRange(aditionalInputBodies);
            foreach (INominalBody resultNomBody in resultNomBodies)
            {
                if (!((IDeleteStateProvider)resultNomBody).IsDeleted)
                {
                    INominalBody resultMasterNomBody = resultNomBody.GetMaster<INominalBody>();
                    // Snapshot of the result body's faces, taken before any boolean, used below to
                    // pick out adjacent edges that border the newly created faces.
                    ICollection<INominalFace> createdNominalFaces = resultMasterNomBody.Faces.Copy();
                    foreach (INominalBody inputNomBody in nomBodiesSet)
                    {
                        if (!inputNomBody.IsDeleted)
                        {
                            if (CanMergeLayoutSurface(inputNomBody))
                            {
                                INominalBody inputMasterNomBody = inputNomBody.GetMaster<INominalBody>();
                                // Skips bodies in other parents and the case where the input and
                                // result resolve to the same master.
                                if (inputMasterNomBody.Parent == resultMasterNomBody.Parent && inputMasterNomBody != resultMasterNomBody)
                                {
                                    // The input body's appearance is captured here and reapplied
                                    // after the merge.
                                    BodyAppearanceHelper bodyAppearanceHelper = new BodyAppearanceHelper(inputMasterNomBody);
                                    bool fused = false;
                                    // For a cut, the result sheet is subtracted from the input
                                    // sheet; any extra pieces land in additionalBodies, which is
                                    // not used afterwards.
                                    if (op == ExtrudeType.ForceCut || op == ExtrudeType.Cut)
                                    {
                                        ICollection<INominalBody> additionalBodies = new List<INominalBody>();
                                        fused = SheetSubtractSheet(inputMasterNomBody, resultMasterNomBody, additionalBodies, null);
                                    }
                                    // Fusion runs when subtraction did not happen or the operation
                                    // is not a cut. It is skipped if either body is of Empty type
                                    // or the input body is locked.
                                    if (!fused)
                                    {
                                        if (((IDesignBody)inputMasterNomBody).Type != DesignBodyType.Empty && ((IDesignBody)resultMasterNomBody).Type != DesignBodyType.Empty && !NominalHelper.IsLocked(inputMasterNomBody))
                                            fused = FuseNominalBodies(inputMasterNomBody, resultMasterNomBody, true);
                                        // If fusing consumed the result body, the input body
                                        // carries on as the result, and the face snapshot is
                                        // retaken from it.
                                        if (fused && resultMasterNomBody.IsDeleted)
                                        {
                                            resultMasterNomBody = inputMasterNomBody;
                                            createdNominalFaces = resultMasterNomBody.Faces.Copy();
                                        }
                                    }
                                    if (fused)
                                    {
                                        // Collects each live smooth or seam input edge, plus the
                                        // edges meeting it at its start and end vertices that
                                        // touch a created face. The adjacent edges are not tested
                                        // for smoothness here; DeleteMergeableEdges filters them.
                                        ICollection<INominalEdge> facesEdgesToDelete = new List<INominalEdge>();
                                        if (inputEdges != null)
                                        foreach (INominalEdge edge in inputEdges)
                                        {
                                            if (edge != null && !edge.IsDeleted)
                                            {
                                                INominalEdge masterEdge = edge.GetMaster<INominalEdge>();
                                                IEdge modelerEdge = masterEdge.ModelerEdge;
                                                if (modelerEdge != null && (modelerEdge.IsSmooth || modelerEdge.IsSeam))
                                                {
                                                    facesEdgesToDelete.Add(masterEdge);
                                                    INominalForm form = masterEdge.Parent.Form;
                                                    foreach (IEdge adjEdge in modelerEdge.GetEdgesAtVertex(EdgeVertex.End))
                                                    {
                                                        INominalEdge nomAdjEdge = form.GetDesignEdge(adjEdge);
                                                        if (nomAdjEdge.Faces.ContainsAny(createdNominalFaces))
                                                            facesEdgesToDelete.Add(nomAdjEdge);
                                                    }
                                                    foreach (IEdge adjEdge in modelerEdge.GetEdgesAtVertex(EdgeVertex.Start))
                                                    {
                                                        INominalEdge nomAdjEdge = form.GetDesignEdge(adjEdge);
                                                        if (nomAdjEdge.Faces.ContainsAny(createdNominalFaces))
                                                            facesEdgesToDelete.Add(nomAdjEdge);
                                                    }
                                                }
                                            }
                                        }
                                        DeleteMergeableEdges(facesEdgesToDelete);
                                        // If the input body was consumed, no further input bodies
                                        // are tried for this result body.
                                        if (inputMasterNomBody.IsDeleted)
                                            break;
                                        // Overlapping faces are removed before the appearance is
                                        // reapplied, so the reapplied appearance covers the final
                                        // faces.
                                        PullHelper.DeleteOverlappedFaces(inputMasterNomBody, null);
                                        inputNomBody.Update();
                                        bodyAppearanceHelper.Apply(inputMasterNomBody);
                                        // The result body may also have been fused; which would mean that it will have been deleted
                                        // and replaced with the input body. Thus we need to bail out of this inner foreach loop.
                                        if (resultMasterNomBody.IsDeleted)
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only live edges whose master has a smooth or seam modeler edge. It groups them by
        /// owning body and makes one DeleteMergeableEdges call per body, each with a tracker that
        /// has no other bodies. Null entries are ignored.
        /// </summary>
        public static void DeleteMergeableEdges(ICollection<INominalEdge> inputEdges)
        {
            IMultiValueDictionary<INominalBody, IEdge> edgesToDelete = new MultiValueDictionary<INominalBody, IEdge>();
            foreach (INominalEdge edge in inputEdges)
            {
                if (edge != null && !edge.IsDeleted)
                {
                    INominalEdge nomEdge = edge.GetMaster<INominalEdge>();
                    IEdge modelerEdge = nomEdge.ModelerEdge;
                    if (modelerEdge != null && (modelerEdge.IsSmooth || modelerEdge.IsSeam))
                    {
                        edgesToDelete.Add(nomEdge.Parent, modelerEdge);
                    }
                }
            }
            foreach (INominalBody body in edgesToDelete.Keys)
            {
                BodyTracker bodyTracker = new BodyTracker(body, Array.Empty<INominalBody>());
                body.Form.Body.DeleteMergeableEdges(edgesToDelete.GetValues(body), bodyTracker);
            }
        }

        /// <summary>
        /// Only OpenForm bodies are split: the master is separated into its pieces, which are
        /// mapped back to occurrences equivalent to the input body. The result is empty if no body
        /// is an open form.
        /// </summary>
        public static ICollection<INominalBody> SeparateLayoutFaces(IEnumerable<INominalBody> inputBodies)
        {
            List<INominalBody> splitLayoutBodies = new List<INominalBody>();
            foreach (INominalBody body in inputBodies)
            {
                if (body.Type == DesignBodyType.OpenForm)
                {
                    BodyTracker tracker = new BodyTracker(body.GetMaster<INominalBody>(), Array.Empty<INominalBody>());
                    splitLayoutBodies.AddRange(((IEvaluation)body).GetEquivalentOccurrences<INominalBody>(tracker.SeparateBodies(true)));
                }
            }
            return splitLayoutBodies;
        }

        #region Overload

        /// <summary>
        /// Returns false if either body is not alive or both share a master. Attempts run in order
        /// and stop at the first success: fuse, then fuse again after reversing the source, then
        /// (for two open bodies) sew. The transaction is committed only when one of these succeeds.
        /// </summary>
        public static bool FuseNominalBodies(INominalBody targetNomBody, INominalBody sourceNomBody,
                                             bool mergeCoincidentEdges)
        {
            if (!((IEvaluation)targetNomBody).IsAlive() || !((IEvaluation)sourceNomBody).IsAlive())
                return false;
            using (Transaction transaction = new Transaction())
            {
                INominalBody targetMasterNomBody = targetNomBody.GetMaster<INominalBody>();
                INominalBody sourceMasterNomBody = sourceNomBody.GetMaster<INominalBody>();
                if (targetMasterNomBody == sourceMasterNomBody)
                    return false;
                ISolidBody targetModelerSolidBody = targetMasterNomBody.Form.Body;
                ISolidBody sourceModelerSolidBody = sourceMasterNomBody.Form.Body;
                BodyTracker tracker = new BodyTracker(targetMasterNomBody, sourceMasterNomBody);
                // Smooth continuous edges from both bodies are gathered before fusing, so the
                // later cleanup can include edges that existed before the fuse.
                Set<IEdge> seamsAndSmoothEdges = new Set<IEdge>(targetModelerSolidBody.Edges.Count + sourceModelerSolidBody.Edges.Count);
                foreach (IEdge smoothEdges in targetModelerSolidBody.Edges)
                {
                    if (smoothEdges.Type == EdgeType.SmoothContinuous)
                        seamsAndSmoothEdges.Add(smoothEdges);
                }

                foreach (IEdge smoothEdges in sourceModelerSolidBody.Edges)
                {
                    if (smoothEdges.Type == EdgeType.SmoothContinuous)
                        seamsAndSmoothEdges.Add(smoothEdges);
                }
                bool didFuse = ModelerPullHelper.FuseSolidBodies(targetModelerSolidBody, sourceModelerSolidBody, true, tracker);
                if (!didFuse)
                {
                    // Flips the source body's orientation so the second fuse attempt works with
                    // the opposite side.
                    sourceModelerSolidBody.Reverse(tracker);
                    didFuse = ModelerPullHelper.FuseSolidBodies(targetModelerSolidBody, sourceModelerSolidBody, true, tracker);
                }

                // **ONLY** If the attempts above fails.
                if(!didFuse)
                {
                    // Sewing is tried only when neither body is closed, at length accuracy.
                    if ( !targetModelerSolidBody.IsClosedBody && !sourceModelerSolidBody.IsClosedBody)
                    {
                        didFuse = targetModelerSolidBody.Sew(new Collections.Set<ISolidBody> { sourceModelerSolidBody },
                                                                  Accuracy.LengthAccuracy, false, tracker);
                    }
                }
                if (didFuse)
                {
                    transaction.Commit();
                    if (mergeCoincidentEdges)
                    {
                        // Edges created by the fuse are added. Edges collected earlier may have
                        // been deleted by the boolean, so only live edges that are still smooth or
                        // seam are passed on.
                        seamsAndSmoothEdges.AddRange(tracker.CreatedEdges);
                        Set<IEdge> cleanRetiredEdges = new Set<IEdge>(seamsAndSmoothEdges.Count);
                        foreach (IEdge edge in seamsAndSmoothEdges)
                        {
                            if (!edge.IsDeleted)
                            {
                                if (edge.IsSmooth || edge.IsSeam)
                                    cleanRetiredEdges.Add(edge);
                            }
                        }
                        if (cleanRetiredEdges.Count > 0)
                            targetModelerSolidBody.DeleteMergeableEdges(cleanRetiredEdges, tracker);
                    }
                    return true;
                }
            }
            return false;
        }
        #endregion

        // SplitHelper from Nom
        #region Layout

        private static bool CanMergeLayoutSurface(INominalBody nomBody)
        {
            return NominalBody.IsSurface(nomBody);
        }

        /// <summary>
        /// Rejects a null or deleted target, a deleted tool, the same body twice, any closed body,
        /// and a target with no faces. Success means the split actually removed area from the
        /// target, or the target was consumed.
        /// </summary>
        public static bool SheetSubtractSheet(INominalBody targetNomBody, INominalBody toolNomBody,
                                              ICollection<INominalBody> additionalNomBodies,
                                              INominalBodyTracker nomBodyTracker)
        {
            if (targetNomBody == null || targetNomBody.IsDeleted || toolNomBody == targetNomBody ||
                toolNomBody.IsDeleted)
                return false;
            if (targetNomBody.Form.Body.IsClosedBody || toolNomBody.Form.Body.IsClosedBody || targetNomBody.Faces.Count == 0)
            {
                // layout body can't be a closed body
                return false;
            }
            // Total target area before the split, compared afterwards to detect a split that
            // removed nothing.
            double totalArea = 0;
            foreach (INominalFace face in targetNomBody.Faces)
                totalArea += face.ModelerFace.Area;
            using (Transaction transaction = new Transaction(nomBodyTracker))
            {
                // A tool from another part is replaced by a copy placed in the target's parent,
                // and the original tool is deleted inside the transaction.
                if (targetNomBody.Parent.GetMaster<IPart>() != toolNomBody.Parent.GetMaster<IPart>())
                {
                    // The Nominal Boolean Helper needs the tool body to be part of the target body parent
                    INominalBody toolCopy = IntersectHelper.CopyNominalBody(toolNomBody, targetNomBody.Parent, false, false);
                    toolNomBody.Delete();
                    toolNomBody = toolCopy;
                }
                
                if (!NominalBooleanHelper.SplitBody(targetNomBody, toolNomBody, additionalNomBodies,
                                                             false, true, true, nomBodyTracker))
                {
                    return false;
                }
                // The tool body is deleted after the split, so it never survives a successful
                // call.
                if (!toolNomBody.IsDeleted)
                    toolNomBody.Delete();
                if (!targetNomBody.IsDeleted)
                {
                    double newArea = 0;
                    foreach (INominalFace face in targetNomBody.Faces)
                        newArea += face.ModelerFace.Area;
                    // Example: a target of area 10 and a tool that does not overlap it still give
                    // 10 after the split. EqualAreas holds, so the method returns false without
                    // committing.
                    if (Accuracy.EqualAreas(totalArea, newArea))
                        return false;
                }
                transaction.Commit();
                return true;
            }
        }

        #endregion

        /// <summary>
        /// Checks in order for a body, a face or edge (returning its parent), and an edge point.
        /// For an edge point, the parent's parent is returned, or null if that is not a body. Any
        /// other object gives null.
        /// </summary>
        public static INominalBody TryGetNominalBodyFromObject(IEvaluation eval)
        {
            INominalBody nomBody = eval as INominalBody;
            if (nomBody != null)
                return nomBody;
            INominalFace nomFace = eval as INominalFace;
            if (nomFace != null)
                return nomFace.Parent;
            INominalEdge nomEdge = eval as INominalEdge;
            if (nomEdge != null)
                return nomEdge.Parent;
            IEdgePoint edgePoint = eval as IEdgePoint;
            if (edgePoint != null)
                return edgePoint.Parent.Parent as INominalBody;
            return null;
        }

        /// <summary>
        /// Both outputs start as null. They stay null for unmatched types, and only curve is set
        /// for a datum line.
        /// </summary>
        public static void TryGetCurveFromObject(IEvaluation eval, out ITrimmedCurve trimmedCurve, out ICurve curve)
        {
            curve = null;
            trimmedCurve = null;
            // A modeler edge serves as the trimmed curve itself.
            if (eval is IEdge)
            {
                trimmedCurve = eval as ITrimmedCurve;
                curve = trimmedCurve.Curve;
            } else if (eval is INominalEdge)
            {
                var modelerEdge = (eval as INominalEdge).ModelerEdge;
                TransformedEdge transEdge = modelerEdge as TransformedEdge;
                // A transformed edge yields a transformed copy, so the curve is given in its
                // transformed placement rather than the underlying edge's.
                if (transEdge != null)
                {
                    trimmedCurve = transEdge.GetTransformedTrimmedCurveCopy();
                }
                else
                {
                    trimmedCurve = modelerEdge;
                }
                curve = trimmedCurve.Curve;
            }
            else if (eval is IDatumLine)
            {
                curve = (eval as IDatumLine).Line;
            }
            else if (eval is ISketchCurve)
            {
                trimmedCurve = (eval as ISketchCurve).TrimmedCurve;
                curve = trimmedCurve.Curve;
            }
        }
    }
}
