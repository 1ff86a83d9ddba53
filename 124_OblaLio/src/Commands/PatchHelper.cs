/*
 * Heals openings and trims on bodies in two ways: by asking the modeler to remove an internal loop
 * or cap a closed edge loop, or by rebuilding a single face as a new sheet that replaces it.
 * PatchInternalLoop and PatchClosedLoop change the body's solid in place. Each tries a direct
 * modeler call first and falls back to a more involved retry inside a transaction that is
 * committed only when the retry succeeds. Both finish by fixing face normals and refreshing the
 * fill style. UntrimSingleFace and UntrimSingleFaceWithInnerLoops instead build a new sheet from
 * the face's surface, wrap it in a new nominal body that inherits the old presentation, and then
 * delete the old face or the whole old body. IsCurveIntersectCurves is the crossing test used when
 * closing an open boundary, and SortEdgesForPlanarLoop reorders the loop before capping.
 */
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;

namespace OblaLio.Commands
{
    public sealed partial class PatchHelper
    {
        /// <summary>
        ///     Patch Internal Loop 
        /// This algorithm fails when edge them self is also an internal loop (circles). 
        /// Commands that call this method will identify this loop first and use a different
        /// method to patch this
        /// </summary> 
        ///     
        /// <param name="nomBody">The body with interanl loop</param>
        /// <param name="loopNomEdges">The internal Loop to be patched, Assumed to be conected head to end</param>
        public static bool PatchInternalLoop(INominalBody nomBody, ICollection<INominalEdge> loopNomEdges)
        {
            // This tracker records the direct removal and the later FixFaceNormals call; the
            // fallback path records its changes through its own tracker block instead.
            var tracker = new BodyTracker(nomBody);

            INominalForm nomForm = nomBody.Form;
            ISolidBody solidBody = nomForm.Body;

            // Only the first nominal edge is used to locate the loop; the rest of the collection
            // matters only for the cleanup at the end. An empty collection or a deleted first edge
            // returns false before anything is changed.
            INominalEdge firstLoopNomEdge = loopNomEdges.GetFirstMember();
            if (firstLoopNomEdge == null || firstLoopNomEdge.IsDeleted)
            {
                return false;
            }
            OblaLio.Modeler.IEdge modelerEdge = nomForm.GetModelerEdge(firstLoopNomEdge);
            // The face and loop are the first ones the modeler edge reports, and
            // RemoveInternalLoop acts on that whole loop, not on the listed edges.
            IFace sourceFace = modelerEdge.Faces.GetFirstMember();
            ILoop removeLoop = modelerEdge.Loops.GetFirstMember();
            bool removeSuccess = sourceFace.RemoveInternalLoop(removeLoop, tracker);

            if (!removeSuccess)
            {
                using (var ct = new CopyToSplitConvertingTrackerBlock(new BodyModificationAndCreationTracker(nomBody)))
                {
                    using (var trans = new ModelerTransaction())
                    {
                        // The position is read before the body is split, because afterwards the
                        // matching face and edge must be found again in the separated piece by
                        // this point alone.
                        Point3D firstVertexPt = removeLoop.Vertices.GetFirstMember().Position;
                        // Only the returned face set is used; those faces are moved into their own
                        // body so the loop can be removed on a smaller piece.
                        var connectedFaces = CombineHelper.FindConnectedFaces(sourceFace,
                            out var outSourceFaceBounds, 
                            out var outSourceFaceDeleted,
                            out var outTargetFaceBounds,
                            out var outTargetFaceDeleted,
                            out var outSourceBoundInfo,
                            null);
                        // If separation yields no piece, removeSuccess stays false and the tracker
                        // block is cancelled below.
                        ISolidBody solidBodyPiece = nomBody.Form.Body.SeparateFaces(connectedFaces, ct.Tracker);
                        if (solidBodyPiece != null)
                        {
                            foreach (OblaLio.Modeler.IFace targetFace in solidBodyPiece.Faces)
                            {
                                // Only the first face of the piece that contains the recorded
                                // point is tried, and inside it only the first edge through that
                                // point.
                                if (targetFace.ContainsPoint(firstVertexPt))
                                {
                                    foreach (OblaLio.Modeler.IEdge targetEdge in targetFace.Edges)
                                    {
                                        if (targetEdge.ContainsPoint(firstVertexPt))
                                        {
                                            // The loop removed is the one carried by the edge
                                            // through the recorded point, which stands for the
                                            // original removeLoop in the separated piece.
                                            removeSuccess = targetFace.RemoveInternalLoop(targetEdge.Loops.GetFirstMember(), ct.Tracker);
                                            if (removeSuccess)
                                            {
                                                // If the body is reattached then we know this operation was successful as nothing disjoints.
                                                if (!nomBody.Form.Body.CombineDisjoint(CollectionHelper.Create(solidBodyPiece), true, ct.Tracker))
                                                {
                                                    // A removal that leaves the piece unable to rejoin
                                                    // the main body is treated as a failure, so nothing
                                                    // is committed.
                                                    removeSuccess = false;
                                                }
                                            }
                                            // The search stops at the first matching edge whether
                                            // or not the removal worked.
                                            break;
                                        }
                                    }
                                    break; // We only need to find one face to remove a loop from
                                }
                            }
                        }

                        // Committing the trans saves all the changes of what we did on the bodies with the ModelerTransaction.
                        // Commiting the ct will call the OnCommitting methods on Attributes
                        // These trackers will handle the logic of changing topology to ask the attributes to update their topology IDs.
                        if (removeSuccess)
                        {
                            // The tracker block is committed before the transaction, so the
                            // attribute updates run inside the still-open transaction.
                            ct.Commit();
                            trans.Commit();
                        }
                        else
                        {
                            // The transaction is disposed without a commit here, so the separation
                            // and any partial removal do not persist.
                            ct.Cancel();
                        }
                    }
                }
            }

            if (removeSuccess)
            {
                // Reached after either the direct removal or a successful fallback; solidBody is
                // the body read at entry.
                solidBody.FixFaceNormals(tracker);
                NominalBody.UpdateFillStyle(nomBody);

                // Delete any nom edges that are deleted.
                // Some of them will have been interally removed from a removeInternalLoop operation where they were deleted invisibly
                // and now have to reflect that in their nominal method.
                foreach (INominalEdge nomEdge in loopNomEdges)
                {
                    // Nominal edges that are already deleted, or that have no modeler edge, are
                    // left as they are; only those whose modeler edge vanished in the removal are
                    // deleted.
                    if (!nomEdge.IsDeleted)
                    {
                        OblaLio.Modeler.IEdge edge = nomEdge.ModelerEdge;
                        if (edge != null)
                        {
                            if (edge.IsDeleted)
                            {
                                nomEdge.Delete();
                            }
                        }
                    }
                }
            }

            return removeSuccess;
        }

        /// <summary>
        /// Rotates the loop so that its first edge is the one whose outward normal lies most nearly
        /// in the loop's plane, keeping the cyclic order. Deleted edges are dropped first. Lists
        /// with fewer than two edges, or edges that are not planar within FitTolerance, are
        /// otherwise left unchanged.
        /// </summary>
        private static void SortEdgesForPlanarLoop(List<IEdge> loopEdges)
        {
            CombineHelper.RemoveDeletedTopology(loopEdges);
            int loopEdgeCount = loopEdges.Count;
            if (loopEdgeCount < 2)
            {
                return;
            }

            IPlane plane;
            if (!TrimmedCurve.IsPlanarSet(loopEdges.ConvertAll(i => (ITrimmedCurve)i), Accuracy.FitTolerance, out plane))
            {
                return;
            }

            int edgeIndexOfMaxCoplanarity = 0;
            double maxCoplanarity = double.MaxValue;
            for (int i = 0; i < loopEdgeCount; ++i)
            {
                IEdge edge = loopEdges[i];
                // The outward normal is taken at the middle of the edge on its first face. The
                // absolute dot product with the plane normal is 0 when that normal lies in the
                // plane, so the smallest value wins. Because the start value is MaxValue, edge 0
                // always sets it, and ties keep the earlier index.
                Direction outwardNormal = EdgeHelper.OutwardNormal(edge.Faces.GetFirstMember(), edge, 0.5);
                double coplanarity = (Vector.Dot(plane.Direction, outwardNormal));
                if (coplanarity < 0)
                {
                    coplanarity = -coplanarity;
                }

                if (coplanarity < maxCoplanarity)
                {
                    maxCoplanarity = coplanarity;
                    edgeIndexOfMaxCoplanarity = i;
                }
            }

            // The chosen edge is already first, so the order is kept.
            if (edgeIndexOfMaxCoplanarity == 0)
            {
                return;
            }

            // A copy is read from so that in-place writes don't overwrite entries still needed.
            // Example: with four edges and index 2 chosen, i runs 2..5, i % 4 gives 2, 3, 0, 1,
            // and that becomes the new order.
            List<IEdge> edgeList = new List<IEdge>(loopEdges);
            for (int i = edgeIndexOfMaxCoplanarity; i < edgeIndexOfMaxCoplanarity + loopEdgeCount; ++i)
            {
                loopEdges[i - edgeIndexOfMaxCoplanarity] = edgeList[i % loopEdgeCount];
            }
        }

        /// <param name="tryCoverOnFailure">
        /// For single edges loops, should we try to CapOpening again and create a face if capping fails.
        /// Only for a GUI command on single edge failure. Not for general use.
        /// </param>
        public static bool PatchClosedLoop(INominalBody nomBody, ICollection<INominalEdge> loopNomEdges, bool tryCoverOnFailure=false )
        {
            var tracker = new BodyTracker(nomBody);

            INominalForm nomForm = nomBody.Form;
            ISolidBody solidBody = nomForm.Body;
            // Nominal edges without a modeler edge are skipped, so capping receives only the edges
            // that resolved.
            List<IEdge> loopEdges = new List<IEdge>(loopNomEdges.Count);

            foreach (INominalEdge loopNomEdge in loopNomEdges)
            {
                IEdge edge = nomForm.GetModelerEdge(loopNomEdge);
                if (edge != null)
                {
                    loopEdges.Add(edge);
                }
            }

            SortEdgesForPlanarLoop(loopEdges);

            bool capSuccess = false;

            // Expand the body if the face is partway off the model.
            // This can lead to CapOpening failing. 

            Box bodyBounds = nomBody.GetBoundingBox(Matrix.Identity);
            // The body's bounding diameter scales how far the capping box is expanded on later
            // attempts.
            double bodyBoundDiam = bodyBounds.Diameter;

            // Two attempts, each in its own transaction that is committed only on success. At i =
            // 0 the box is empty. At i = 1 the bounds are inflated by (2^2 - 1) = 3 diameters.
            // Covering on failure is requested only on that second attempt, only for a single-edge
            // loop, and only when the caller asked for it.
            for (int i = 0; i < 2; ++i)
            {
                using (Transaction trans = new Transaction())
                {
                    var expandBox = Box.Empty;
                    if (i > 0)
                    {
                        expandBox = bodyBounds.Inflate((Math.Pow(2, i + 1) - 1) * bodyBoundDiam);
                    }

                    capSuccess = solidBody.CapOpening(loopEdges, tracker, expandBox, tryCoverOnFailure && i != 0 && loopEdges.Count == 1);
                    if (capSuccess)
                    {
                        trans.Commit();
                        break;
                    }
                }
            }

            // Try again with close edges tightened
            // This catches cases where there exists a face with long edges next to another with short edges.
            // In this case, a small gap may be present that cap closed fails on despite being unrelated.

            if (!capSuccess)
            {
                // A set is used because neighbouring edges reached from different loop edges or
                // faces can repeat.
                ICollection<IEdge> nextEdges = new Set<IEdge>();
                foreach (IEdge e in loopEdges)
                {
                    if (e != null)
                    {
                        foreach (IFace f in e.Faces)
                        {
                            // The edge that follows each loop edge on each of its faces is
                            // collected, giving the edges that border the opening.
                            nextEdges.Add(EdgeHelper.GetNextEdge(e, f));
                        }
                    }
                }
                // The loop edges themselves are removed so that only their neighbours are
                // tightened.
                nextEdges.RemoveRange(loopEdges);

                using (Transaction trans = new Transaction())
                {
                    if (solidBody.TightenEdges(nextEdges))
                    {
                        // If tightening deleted any neighbour or loop edge, loopEdges would hold
                        // dead topology, so capping is skipped and the transaction is left
                        // uncommitted.
                        if (nextEdges.Filter(e => !e.IsDeleted).Count == nextEdges.Count)      // Check for any topology deleted in tighten edges.
                        {
                            if (loopEdges.Filter(e => !e.IsDeleted).Count == loopEdges.Count)  // Check for any topology deleted in tighten edges.
                            {
                                var expandBox = Box.Empty;
                                // This uses the same 3-diameter expansion as the second attempt
                                // above, without the cover fallback.
                                expandBox = bodyBounds.Inflate((Math.Pow(2, 2) - 1) * bodyBoundDiam);

                                capSuccess = solidBody.CapOpening(loopEdges, tracker, expandBox);
                                if (capSuccess)
                                {
                                    trans.Commit();
                                }
                            }
                        }
                    }
                }

                if (!capSuccess)
                {
                    return false;
                }
            }

            // Capping can leave disjoint lumps in the solid; they are split apart before the
            // normals are fixed.
            tracker.SeparateBodies(true);
            solidBody.FixFaceNormals(tracker);
            NominalBody.UpdateFillStyle(nomBody);

            return true;
        }

        /// <summary>
        /// A method to check if a CompositeCurve intersects a set of CompositeCurve,
        /// allowing an intersection on the curve endpoints
        /// </summary>
        public static bool IsCurveIntersectCurves(ITrimmedCurve cur, IList<ITrimmedCurve> trimmedCurves, double tol)
        {
            // A null curve or an empty list counts as no intersection.
            if (cur == null || trimmedCurves.Count == 0)
            {
                return false;
            }

            // Allow inner loops to share a common point with the outer loops ends points
            Point3D startPoint = cur.StartPoint;
            Point3D endPoint = cur.EndPoint;

            foreach (ITrimmedCurve curve2 in trimmedCurves)
            {
                ICollection<ICurveCurveIntPoint> intPts = TrimHelper.IntersectCurves(cur, curve2);

                if (intPts.Count > 0)
                {
                    foreach (ICurveCurveIntPoint pt in intPts)
                    {
                        // tol is compared with squared distances, so callers pass a squared
                        // tolerance. Example: tol = 1e-6 ignores points within 0.001 of either
                        // end, and a point 0.0005 from the start (squared 2.5e-7) is not counted.
                        if (((pt.Point - startPoint).MagnitudeSquared > tol))
                        {
                            if ((pt.Point - endPoint).MagnitudeSquared > tol)
                            {
                                // The first intersection point away from both ends of cur decides
                                // the result.
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        public static bool UntrimSingleFace(INominalFace nomFace, ICollection<INominalEdge> edgesToHeal)
        {
            if (nomFace == null || nomFace.IsDeleted)
            {
                return false;
            }

            INominalBody nomBody = nomFace.Parent;

            // Only a lone face qualifies here: all heal edges must group onto one face, and that
            // face must have no adjacent faces.
            if (GroupEdgesPerFace(edgesToHeal).Count != 1 || nomFace.AdjacentFaces.Count != 0)
            {
                return false;
            }

            IFace modelerFace = nomFace.ModelerFace;
            if (modelerFace == null || modelerFace.IsDeleted)
            {
                return false;
            }

            BoxUV boxUV = modelerFace.BoxUV;

            Interval uInterval;
            Interval vInterval;
            // When the UV box can be tightened to the face's actual extent, the tighter box is
            // used for the untrimmed fallback sheet.
            if (OblaLio.Modeler.FaceGeometry.TryTightenUVbox(modelerFace, out uInterval, out vInterval))
            {
                boxUV = new BoxUV(uInterval, vInterval);
            }

            if (boxUV.IsEmpty)
            {
                return false;
            }

            OblaLio.Geometry.SurfaceType type = modelerFace.SurfaceType;
            ISurface surface = modelerFace.Surface;

            // The remaining edges are the face boundary that is kept; the heal edges are the part
            // being untrimmed away.
            Set<IEdge> remainingEdges = new Set<IEdge>(modelerFace.Edges);
            Set<IEdge> healEdges = new Set<IEdge>();
            foreach (INominalEdge healNomEdge in edgesToHeal)
            {
                healEdges.Add(healNomEdge.ModelerEdge);
            }

            // Remove all edges that match the nom edges we are healing.
            remainingEdges.RemoveRange(healEdges);

            ISolidBody sheet = null;
            if (remainingEdges.Count > 0)
            {
                bool hasClosedEdge = false;
                // Closed edges are only looked for when more than one edge remains. Such an edge,
                // starting where it ends, sends the face straight to the untrimmed-sheet path.
                if (remainingEdges.Count > 1)
                {
                    foreach (IEdge remainingEdge in remainingEdges)
                    {
                        if (remainingEdge.StartPoint == remainingEdge.EndPoint)
                        {
                            hasClosedEdge = true;
                        }
                    }
                }

                ICollection<CompositeCurve> remainingCurves = BaseCompositeCurveHelper<CompositeCurve>.Create(remainingEdges);
                if (remainingCurves.Count == 1 && !hasClosedEdge)
                {
                    CompositeCurve openCurve = remainingCurves.GetFirstMember();
                    // The open remaining boundary gets a curve on the surface joining its ends.
                    // When no closing curve is made, the boundary is used only if it is already
                    // closed.
                    ITrimmedCurve closingCurve = CreateClosingCurve(surface, openCurve);
                    bool closingCurveIntersects = false;
                    // The checks below run only when there is a closing curve and at least one
                    // heal edge to compare its side against.
                    if (closingCurve != null && healEdges.Count > 0)
                    {
                        double precision = Accuracy.LengthAccuracy;
                        Set<IVertex> faceVertices = new Set<IVertex>();
                        foreach (IEdge faceEdge in modelerFace.Edges)
                        {
                            faceVertices.Add(faceEdge.Start);
                            faceVertices.Add(faceEdge.End);
                        }
                        foreach (IVertex faceVertex in faceVertices)
                        {
                            // The tolerance is the largest of LengthAccuracy and every face
                            // vertex's precision, squared for IsCurveIntersectCurves. Example: a
                            // vertex precision of 1e-5 gives tolSquared 1e-10.
                            precision = Math.Max(precision, faceVertex.ComputePrecision());
                        }

                        double tolSquared = precision * precision;
                        if (IsCurveIntersectCurves(closingCurve, openCurve.TrimmedCurves, tolSquared))
                        {
                            closingCurveIntersects = true;
                        }
                        else
                        {
                            // Check that the closing curve lies on the same side as the healed edges.
                            Point3D healMidPoint = healEdges.GetFirstMember().MidPoint;
                            Point3D closingMidPoint = closingCurve.MidPoint;
                            // When the two midpoints coincide within tolerance, the side check is
                            // skipped and the closing curve is accepted.
                            if ((healMidPoint - closingMidPoint).MagnitudeSquared > tolSquared)
                            {
                                ITrimmedCurve connector = new LineSegment(healMidPoint, closingMidPoint);
                                ICollection<CompositeCurve> connectorCurves = CompositeCurveHelper.Create(CollectionHelper.Create(connector), Accuracy.LengthAccuracySquared);
                                if (IsCurveIntersectCurves(CreateClosingCurve(surface, connectorCurves.GetFirstMember()), openCurve.TrimmedCurves, tolSquared))
                                {
                                    closingCurveIntersects = true;
                                }
                            }
                        }
                    }

                    if (closingCurveIntersects)
                    {
                        sheet = null;
                    }
                    else
                    {
                        if (closingCurve != null)
                        {
                            openCurve.Add(closingCurve);
                        }
                        // If the boundary is still open after appending the closing curve, sheet
                        // stays null and the full UV-box sheet is used instead.
                        if (openCurve.IsClosed)
                        {
                            var boundaryCurves = new List<ICollection<ITrimmedCurve>>();
                            boundaryCurves.Add(openCurve.TrimmedCurves);
                            sheet = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(surface, Accuracy.LengthAccuracy, boundaryCurves, true);
                        }
                    }
                }
            }

            if (sheet == null)
            {
                // This is the fallback: an untrimmed sheet over the whole, possibly tightened, UV
                // box.
                sheet = DefaultModeler.Modeler.CreateModel().CreateSheet(surface, boxUV);
                if (sheet == null)
                {
                    return false;
                }
            }

            INominalBody sourceNomBody = NominalBody.Create(nomBody.Parent, sheet);
            NominalBody.InheritPresentation(nomBody, sourceNomBody);
            if (nomBody.Faces.Count == 1)
            {
                if (remainingEdges.Count == 0)
                {
                    // Keep the original body if the untrimmed face is hardly larger.
                    INominalFace originalFace = nomBody.Faces.GetFirstMember();
                    // With nothing kept of the boundary, a result less than 1% larger is
                    // discarded. Example: original area 100 and new area 100.5 give a ratio of
                    // 1.005, so the new body is deleted and the original stays.
                    if (sourceNomBody.Faces.GetFirstMember().ModelerFace.Area / originalFace.ModelerFace.Area < 1.01)
                    {
                        sourceNomBody.Delete();
                        return false;
                    }
                }
                nomBody.Delete();
            }
            else
            {
                // In a multi-face body only the healed face is removed; the new sheet stays as a
                // separate body.
                nomBody.DeleteFaces(CollectionHelper.Create(nomFace));
            }

            return true;
        }

        /// <summary>
        /// Heal into a shape as described by the faces inner and outer bounding loops
        /// </summary>
        /// <param name="nomFace">The nom face to Heal</param>
        /// <param name="edgesToHeal">Outer selection loop</param>
        /// <param name="otherChains">Inner selection loops</param>
        public static bool UntrimSingleFaceWithInnerLoops(INominalFace nomFace, ICollection<INominalEdge> edgesToHeal, ICollection<NominalEdgeChain> otherChains)
        {
            if (nomFace == null || nomFace.IsDeleted)
            {
                return false;
            }

            INominalBody nomBody = nomFace.Parent;

            if (GroupEdgesPerFace(edgesToHeal).Count != 1)
            {
                return false;
            }

            // Each adjacent face is copied into its own body so it can be sewn onto the new sheet
            // later. Every early return below disposes these copies.
            IList<ISolidBody> copiedAdjacentFaces = new List<ISolidBody>();
            if (nomFace.AdjacentFaces.Count != 0)
            {
                ICollection<IFace> adjFaces = new List<IFace>();
                NominalHelper.TryGetModelerFaces(nomFace.AdjacentFaces, out adjFaces);

                // Copy each adjacent face into its own body
                foreach (IFace adjFace in adjFaces)
                {
                    var copiedNomBody = nomBody.Form.Body.CopyFaces(new[] { adjFace });
                    if (copiedNomBody != null)
                    {
                        copiedAdjacentFaces.Add(copiedNomBody);
                    }
                }
            }

            IFace modelerFace = nomFace.ModelerFace;
            if (modelerFace == null || modelerFace.IsDeleted)
            {
                NominalBody.DisposeUnusedModelerBodies(copiedAdjacentFaces);
                return false;
            }

            BoxUV boxUV = modelerFace.BoxUV;

            Interval uInterval;
            Interval vInterval;
            if (OblaLio.Modeler.FaceGeometry.TryTightenUVbox(modelerFace, out uInterval, out vInterval))
            {
                boxUV = new BoxUV(uInterval, vInterval);
            }

            if (boxUV.IsEmpty)
            {
                NominalBody.DisposeUnusedModelerBodies(copiedAdjacentFaces);
                return false;
            }

            OblaLio.Geometry.SurfaceType type = modelerFace.SurfaceType;
            ISurface surface = modelerFace.Surface;

            // The full sheet is bounded by the UV box; edgesToHeal is only checked above to lie on
            // one face and does not shape it.
            ISolidBody sheet = DefaultModeler.Modeler.CreateModel().CreateSheet(surface, boxUV);
            if (sheet == null)
            {
                NominalBody.DisposeUnusedModelerBodies(copiedAdjacentFaces);
                return false;
            }

            // Create a trimmed surface by boolean difference with the compsite curves from the inner loops

            var compositeCurves = new List<ICollection<ITrimmedCurve>>();
            foreach (NominalEdgeChain otherChain in otherChains)
            {
                // Open inner chains are ignored; only closed chains become hole boundaries.
                if (otherChain.IsClosed)
                {
                    ICollection<IEdge> edges = new List<IEdge>();
                    NominalHelper.TryGetModelerEdges(otherChain.Edges, out edges);

                    compositeCurves.Add(CollectionHelper.Create<ITrimmedCurve>(edges));
                }
            }

            // All inner loops go into one trimmed sheet, which covers the regions they enclose.
            ISolidBody trimmedSheet = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(surface, Accuracy.LengthAccuracy, compositeCurves, true);
            if (trimmedSheet == null)
            {
                foreach (OblaLio.Modeler.ISolidBody solid in copiedAdjacentFaces)
                {
                    solid.Dispose();
                }
                sheet.Dispose();
                return false;
            }

            BooleanOperation booleanOperation = BooleanOperation.Difference;
            BooleanOptions bOptions = new BooleanOptions();
            bOptions.OpenBody = true;
            bOptions.AllowDisjoint = NominalBody.GetAllowDisjoint(booleanOperation);
            // Subtracting the inner-loop sheet from the full sheet leaves holes where the inner
            // loops were, with the open-body option so the sheet result is accepted.
            sheet.Boolean(trimmedSheet, booleanOperation, bOptions, null, null);

            if (sheet == null)
            {
                return false;
            }

            if (copiedAdjacentFaces.Count > 0)
            {
                // The copied adjacent faces are sewn onto the result at LengthAccuracy, so the new
                // body keeps its neighbours.
                sheet.Sew(copiedAdjacentFaces, Accuracy.LengthAccuracy);
            }

            INominalBody sourceNomBody = NominalBody.Create(nomBody.Parent, sheet);
            NominalBody.InheritPresentation(nomBody, sourceNomBody);
            // The healed face is removed, together with the adjacent faces when their copies were
            // sewn on; the whole body is deleted when that covers all of its faces.
            var facesToDelete = new List<INominalFace> { nomFace };
            if (copiedAdjacentFaces.Count > 0)
            {
                facesToDelete.AddRange(nomFace.AdjacentFaces);
            }
            // Example: a three-face body with the healed face and two sewn neighbours deletes
            // three faces, so the whole body goes. With a fourth face, only those three are
            // deleted.
            if (nomBody.Faces.Count == facesToDelete.Count)
            {
                nomBody.Delete();
            }
            else
            {
                nomBody.DeleteFaces(facesToDelete);
            }
            return true;
        }

    }
}
