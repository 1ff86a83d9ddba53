/*
 * Builds the outer fill of a bent-face sheet metal form and reads that form's length parameters.
 * FillFlangeFormFaces drives the main path. FindBoundaryGeometry picks the form's outer boundary
 * edges that lie in a planar start face and returns them as a profile, plus a segment one
 * thickness long along that face's normal. CutFlangeForm extrudes the profile along that segment,
 * subtracts it from the body and deletes the piece holding the form faces. GetFlangeFormParams
 * validates H, R1, R2, Alpha and FlatLength, which ResetFlatLengthParameter turns into a new flat
 * length through the k factor; SortEdgeByGroup and DetachFormFaces handle edge ordering and face
 * detaching.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share no state beyond the model edits they
    /// make.
    /// </summary>
    public class FlangeFormHelper
    {
        /// <summary>
        /// Orders edges into chains that connect end to end through the vertices of each edge's
        /// master edge, while tracking the matching driving-edge vertices. Each group keeps four
        /// open ends in groupEnds: p4 and p3 are the master-edge head and tail, and p1 and p2 are
        /// the driving-edge vertices paired with them. Returns false on empty input or when no live
        /// edge produced a group.
        /// </summary>
        public static bool SortEdgeByGroup(IList<INominalEdge> nomEdges, out ICollection<IList<INominalEdge>> sortedGroups)
        {
            sortedGroups = new List<IList<INominalEdge>>();
            // sortedGroups is assigned before this check, so callers get an empty collection
            // rather than an unset value on the false path.
            if (nomEdges.IsEmpty())
            {
                return false;
            }
            IVertex p1 = null;
            IVertex p2 = null;
            IVertex p3 = null;
            IVertex p4 = null;
            // Working copy: edges are removed as they are placed or dropped, so the outer loop
            // ends once every input edge is used.
            List<INominalEdge> edges = new List<INominalEdge>(nomEdges);
            var groupEnds = new Dictionary<IList<INominalEdge>, IVertex[]>();
            while (edges.Count > 0)
            {
                // Each pass first tries to extend every existing group and only then seeds a new
                // one, so a freshly seeded group is extended on the following pass.
                foreach (var group in sortedGroups)
                {
                    IVertex[] ends = groupEnds[group];
                    p1 = ends[0];
                    p2 = ends[1];
                    p3 = ends[2];
                    p4 = ends[3];
                    // Repeats the sweep up to the starting edge count, because an edge may only
                    // fit after another edge has moved a group end. A sweep that attaches nothing
                    // stops the repetition early.
                    for (int j = edges.Count, l = 0; l < j; ++l)
                    {
                        bool isOkay = false;
                        for (int i = 0; i < edges.Count; ++i)
                        {
                            INominalEdge nomEdge = edges[i];
                            if (!nomEdge.IsDeleted)
                            {
                                // When the driving-edge ends p1 and p2 are the same vertex, the
                                // chain counts as closed and nothing more is attached to it.
                                if (p1 != null && p1.Equals(p2))
                                {
                                }
                                else
                                {
                                    IEdge modelerDrivingEdge = nomEdge.ModelerEdge;
                                    IVertex v1 = modelerDrivingEdge.Start;
                                    IVertex v2 = modelerDrivingEdge.End;
                                    IEdge modelerEdge = nomEdge.GetMaster().ModelerEdge;
                                    IVertex v3 = modelerEdge.Start;
                                    IVertex v4 = modelerEdge.End;
                                    // Matching compares vertex positions, not vertex identity.
                                    // Example: with ends p4=A and p3=B, an edge whose master runs
                                    // B to C is appended and moves p3 to C, while an edge whose
                                    // master ends at A is prepended and moves p4 to that edge's
                                    // master start.
                                    if (group.IsEmpty())
                                    {
                                        group.Add(nomEdge);
                                        p4 = v3;
                                        p1 = v1;
                                        p3 = v4;
                                        p2 = v2;
                                    }
                                    else if (p3 != null && v3 != null && p3.Position == v3.Position)
                                    {
                                        group.Add(nomEdge);
                                        p3 = v4;
                                        p2 = v2;
                                    }
                                    else if (p3 != null && v4 != null && p3.Position == v4.Position)
                                    {
                                        // The edge's master end meets the tail, so the edge is
                                        // attached reversed: its master start becomes the new
                                        // tail, and its driving start becomes the paired p2.
                                        group.Add(nomEdge);
                                        p3 = v3;
                                        p2 = v1;
                                    }
                                    else if (p4 != null && v3 != null && p4.Position == v3.Position)
                                    {
                                        // The edge's master start meets the head, so it is
                                        // prepended reversed, and its master end becomes the new
                                        // head.
                                        group.Insert(0, nomEdge);
                                        p4 = v4;
                                        p1 = v2;
                                    }
                                    else if (p4 == null || v4 == null || p4.Position != v4.Position)
                                    {
                                        // No end matches, so the edge stays in the list for a
                                        // later sweep or for seeding a new group.
                                        continue;
                                    }
                                    else
                                    {
                                        group.Insert(0, nomEdge);
                                        p4 = v3;
                                        p1 = v1;
                                    }

                                    // Removing at i while i keeps counting upward passes over the
                                    // edge that slides into slot i; the repeating sweep above
                                    // picks it up on its next run.
                                    edges.RemoveAt(i);
                                    isOkay = true;
                                }
                            }
                        }
                        if (!isOkay)
                        {
                            break;
                        }
                    }
                    // Writes the moved ends back so that the next pass resumes this group from
                    // them.
                    groupEnds[group] = new[] { p1, p2, p3, p4 };
                }


                // Seeds a new group from the first remaining edge. An edge that is not alive is
                // dropped instead, which still shrinks the list and keeps the loop finite.
                if (edges.Count > 0)
                {
                    INominalEdge edge = edges[0];
                    if (edge.IsAlive())
                    {
                        IList<INominalEdge> group = new List<INominalEdge>();
                        IEdge modelerDrivingEdge = edge.ModelerEdge;
                        IVertex v1 = modelerDrivingEdge.Start;
                        IVertex v2 = modelerDrivingEdge.End;
                        IEdge modelerEdge = edge.GetMaster().ModelerEdge;
                        IVertex v3 = modelerEdge.Start;
                        IVertex v4 = modelerEdge.End;
                        p4 = v3;
                        p1 = v1;
                        p3 = v4;
                        p2 = v2;
                        group.Add(edges[0]);
                        edges.Remove(edges[0]);
                        sortedGroups.Add(group);
                        groupEnds[group] = new[] { p1, p2, p3, p4 };
                    }
                    else
                    {
                        edges.RemoveAt(0);
                    }
                }
            }
            return !CollectionHelper.IsEmpty(sortedGroups); 
        }
        /// <summary>
        /// 提取flange external boundary
        /// </summary>
        public static bool FindBoundaryGeometry(ISheetMetalBehavior behavior, ICollection<INominalFace> foldedFormFaces,
            out IList<ITrimmedCurve> profile, out double stitchTol, out ITrimmedCurve trajectory)
        {
            // Outputs get their defaults first, so every false return leaves trajectory null and
            // profile empty.
            trajectory = null;
            profile = EmptyList<ITrimmedCurve>.Default;
            stitchTol = Accuracy.FitTolerance;
            //step 1
            // nominal edges on external boundary
            List<INominalEdge> nomEdges = new List<INominalEdge>();
            foreach (INominalFace nomFace in foldedFormFaces)
            {
                foreach (INominalEdge nomEdge in nomFace.Edges)
                {
                    // An edge qualifies when it lies on the outer loop of a form face and at least
                    // one of its faces is outside the form set. The break below adds it once, even
                    // when several such faces exist.
                    if (nomEdge.ModelerEdge.GetFin(nomFace.ModelerFace).Loop.IsOuter)
                    {
                        foreach (INominalFace nf in nomEdge.Faces)
                        {
                            if (!foldedFormFaces.Contains(nf))
                            {
                                // For a sharp edge, the thickness mate of the outside face is
                                // looked for first through offset relationships near the edge
                                // midpoint, and then by ray tracing.
                                if (!nomEdge.ModelerEdge.IsSmooth)
                                {
                                    INominalFace faceB = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(nf,
                                        behavior.Thickness, nomEdge.ModelerEdge.MidPoint, null);
                                    if (faceB == null)
                                    {
                                        FacePairSearchCriteria criteria =
                                            new FacePairSearchCriteria(FaceOffsetSide.NextToCorners, behavior.Thickness);
                                        double bbIntersectParam;
                                        IFace modelerFace =
                                            OffsetRelationshipHelper.RayTraceThicknessFace(nf.ModelerFace, criteria,
                                                out bbIntersectParam);
                                        if (modelerFace != null)
                                        {
                                            faceB = nf.Parent.Form.GetDesignFace(modelerFace);
                                        }
                                    }
                                    // If that mate touches the form face, the continue moves on to
                                    // the edge's next face, so the edge can still qualify through
                                    // another outside face.
                                    if (faceB != null && nomFace.AdjacentFaces.Contains(faceB))//external boundary edge adjacent faces should not be thickness faces
                                    {
                                        continue;
                                    }
                                }
                                nomEdges.Add(nomEdge);
                                break;
                            }
                        }
                    }
                }
            }
            // Chains group the collected edges into connected runs; each run is stored as a set of
            // edges.
            Set<Set<INominalEdge>> chains = new Set<Set<INominalEdge>>();
            foreach (var chain in NominalEdgeChain.CreateChains(nomEdges, false))
            {
                Set<INominalEdge> chain1 = new Set<INominalEdge>(chain.Edges);
                chains.Add(chain1);
            }
            INominalBody nomBody;
            // Fails unless all collected edges belong to one nominal body.
            if (!NominalHelper.TryGetCommonNominalBody(nomEdges, out nomBody))
            {
                return false;
            }
            INominalFace startFace = null;
            var connectedBoundaries = new List<IList<INominalEdge>>();
            // Only the first chain in enumeration order is used, because the break at the end of
            // this loop stops after one chain. A chain with no live edges fails the whole call.
            foreach (var nomEdgeGroup in chains)
            {
                ICollection<INominalEdge> nomEdgeCol = nomEdgeGroup.GetAliveNomEdges();
                if (nomEdgeCol.IsEmpty())
                {
                    return false;
                }
                List<INominalEdge> connectedBoundary = new List<INominalEdge>();
                foreach (INominalEdge e in nomEdgeCol)
                {
                    INominalEdge edge = e;
                    // The start face is chosen once, from the first edge that has a planar face
                    // outside the form with a thickness mate found by either search. Later edges
                    // only extend the boundary list.
                    if (startFace == null)
                    {
                        Point3D midPoint = e.ModelerEdge.MidPoint;
                        foreach (INominalFace nomFace in e.Faces)
                        {
                            if (nomFace.ModelerFace.SurfaceType == SurfaceType.Plane &&
                                !foldedFormFaces.Contains(nomFace))
                            {
                                INominalFace mateFace =
                                    OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(nomFace,
                                        behavior.Thickness, midPoint, null);
                                if (mateFace == null)
                                {
                                    FacePairSearchCriteria criteria =
                                        new FacePairSearchCriteria(FaceOffsetSide.NextToCorners, behavior.Thickness);
                                    double mmIntersectParam;
                                    IFace ff = OffsetRelationshipHelper.RayTraceThicknessFace(nomFace.ModelerFace, criteria, out mmIntersectParam);
                                    if (ff == null)
                                    {
                                        continue;
                                    }
                                }
                                startFace = nomFace;
                                break;
                            }
                        }
                    }
                    connectedBoundary.Add(edge);
                }
                connectedBoundaries.Add(connectedBoundary);
                break;
            }
            if (startFace == null || !startFace.IsAlive())
            {
                return false;
            }
            // Both the profile plane and the trajectory direction come from this start face, so it
            // must be planar.
            IPlane detectedPlane = startFace.ModelerFace.GetGeometry<IPlane>();
            if (detectedPlane == null)
            {
                return false;
            }
            profile = new List<ITrimmedCurve>();
            foreach (INominalEdge e in connectedBoundaries.GetFirstMember())
            {
                IEdge modelerEdge = e.ModelerEdge;
                // Only boundary edges lying in the start plane go into the profile. stitchTol
                // rises to the largest edge precision so that later stitching can absorb it.
                if (detectedPlane.ContainsCurve(modelerEdge))
                {
                    stitchTol = Math.Max(modelerEdge.PrecisionWithVertices(), stitchTol);
                    profile.Add(TrimmedCurve.Copy(modelerEdge));
                }
            }
            if (profile.IsEmpty())
            {
                return false;
            }

            // The trajectory runs one thickness against the face normal from the first curve's
            // midpoint. Example: thickness 2, normal (0,0,1) and midpoint (5,0,0) give a segment
            // ending at (5,0,-2).
            Point3D p = (profile.GetFirstMember()).MidPoint;
            Direction normal = startFace.ModelerFace.Normal();
            // thickness area trajectory (thickness area dominate)
            trajectory = new LineSegment(p, p - behavior.Thickness * normal);
            return true;
        }
        /// <summary>
        /// detach nominal faces from bodies, create independent body for each connect face group
        /// </summary>
        private static ICollection<INominalBody> DetachFormFaces(ICollection<INominalFace> nomFaces)
        {
            // Returns an empty collection on empty input, on any failed or dead detach, or when a
            // detached body is closed. In those cases the list built so far is discarded.
            if (nomFaces.Count == 0)
            {
                return EmptyCollection<INominalBody>.Default;
            }

            // Faces are bucketed by owning body so that connected groups are worked out within a
            // single body.
            MultiValueDictionary<INominalBody, INominalFace> dict =
                new MultiValueDictionary<INominalBody, INominalFace>();
            foreach (INominalFace nomFace in nomFaces)
            {
                dict.Add(nomFace.Parent, nomFace);
            }
            List<INominalBody> list = new List<INominalBody>();
            foreach (KeyValuePair<INominalBody, ICollection<INominalFace>> pair in dict)
            {
                foreach (ICollection<INominalFace> col in ConnectivityHelper.GetConnectedFaceGroups(pair.Value))
                {
                    INominalBody body;
                    if (!DetachFacesHelper.DetachFaces(col, true, null, out body) || !body.IsAlive())
                    {
                        return EmptyCollection<INominalBody>.Default;
                    }
                    // Each detached group must form an open body, so a group that closes up on its
                    // own fails the whole call.
                    if (((IBodyWithFacesInternal)body.Form.Body).IsClosedBody)
                    {
                        return EmptyCollection<INominalBody>.Default;
                    }
                    list.Add(body);
                }
            }
            return list;
        }

        /// <summary>
        /// reset flat length parameter via current k factor
        /// this functionality should be provided by the kernel
        /// </summary>
        public static bool ResetFlatLengthParameter(ISheetMetalForm form)
        {
            // Needs the H, R1, R2 and Alpha parameters plus the behavior of the form's parent; any
            // missing piece returns false without changing the form.
            double h, r1, r2, alpha, oldFlatLength;
            if (!GetFlangeFormParams(form, out h, out r1, out r2, out alpha, out oldFlatLength))
            {
                return false;
            }
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(form.Parent);
            if (behavior == null)
            {
                return false;
            }
            // l is the R2 minus R1 gap; a zero gap is rejected before the k factor lookup.
            double l = r2 - r1;
            if (Accuracy.LengthIsZero(l))
            {
                return false;
            }
            double kf;
            // The absolute bend angle is passed because GetFlangeFormParams accepts a negative
            // alpha. A zero k factor is also rejected.
            if (!SheetWrapper.FindKFactor(behavior, null, r1, l, Math.Abs(alpha), out kf) ||
                Accuracy.LengthIsZero(kf))
            {
                return false;
            }
            // Neutral radius is R1 + kf*l, and the flat length adds that arc to H. Example: H=10,
            // R1=2, R2=3, kf=0.4 and alpha=π/2 give 2.4 and 10 + 2.4*1.5708 ≈ 13.77.
            double olLen = (r1 + kf * l);
            double faceLen = h + olLen * Math.Abs(alpha);
            form.SetParameter(SheetMetalFormParameterType.FlatLength,
                new SheetMetalObjectLengthParameterValue(faceLen));
            return true;
        }

        private static bool GetFormLengthParamValue(ISheetMetalObjectParameterValue lParam, out double l)
        {
            // l stays -1 only when the value is not a length. A length below LengthAccuracy, such
            // as zero or a negative value, is returned as read but reported as false.
            l = -1;
            var param = lParam as SheetMetalObjectLengthParameterValue;
            if (param == null)
            {
                return false;
            }
            l = param.Value;
            if (l < Accuracy.LengthAccuracy)
            {
                return false;
            }

            return true;
        }

        public static bool GetFlangeFormFlatLength(ISheetMetalForm form, out double flatLength)
        {
            // Returns true with -1 when the form has no FlatLength entry. It returns false only
            // for a form that is not a bent face, or for an invalid stored value.
            flatLength = -1;
            if (form.Type != SheetMetalFormType.BentFace)
            {
                return false;
            }
            ISheetMetalObjectParameterValue param;
            if (form.Parameters.TryGetValue(SheetMetalFormParameterType.FlatLength, out param))
            {
                if (!GetFormLengthParamValue(param, out flatLength))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool GetFlangeFormParams(ISheetMetalForm form, out double h, out double r1, out double r2,
            out double alpha, out double flatLen)
        {
            // H, R1, R2 and Alpha are required, while FlatLength is optional and stays -1 when
            // absent. Values already read keep what they hold when a later check fails.
            h = r1 = r2 = alpha = flatLen = -1;
            if (form.Type != SheetMetalFormType.BentFace)
            {
                return false;
            }
            ISheetMetalObjectParameterValue param;
            if (!form.Parameters.TryGetValue(SheetMetalFormParameterType.H, out param))
            {
                return false;
            }
            if (!GetFormLengthParamValue(param, out h))
            {
                return false;
            }
            if (!form.Parameters.TryGetValue(SheetMetalFormParameterType.R1, out param))
            {
                return false;
            }
            if (!GetFormLengthParamValue(param, out r1))
            {
                return false;
            }

            if (!form.Parameters.TryGetValue(SheetMetalFormParameterType.R2, out param))
            {
                return false;
            }
            if (!GetFormLengthParamValue(param, out r2))
            {
                return false;
            }
            if (form.Parameters.TryGetValue(SheetMetalFormParameterType.FlatLength, out param))
            {
                if (!GetFormLengthParamValue(param, out flatLen))
                {
                    return false;
                }
            }

            if (!form.Parameters.TryGetValue(SheetMetalFormParameterType.Alpha, out param))
            {
                return false;
            }
            var angleParam = param as SheetMetalObjectAngleParameterValue;
            if (angleParam == null)
            {
                return false;
            }
            // Only a zero angle is rejected, so the sign of alpha is passed through to callers.
            alpha = angleParam.Value;
            if (Accuracy.AngleIsZero(alpha))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// extrude the flange boundary profile along the trajectory and subtract it from the body,
        /// then delete the pieces that hold the form faces
        /// </summary>
        private static bool CutFlangeForm(INominalBody nomBody, ICollection<INominalFace> nomFaces,
            IList<ITrimmedCurve> profile, ITrimmedCurve trajectory)
        {
            // The profile must stitch into exactly one composite curve at the squared length
            // accuracy; otherwise nothing is built.
            CompositeCurve compositeCurve;
            if (
                !CompositeCurveHelper.Create(profile, Accuracy.LengthAccuracySquared).TryGetSingleMember(out compositeCurve))
            {
                return false;
            }
            using (Transaction transaction = new Transaction())
            {
                // The tool solid is the profile swept along the trajectory, and it is disposed
                // when this block ends.
                using (
                    ISolidBody solidBody =
                        DefaultModeler.Modeler.CreateModel().ExtrudeSketch(CollectionHelper.Create(new ITrimmedCurve[] { trajectory }),
                            compositeCurve.TrimmedCurves, null, true, true, null))
                {
                    if (solidBody == null)
                    {
                        return false;
                    }
                    // Wraps the tool as a nominal body in the same parent so that the tracker can
                    // follow it, and gives it the target body's appearance.
                    INominalBody nomTool = NominalBody.Create(nomBody.Parent, solidBody);
                    new BodyAppearanceHelper(nomBody).Apply(nomTool);

                    using (BodyTracker tracker = new BodyTracker(nomBody, new INominalBody[] { nomTool }))
                    {
                        ISolidBody body = nomBody.Form.Body;
                        ISolidBody tool = nomTool.Form.Body;
                        BooleanOperation op = BooleanOperation.Difference;
                        tracker.IgnoreToolFaceColor = true;
                        BooleanOptions options = new BooleanOptions
                        {
                            AllowDisjoint = NominalBody.GetAllowDisjoint(op),
                            SplitBody = true,
                            AllowNonManifold = true
                        };
                        // A difference with SplitBody set leaves separate pieces instead of one
                        // body. The tool is deleted whether or not the boolean succeeded.
                        bool ok = body.Boolean(tool, op, options, tracker, null);
                        if (!nomTool.IsDeleted)
                        {
                            nomTool.Delete();
                        }
                        if (!ok)
                        {
                            return false;
                        }
                        // Exactly two pieces are required: the one holding the form faces and the
                        // remainder.
                        if (body.PieceCount != 2)
                        {
                            return false;
                        }
                    }
                    // Form faces are re-read as alive faces because the boolean may have replaced
                    // some of them.
                    ICollection<INominalFace> aliveNom1 = nomFaces.GetAliveNomFaces();
                    using (BodyTracker tracker = new BodyTracker(true, nomBody, EmptyCollection<INominalBody>.Default, null))
                    {
                        // Deletes the pieces that contain the form faces. Exactly one piece with
                        // faces must remain afterwards.
                        if (!nomBody.Form.Body.DeletePieces(aliveNom1.GetModelerFaces(), tracker))
                        {
                            return false;
                        }
                        if (nomBody.Form.Body.PieceCount != 1 || nomBody.Faces.Count == 0)
                        {
                            return false;
                        }

                        // Commit is reached only on this path; every earlier return leaves the
                        // transaction uncommitted.
                        transaction.Commit();
                        return true;
                    }
                }
            }
        }
        /// <summary>
        /// 填补已创建的flange外围的面
        /// </summary>
        public static bool FillFlangeFormFaces(ISheetMetalBehavior behavior, INominalBody nomBody, ICollection<INominalFace> nomFaces, out ICollection<INominalFace> newThicknessFaces)
        {
            // On every false return, newThicknessFaces stays the empty default.
            newThicknessFaces = EmptyCollection<INominalFace>.Default;
            // step 1, get profile from external boundary geometry
            IList<ITrimmedCurve> profile;
            double stitchTol;
            ITrimmedCurve trajectory;

            if (!FindBoundaryGeometry(behavior, nomFaces, out profile, out stitchTol, out trajectory))
            {
                return false;
            }
            //step 2, create tool body from extrude flange boundary geometry along flatten plane normal direction
            using (Transaction transaction = new Transaction())
            {
                // Faces are snapshotted before cutting so that faces created by the cut can be
                // told apart afterwards.
                Set<INominalFace> oldAllFaces = new Set<INominalFace>(nomBody.Faces);
                //step 3, ExtrudeTool technics to cut flange external boundary geometry
                if (!CutFlangeForm(nomBody, nomFaces, profile, trajectory))
                {
                    // try again, i.e. CurvedFace
                    double length = trajectory.Length;
                    // The retry line moves each end by a tenth of the trajectory length along the
                    // tangent vectors returned at the start and end. Example: a length of 2 moves
                    // each end by 0.2.
                    Point3D p1 = trajectory.StartPoint + 0.1 * length * TrimmedCurve.StartTangentOut(trajectory);
                    Point3D p2 = trajectory.EndPoint + 0.1 * length * TrimmedCurve.EndTangentOut(trajectory);

                    ITrimmedCurve line = new LineSegment(p1, p2);
                    if (!CutFlangeForm(nomBody, nomFaces, profile, line))
                    {
                        return false;
                    }
                }
                // After either cut, the body must be closed or the call fails.
                if (!((IBodyWithFacesInternal)nomBody.Form.Body).IsClosedBody)
                {
                    return false;
                }
                Set<INominalFace> allFacesNow = new Set<INominalFace>(nomBody.Faces);
                // 填充后wall 上的所有标准面
                allFacesNow.RemoveRange(oldAllFaces);
                newThicknessFaces = new Set<INominalFace>();
                // For each profile curve, the first new face containing its midpoint is taken.
                // Faces already chosen are skipped, so a face matches at most one curve.
                foreach (var curve in profile)
                {
                    foreach (var nomFace in allFacesNow)
                    {
                        if (newThicknessFaces.Contains(nomFace))
                        {
                            continue;
                        }

                        if (nomFace.ContainsPoint(curve.MidPoint))
                        {
                            newThicknessFaces.Add(nomFace);
                            break;
                        }
                    }
                }
                // Both cut attempts run inside this outer transaction, which commits only here.
                transaction.Commit();
                return true;
            }
        }
    }
}
