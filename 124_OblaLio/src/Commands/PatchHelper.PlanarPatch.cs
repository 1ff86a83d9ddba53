/*
 * Replaces or fills surface on a body by building trimmed sheet bodies and joining them to the
 * model. UntrimCommonFace swaps one face for a sheet on the same surface. That sheet is bounded by
 * the face's remaining edges plus a closing curve, or else by the rectangle of its UV box.
 * CreateSinglePlanarPatch, PlanarPatch and the two-argument PatchBody first derive a tolerance
 * from edge and vertex precisions. They then group the boundary edges into closed chains and pass
 * each chain to the five-argument PatchBody, which builds, checks and sews the sheet and reports
 * new non-laminar edges along it. The iterating callers then delete boundary edges still laminar,
 * add the reported edges to the rest and regroup, until no edge is left or no patch is made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    public sealed partial class PatchHelper
    {
        /// <summary>
        /// method to untrim a common face. edgesToHeal is and internal collection!
        /// </summary>
        /// <returns>true on success</returns>
        public static bool UntrimCommonFace(INominalFace nomFace,
            ICollection<INominalEdge> edgesToHeal)
        {
            // Returns false before anything is created when the nominal face is missing or
            // deleted.
            if ( nomFace == null || nomFace.IsDeleted )
                return false;
            // The owning body is needed at the end: its parent receives the new sheet, and it then
            // loses either this face or its whole self.
            INominalBody nomBody = nomFace.Parent;

            IFace face = nomFace.ModelerFace;
            if ( face == null || face.IsDeleted )
                return false;

            // The UV box only drives the rectangular fallback boundary. The tightened box replaces
            // the stored one when it can be computed, and an empty box leaves no rectangle to
            // build, so the method stops here.
            BoxUV boxUV = face.BoxUV;
            Interval uInterval, vInterval;
            if (FaceGeometry.TryTightenUVbox(face, out uInterval, out vInterval))
                boxUV = new BoxUV(uInterval, vInterval);
            if (boxUV.IsEmpty)
                return false;

            // The surface type decides between straight segments and UV splines in the fallback.
            // The face's own surface carries both the closing curve and the new sheet.
            SurfaceType surfType = face.SurfaceType;
            ISurface surface = face.Surface;

            // The face's edges minus the edges being healed are the boundary kept. For example, a
            // face with four edges and one to heal leaves three, which must be closed by a closing
            // curve.
            Set<IEdge> modelerEdges = new Set<IEdge>( face.Edges );
            // The nominal edges are mapped to modeler edges so they can be subtracted from the
            // face edges. The first of them is also used later for a midpoint test.
            Set<IEdge> edgesToHealRev = new Set<IEdge>();
            foreach (INominalEdge nomEdge in edgesToHeal)
                edgesToHealRev.Add( nomEdge.ModelerEdge );
            modelerEdges.RemoveRange( edgesToHealRev );

            // Stays null unless a closed profile is built from the remaining edges; null selects
            // the UV-box rectangle below.
            ISolidBody healingBody = null;
            if (modelerEdges.Count > 0)
            {
                // When more than one edge remains and any has its start point equal to its end
                // point (by ==), the chain approach is abandoned and the fallback is used.
                bool zeroEdgeRemain = false;
                if (modelerEdges.Count > 1)
                    foreach (IEdge e in modelerEdges)
                        if (e.StartPoint == e.EndPoint)
                            zeroEdgeRemain = true;

                // Remaining edges are chained into composite curves. Only a single chain is
                // extended; several chains fall through to the fallback.
                ICollection<CompositeCurve> compCurves = CompositeCurveHelper.Create(modelerEdges);
                if (compCurves.Count == 1 && !zeroEdgeRemain)
                {
                    CompositeCurve curve = compCurves.GetFirstMember();

                    // The closing curve may be null, in which case the chain is used as it stands
                    // and must already be closed.
                    ITrimmedCurve closingCurve = CreateClosingCurve(surface, curve);
                    bool intersect = false;
                    if (closingCurve != null && edgesToHealRev.Count > 0)
                    {
                        // check if the closing curve creates noisy gap
                        double accuracy = Accuracy.LengthAccuracy;
                        // The test tolerance is the largest of LengthAccuracy and the precision of
                        // every vertex on the face. It is squared because it is compared with
                        // squared distances.
                        Set<IVertex> vertices = new Set<IVertex>();
                        foreach (IEdge edge in face.Edges)
                        {
                            vertices.Add(edge.Start);
                            vertices.Add(edge.End);
                        }
                        foreach (IVertex v in vertices)
                            accuracy = accuracy > v.ComputePrecision() ? accuracy : v.ComputePrecision();
                        double accSqrd = accuracy * accuracy;
                        // If the closing curve meets the chain's own curves within the tolerance,
                        // the chain is rejected and the rectangle is used instead.
                        if (IsCurveIntersectCurves(closingCurve, curve.TrimmedCurves, accSqrd))
                            intersect = true;
                        else
                        {
                            // check if the closing curve connects two edges, which curve
                            // in different range
                            Point3D p1 = edgesToHealRev.GetFirstMember().MidPoint;
                            Point3D p2 = closingCurve.MidPoint;
                            if ((p1 - p2).MagnitudeSquared > accSqrd)
                            {
                                ITrimmedCurve line = new LineSegment(p1, p2);
                                ICollection<CompositeCurve> outLine = CompositeCurveHelper.Create(CollectionHelper.Create(line), 
                                    Accuracy.LengthAccuracySquared);
                                if (IsCurveIntersectCurves(CreateClosingCurve(surface, outLine.GetFirstMember()), 
                                    curve.TrimmedCurves, accSqrd))
                                    intersect = true;
                            }
                        }
                    }
                    // Any detected crossing forces the fallback rectangle.
                    if (intersect)
                        healingBody = null;
                    else
                    {
                        // The closing curve is appended to the chain; the sheet is built only if
                        // the result is closed, otherwise healingBody stays null.
                        if (closingCurve != null)
                            curve.Add(closingCurve);

                        if (curve.IsClosed)
                        {
                            List<ICollection<OblaLio.Geometry.ITrimmedCurve>> loops 
                                = new List<ICollection<OblaLio.Geometry.ITrimmedCurve>>();
                            loops.Add(curve.TrimmedCurves);
                            // A single-loop trimmed sheet on the face's own surface.
                            healingBody = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(
                                    surface, Accuracy.LengthAccuracy, loops);
                        }
                    }
                }
            }

            // The fallback builds four curves around the UV box in the order (Ulow,Vlow),
            // (Uhigh,Vlow), (Uhigh,Vhigh), (Ulow,Vhigh) and back to the start. For U in [0,2] and
            // V in [0,1] the corners are (0,0), (2,0), (2,1), (0,1).
            if (healingBody == null) // Couldn't find the closed profile. So, we need to create a new planar face with boundary line.
            {
                Set<ITrimmedCurve> lines = new Set<ITrimmedCurve>();
                OblaLio.Geometry.ParamUV[] uvBoundary = new OblaLio.Geometry.ParamUV[2];
                ITrimmedCurve line;
                uvBoundary[0] = new OblaLio.Geometry.ParamUV(boxUV.IntervalU.Low, boxUV.IntervalV.Low);
                uvBoundary[1] = new OblaLio.Geometry.ParamUV(boxUV.IntervalU.High, boxUV.IntervalV.Low);
                // On a plane each side is a straight segment between the evaluated corner points;
                // other surfaces get a spline through the two UV points on the surface.
                if (surfType == SurfaceType.Plane)
                    line = new LineSegment(surface.Evaluate(uvBoundary[0]).Point, surface.Evaluate(uvBoundary[1]).Point);
                else
                    line = DefaultModeler.Modeler.CreateSplineUV(uvBoundary, surface);
                // A side that cannot be built aborts with false before any body is created.
                if (line == null)
                    return false;
                lines.Add(line);
                // Each side starts where the previous one ended, so the four curves join head to
                // tail.
                uvBoundary[0] = uvBoundary[1];
                uvBoundary[1] = new OblaLio.Geometry.ParamUV(boxUV.IntervalU.High, boxUV.IntervalV.High);
                if (surfType == SurfaceType.Plane)
                    line = new LineSegment(surface.Evaluate(uvBoundary[0]).Point, surface.Evaluate(uvBoundary[1]).Point);
                else
                    line = DefaultModeler.Modeler.CreateSplineUV(uvBoundary, surface);
                if (line == null)
                    return false;
                lines.Add(line);
                uvBoundary[0] = uvBoundary[1];
                uvBoundary[1] = new OblaLio.Geometry.ParamUV(boxUV.IntervalU.Low, boxUV.IntervalV.High);
                if (surfType == SurfaceType.Plane)
                    line = new LineSegment(surface.Evaluate(uvBoundary[0]).Point, surface.Evaluate(uvBoundary[1]).Point);
                else
                    line = DefaultModeler.Modeler.CreateSplineUV(uvBoundary, surface);
                if (line == null)
                    return false;
                lines.Add(line);
                uvBoundary[0] = uvBoundary[1];
                // The last side returns to the first corner, closing the loop.
                uvBoundary[1] = new OblaLio.Geometry.ParamUV(boxUV.IntervalU.Low, boxUV.IntervalV.Low);
                if (surfType == SurfaceType.Plane)
                    line = new LineSegment(surface.Evaluate(uvBoundary[0]).Point, surface.Evaluate(uvBoundary[1]).Point);
                else
                    line = DefaultModeler.Modeler.CreateSplineUV(uvBoundary, surface);
                if (line == null)
                    return false;
                lines.Add(line);
                List<ICollection<OblaLio.Geometry.ITrimmedCurve>> lineBound = new List<ICollection<OblaLio.Geometry.ITrimmedCurve>>();
                lineBound.Add(lines);
                // If the sheet cannot be made, false is returned and the original body is left
                // unchanged.
                healingBody = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(surface, Accuracy.LengthAccuracy, lineBound);
                if (healingBody == null)
                    return false;
            }

            // The new body is placed under the same parent and takes over the old body's
            // presentation.
            INominalBody createdNomBody = NominalBody.Create(nomBody.Parent, healingBody);
            NominalBody.InheritPresentation(nomBody, createdNomBody);

            // A single-face body is replaced whole; otherwise only the untrimmed face is removed,
            // and the new sheet stays a separate body.
            if (nomBody.Faces.Count == 1)
            {
                // When every face edge was healed, the new face must be at least 1% larger in area
                // than the old one. Areas 100.5 against 100 give 1.005, so the new body is deleted
                // and false is returned; 120 against 100 gives 1.2 and is kept.
                if (modelerEdges.Count == 0)
                {
                    INominalFace nominalFace = nomBody.Faces.GetFirstMember();
                    if (createdNomBody.Faces.GetFirstMember().ModelerFace.Area
                        / nominalFace.ModelerFace.Area < 1.01)
                    {
                        createdNomBody.Delete();
                        return false;
                    }
                }
                nomBody.Delete();
            }
            else
                nomBody.DeleteFaces(CollectionHelper.Create(nomFace));

            return true;
        }

        /// <summary>
        /// This method is specially used for protrample as it is required that the healing body after patching 
        /// should contain the all surface patch that is use while doing clean up of gap.
        /// It creates a single planar surface.
        /// </summary>
        public static bool CreateSinglePlanarPatch(INominalBody nomBody, ICollection<INominalEdge> nomEdges)
        {
            // Live edges are used directly as trimmed curves; deleted nominal or modeler edges are
            // skipped.
            Set<ITrimmedCurve> modelerCurves = new Set<ITrimmedCurve>();
            Set<IVertex> tempVertices = new Set<IVertex>();
            // Two tolerances are kept, both floored at LengthAccuracy: tempMaxAccuracy from edge
            // precision and maxAccuracy from vertex precision. Only the vertex one drives
            // chaining; the larger of the two goes to PatchBody.
            double tempMaxAccuracy = Accuracy.LengthAccuracy;
            double maxAccuracy = Accuracy.LengthAccuracy;
            foreach (INominalEdge nomEdge in nomEdges)
                if ( !nomEdge.IsDeleted )
                {
                    IEdge edge = nomEdge.ModelerEdge;
                    if ( edge != null && !edge.IsDeleted )
                    {
                        modelerCurves.Add(edge);
                        if (edge.Start != null)
                            tempVertices.Add(edge.Start);
                        if (edge.End != null)
                            tempVertices.Add(edge.End);
                        if (edge.Precision > tempMaxAccuracy)
                            tempMaxAccuracy = edge.Precision;
                    }
                }
            // check vertices of the boundary edges and update accuracy
            foreach (IVertex v in tempVertices)
                maxAccuracy = maxAccuracy > v.ComputePrecision() ? maxAccuracy : v.ComputePrecision();

            // Nothing usable to bound a patch.
            if (modelerCurves.Count == 0)
                return false;

            // The edges must chain into exactly one closed composite curve. With vertex precision
            // 1e-5, endpoints up to 1e-5 apart are joined, compared as a squared value of 1e-10.
            var boundaries = CompositeCurveHelper.Create(modelerCurves, maxAccuracy * maxAccuracy);
            if (boundaries.Count != 1)
                return false;
            CompositeCurve boundary = boundaries.GetFirstMember();
            if (!boundary.IsClosed)
                return false;

            IPlane surf;
            // The plane comes from the boundary curves themselves; a non-planar set fails.
            if (!TrimmedCurve.IsPlanarSet(boundary.GetTrimmedCurves(), out surf))
                return false;

            ICollection<INominalEdge> createdLaminarEdges;
            // The whole edge set bounds one sheet sewn into nomBody; the reported laminar edges
            // are not used further.
            return PatchBody(nomBody, surf, modelerCurves, out createdLaminarEdges,
                maxAccuracy > tempMaxAccuracy ? maxAccuracy : tempMaxAccuracy);
        }   // end of method CreateSinglePlanarPatch()


        /// <summary>
        /// Create planer surface with the boundary of edges.
        /// </summary>
        /// <returns>true if patch is successful, false otherwise.</returns>
        public static bool PlanarPatch(INominalBody nomBody, ICollection<INominalEdge> nomEdges)
        {
            // Same tolerance derivation as in CreateSinglePlanarPatch; precision is the larger of
            // the edge-based and vertex-based values.
            Set<IVertex> tempVertices = new Set<IVertex>();
            double tempMaxAccuracy = Accuracy.LengthAccuracy;
            double maxAccuracy = Accuracy.LengthAccuracy;
            foreach (INominalEdge nomEdge in nomEdges)
                if (!nomEdge.IsDeleted)
                {
                    IEdge edge = nomEdge.ModelerEdge;
                    if (edge != null && !edge.IsDeleted)
                    {
                        if (edge.Start != null)
                            tempVertices.Add(edge.Start);
                        if (edge.End != null)
                            tempVertices.Add(edge.End);
                        if (edge.Precision > tempMaxAccuracy)
                            tempMaxAccuracy = edge.Precision;
                    }
                }
            // check vertices of the boundary edges and update accuracy
            foreach (IVertex v in tempVertices)
                maxAccuracy = maxAccuracy > v.ComputePrecision() ? maxAccuracy : v.ComputePrecision();
            double precision = maxAccuracy > tempMaxAccuracy ? maxAccuracy : tempMaxAccuracy;

            // A copied list, so the rounds below can replace it without changing the caller's
            // collection.
            List<INominalEdge> boundaryLines = new List<INominalEdge>(nomEdges);
            // Create possible closed boundaries on the planes and iterate until
            // boundaries create patch and clean up edges.
            var planeBoundaries = CreatePlanarBoundaries(boundaryLines);
            // The round budget is twice the initial boundary count; three boundaries allow at most
            // six rounds. Each round patches at most one boundary.
            int looptryCount = 2 * planeBoundaries.Count;
            for (int i = 0; i < looptryCount; i++)
            {
                // If no patch is created in the for loop, then exit the loop
                bool patchCreated = false;
                ICollection<INominalEdge> createdLaminarEdges = null;
                // The first boundary that PatchBody accepts ends the scan, and createdLaminarEdges
                // then holds that call's output.
                foreach (var keyValuePair in planeBoundaries)
                {
                    if (PatchBody(nomBody, keyValuePair.Key, keyValuePair.Value.GetTrimmedCurves(),
                            out createdLaminarEdges, precision))
                    {
                        patchCreated = true;
                        break;
                    }
                }
                // A round with no patch ends the iteration; the result then depends on whether any
                // edges remain.
                if (!patchCreated)
                    break;

                // clean up edges of used boundary
                List<INominalEdge> tempEdges = new List<INominalEdge>();
                List<INominalEdge> deleteEdges = new List<INominalEdge>();
                // After the sew, boundary edges already deleted are dropped, edges still laminar
                // are deleted from the body, and all others stay for the next round.
                foreach (INominalEdge boundaryEdge in boundaryLines)
                {
                    if (boundaryEdge.IsDeleted)
                        continue;

                    if (boundaryEdge.ModelerEdge.Type == EdgeType.Laminar)
                        deleteEdges.Add(boundaryEdge);
                    else
                        tempEdges.Add(boundaryEdge);
                }
                if (deleteEdges.Count > 0)
                    nomBody.DeleteEdges(deleteEdges);
                boundaryLines = tempEdges;

                // No edges left means every boundary was patched.
                if (tempEdges.Count == 0)
                    return true;    // successfully patched body with possible tweakings of patched topology

                // Try patching with rest of the edges including created laminar edges.
                if ( createdLaminarEdges != null )
                    foreach (INominalEdge e in createdLaminarEdges)
                        boundaryLines.Add(e);
                planeBoundaries = CreatePlanarBoundaries(boundaryLines);
            }   // end of for(looptryIndex)

            // Reached when a round patches nothing or the budget runs out. If no boundary is found
            // at the start, the loop never runs, and the result is true only for an empty edge
            // set.
            return boundaryLines.Count == 0;
        }   // end of method PlanarPatch()

        /// <summary>
        /// Create new surface at the place of boundary edges.
        /// </summary>
        /// <returns>true if patch is successful, false otherwise.</returns>
        public static bool PatchBody(INominalBody nomBody, ICollection<INominalEdge> nomEdges)
        {
            // Same tolerance derivation as PlanarPatch.
            Set<IVertex> tempVertices = new Set<IVertex>();
            double tempMaxAccuracy = Accuracy.LengthAccuracy;
            double maxAccuracy = Accuracy.LengthAccuracy;
            foreach (INominalEdge nomEdge in nomEdges)
                if (!nomEdge.IsDeleted)
                {
                    IEdge edge = nomEdge.ModelerEdge;
                    if (edge != null && !edge.IsDeleted)
                    {
                        if (edge.Start != null)
                            tempVertices.Add(edge.Start);
                        if (edge.End != null)
                            tempVertices.Add(edge.End);
                        if (edge.Precision > tempMaxAccuracy)
                            tempMaxAccuracy = edge.Precision;
                    }
                }
            // check vertices of the boundary edges and update accuracy
            foreach (IVertex v in tempVertices)
                maxAccuracy = maxAccuracy > v.ComputePrecision() ? maxAccuracy : v.ComputePrecision();
            double precision = maxAccuracy > tempMaxAccuracy ? maxAccuracy : tempMaxAccuracy;

            List<INominalEdge> boundaryLines = new List<INominalEdge>(nomEdges);
            // Boundaries come from SegregatePatchBoundaries rather than planar grouping;
            // prevSplitCount tracks the group count between rounds.
            var splittedBoundaries = SegregatePatchBoundaries(boundaryLines);
            int prevSplitCount = splittedBoundaries.Count;
            // possible closed boundaries created and iterate till boundaries create patch and clean up edges.
            int looptryCount = 2 * prevSplitCount;
            for (int i = 0; i < looptryCount; i++)
            {
                // If no patch is created in the for loop, then exit the loop
                bool patchCreated = false;
                ICollection<INominalEdge> createdLaminarEdges = null;
                // Stops at the first group that patches successfully, keeping that call's reported
                // edges.
                foreach (var keyValuePair in splittedBoundaries)
                {
                    if (PatchBody(nomBody, keyValuePair.Key, 
                                keyValuePair.Value.GetTrimmedCurves(), out createdLaminarEdges, 
                                precision))
                    {
                        patchCreated = true;
                        break;
                    }
                }
                if (!patchCreated)
                    break;

                // clean up edges of used boundary
                List<INominalEdge> tempEdges = new List<INominalEdge>();
                List<INominalEdge> deleteEdges = new List<INominalEdge>();
                // Edges still laminar after sewing are deleted from the body; edges of other types
                // carry on.
                foreach (INominalEdge boundaryEdge in boundaryLines)
                {
                    if (boundaryEdge.IsDeleted)
                        continue;

                    if (boundaryEdge.ModelerEdge.Type == EdgeType.Laminar)
                        deleteEdges.Add(boundaryEdge);
                    else
                        tempEdges.Add(boundaryEdge);
                }
                if (deleteEdges.Count > 0)
                    nomBody.DeleteEdges(deleteEdges);

                // Success as soon as no edge is left over.
                if (tempEdges.Count == 0)
                    return true;    // successfully patched body with possible tweakings of patched topology

                boundaryLines = tempEdges;
                if (createdLaminarEdges != null)
                    foreach (INominalEdge e in createdLaminarEdges)
                        boundaryLines.Add(e);
                splittedBoundaries = SegregatePatchBoundaries(boundaryLines);
                // From the second round on, if regrouping yields as many groups as the previous
                // round, the counter is pushed to the budget so this round is the last. For
                // example, two groups that stay two groups end the loop.
                if (i > 0 && splittedBoundaries.Count == prevSplitCount) // Failed to separate the boundary.
                    i = looptryCount;   // No use of furthur looping.
                prevSplitCount = splittedBoundaries.Count;
            }   // end of for(looptryIndex)

            return boundaryLines.Count == 0;
        }   // end of method PatchBody()

        /// <summary>
        /// Builds one sheet per closed chain of trimCurves on a clone of the surface, inside a
        /// transaction, and sews it into nomBody. It returns true only if every chain is closed,
        /// built, not already covered by a coincident face, and sewn. New non-laminar edges on a
        /// chain are returned in createdLaminarEdges; laminar ones are deleted.
        /// </summary>
        public static bool PatchBody(INominalBody nomBody, ISurface surface , 
            ICollection<ITrimmedCurve> trimCurves, out ICollection<INominalEdge> createdLaminarEdges,
            double precision)
        {
            bool patchCreated = true;

            // Set first so the out parameter is always assigned, and empty when nothing is sewn.
            createdLaminarEdges = new List<INominalEdge>();

            IModel model = DefaultModeler.Modeler.CreateModel();

            // Precision is floored at LengthAccuracy and used squared for chaining. A value of
            // 1e-4 joins endpoints closer than 1e-4.
            precision = Math.Max(precision, Accuracy.LengthAccuracy); // creating surface with low precision for line with the distance less than default-precision.
            var compCurves = CompositeCurveHelper.Create(trimCurves, precision * precision);
            foreach (CompositeCurve curve in compCurves)
            {
                // An open chain marks failure, but the other chains are still tried.
                if ( !curve.IsClosed )
                {
                    patchCreated = false;
                    continue;
                }
                // Committed only after a successful sew.
                using (Transaction transaction = new Transaction())
                {
                    // Each sheet gets its own copy of the surface.
                    ISurface surf = surface.Clone();

                    ISolidBody modelerSheet = null;
                    // With several chains, each sheet is bounded by its own chain; a single chain
                    // passes the caller's original curve collection unchanged.
                    if (compCurves.Count > 1)
                        modelerSheet = model.CreateTrimmedSheet(surf, curve.GetTrimmedCurves(), precision);
                    else
                        modelerSheet = model.CreateTrimmedSheet(surf, trimCurves, precision);

                    if (modelerSheet == null)
                    {
                        patchCreated = false;
                        continue;
                    }

                    bool repeat = false;
                    //Need to check if the same surface is already available as then this code will
                    // create unnecessary coincident faces.  
                    if ((nomBody.Faces.Count <= 2) ||
                        ((surf is IPlane || surf is ICylinder) && DefaultModeler.IsParasolid))
                    {
                        // The new sheet's first face is compared with every body face. A
                        // coincident form that contains an interior point of the other face in
                        // either direction discards the sheet and marks failure.
                        IFace newFace = modelerSheet.Faces.GetFirstMember();
                        foreach (INominalFace nomFace in nomBody.Faces)
                        {
                            IFace availableFace = nomFace.ModelerFace;
                            if (GeometryComparisonHelper.CoincidentForms(newFace, availableFace))
                            {
                                if (availableFace.ContainsPoint(AnyPointInFace(newFace)) || newFace.ContainsPoint(AnyPointInFace(availableFace)))
                                {
                                    patchCreated = false;
                                    if (!modelerSheet.IsDeleted)
                                        modelerSheet.Dispose();
                                    repeat = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (repeat)
                        continue;

                    // The sheet becomes a nominal body under the same parent. The tracker records
                    // topology changes for both bodies during reversal and sewing.
                    INominalBody createdBody = NominalBody.Create(nomBody.Parent, modelerSheet);
                    List<INominalEdge> laminarEdgesToDelete = new List<INominalEdge>();
                    BodyTracker tracker = new BodyTracker(nomBody, new INominalBody[] { createdBody });
                    // The sheet is reversed when CheckPatchOrientation returns false, with the
                    // change recorded by the tracker.
                    if (!CheckPatchOrientation(nomBody, createdBody))
                        createdBody.Form.Body.Reverse(tracker);

                    // Sew up the two bodies.
                    if (nomBody.Form.Body.Sew(CollectionHelper.Create(createdBody.Form.Body),
                            precision + Accuracy.DoubleAccuracy, false, tracker, null) &&
                        tracker.SeparateBodies().Count == 0)
                    {
                        transaction.Commit();

                        // Land created new edges in nominalType.
                        Set<IEdge> allCreatedEdges = new Set<IEdge>(tracker.ChangedEdges);
                        allCreatedEdges.AddRange(tracker.CreatedEdges);
                        foreach (IEdge edge in allCreatedEdges)
                        {
                            // Search for edges on the boundary curves
                            foreach (ITrimmedCurve c in curve.GetTrimmedCurves())
                            {
                                // An edge lies on the boundary only if its start, mid and end
                                // points each project onto the same chain curve within precision.
                                // With precision 1e-5, a midpoint 2e-5 away rejects that curve.
                                if ((c.ProjectPoint(edge.StartPoint).Point - edge.StartPoint).Magnitude >= precision)
                                    continue;
                                if ((c.ProjectPoint(edge.MidPoint).Point - edge.MidPoint).Magnitude >= precision)
                                    continue;
                                if ((c.ProjectPoint(edge.EndPoint).Point - edge.EndPoint).Magnitude >= precision)
                                    continue;
                                // An edge without a design edge stops the search for that edge.
                                INominalEdge outEdge = nomBody.Form.GetDesignEdge(edge);
                                if (outEdge == null)
                                    break;
                                // Laminar matches are deleted after the loop; all other matches
                                // are handed back to the caller.
                                if (edge.Type == EdgeType.Laminar)
                                    laminarEdgesToDelete.Add(outEdge);
                                else
                                    createdLaminarEdges.Add(outEdge);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A failed sew removes the created body and marks failure.
                        if (!createdBody.IsDeleted)
                            createdBody.Delete();
                        patchCreated = false;
                    }
                    // Only the successful branch fills this list, so deletion happens just after a
                    // committed sew.
                    if (laminarEdgesToDelete.Count > 0)
                        nomBody.DeleteEdges(laminarEdgesToDelete);
                }
            }
            // The fill style is refreshed once after all chains, whatever the outcome.
            NominalBody.UpdateFillStyle(nomBody);
            return patchCreated;
        } // end of method PatchBody()

        /// <summary>
        /// Picks a point of the face away from its edges for the coincidence test. It first tries
        /// the centre of the UV box; if the face does not contain it, or an edge does, it uses the
        /// midpoint of the first iso-parameter curve through the centre's U, then through its V,
        /// and finally a default Point3D. For a planar ring, the box centre lies in the hole, so an
        /// iso-curve midpoint is used.
        /// </summary>
        public static Point3D AnyPointInFace(IFace face)
        {
            ICollection<IEdge> faceEdges = face.Edges;
            ParamUV uv = face.BoxUV.Center;
            ISurfaceEvaluation eval = face.Evaluate(uv);
            if (face.ContainsPoint(eval.Point))
            {
                bool edgePoint = false;
                foreach (IEdge e in faceEdges)
                    if (e.ContainsPoint(eval.Point))
                    {
                        edgePoint = true;
                        break;
                    }
                if (!edgePoint)
                    return eval.Point;
            }
            IList<ITrimmedCurve> crvs;
            // An iso curve may fail to extract or be empty, so both directions are tried before
            // giving up.
            if (face.ExtractIsoParamCurve(UorV.V, uv.U, out crvs) && crvs.Count > 0)
                return crvs[0].MidPoint;
            if (face.ExtractIsoParamCurve(UorV.U, uv.V, out crvs) && crvs.Count > 0)
                return crvs[0].MidPoint;
            return new Point3D();
        }
    }   // end of class PatchHelper
}   // end of namespace OblaLio.Commands
