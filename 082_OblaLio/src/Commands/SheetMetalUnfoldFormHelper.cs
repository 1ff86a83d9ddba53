/*
 * Flattens the sheet-metal forms of an unfolded part. ProcessForms first turns each aerospace form
 * into a flat bend body: it copies the form's bend and wall faces, flattens them, thickens the
 * result and cuts the form out of the plate. Then, unless the part is Wrapped with no per-form
 * overrides, it replaces profile-projection forms with sketch outlines and deletes remove-type
 * forms. Both of those paths go through FillFormFaces. For a flange, FillFormFaces fills the faces
 * and thickens a copy; for other form types it deletes the faces and patches the hole, falling
 * back to patching one boundary chain at a time. Most edits run inside a Transaction that is
 * committed only when the step's checks pass.
 */
#nullable disable
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UserInterface;

#nullable enable
namespace OblaLio.Commands
{
    /// <summary>
    /// Stateless helper: every member is static and works only on the bodies, faces and unfold info
    /// passed in.
    /// </summary>
    public class SheetMetalUnfoldFormHelper
    {
        /// <summary>
        /// Fills the flange form's faces through FlangeFormHelper, then, when unfold info is given,
        /// adds a thickened copy of the filled boundary faces to the unfold. It returns false for a
        /// null form, an empty face collection or a failed fill, and also when the unfold marking
        /// fails even though the fill itself went through.
        /// </summary>
        public static bool FillFlangeFormFacesAndCreateUnfold(ISheetMetalBehavior behavior,
           ISheetMetalUnfoldInfo? unfoldInfo, ISheetMetalForm? form, ICollection<INominalFace> nomFaces)
        {
            if (form == null || nomFaces.Count == 0)
                return false;

            // The parent body of the first face stands for the whole collection, so every face is
            // expected to lie on that one body.
            INominalBody nomBodyForm = CollectionHelper.GetFirstMember(nomFaces).Parent;

            if (!FlangeFormHelper.FillFlangeFormFaces(behavior, nomBodyForm, nomFaces, out ICollection<INominalFace> boundaryFaces))
                return false;

            // With no unfold info the fill alone counts as success; with unfold info the marking
            // result decides.
            if (unfoldInfo != null && !MarkFlangeFormInUnfold(unfoldInfo, behavior, nomBodyForm, boundaryFaces, form))
                return false;

            return true;
        }

        /// <summary>
        /// Copies the filled faces into a separate sheet body and thickens it by the form's flat
        /// length. It wraps the result as a new nominal body under the same parent, with the source
        /// body's appearance, and gives it the source body's unfold path. The thickening distance
        /// comes from the form, not from the sheet thickness.
        /// </summary>
        public static bool OffsetFlangeForm(ISheetMetalUnfoldInfo? unfoldInfo,
       INominalBody nomFormBody, ICollection<INominalFace> filledFaces, ISheetMetalBehavior behavior, ISheetMetalForm? form)
        {
            if (form is null || !NominalHelper.IsAlive(nomFormBody) || nomFormBody.Parent is null || filledFaces.Count == 0)
                return false;

            // A form with no flat length cannot be offset, so the copy is never made.
            if (!FlangeFormHelper.GetFlangeFormFlatLength(form, out double dimension))
                return false;

            // CopyFaces builds a new modeler body holding only the filled faces; the source body
            // keeps its own faces.
            ISolidBody? modelerBody = ((ISolidBodyInternal)nomFormBody.Form.Body).CopyFaces(NominalHelper.GetModelerFaces(filledFaces));
            if (modelerBody == null)
                return false;
            // When thickening fails, the temporary copy is disposed unless it is already deleted,
            // so the failed call leaves no stray modeler body behind.
            if (!((IBodyWithFacesInternal)modelerBody).Thicken(dimension, false, null, null))
            {
                if (!modelerBody.IsDeleted)
                    modelerBody.Dispose();
                return false;
            }

            INominalBody nomBody = NominalBody.Create(nomFormBody.Parent, modelerBody);

            new BodyAppearanceHelper(nomFormBody).Apply(nomBody);

            // The new body is registered under the same unfold path as the body it was copied
            // from, so unfold lookups such as GetTransform treat both alike.
            UnfoldPath path = unfoldInfo.GetUnfoldPath(nomFormBody);
            unfoldInfo.SetUnfoldPath(nomBody, path);

            return true;
        }

        /// <summary>
        /// Decides from the behavior's FlattenFormType whether the filled flange gets an offset
        /// body. ProfileProjection and Remove both lead to OffsetFlangeForm. Any other type,
        /// Wrapped for example, returns false, so the caller reports failure even though its faces
        /// were already filled.
        /// </summary>
        private static bool MarkFlangeFormInUnfold(ISheetMetalUnfoldInfo unfoldInfo, ISheetMetalBehavior behavior, INominalBody nomBody, ICollection<INominalFace> filledFaces, ISheetMetalForm form)
        {
            // An empty set of boundary faces gives nothing to copy, so the call fails before the
            // flatten type is read.
            if (filledFaces.Count == 0)
                return false;

            FlattenFormType flattenType = behavior.FlattenFormType;
            switch (flattenType)
            {
                case FlattenFormType.ProfileProjection:
                case FlattenFormType.Remove:
                    if (!OffsetFlangeForm(unfoldInfo, nomBody, filledFaces, behavior, form))
                        return false;
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Recognises a four-sided planar chamfer face in an aerospace part. Each fin's neighbour
        /// is mapped to the folded part; for a sheet face there, the face one sheet thickness away
        /// is mapped back to the unfolded part. That face must lie across the opposite fin
        /// (fin.Next.Next), with all four edges straight and every neighbour planar. The face
        /// angles across the two opposite edges then pick which fin is outer and which is inner.
        /// Both out fins stay null whenever false is returned.
        /// </summary>
        private static bool IsChamferFace(ICollection<INominalFace> nomFaces, //Planar face with 4 boundary edges
                              out IFin? finOuter,
                              out IFin? finInner) //Opposite the outer fin
        {
            finOuter = null;
            finInner = null;

            // Exactly one face is accepted; a group of faces is never treated as a chamfer.
            if (nomFaces.Count != 1)
                return false;

            INominalFace nomFace = CollectionHelper.GetFirstMember(nomFaces);

            if (!NominalHelper.IsAlive(nomFace))
                return false;

            IFace face = nomFace.ModelerFace;
            // A plane with a single loop of four fins; a face with a hole has more loops and is
            // rejected.
            if (face.Surface.SurfaceType != SurfaceType.Plane || face.Loops.Count != 1 || CollectionHelper.GetFirstMember(face.Loops).Fins.Count != 4) //Chamfer face has 4 edges
                return false;

            // Only parts of type Aerospace are checked, and their unfold info must point back to a
            // folded part of type Sheet. That folded part supplies the thickness used to find the
            // opposite face.
            IPart? part = nomFace.GetParent<IPart>();
            if (part is null || part.Type != PartType.Aerospace)
                return false;
            ISheetMetalUnfoldInfo? unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
            if (unfoldInfo == null)
                return false;
            IPart foldPart = unfoldInfo.FoldedPart!;
            if (foldPart == null || foldPart.Type != PartType.Sheet)
                return false;
            ISheetMetalBehavior? foldBehavior = SheetMetalBehavior.GetBehavior(foldPart);
            if (foldBehavior == null)
                return false;

            // Each of the four fins is tried as the outer fin candidate in loop order; the first
            // one that passes every test ends the search.
            foreach (IFin fin in CollectionHelper.GetFirstMember(face.Loops).Fins)
            {
                // The partner fin lies on the neighbouring face across this fin's edge. Its Face
                // gives the neighbour, which must be a live nominal face on the same body.
                IFin? finPartner = FinHelper.GetPartner(fin);

                INominalFace? nomAdjFace = NominalHelper.GetNominalFace(nomFace.Parent, finPartner.Face);
                if (!NominalHelper.IsAlive(nomAdjFace))
                    continue;

                // The neighbour is an unfolded face; its folded counterparts are searched for a
                // sheet face that has a partner one thickness away.
                IEnumerable<INominalFace> nomFormFaces = unfoldInfo.GetFoldedNominalFaces(nomAdjFace);
                foreach (INominalFace nomFormFace in nomFormFaces)
                {
                    if (SheetMetalHelper.IsSheetFace(nomFormFace))
                    {
                        // Looks for the face at the sheet thickness from the folded sheet face,
                        // for example the opposite skin of a plate whose faces lie 2 units apart.
                        INominalFace? nomLimFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(nomFormFace, foldBehavior.Thickness, null, null);
                        if (nomLimFace != null)
                        {
                            // In a four-fin loop, Next.Next is the fin opposite the current one,
                            // so its partner is the neighbour across the opposite edge.
                            IFin? finPartnerPartner = FinHelper.GetPartner(fin.Next.Next);
                            // Only the first unfolded counterpart of the thickness-offset face is
                            // compared with that opposite neighbour.
                            INominalFace? nomLimFacePartner = CollectionHelper.GetFirstMember(unfoldInfo.GetUnfoldedNominalFaces(nomLimFace));

                            if (finPartnerPartner != null
                                && NominalHelper.IsAlive(nomLimFacePartner)
                                && nomLimFacePartner.ModelerFace.Equals(finPartnerPartner.Face) //the face offset by thickness in the unfold is the one across fin.Next.Next
                                && nomAdjFace.ModelerFace.SurfaceType == SurfaceType.Plane
                                && nomLimFacePartner.ModelerFace.SurfaceType == SurfaceType.Plane
                                && TrimmedCurve.GetCurveType(fin.Edge) == CurveType.Line //All 4 edges are linear
                                && TrimmedCurve.GetCurveType(fin.Previous.Edge) == CurveType.Line
                                && TrimmedCurve.GetCurveType(fin.Next.Edge) == CurveType.Line
                                && TrimmedCurve.GetCurveType(fin.Next.Next.Edge) == CurveType.Line)
                            {
                                // The partners of the two side fins (Previous and Next) must exist
                                // and lie on planes; curved side neighbours reject the candidate.
                                IFin? finAdjAdj = FinHelper.GetPartner(fin.Previous);
                                IFin? finLimAdjFin = FinHelper.GetPartner(fin.Next);
                                if (finAdjAdj != null && finLimAdjFin != null &&
                                    finAdjAdj.Face.Surface.SurfaceType == SurfaceType.Plane //surfaces need to be planes
                                    && finLimAdjFin.Face.Surface.SurfaceType == SurfaceType.Plane)
                                {
                                    // Both angles are measured at parameter 0.5 on the shared
                                    // edges. For example, 135 degrees against the neighbour across
                                    // fin and 45 degrees across the opposite fin make fin outer
                                    // and fin.Next.Next inner. The mirrored case swaps them. If
                                    // both angles fall on the same side of a right angle, nothing
                                    // is assigned and the search goes on.
                                    if (EdgeHelper.GetFaceAngle(finPartner.Edge, face, nomAdjFace.ModelerFace, 0.5) > Math.PI / 2 && EdgeHelper.GetFaceAngle(finPartnerPartner.Edge, face, nomLimFacePartner.ModelerFace, 0.5) < Math.PI / 2) // OUTER
                                    {
                                        finOuter = fin;
                                        finInner = fin.Next.Next;
                                    }
                                    else if (EdgeHelper.GetFaceAngle(finPartner.Edge, face, nomAdjFace.ModelerFace, 0.5) < Math.PI / 2 && EdgeHelper.GetFaceAngle(finPartnerPartner.Edge, face, nomLimFacePartner.ModelerFace, 0.5) > Math.PI / 2)
                                    {
                                        finOuter = fin.Next.Next;
                                        finInner = fin;
                                    }
                                    // The return happens only once both fins are set, so a failed
                                    // angle test moves on to the next folded face or fin.
                                    if (finOuter != null && finInner != null)
                                        return true;
                                }
                            }
                        }
                    }
                }
            }
            // No fin met all conditions; both out fins are still null.
            return false;
        }

        /// <summary>
        /// Puts the plane on the face in the master's local frame, trying one orientation and then
        /// the other. Returns false when both attempts fail and the face was not replaced.
        /// </summary>
        private static bool ReplaceFace(INominalFace targetNomFace, IPlane replacementPlane)
        {
            if (targetNomFace.IsDeleted || replacementPlane == null)
                return false;
            // Geometry is replaced on the master face. The replacement plane is given in the frame
            // of the occurrence passed in, so it is moved into the master's frame below.
            INominalFace nomFace = Occurrence.GetMaster(targetNomFace);
            IFace face = nomFace.ModelerFace;
            // The master-to-occurrence transform is inverted to map the occurrence frame back into
            // the master's local frame.
            Matrix transformToLocal = TransformOcc.GetTransformFromMaster(targetNomFace).Inverse * Matrix.Identity;
            Direction replacementNormal = replacementPlane.Direction;

            // A trimmed surface is unwrapped to its underlying surface; otherwise the plane itself
            // is used as a surface. If neither works, the call fails before any change.
            ISurface? replacementSurface = replacementPlane is ITrimmedSurface trimmedSurface ? trimmedSurface.Surface : replacementPlane as ISurface;
            if (replacementSurface == null)
                return false;

            if (!transformToLocal.IsIdentity)
            {
                replacementSurface = replacementSurface.CreateTransformedCopy(transformToLocal);
                replacementNormal = transformToLocal * replacementNormal;
            }

            // Chamfer status is read before the geometry changes, because the replacement can move
            // the face away from its chamfer data.
            bool doChamfer3d = Chamfer3DHelper.IsChamferFace(nomFace);
            bool keepFaceLevelData = false;

            if (doChamfer3d)
            {
                IPlane? targetPlane = face.GetSurface<IPlane>();
                IPlane? srcPlane = replacementSurface as IPlane;
                // The chamfer's stored data is kept only when the new plane is parallel to the old
                // one; otherwise it is removed after a successful replacement.
                if (targetPlane != null && srcPlane != null && targetPlane.Direction.IsParallelTo(srcPlane.Direction))
                    keepFaceLevelData = true;
            }

            IFaceGeometry geometry = face.Geometry;
            // A negative dot product between the face normal at its mid parameters and the
            // replacement normal means they point opposite ways. XOR with geometry.IsReversed
            // folds in the face's own reversal. Example: opposite normals on a reversed face give
            // flipped = false.
            bool flipped = Accuracy.LengthIsNegative(Vector.Dot(face.EvalProportion(0.5, 0.5).Normal, replacementNormal)) ^ geometry.IsReversed;
            bool success = true;
            bool changedOffsets = false;
            // Only when the new surface differs from the current one does the code look for a
            // convex, smooth edge between two faces whose forms coincide. Finding one sets
            // changedOffsets, which makes each attempt offset this face by FitTolerance first.
            if (!GeometryComparisonHelper.CoincidentForms(face, replacementSurface))
            {
                foreach (IEdge edge in face.Edges)
                {
                    if (edge.Type == EdgeType.Convex && edge.Faces.Count == 2
                        &&
                        edge.IsSmooth && GeometryComparisonHelper.CoincidentForms(CollectionHelper.GetFirstMember(edge.Faces),
                            CollectionHelper.GetLastMember(edge.Faces)))
                    {
                        changedOffsets = true;
                        break;
                    }
                }
            }
            ModelerStatus modStat = new ModelerStatus(false);
            // The computed orientation is tried first and the opposite one second. Each attempt
            // has its own transaction, so a failed first try is not committed before the second
            // runs.
            foreach (bool reverse in Walk.Over(flipped, !flipped))
            {
                using (Transaction transaction = new Transaction())
                {
                    FaceGeometry mergedGeom = new FaceGeometry(face, replacementSurface, reverse);
                    INominalBody nomBody = nomFace.Parent;
                    // A fresh tracker per attempt keeps the records of the two tries apart.
                    BodyTracker bodyTracker = new BodyTracker(nomBody);

                    if (changedOffsets)
                    {
                        // Only the face being replaced is offset, by the fit tolerance, and inside
                        // the same transaction as the replacement, so it is committed only
                        // together with it.
                        IDictionary<IFace, double> faceToOffsetMap = new Dictionary<IFace, double>();
                        faceToOffsetMap[face] = Accuracy.FitTolerance;

                        nomBody.Form.Body.OffsetFaces(faceToOffsetMap, false, true, bodyTracker, modStat);
                    }

                    // One face geometry and no edge geometries are passed, so only this face's
                    // surface is swapped.
                    success = nomBody.Form.Body.ReplaceFaceGeometry(
                        CollectionHelper.Create(new IFaceGeometry[] { mergedGeom }),
                        EmptyCollection<IEdgeGeometry>.Default,
                        null, null, null, bodyTracker, modStat); // no repair, it moves or deforms the faces
                    if (success)
                    {
                        // The transaction is committed first; the chamfer bookkeeping then runs on
                        // the committed geometry.
                        transaction.Commit();
                        if (doChamfer3d)
                        {
                            if (!keepFaceLevelData)
                            {
                                // The plane changed direction, so the chamfer data of this face is
                                // dropped from the body's parent.
                                Chamfer3DHelper.RemoveChamferInfo(nomBody.Parent, nomFace);
                            }
                            else if (!nomFace.IsDeleted)
                            {
                                Chamfer3DHelper.ChamferInformation? refInfo = null;
                                // For a parallel replacement, the chamfer is measured again at the
                                // face's mid point, and its left and right distances become the
                                // new setbacks.
                                if (Chamfer3DHelper.IsChamferFaceCheckByRefPoint(nomFace, FaceGeometry.MidPoint(nomFace.ModelerFace), false, out refInfo))
                                {
                                    Chamfer3DHelper.SetLeftSetback(nomFace, refInfo.LeftDist);
                                    Chamfer3DHelper.SetRightSetback(nomFace, refInfo.RightDist);
                                }
                            }
                        }
                        // The first orientation that succeeds ends the call; the other orientation
                        // is not tried.
                        return true;
                    }
                }
            }
            // Both orientations failed, so nothing was committed.
            return false;
        }

        /// <summary>
        /// The partner of the outer fin lies on the neighbouring face, called nomFaceLim here. The
        /// cross-boundary tangent of that face at the middle of the shared edge defines the
        /// replacement plane. The plane is built from the edge midpoint, Cross(normal, tanLength)
        /// and normal, and ReplaceFace then swaps the chamfer face's geometry for it.
        /// </summary>
        private static bool FillChamferFace(INominalFace nomFaceChamfer, IFin finOuter)//Replaces the chamfer face with a plane tangent to the adjacent face
        {
            if (!NominalHelper.IsAlive(nomFaceChamfer) || finOuter is null)
                return false;

            // Here finInner is the outer fin's partner on the neighbouring face, not the inner fin
            // that IsChamferFace reports.
            IFin finInner = FinHelper.GetPartner(finOuter)!;
            if (finInner is null)
                return false;

            INominalFace nomFaceLim = NominalHelper.GetNominalFace(nomFaceChamfer.Parent, finInner.Face)!;
            if (!NominalHelper.IsAlive(nomFaceLim))
                return false;

            if (!EdgeHelper.TryGetCrossBoundaryTangent(nomFaceLim.ModelerFace, finInner.Edge, 0.5, out Direction tanLength, out Direction normal))
                return false;

            IPlane? planeReplacement = new Plane(finInner.Edge.EvalProportion(0.5).Point, Direction.Cross(normal, tanLength), normal);
            if (planeReplacement != null && ReplaceFace(nomFaceChamfer, planeReplacement) == true)
                return true;

            return false;
        }

        /// <summary>
        /// Union of the groups' bounding boxes taken in the identity frame. An empty group returns
        /// Box.Empty.
        /// </summary>
        private static Box ComputeFaceGroupBox(ICollection<INominalFace> faceGroup)
        {
            Box box = Box.Empty;
            foreach (INominalFace nomFace in faceGroup)
            {
                Box b = nomFace.GetBoundingBox(Matrix.Identity);
                box += b;
            }
            return box;
        }

        /// <summary>
        /// Removes faces from their bodies, working on master faces. A lone chamfer face is not
        /// deleted; its plane is replaced so the neighbour extends over it. Other faces are grouped
        /// by body, and each body's connected groups are deleted in one transaction. That
        /// transaction is committed only if the body survives and stays closed; otherwise the body
        /// falls back to RemoveFacesOnWallBoundary. Returns false as soon as a body fails both
        /// ways.
        /// </summary>
        public static bool RemoveFaces(ICollection<INominalFace> nomFaces)
        {
            if (CollectionHelper.IsEmpty(nomFaces))
                return false;

            ICollection<INominalFace> nomMasterFaces = Occurrence.GetMasters<INominalFace>(nomFaces);

            // Only the outer fin is needed for the fill; the inner one is discarded.
            if (IsChamferFace(nomMasterFaces, out IFin? finOuter, out IFin? _))
                return FillChamferFace(CollectionHelper.GetFirstMember(nomMasterFaces), finOuter!);

            MultiValueDictionary<INominalBody, INominalFace> facesByBody = new MultiValueDictionary<INominalBody, INominalFace>();
            foreach (INominalFace nomMasterFace in nomMasterFaces)
                facesByBody.Add(nomMasterFace.Parent, nomMasterFace);

            foreach (KeyValuePair<INominalBody, ICollection<INominalFace>> byBody in facesByBody)
            {
                INominalBody nomBody = byBody.Key;

                ICollection<ICollection<INominalFace>> faceGroups = ConnectivityHelper.GetConnectedFaceGroups(byBody.Value);
                // With exactly two connected groups, the one enclosed by the other's box is
                // deleted first.
                if (faceGroups.Count == 2)
                {
                    CollectionHelper.TryGetMembers(faceGroups, out ICollection<INominalFace>? faceSet1, out ICollection<INominalFace>? faceSet2);
                    Box box1 = ComputeFaceGroupBox(faceSet1!);
                    Box box2 = ComputeFaceGroupBox(faceSet2!);
                    // Example: group 1 spans 0 to 10 on each axis and group 2 spans 2 to 5. Box 1
                    // contains box 2's Max, box 2 does not contain box 1's Max, so the list is
                    // rebuilt as group 2, then group 1. With any other count, the order from
                    // GetConnectedFaceGroups stays.
                    if ((box1.Contains(box2.Max) && !box2.Contains(box1.Max)) ||
                        box1.Contains(box2.Min) && !box2.Contains(box1.Min))
                    {
                        faceGroups.Clear();
                        faceGroups.Add(faceSet2!);
                        faceGroups.Add(faceSet1!);
                    }
                }

                bool success = false;
                using (Transaction transaction = new Transaction())
                {
                    foreach (ICollection<INominalFace> formFaceGrp in faceGroups)
                    {
                        // Each group gets its own tracker and status, but all groups share the
                        // body's one transaction.
                        BodyTracker bodyTracker = new BodyTracker(nomBody);
                        ModelerStatus deleteFacesStatus = new ModelerStatus(false);
                        // Deletion without healing is tried first; if the modeler refuses,
                        // DeleteFacesAndCap removes the group and caps the opening.
                        if (!nomBody.Form.Body.DeleteFaces(NominalHelper.GetModelerFaces(formFaceGrp), HealAction.None, bodyTracker, deleteFacesStatus))
                        {
                            DetachFacesHelper.DeleteFacesAndCap(nomBody, formFaceGrp, false);
                        }
                    }

                    // An open or deleted body is not committed, so a failed attempt moves this
                    // body to the boundary-based removal.
                    if (!nomBody.IsDeleted && nomBody.Form.Body.IsClosedBody)
                    {
                        transaction.Commit();
                        success = true;
                    }
                }
                // The fallback gets this body's master faces only; other bodies already done are
                // not revisited.
                if (!success && !(RemoveFacesOnWallBoundary(nomBody, byBody.Value))) //Remove the faces group by group along their boundary
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Chooses how a form's faces are flattened. A flange is filled and thickened. Each listed
        /// bend, hole, cutout and stamped type is removed by deleting its faces. Any other type,
        /// and a null form, returns false without touching the geometry.
        /// </summary>
        public static bool FillFormFaces(ISheetMetalBehavior behavior, ISheetMetalUnfoldInfo? unfoldInfo, ISheetMetalForm? form, ICollection<INominalFace> nomFaces)
        {
            if (form == null)
                return false;
            switch (form.Type)
            {
                case SheetMetalFormType.Flange:
                    return FillFlangeFormFacesAndCreateUnfold(behavior, unfoldInfo, form, nomFaces);
                case SheetMetalFormType.CounterClockwiseBend:
                case SheetMetalFormType.ClockwiseBend:
                case SheetMetalFormType.Hole:
                case SheetMetalFormType.Cutout:
                case SheetMetalFormType.Emboss:
                case SheetMetalFormType.PedestrianProtectionCutout:
                case SheetMetalFormType.Recess:
                case SheetMetalFormType.Weld:
                case SheetMetalFormType.Dimple:
                case SheetMetalFormType.Tapping:
                case SheetMetalFormType.CollarWithHoleTapping:
                case SheetMetalFormType.CollarWithTapping:
                case SheetMetalFormType.Collar:
                case SheetMetalFormType.Coin:
                case SheetMetalFormType.Louver:
                    return RemoveFaces(nomFaces);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gathers the edges of the given faces without duplicates. For a single face every edge
        /// counts. For several faces, only edges that also touch a face outside the set are kept.
        /// Example: two faces sharing one edge drop that shared edge and keep the rest. The kept
        /// edges are joined into chains.
        /// </summary>
        private static ICollection<NominalEdgeChain> GetFaceBoundaries(ICollection<INominalFace> nomFaces)
        {
            Set<INominalEdge> edges = new Set<INominalEdge>();
            foreach (INominalFace nomFace in nomFaces)
            {
                foreach (INominalEdge nomEdge in nomFace.Edges)
                    edges.Add(nomEdge);
            }

            ICollection<INominalEdge> nomSheetEdges = new List<INominalEdge>();

            if (nomFaces.Count == 1)
            {
                CollectionHelper.AddRange(nomSheetEdges, edges);
            }
            else
            {
                foreach (INominalEdge nomEdge in edges)
                {
                    // One outside face is enough; the break prevents adding the same edge twice.
                    foreach (INominalFace face in nomEdge.Faces)
                    {
                        if (!nomFaces.Contains(face))
                        {
                            nomSheetEdges.Add(nomEdge);
                            break;
                        }
                    }
                }
            }

            return NominalEdgeChain.CreateChains(nomSheetEdges, false);
        }

        /// <summary>
        /// Deletes the faces and patches the opening bounded by the chain, trying several patch
        /// methods in order. It returns true on the first that works and false if deletion splits
        /// the body or no patch applies. The body's closed state from before deletion is the
        /// reference for the later checks.
        /// </summary>
        private static bool DeleteFacesAndFillEdgeChain(INominalBody nomBody, ICollection<INominalFace> deleteFaces, NominalEdgeChain chain)
        {
            // Read before deletion; a body that was closed must be closed again by the patch.
            bool isClosed = nomBody.Form.Body.IsClosedBody;

            BodyTracker bodyTracker = new BodyTracker(nomBody);
            // Failure of the deletion, or any separate body it produces, ends the call before
            // patching.
            if (!nomBody.Form.Body.DeleteFaces(CollectionHelper.ConvertAll<INominalFace, IFace>(deleteFaces, delegate (INominalFace nomFace) { return nomFace.ModelerFace; }), bodyTracker, null) ||
                !CollectionHelper.IsEmpty(bodyTracker.SeparateBodies()))
            {
                return false;
            }

            // The chain is rebuilt from its edges that survive deletion; they must still form
            // exactly one chain.
            ICollection<INominalEdge> nomEdges = NominalHelper.GetAliveNomEdges(chain.Edges);
            ICollection<NominalEdgeChain> aliveChains = NominalEdgeChain.CreateChains(nomEdges, false);
            if (aliveChains.Count != 1)
                return false;
            chain = CollectionHelper.GetFirstMember(aliveChains);
            // The non-short-circuit & gives the same result here. An open chain on a body that was
            // closed fails; an open chain on an open body goes on.
            if (!chain.IsClosed & isClosed)
                return false;

            // For an open chain, the first surviving edge is a marker for finding the closed
            // laminar loop it lies on. That loop's edges then replace the chain's edges.
            if (!chain.IsClosed)
            {
                IEdge? referenceMarker = null;
                foreach (INominalEdge edge in nomEdges)
                {

                    if (!edge.IsDeleted && !edge.ModelerEdge.IsDeleted)
                    {
                        referenceMarker = edge.ModelerEdge;
                        break;
                    }
                }
                if (referenceMarker is null)
                    return false;
                // Laminar edges are the free boundary edges left by the deletion; they are grouped
                // into connected runs and only closed runs are considered.
                IList<ConnectedEdgeGroup> connectedEdgeGroups = CombineHelper.FindConnectedEdgeGroups(nomBody.Form.Body.GetLaminarEdges());
                bool patchFound = false;
                foreach (ConnectedEdgeGroup connectedEdgeGroup in connectedEdgeGroups)
                {
                    if (connectedEdgeGroup.IsClosed)
                    {
                        foreach (IEdge groupEdge in connectedEdgeGroup.GroupEdges)
                        {
                            if (groupEdge == referenceMarker) //found it!
                            {
                                patchFound = true;
                                break;
                            }
                        }
                        if (patchFound)
                        {
                            nomEdges.Clear();
                            foreach (IEdge groupEdge in connectedEdgeGroup.GroupEdges)
                            {
                                // The whole closed run becomes the patch boundary, which can
                                // include edges that were not in the original chain.
                                nomEdges.Add(nomBody.Form.GetDesignEdge(groupEdge));
                            }
                            break;
                        }
                    }
                }
                if (!patchFound)
                {
                    return false;
                }
            }

            // If the edges match an inner loop of a face, that loop is patched as an internal
            // loop. This is attempted only when the loop has exactly as many edges as the chain.
            ILoop? innerLoopEdgeList = PatchHelper.EdgeListIsInnerLoop(nomBody, nomEdges);
            if (innerLoopEdgeList is not null)
            {
                List<INominalEdge> newChain = new List<INominalEdge>();
                foreach (IEdge edge in innerLoopEdgeList.Edges)
                {
                    INominalEdge nomEdge = nomBody.Form.GetDesignEdge(edge);
                    newChain.Add(nomEdge);
                }
                if (nomEdges.Count == newChain.Count && PatchHelper.PatchInternalLoop(nomBody, newChain))
                    return true;
            }

            // A closed-loop patch is tried when there are several edges, or one edge left by
            // deleting a single face.
            if (!(nomEdges is null) && (nomEdges.Count > 1 || deleteFaces.Count == 1))
            {
                if (PatchHelper.PatchClosedLoop(nomBody, nomEdges, false))
                    return true;
            }

            if (PatchHelper.CreateSinglePlanarPatch(nomBody, nomEdges))
                return true;


            // The general patch is committed only when the body's closed state is unchanged and it
            // passes the non-manifold check. With shouldThrow false, a failed check returns false
            // and adds messages instead of throwing.
            using (Transaction transaction = new Transaction())
            {
                if (PatchHelper.PatchBody(nomBody, nomEdges))
                {
                    List<CheckMessage> messages = new List<CheckMessage>();
                    bool shouldThrow = false;

                    if (isClosed == nomBody.Form.Body.IsClosedBody && ((ISolidBodyInternal)nomBody.Form.Body).Check(ModelerCheckLevel.NonManifold, shouldThrow, messages))
                    {
                        transaction.Commit();
                        return true;
                    }
                }
            }



            // A planar patch is the last method tried, in its own transaction.
            using (Transaction transaction = new Transaction())
            {
                if (PatchHelper.PlanarPatch(nomBody, nomEdges))
                {
                    transaction.Commit();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps the nominal faces to modeler faces, skipping any with no modeler face, and deletes
        /// them without healing. On success, pieces that came apart are separated into their own
        /// bodies. An empty input returns false before the tracker is created.
        /// </summary>
        private static bool DeleteFaces(INominalBody nomBody, ICollection<INominalFace> nomFaces, IModelerStatus status)
        {
            if (nomFaces.Count == 0)
                return false;
            ReusableLabelTracker tracker = new ReusableLabelTracker(nomBody);
            INominalForm nomForm = nomBody.Form;
            ICollection<IFace> modFaces = new List<IFace>();
            foreach (INominalFace nomFace in nomFaces)
            {
                IFace? modFace = nomForm.GetModelerFace(nomFace);
                if (modFace != null)
                    modFaces.Add(modFace);
            }
            bool success = nomForm.Body.DeleteFaces(modFaces, HealAction.None, tracker, status);
            if (success)
                tracker.SeparateBodies(true);
            return success;
        }

        /// <summary>
        /// Removes faces in connected groups, patching each group's hole along its single outer
        /// boundary chain. Faces whose group was deleted and patched are taken off a working list.
        /// The faces left over are deleted at the end without patching, and that deletion is
        /// committed only if no non-manifold topology remains. Returns false only when that final
        /// deletion fails.
        /// </summary>
        public static bool RemoveFacesOnWallBoundary(INominalBody nomBody, ICollection<INominalFace> nomFacesToDelete)
        {
            if (CollectionHelper.IsEmpty(nomFacesToDelete))
                return false;
            ICollection<INominalFace> nomFaceMaster = Occurrence.GetMasters<INominalFace>(nomFacesToDelete);

            // When all faces share one boundary chain, they form a single group and no traversal
            // is needed.
            ICollection<NominalEdgeChain> relaEdge = GetFaceBoundaries(nomFaceMaster);//edge chains of the faces that are not shared between two faces of the list

            IDictionary<NominalEdgeChain, ICollection<INominalFace>> groups = new Dictionary<NominalEdgeChain, ICollection<INominalFace>>();
            if (relaEdge.Count == 1)
            {
                groups.Add(CollectionHelper.GetFirstMember(relaEdge),
                    new List<INominalFace>(nomFaceMaster));
            }
            else
            {
                Set<INominalFace> traversed = new Set<INominalFace>();
                foreach (INominalFace nomFaceOnWall in nomFaceMaster)
                {
                    if (!traversed.Contains(nomFaceOnWall))
                    {
                        IList<INominalFace> newTraversedFaces = new List<INominalFace>();
                        IList<INominalEdge> excludedEdges = new List<INominalEdge>();
                        newTraversedFaces.Add(nomFaceOnWall);
                        traversed.Add(nomFaceOnWall);
                        // Breadth-first flood fill: newTraversedFaces is both the result and the
                        // queue, so faces appended inside the loop are visited in later passes.
                        for (int i = 0; i < newTraversedFaces.Count; i++)//traverse all faces connected to nomFaceOnWall, newTraversedFaces grows while iterating
                        {
                            foreach (INominalEdge edge in newTraversedFaces[i].Edges)
                            {
                                // The face across each edge decides the edge's role: a face in the
                                // list joins the group, a face outside makes the edge part of the
                                // group's boundary.
                                IFace? adjFace = newTraversedFaces[i].ModelerFace.GetAdjacentFace(edge.ModelerEdge);
                                if (adjFace is not null)
                                {
                                    INominalFace aFace = nomBody.Form.GetDesignFace(adjFace);
                                    // Faces already seen are skipped, so each face belongs to at
                                    // most one group.
                                    if (!newTraversedFaces.Contains(aFace) && !traversed.Contains(aFace))
                                    {
                                        if (nomFaceMaster.Contains(aFace))
                                        {
                                            newTraversedFaces.Add(aFace);
                                            traversed.Add(aFace);
                                        }
                                        else//a face not in the list to be removed, the edge bounds the group
                                        {
                                            excludedEdges.Add(edge);
                                        }
                                    }
                                }
                            }
                        }

                        ICollection<NominalEdgeChain> edgeChainLimits = NominalEdgeChain.CreateChains(excludedEdges, false);
                        // A group whose boundary splits into zero or several chains is not
                        // patched. For example, a ring of faces with inner and outer boundaries is
                        // skipped, and its faces stay for the final deletion.
                        if (edgeChainLimits.Count == 1) //we need only one chain to be able to cut something out
                        {
                            groups.Add(CollectionHelper.GetFirstMember(edgeChainLimits), newTraversedFaces);
                        }
                    }
                }
            }

            // Appearances are captured before any edits so they can be reapplied after patching
            // replaces faces.
            BodyAppearanceHelper appearances = new BodyAppearanceHelper(nomBody);
            bool success = false;
            foreach (KeyValuePair<NominalEdgeChain, ICollection<INominalFace>> group in groups)
            {
                using (Transaction transaction = new Transaction())
                {
                    // Each group is deleted and patched in its own transaction, so groups succeed
                    // or fail independently.
                    if (DeleteFacesAndFillEdgeChain(nomBody, group.Value, group.Key))
                    {
                        success = true;

                        foreach (INominalFace oldFace in group.Value)
                        {
                            nomFaceMaster.Remove(oldFace);
                        }


                        // GetNonManifoldTopology returns true when non-manifold edges or vertices
                        // exist; the group's changes are committed only when it returns false.
                        if (!nomBody.Form.Body.GetNonManifoldTopology(out ICollection<IEdge> patch, out ICollection<IVertex> vertices))
                            transaction.Commit();
                    }
                }
            }
            if (success)
                appearances.Apply(nomBody);
            // Faces not covered by any patched group are deleted without filling, as a last step.
            if (nomFaceMaster.Count > 0)
            {
                IModelerStatus status = new ModelerStatus(true);
                bool result = false;
                using (new CaptionNamePreserver(CollectionHelper.Create(new IEvaluation[] { nomBody })))
                {
                    using (Transaction transaction = new Transaction())
                    {
                        result = DeleteFaces(nomBody, nomFaceMaster, status);
                        if (result && !nomBody.Form.Body.GetNonManifoldTopology(out ICollection<IEdge> _, out ICollection<IVertex> _))
                            transaction.Commit();
                    }
                }
                if (!result)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Maps each live folded form face (key) to its faces in the unfolded part (values).
        /// </summary>
        private static IMultiValueDictionary<INominalFace, INominalFace> FindFormFacesInUnfoldedPart(ISheetMetalUnfoldInfo unfoldInfo, ISheetMetalForm form)
        {
            MultiValueDictionary<INominalFace, INominalFace> formFacesInFlat = new MultiValueDictionary<INominalFace, INominalFace>();
            foreach (INominalFace nomFace in NominalHelper.GetAliveNomFaces(form.Faces))
            {
                formFacesInFlat.AddRange(nomFace, unfoldInfo.GetUnfoldedNominalFaces(nomFace));
            }
            return formFacesInFlat;
        }

        /// <summary>
        /// For each form of the folded part whose effective flatten type is Remove, fills its
        /// unfolded faces inside a transaction. The transaction is committed only if FillFormFaces
        /// succeeds, so an unsupported form type leaves its faces unchanged.
        /// </summary>
        private static void RemoveForms(ISheetMetalBehavior behavior, ISheetMetalUnfoldInfo unfoldInfo, FlattenFormType defaultFlattenFormType)
        {
            foreach (ISheetMetalForm form in unfoldInfo.FoldedPart.GetChildren<ISheetMetalForm>())
            {
                if (CheckFlattenType(unfoldInfo, form, defaultFlattenFormType, FlattenFormType.Remove))
                {
                    using (Transaction transaction = new Transaction())
                    {
                        IMultiValueDictionary<INominalFace, INominalFace> formFacesInFlat = FindFormFacesInUnfoldedPart(unfoldInfo, form);
                        if (FillFormFaces(behavior, unfoldInfo, form, formFacesInFlat.Values))
                            transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Copies the form's boundary edges into a set of standalone curves. With no mapped faces,
        /// the out list is empty and the call fails.
        /// </summary>
        private static bool GetFormOutline(ISheetMetalUnfoldInfo unfoldInfo, ISheetMetalForm form,
                                           IMultiValueDictionary<INominalFace, INominalFace> formFacesInFlat,
                                           out ICollection<ITrimmedCurve> outline)
        {
            outline = EmptyList<ITrimmedCurve>.Default;
            if (formFacesInFlat.KeyCount == 0)
                return false;
            outline = new Set<ITrimmedCurve>();
            foreach (INominalEdge nomEdge in FindBoundaryEdges(unfoldInfo, form, formFacesInFlat))
            {
                // The edge curve is copied, so the outline does not depend on edges that filling
                // the form removes afterwards.
                outline.Add(TrimmedCurve.Copy((ITrimmedCurve)nomEdge.ModelerEdge));
            }

            return outline.Count > 0;
        }

        /// <summary>
        /// Finds the unfolded edges where the form meets the flat plate. Folded form faces are
        /// grouped by the unfolded body of their first unfolded face. For each group, the
        /// neighbouring sheet faces lying on the form's side of the sheet are mapped to the
        /// unfolded part. The edges shared between all unfolded form faces and those mapped faces
        /// form the boundary. A chamfer boundary is moved from the outer to the inner fin edge.
        /// </summary>
        private static ICollection<INominalEdge> FindBoundaryEdges(ISheetMetalUnfoldInfo unfoldInfo, ISheetMetalForm form, IMultiValueDictionary<INominalFace, INominalFace> formFacesInFlat)
        {
            ICollection<INominalFace> nomFaces = NominalHelper.GetAliveNomFaces(form.Faces);
            MultiValueDictionary<INominalBody, INominalFace> plateFacesInFlat = new MultiValueDictionary<INominalBody, INominalFace>();
            foreach (KeyValuePair<INominalFace, ICollection<INominalFace>> formInFlat in formFacesInFlat)
            {
                if (CollectionHelper.TryGetFirstMember(formInFlat.Value, out INominalFace nomFace) && NominalHelper.IsAlive(nomFace))
                    plateFacesInFlat.Add(nomFace.Parent, formInFlat.Key);
            }
            Set<INominalEdge> nomEdges = new Set<INominalEdge>();
            foreach (KeyValuePair<INominalBody, ICollection<INominalFace>> plateFaces in plateFacesInFlat)
            {
                ICollection<INominalFace> plateFacesInlat = plateFaces.Value;
                Set<INominalFace> adjFaces = new Set<INominalFace>();
                foreach (INominalFace nomFace in plateFacesInlat)
                {
                    adjFaces.AddRange(nomFace.AdjacentFaces);
                }

                // The form's own faces are removed, so only faces bordering the form are left.
                adjFaces.RemoveRange(nomFaces);
                // The reference point is the form frame's origin. Without a frame, the origin of
                // the first sheet face's normal line is used instead.
                Point3D? origin = null;
                if (form.Frame != null)
                    origin = form.Frame.Origin;
                Set<INominalFace> facesAlsoOnFlatPart = new Set<INominalFace>();
                foreach (INominalFace adjNomFace in adjFaces)
                {
                    if (SheetMetalHelper.IsSheetFace(adjNomFace))
                    {
                        if (origin == null)
                        {
                            origin = FaceGeometry.NormalLine(adjNomFace.ModelerFace).Origin;
                        }
                        // Only sheet faces through the reference point are kept. Example: a face
                        // containing the point gives a distance of 0 and is kept; the opposite
                        // skin, one thickness away, is dropped.
                        Vector diff = adjNomFace.ModelerFace.ProjectPointToSurface(origin.Value).Point - origin.Value;
                        if (diff.Magnitude < Accuracy.FitTolerance)
                        {
                            facesAlsoOnFlatPart.AddRange(unfoldInfo.GetUnfoldedNominalFaces(adjNomFace));
                        }
                    }
                }
                ICollection<INominalFace> nomFacesInFlat = formFacesInFlat.Values;
                // The common edges are sought against all unfolded form faces, not only this
                // group's, and deleted edges are filtered out.
                ICollection<INominalEdge> commonEdges = NominalHelper.GetAliveNomEdges(ConnectivityHelper.GetCommonEdges(nomFacesInFlat, facesAlsoOnFlatPart)); //Get the intersection by common edges

                // For a single chamfer face whose one boundary edge is its outer fin edge, the
                // inner fin edge is used instead.
                if (commonEdges.Count == 1 && nomFacesInFlat.Count == 1 && IsChamferFace(nomFacesInFlat, out IFin? finOuter, out IFin? finInner))
                {
                    INominalEdge commonEdge = CollectionHelper.GetFirstMember(commonEdges);
                    if (finOuter!.Edge.Equals(commonEdge.ModelerEdge))
                    {
                        commonEdges.Clear();
                        commonEdges.Add(NominalHelper.GetNominalEdge(commonEdge.Parent, finInner!.Edge));
                    }
                }

                nomEdges.AddRange(commonEdges);
            }
            return nomEdges;
        }

        /// <summary>
        /// Builds a segment of length len from origin along dir, transforms it by trans, and adds
        /// it to the sketch in the given colour with the centre-line style. Example: len = 2 gives
        /// a 2-unit segment.
        /// </summary>
        private static ISketchCurve CreateFormCenterLine(ISketch sketch, ILayer layer, Point3D origin, Direction dir, double len, Matrix trans, System.Drawing.Color color)
        {
            var curve = new LineSegment(origin, origin + len * dir);
            curve.Transform(trans);
            return Sketch.SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, layer, color, LineStyle.GetDefaultStyle(SystemLineStyleId.SystemLineStyleType.CenterLine), LineWeight.None), curve);
        }

        //checks the flatten type of override of a form
        //if it is not there checks the default type of the part
        //reports true when the flatten type is the same as the required type
        public static bool CheckFlattenType(ISheetMetalUnfoldInfo unfoldInfo, ISheetMetalForm form, FlattenFormType defaultFlattenFormType, FlattenFormType requiredType)
        {
            // An override always decides when present. Example: override Remove, part default
            // ProfileProjection, required ProfileProjection gives false.
            if (unfoldInfo.TryGetFormFlattenTypeOverride(form, out FlattenFormType formFlattenType))
            {
                if (formFlattenType == requiredType)
                    return true;
                return false;
            }
            if (defaultFlattenFormType == requiredType)
                return true;
            return false;
        }

        /// <summary>
        /// Draws profile-projection forms as outlines on a layout sketch and fills their faces.
        /// Only aerospace forms are skipped. For each other form, the outline is taken from the
        /// form's boundary edges before the faces are filled. After a committed fill, red and green
        /// centre lines of sheet-thickness length along the frame axes and the outline curves go on
        /// the bend layer. All curves are registered with the unfold info at the end.
        /// </summary>
        public static void ReplaceFormWithOutlines(ISheetMetalBehavior behavior, ISheetMetalUnfoldInfo unfoldInfo, ILayer bendLayer, FlattenFormType defaultFlattenFormType)
        {
            IPart foldedPart = unfoldInfo.FoldedPart;
            IPart unfoldedPart = unfoldInfo.Parent;
            IDatum anchorDatum = unfoldInfo.AnchorDatum;
            IPlane plane = anchorDatum.Plane;
            // The layout sketch on the anchor datum's plane is reused when it exists; otherwise a
            // new sketch is created on that datum.
            ISketch? sketch = SketchHelper.GetLayoutSketch(unfoldedPart, anchorDatum, plane);
            if (sketch == null)
                sketch = Sketch.Sketch.Create(anchorDatum, plane);

            Dictionary<ISheetMetalForm, IList<IEvaluation>> createdCurves = new Dictionary<ISheetMetalForm, IList<IEvaluation>>();

            foreach (ISheetMetalForm form in foldedPart.GetChildren<ISheetMetalForm>())
            {
                // Both aerospace form types are handled by ProcessAerospaceForms, not here.
                if (form.Type == SheetMetalFormType.AerospaceComplex || form.Type == SheetMetalFormType.Aerospace)
                    continue;

                if (CheckFlattenType(unfoldInfo, form, defaultFlattenFormType, FlattenFormType.ProfileProjection))
                {
                    IMultiValueDictionary<INominalFace, INominalFace> formFacesInFlat = FindFormFacesInUnfoldedPart(unfoldInfo, form);
                    if (formFacesInFlat.KeyCount > 0)
                    {
                        using (Transaction transaction = new Transaction())
                        {
                            MultiValueDictionary<INominalBody, INominalFace> facesByBody = new MultiValueDictionary<INominalBody, INominalFace>();
                            foreach (var kind in formFacesInFlat.Values)
                                facesByBody.Add(kind.Parent, kind);
                            INominalBody? nomBodyInFlat = null;
                            // When the unfolded form faces lie on one body, that body receives the
                            // centre lines' transform.
                            if (facesByBody.KeyCount == 1)
                                nomBodyInFlat = CollectionHelper.GetFirstMember(facesByBody.Keys);
                            else
                            {
                                // A form spread over several bodies that touches a bend, joggle or
                                // hem is skipped; leaving the using block disposes the transaction
                                // without commit.
                                if (AdjacentBend(form))
                                    continue;
                                foreach (INominalBody nomBody in facesByBody.Keys)
                                {
                                    if (NominalHelper.IsAlive(nomBody))
                                    {
                                        foreach (INominalFace f in nomBody.Faces)
                                        {
                                            if (NominalHelper.IsAlive(f))
                                            {
                                                foreach (INominalFace partnerNomFace in unfoldInfo.GetFoldedNominalFaces(f))
                                                {
                                                    // Otherwise the body whose face maps back to the
                                                    // unfold anchor face is chosen.
                                                    if (unfoldInfo.UnfoldAnchorFace.Equals(partnerNomFace))
                                                    {
                                                        nomBodyInFlat = nomBody;
                                                        break;
                                                    }
                                                }
                                                if (nomBodyInFlat != null)
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }

                            // No live body was found, so the form is skipped with its transaction
                            // uncommitted.
                            if (!NominalHelper.IsAlive(nomBodyInFlat))
                                continue;

                            ICollection<ITrimmedCurve> outline;
                            // The outline is read before the fill because filling removes the
                            // boundary edges.
                            if (GetFormOutline(unfoldInfo, form, formFacesInFlat, out outline))
                                if (FillFormFaces(behavior, unfoldInfo, form, formFacesInFlat.Values))
                                {
                                    transaction.Commit();
                                    List<IEvaluation> lines = new List<IEvaluation>();
                                    if (form.Frame != null)
                                    {
                                        // Centre lines are drawn from the folded frame and moved
                                        // by the chosen unfolded body's unfold transform.
                                        Matrix matrix = unfoldInfo.GetTransform(nomBodyInFlat);
                                        ISketchCurve x = CreateFormCenterLine(sketch, bendLayer, form.Frame.Origin, form.Frame.DirX, behavior.Thickness, matrix, System.Drawing.Color.Red);
                                        lines.Add((IEvaluation)x);
                                        ISketchCurve y = CreateFormCenterLine(sketch, bendLayer, form.Frame.Origin, form.Frame.DirY, behavior.Thickness, matrix, System.Drawing.Color.Green);
                                        lines.Add((IEvaluation)y);
                                    }
                                    foreach (ITrimmedCurve curve in outline)
                                    {
                                        lines.Add((IEvaluation)Sketch.SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, bendLayer, null, null, LineWeight.None), curve));
                                    }
                                    createdCurves.Add(form, lines);
                                }
                        }
                    }
                }
            }

            // One registration call carries every form that got outlines; nothing is registered
            // when none did.
            if (createdCurves.Count > 0)
                unfoldInfo.AddOutlineToFormRelations(createdCurves);
        }

        /// <summary>
        /// Returns true when any face adjacent to the form lies on a bend junction or belongs to a
        /// joggle or hem. The form's faces are copied into a list before iterating.
        /// </summary>
        private static bool AdjacentBend(ISheetMetalForm form)
        {
            // First figure out the faces of the form.
            // Then iterate over all adjacent faces of the form.
            foreach (INominalFace nomFace in new List<INominalFace>(form.Faces))
            {
                foreach (INominalFace adjFace in nomFace.AdjacentFaces)
                {
                    // For every adjacent face, see if it is on a bend face.
                    // If so, return true to indicate that the form has an adjacent bend
                    if (SheetMetalHelper.TryGetBendJunction(adjFace, out ISheetMetalJunction _))
                        return true;
                    if (SheetMetalObject.TryGetSheetMetalObject<ISheetMetalObject>(adjFace,
                            out ISheetMetalObject? sheetMetalObject))
                    {
                        if (sheetMetalObject is ISheetMetalJoggle || sheetMetalObject is ISheetMetalHem)
                            return true;
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Flattens each Aerospace-type form into a separate thickened bend body. It copies the
        /// form's bend and wall faces and maps them onto the sheet plane, by warp or face by face.
        /// It then cuts the form out of the body holding the unfolded form faces. The transaction
        /// is committed only when the surviving unfolded form faces end up on one of the cut
        /// pieces, and that is also the only case in which the tool body is deleted.
        /// </summary>
        private static void ProcessAerospaceForms(ISheetMetalBehavior behavior, ISheetMetalUnfoldInfo unfoldInfo, IPart foldedPart)
        {
            foreach (ISheetMetalForm form in foldedPart.GetChildren<ISheetMetalForm>())
            {
                if (form.Type != SheetMetalFormType.Aerospace) continue;

                IMultiValueDictionary<INominalFace, INominalFace> formFacesInFlat = FindFormFacesInUnfoldedPart(unfoldInfo, form);
                if (formFacesInFlat.KeyCount == 0)
                    continue;
                // All unfolded form faces must come from a single body; faces on two bodies skip
                // the form.
                INominalBody? toolBody = null;
                foreach (INominalFace toolFace in formFacesInFlat.Values)
                {
                    if (toolBody == null)
                        toolBody = toolFace.Parent;
                    else if (!ReferenceEquals(toolBody, toolFace.Parent)) // if these faces come from different bodies cancel the operation
                    {
                        toolBody = null;
                        break;
                    }
                }
                if (toolBody == null) continue;
                double? bendAllowance = null;
                // A stored bend-allowance parameter is used directly; otherwise it is computed for
                // a 90-degree bend from the radius parameter R and the sheet thickness.
                if (form.TryGetParameter(SheetMetalFormParameterType.BendAllowance, out ISheetMetalObjectParameterValue p))
                {
                    bendAllowance = ((ISheetMetalObjectNumericParameterValue)p).Value;
                }
                if (bendAllowance == null)//Compute the bend allowance from radius and thickness
                {
                    if (!form.TryGetParameter(SheetMetalFormParameterType.R, out p))
                        continue;
                    double bendRadius = ((ISheetMetalObjectNumericParameterValue)p).Value;
                    double thickness = behavior.Thickness;
                    double angle = Math.PI / 2;
                    if (!SheetMetalBendGeometry.ComputeBendAllowance(behavior, angle, null, bendRadius, thickness, out double ba, out _))
                        continue;
                    bendAllowance = ba;
                }
                // The folded form faces (the keys) must share one body, which supplies the sheet
                // face, bend faces, walls and fixed edges.
                if (!NominalHelper.TryGetCommonNominalBody(formFacesInFlat.Keys, out INominalBody nomBodyInFlat))
                    continue;
                if (!TryGetAerospaceFormInfo(behavior, nomBodyInFlat, formFacesInFlat.Keys, out INominalFace sheetFace,
                        out ICollection<INominalFace> bendFaces, out ICollection<INominalFace> adjWallFaces, out ICollection<IEdge> fixedEdges))
                    continue;
                // Every continue inside this block leaves the transaction uncommitted for that
                // form.
                using (Transaction tr = new Transaction())
                {
                    // create new solid from selected faces
                    List<INominalFace> sourceFaces = new List<INominalFace>();
                    sourceFaces.AddRange(bendFaces);
                    sourceFaces.AddRange(adjWallFaces);
                    // The tracker with all options maps original faces and edges to their copies
                    // in copySheet.
                    CopyTracker copyTracker = new CopyTracker(TrackerOptions.All);
                    ISolidBody copySheet = ((ISolidBodyInternal)nomBodyInFlat.Form.Body).CopyFaces(NominalHelper.GetModelerFaces(sourceFaces), copyTracker);
                    if (copySheet == null) continue;
                    List<IFace> bendFaceCopies = new List<IFace>();
                    List<IFace> adjFaceCopies = new List<IFace>();
                    List<IEdge> fixedEdgeCopies = new List<IEdge>();
                    foreach (IFace bendFace in NominalHelper.GetModelerFaces(bendFaces))
                    {
                        IFace? newBendFace = copyTracker.GetNewFace(bendFace);
                        if (newBendFace != null)
                            bendFaceCopies.Add(newBendFace);
                    }

                    foreach (IFace adjFace in NominalHelper.GetModelerFaces(adjWallFaces))
                    {
                        IFace? newAdjFace = copyTracker.GetNewFace(adjFace);
                        if (newAdjFace != null)
                            adjFaceCopies.Add(newAdjFace);
                    }

                    foreach (IEdge fixedEdge in fixedEdges)
                    {
                        IEdge? newFixedEdge = copyTracker.GetNewEdge(fixedEdge);
                        if (newFixedEdge != null)
                            fixedEdgeCopies.Add(newFixedEdge);
                    }
                    // The flattening needs at least one copied bend face, wall face and fixed
                    // edge.
                    if (bendFaceCopies.Count == 0 || adjFaceCopies.Count == 0 || fixedEdgeCopies.Count == 0)
                        continue;
                    // remove the inner loops of the copied faces
                    List<IFace> boundaryFaces = new List<IFace>(bendFaceCopies);
                    boundaryFaces.AddRange(adjFaceCopies);
                    // Inner loops such as holes are removed from the copied faces, so only outer
                    // boundaries are flattened.
                    foreach (IFace boundaryFace in boundaryFaces)
                    {
                        IList<ILoop> nonOuterLoops = ListHelper.Filter(boundaryFace.Loops, val => !val.IsOuter);
                        if (!CollectionHelper.IsEmpty(nonOuterLoops))
                        {
                            List<ILoop> detachedLoops = new List<ILoop>();
                            boundaryFace.RemoveInternalLoops(nonOuterLoops, null, detachedLoops);
                        }
                    }

                    //Finds the longest fixed edge.
                    IEdge? flatteningEdge = null;
                    double longestEdgeLen = double.MinValue;
                    foreach (IEdge edge in fixedEdgeCopies)
                    {
                        if (edge.Length > longestEdgeLen)
                        {
                            flatteningEdge = edge;
                            longestEdgeLen = edge.Length;
                        }
                    }
                    if (flatteningEdge == null) continue;

                    // compute the target trim curve length
                    IFace adjacentFace = CollectionHelper.GetFirstMember(flatteningEdge.Faces);
                    Direction edgeTangent = EdgeHelper.Tangent(flatteningEdge, 0.5);
                    // The plane passes through the edge midpoint and is oriented by the edge
                    // tangent. Its intersection with the edge's first face gives curves whose
                    // total length is targetTrimCurveLength. ComputePlanarPoint later divides by
                    // this value.
                    Plane flattenPlane = new Plane(flatteningEdge.MidPoint, edgeTangent);
                    ISurfaceSurfaceIntersection intersectionData = adjacentFace.IntersectSurface(flattenPlane);
                    if (intersectionData.IntersectionCurves.Count == 0)
                        continue;
                    double targetTrimCurveLength = 0;
                    foreach (SurfaceIntersectionCurve surfaceCurve in intersectionData.IntersectionCurves)
                        targetTrimCurveLength += surfaceCurve.Curve.Length;

                    //Extend the edges other than the fixed edges
                    ICollection<IEdge> allLaminarEdges = copySheet.GetLaminarEdges();
                    // Every free edge of the copy except the fixed ones is extended by 0.005.
                    CollectionHelper.RemoveRange<IEdge>(allLaminarEdges, fixedEdgeCopies);
                    List<IEdge> extendedEdges = new List<IEdge>();
                    if (!copySheet.Extend(allLaminarEdges, 0.005, extendedEdges, null))
                        continue;

                    // A second, unmodified copy, tracked from new faces back to old, is the body
                    // whose faces are actually flattened.
                    CopyTracker tracker2 = new CopyTracker(TrackerOptions.NewFaceToOldFace);
                    ISolidBody copySheet2 = ((ISolidBodyInternal)nomBodyInFlat.Form.Body).CopyFaces(NominalHelper.GetModelerFaces(sourceFaces), tracker2);
                    if (copySheet2 == null) continue;
                    BodyAppearanceHelper apps = new BodyAppearanceHelper(toolBody);
                    UnfoldPath path = unfoldInfo.GetUnfoldPath(toolBody);

                    // The option flag selects the modeler's warp operation or the point-by-point
                    // flattening below.
                    if (IncubatorOptions.FlattenComplexFormUsingAcisWarp)
                    {
                        if (!((ISolidBodyInternal)copySheet2).Warp(bendFaceCopies, fixedEdgeCopies, adjFaceCopies, (double)bendAllowance, targetTrimCurveLength, null))
                            continue;
                        // Thickening by the negative sheet thickness turns the flattened sheet
                        // into a solid.
                        if (!((IBodyWithFacesInternal)copySheet2).Thicken(-behavior.Thickness, false, null, null))
                            continue;
                        // The new body joins the tool body's parent with its appearance and unfold
                        // path, is named with the Bend resource, and is moved by its unfold
                        // transform.
                        INominalBody body = NominalBody.CreateComplete(toolBody.Parent, copySheet2, apps);
                        unfoldInfo.SetUnfoldPath(body, path);
                        CaptionHelper.SetName(body, Properties.Resources.Bend, false, true);
                        Matrix matrix = unfoldInfo.GetTransform(body);
                        body.Transform(matrix);
                    }
                    else
                    {
                        IPlane? planeForm = sheetFace.GetGeometry<IPlane>();
                        if (planeForm == null) continue;
                        List<ISolidBody> splitterBodies = new List<ISolidBody>();
                        bool success = true;
                        // Each face of the second copy becomes a planar trimmed sheet on the sheet
                        // face's plane; one failure abandons the form.
                        foreach (IFace face in copySheet2.Faces)//flattening each face
                        {
                            ISolidBody? splitBody = FlattenFormFace(face, copySheet, fixedEdges, bendFaceCopies, fixedEdgeCopies, adjFaceCopies, planeForm, tracker2, (double)bendAllowance, targetTrimCurveLength);
                            if (splitBody == null)
                            {
                                success = false;
                                break;
                            }
                            splitterBodies.Add(splitBody);
                        }
                        if (!success || splitterBodies.Count == 0)
                            continue;
                        // The first piece is the base and the rest are sewn to it at 0.0001. A
                        // form whose copy has only one face gives no pieces to sew, so it is
                        // skipped.
                        ISolidBody splitBodyResult = CollectionHelper.GetFirstMember(splitterBodies);
                        splitterBodies.Remove(splitBodyResult);
                        if (splitterBodies.Count == 0) continue;
                        if (!((ISolidBodyInternal)splitBodyResult).Sew(splitterBodies, 0.0001, false, null, null)) continue;
                        if (!((IBodyWithFacesInternal)splitBodyResult).Thicken(-behavior.Thickness, false, null, null))
                            continue;
                        INominalBody body = NominalBody.CreateComplete(toolBody.Parent, splitBodyResult, apps);
                        unfoldInfo.SetUnfoldPath(body, path);
                        CaptionHelper.SetName(body, Properties.Resources.Bend, false, true);
                        Matrix matrix = unfoldInfo.GetTransform(body);
                        body.Transform(matrix);
                        // The second copy is disposed only in this branch; its faces now exist as
                        // the sewn pieces.
                        copySheet2.Dispose();
                    }
                    copySheet.Dispose();
                    // Cutting the form out of the tool body yields its pieces; every piece other
                    // than the tool body itself gets the tool body's unfold path.
                    if (!CutAerospaceForm(behavior, form, toolBody, formFacesInFlat.Values, out ICollection<INominalBody> newNomBodies))
                        continue;
                    // set id for new bodies
                    foreach (INominalBody nomBody in newNomBodies)
                    {
                        if (!ReferenceEquals(nomBody, toolBody))
                            unfoldInfo.SetUnfoldPath(nomBody, path);
                    }
                    ICollection<INominalFace> formFacesInFlatInFlat = NominalHelper.GetAliveNomFaces(formFacesInFlat.Values);
                    if (formFacesInFlatInFlat.Count == 0) continue;
                    // The surviving unfolded form faces must share one body, and it must be one of
                    // the cut pieces, before the tool body is deleted and the transaction
                    // committed.
                    if (!NominalHelper.TryGetCommonNominalBody(formFacesInFlatInFlat, out INominalBody plate)) continue;
                    if (!newNomBodies.Contains(plate)) continue;
                    toolBody.Delete();
                    tr.Commit();
                }

            }
        }
        /// <summary>
        /// Maps each loop of a face onto the aligned plane. Each fin is turned into a flat curve by
        /// CreateFlatCurveForFin and joined into a composite curve. A trimmed sheet is built on the
        /// plane from those loops. Returns null when any fin fails, a curve does not join, or no
        /// loop yields curves.
        /// </summary>
        private static ISolidBody? FlattenFormFace(IFace formFace, ISolidBody copySheet, ICollection<IEdge> fixedEdges, ICollection<IFace> bendFaceCopies, ICollection<IEdge> fixedEdgeCopies, ICollection<IFace> adjFaceCopies, IPlane alignedPlane, CopyTracker copyTracker, double bendAllowance, double targetTrimCurveLength)
        {
            List<ICollection<ITrimmedCurve>> splitFlatLoops = new List<ICollection<ITrimmedCurve>>();
            // Example: the join tolerance is 10 times FitTolerance, and TryAddFlatCurveToLoop
            // passes its square, 100 times FitTolerance squared.
            double trimCurveMaxLenDifference = 10d * Accuracy.FitTolerance;
            foreach (ILoop loop in formFace.Loops)
            {
                CompositeCurve? flatLoop = null;
                foreach (IFin fin in loop.Fins)
                {
                    ITrimmedCurve? flatCurve = CreateFlatCurveForFin(fin, copySheet, fixedEdges, bendFaceCopies, fixedEdgeCopies, adjFaceCopies, copyTracker, bendAllowance, targetTrimCurveLength);
                    if (flatCurve == null)
                        return null;
                    CompositeCurve compositeCurve = new CompositeCurve();
                    compositeCurve.Add(flatCurve);
                    if (TryAddFlatCurveToLoop(flatLoop, trimCurveMaxLenDifference, compositeCurve, out CompositeCurve? modifiedLoop))
                        flatLoop = modifiedLoop;
                    else
                        return null;
                }
                if (flatLoop != null && flatLoop.TrimmedCurves.Count > 0)
                    splitFlatLoops.Add(flatLoop.TrimmedCurves);
            }
            if (splitFlatLoops.Count == 0) return null;
            // create the trimmed sheet
            ISolidBody trimmedSheet = DefaultModeler.Modeler.CreateModel().CreateOrientedTrimmedSheet(alignedPlane, false,
                Accuracy.FitTolerance, splitFlatLoops, null, null);
            return trimmedSheet;
        }
        /// <summary>
        /// The first curve starts the loop; each later one is appended within the squared
        /// tolerance, and the loop's Add result is returned.
        /// </summary>
        private static bool TryAddFlatCurveToLoop(CompositeCurve? loop, double tol, CompositeCurve curveToAdd,
          out CompositeCurve? modifiedLoop)
        {
            if (loop == null)
            {
                modifiedLoop = curveToAdd;
                return true;
            }
            modifiedLoop = loop;
            return modifiedLoop.Add(curveToAdd, tol * tol);
        }

        //Computing the flat trimmed curve for the edge of a fin
        private static ITrimmedCurve? CreateFlatCurveForFin(IFin fin, ISolidBody copySheet, ICollection<IEdge> fixedEdges, ICollection<IFace> bendFaceCopies, ICollection<IEdge> fixedEdgeCopies, ICollection<IFace> adjFaceCopies, CopyTracker copyTracker, double bendAllowance, double targetTrimCurveLength)
        {
            IEdge originalEdge = fin.Edge;
            // newEdge holds the edge that GetOldEdge returns for this fin's edge, which is then
            // checked against the fixed edges.
            IEdge newEdge = copyTracker.GetOldEdge(originalEdge);
            if (fixedEdges.Contains(newEdge))
            {
                ITrimmedCurve curve = TrimmedCurve.Create((ITrimmedCurve)originalEdge, Matrix.Identity);
                // A reversed fin gets the curve reversed, so the flat loop keeps the fin order.
                if (fin.IsReversed)
                    return TrimmedCurve.ReverseTrimmedCurve(curve);
                return curve;
            }
            //Flatten the edges
            IVertex startVert = originalEdge.Start;
            IVertex endVert = originalEdge.End;
            List<Point3D> points = new List<Point3D>();
            Point3D[]? points3D = originalEdge.Curve.GetPolyline(((ITrimmedCurve)originalEdge).Interval, PolylineAccuracy.Maximum);
            int pointCount = points3D.Length;

            // Points are taken in edge direction, then reversed again for a reversed fin. Example:
            // edge reversed, fin not reversed gives last to first.
            if (originalEdge.IsReversed)
            {
                for (int i = pointCount - 1; i >= 0; --i)
                {
                    if (!ComputePlanarPoint(points3D[i], copySheet, bendFaceCopies, fixedEdgeCopies, adjFaceCopies, bendAllowance, targetTrimCurveLength, out Point3D dummPoint3DI))
                        return null;
                    points.Add(dummPoint3DI);
                }
            }
            else
            {
                for (int i = 0; i < pointCount; ++i)
                {
                    if (!ComputePlanarPoint(points3D[i], copySheet, bendFaceCopies, fixedEdgeCopies, adjFaceCopies, bendAllowance, targetTrimCurveLength, out Point3D dummPoint3DI))
                        return null;
                    points.Add(dummPoint3DI);
                }
            }

            // A closed spline is fitted only when start and end share one vertex and the edge is
            // periodic, as with a full circle.
            bool isClosed = (object)startVert == endVert && originalEdge.Parameterization.IsPeriodic; // (e.g. Circle with same start/end vertex)
            double fitTolerance = Accuracy.LengthAccuracy;
            if (fin.IsReversed)
                points.Reverse();
            ITrimmedCurve? flatCurve = ((ISketchModeler)DefaultModeler.Modeler).CreateSplineByFittingPts(points, new Vector(), new Vector(),
                fitTolerance, isClosed, out _);
            if (flatCurve is null)
                return null;

            // to avoid splines if possible use a non-splined curve.
            ITrimmedCurve? simpleCurve;
            // A spline that can be simplified, for example to a line or arc, is replaced by the
            // simpler curve.
            if (TrimmedCurve.GetCurveType(flatCurve) == CurveType.Spline && CurveSimplifyHelper.TrySimplifyGeometry(flatCurve, out simpleCurve, out _))
                flatCurve = simpleCurve;

            return flatCurve;
        }
        /// <summary>
        /// Maps a point on the formed sheet to the flat plane. It projects the point onto the
        /// nearest fixed edge, giving the fixed-edge point. It imprints a cross-section plane at
        /// that point onto a copy of the sheet, then measures the path along the section from the
        /// fixed-edge point to the point. That length is laid off from the fixed-edge point against
        /// the cross-boundary direction.
        /// </summary>
        private static bool ComputePlanarPoint(Point3D point, ISolidBody copySheet, ICollection<IFace> bendFaceCopies,
      ICollection<IEdge> fixedEdgeCopies, ICollection<IFace> adjFaceCopies,
      double ba, double l, out Point3D planarPt)
        {
            planarPt = Point3D.Origin;
            double closestDist = double.MaxValue;
            IEdge? closestFixedEdge = null;
            Point3D closestFixedEdgePoint = Point3D.Origin;
            // The fixed edge with the smallest projection distance wins; with no fixed edges the
            // call fails.
            foreach (IEdge fixedEdge in fixedEdgeCopies)
            {
                Point3D pt = (fixedEdge).ProjectPoint(point).Point;
                Vector vec = pt - point;
                double dist = vec.Magnitude;
                if (dist < closestDist)
                {
                    closestFixedEdge = fixedEdge;
                    closestFixedEdgePoint = pt;
                    closestDist = dist;

                }
            }
            if (closestFixedEdge == null)
                return false;
            if (!EdgeHelper.TryGetCrossBoundaryTangent(CollectionHelper.GetFirstMember(closestFixedEdge.Faces), closestFixedEdge, closestFixedEdgePoint, out Direction length, out Direction normal))
                return false;
            // The section plane is spanned by the cross-boundary direction and the normal at the
            // fixed-edge point; its sheet is disposed when the block ends.
            Plane planeInControl = new Plane(closestFixedEdgePoint, length, normal);
            using (ISolidBody modelingSheet = DefaultModeler.Modeler.CreateModel().CreateSheet(planeInControl))
            {
                using (ISolidBody copySheet2 = copySheet.Copy(null))
                {
                    // Imprinting on a throwaway copy leaves copySheet unchanged; the imprinted
                    // edges are the section curves.
                    ICollection<IImprintFaceResult>? imprintFaceResult = copySheet2.ImprintFaces(copySheet2.Faces, modelingSheet, null, null);
                    if (imprintFaceResult.Count == 0)
                        return false;
                    IEdge? closestEdge1 = null;
                    IEdge? closestEdge1Pair2 = null;
                    Point3D closestEdgePoint2 = Point3D.Origin;
                    closestDist = double.MaxValue;
                    foreach (IImprintFaceResult imprintFace in imprintFaceResult)
                    {
                        IEdge imprintedEdge = imprintFace.ImprintedEdge;
                        Point3D imprintPoint = (imprintedEdge).ProjectPoint(point).Point;
                        Vector toOriginal = imprintPoint - point;
                        double distanceToOriginal = toOriginal.Magnitude;
                        // closestEdge1 is the imprinted edge whose start or end equals the
                        // fixed-edge point exactly; closestEdge1Pair2 is the one nearest the point
                        // itself.
                        if (imprintedEdge.StartPoint == closestFixedEdgePoint || imprintedEdge.EndPoint == closestFixedEdgePoint)
                        {
                            closestEdge1 = imprintedEdge;
                        }
                        if (closestDist > distanceToOriginal)
                        {
                            closestDist = distanceToOriginal;
                            closestEdgePoint2 = imprintPoint;
                            closestEdge1Pair2 = imprintedEdge;
                        }
                    }
                    if (closestEdge1Pair2 == null || closestEdge1 == null)
                        return false;

                    // When the point lies on the first section curve, its arc length from the
                    // fixed edge is scaled by ba / l. Example: length1 = 5, ba = 8, l = 10 places
                    // the point 4 units from the fixed-edge point.
                    if (closestEdge1Pair2 == closestEdge1)
                    {
                        double T = closestEdge1.ProjectPoint(closestFixedEdgePoint).Param;
                        double S = closestEdge1.ProjectPoint(closestEdgePoint2).Param;

                        // Equal parameters mean the point projects onto the fixed edge, so it maps
                        // to the fixed-edge point.
                        if (T == S)
                        {
                            planarPt = closestFixedEdgePoint;
                        }
                        else
                        {
                            Interval trimValues = new Interval(T < S ? T : S, T > S ? T : S);
                            double length1 = closestEdge1.Curve.GetLength(trimValues);
                            planarPt = closestFixedEdgePoint - length * length1 * ba / l;
                        }
                    }
                    else
                    {
                        // Otherwise the first section curve counts as the bend allowance. Other
                        // curves no farther from it than the target curve are added, plus the
                        // target curve's length from its end nearer the first curve to the point.
                        // Example: ba 8, one 3-unit curve, 2 units partial gives 13.
                        double d2S = ba;
                        foreach (IImprintFaceResult imprintFace in imprintFaceResult)
                        {
                            IEdge currEdge = imprintFace.ImprintedEdge;
                            if (currEdge == closestEdge1)
                                continue;
                            if (currEdge != closestEdge1Pair2)
                            {
                                double prjCurrEdgeToClosestEdge1 = ComputePointToEdgeDistance(currEdge.MidPoint, closestEdge1);
                                double prjClosestEdge2ToClosestEdge1 = ComputePointToEdgeDistance(closestEdge1Pair2.MidPoint, closestEdge1);
                                if (prjCurrEdgeToClosestEdge1 <= prjClosestEdge2ToClosestEdge1)
                                    d2S += currEdge.Length;
                            }
                            else
                            {
                                Point3D startPoint = closestEdge1Pair2.StartPoint;
                                Point3D endPoint = closestEdge1Pair2.EndPoint;
                                double startDist = ComputePointToEdgeDistance(startPoint, closestEdge1);
                                double endDist = ComputePointToEdgeDistance(endPoint, closestEdge1);
                                double T1;
                                if (startDist < endDist)
                                    T1 = closestEdge1Pair2.ProjectPoint(startPoint).Param;
                                else
                                    T1 = closestEdge1Pair2.ProjectPoint(endPoint).Param;

                                double S1 = closestEdge1Pair2.ProjectPoint(closestEdgePoint2).Param;

                                Interval trimValues1 = new Interval(T1 < S1 ? T1 : S1, T1 > S1 ? T1 : S1);
                                d2S += closestEdge1Pair2.Curve.GetLength(trimValues1);
                            }
                        }

                        planarPt = closestFixedEdgePoint - length * d2S;
                    }


                }
            }
            return true;
        }
        /// <summary>
        /// Distance from a point to its projection on the edge.
        /// </summary>
        private static double ComputePointToEdgeDistance(Point3D point, IEdge edge) => (edge.ProjectPoint(point).Point - point).Magnitude;


        /// <summary>
        /// Collects what the aerospace flattening needs. The sheet face is the first face on a
        /// boundary edge of the form that is not a form face. The fixed edges are the boundary
        /// edges shared with that sheet face. The bend faces are fillet form faces on those edges,
        /// and the walls are the thickness-paired faces beyond them. Any empty result fails through
        /// TryGetHelper.Failed.
        /// </summary>
        private static bool TryGetAerospaceFormInfo(ISheetMetalBehavior behavior, INominalBody nomBody, ICollection<INominalFace> formFaces,
     out INominalFace sheetFace, out ICollection<INominalFace> bendFaces, out ICollection<INominalFace> adjacentWallFaces, out ICollection<IEdge> fixedEdges)
        {
            sheetFace = null;
            ICollection<IEdge> edges = CombineHelper.FindBoundaryEdges(NominalHelper.GetModelerFaces(formFaces)); //find boundaries of the input faces
            foreach (IEdge edge in edges)
            {
                INominalEdge nomEdge = nomBody.Form.GetDesignEdge(edge);
                if (nomEdge != null)
                {
                    INominalFace? candidateFace = SheetMetalGeometry.GetSheetFace(nomEdge);
                    if (candidateFace != null && !formFaces.Contains(candidateFace))
                    {
                        sheetFace = candidateFace;
                        break;
                    }
                }
            }
            // Without a sheet face, nothing else can be derived.
            if (sheetFace == null) return TryGetHelper.Failed(out sheetFace, out bendFaces, out adjacentWallFaces, out fixedEdges);
            fixedEdges = CollectionHelper.GetCommonValues(sheetFace.ModelerFace.Edges, edges);
            if (fixedEdges.Count == 0) return TryGetHelper.Failed(out sheetFace, out bendFaces, out adjacentWallFaces, out fixedEdges);
            bendFaces = new Set<INominalFace>();
            foreach (IEdge edge in fixedEdges)
            {
                INominalEdge nomEdge = nomBody.Form.GetDesignEdge(edge);
                if (nomEdge != null)
                {
                    foreach (INominalFace face in nomEdge.Faces)
                    {
                        // Only fillet faces of the form touching a fixed edge count as bend faces;
                        // the sheet face itself is skipped.
                        if (!ReferenceEquals(face, sheetFace) && formFaces.Contains(face) && Fillet3DHelper.IsFilletFace(face))
                            bendFaces.Add(face);
                    }
                }
            }
            if (bendFaces.Count == 0) return TryGetHelper.Failed(out sheetFace, out bendFaces, out adjacentWallFaces, out fixedEdges);
            adjacentWallFaces = new List<INominalFace>(GetAerospaceFormAdjacentWallFaces(behavior, formFaces, bendFaces));
            return sheetFace != null && bendFaces.Count != 0 && adjacentWallFaces.Count != 0 && fixedEdges.Count != 0;
        }
        /// <summary>
        /// Finds the first non-bend form face next to a bend face that has a face one thickness
        /// away. From it, the search spreads through connected non-bend form faces with the same
        /// property. Returns an empty collection when no starting face exists.
        /// </summary>
        private static ICollection<INominalFace> GetAerospaceFormAdjacentWallFaces(ISheetMetalBehavior behavior, ICollection<INominalFace> formFaces, ICollection<INominalFace> bendFaces)
        {
            //First finds a wall face next to a bend face that has a face across the thickness
            INominalFace? limitingFace = null;
            foreach (INominalFace bendFace in bendFaces)
            {
                foreach (INominalFace adj in bendFace.AdjacentFaces)
                {
                    if (formFaces.Contains(adj) && !bendFaces.Contains(adj))
                    {
                        if (OffsetRelationshipHelper.FindNearestThicknessRelationship(adj, behavior.Thickness, null, null) != null)
                        {
                            limitingFace = adj;
                            break;
                        }
                    }
                }
                if (limitingFace != null)
                    break;
            }
            if (limitingFace == null) return EmptyCollection<INominalFace>.Default;
            Set<INominalFace> result = new Set<INominalFace>();
            Set<INominalFace> wallFacesToVisit = new Set<INominalFace> { limitingFace };
            //Next, visits the connected wall faces of the form that have a face across the thickness, skipping bend faces
            while (wallFacesToVisit.Count > 0)
            {
                // The set works as a worklist: a face is added to the result, its qualifying
                // neighbours are queued, and then it is removed. The result check stops faces from
                // being visited twice.
                INominalFace face = CollectionHelper.GetFirstMember(wallFacesToVisit);
                result.Add(face);
                foreach (INominalFace secFace in face.AdjacentFaces)
                {
                    if (formFaces.Contains(secFace) && !bendFaces.Contains(secFace) && !result.Contains(secFace))
                    {
                        if (OffsetRelationshipHelper.FindNearestThicknessRelationship(secFace, behavior.Thickness, null, null) != null)
                            wallFacesToVisit.Add(secFace);
                    }
                }
                wallFacesToVisit.Remove(face);
            }
            return result;
        }

        /// <summary>
        /// Builds a cutting body from the form's boundary profile extruded along the direction
        /// curve. It subtracts that body from the given body, splitting it, and always deletes the
        /// cutting body afterwards. Success needs exactly two pieces; the separated pieces plus the
        /// original body are then returned, and on failure the list is empty.
        /// </summary>
        public static bool CutAerospaceForm(ISheetMetalBehavior behavior, ISheetMetalForm form, INominalBody nomBody, ICollection<INominalFace> nomFaces, out ICollection<INominalBody> newNomBodies)
        {
            newNomBodies = new List<INominalBody>();
            if (form == null || nomFaces.Count == 0)
                return false;
            if (!FlangeFormHelper.FindBoundaryGeometry(behavior, nomFaces, out IList<ITrimmedCurve> boundaryCurves, out double _, out ITrimmedCurve? invEnDir))
                return false;
            // The boundary curves must join into exactly one composite curve within
            // LengthAccuracySquared; several loops or gaps end the cut.
            if (!CollectionHelper.TryGetSingleMember(CompositeCurveHelper.Create(boundaryCurves, Accuracy.LengthAccuracySquared), out CompositeCurve compositeCurve))
                return false;
            // create the cut body
            using (ISolidBody newBody = DefaultModeler.Modeler.CreateModel().ExtrudeSketch(new List<ITrimmedCurve> { invEnDir }, compositeCurve.TrimmedCurves, null, true, true, null))
            {
                if (newBody == null)
                    return false;
                // cut it out of the geometry body
                INominalBody nomBodyCut = NominalBody.Create(nomBody.Parent, newBody);
                new BodyAppearanceHelper(nomBody).Apply(nomBodyCut);
                using (BodyTracker bodyTracker = new BodyTracker(nomBody, new[] { nomBodyCut }))
                {
                    ISolidBody targetBody = nomBody.Form.Body;
                    ISolidBody toolBody = nomBodyCut.Form.Body;
                    BooleanOperation operation = BooleanOperation.Subtract;
                    bodyTracker.IgnoreToolFaceColor = true;
                    // Subtraction splits the body and allows non-manifold results; the body
                    // tracker collects the separated pieces.
                    bool success = targetBody.Boolean(toolBody, operation, new SheetMetalBooleanOptions(operation) { SplitBody = true, AllowNonManifold = true }, bodyTracker, null);
                    if (!nomBodyCut.IsDeleted)
                        nomBodyCut.Delete();
                    if (!success)
                        return false;
                    // Only a cut into exactly two pieces is accepted; one or three pieces return
                    // false.
                    if (targetBody.PieceCount != 2)
                        return false;
                    CollectionHelper.AddRange(newNomBodies, bodyTracker.SeparateBodies(true));
                    newNomBodies.Add(nomBody);
                }
            }
            return true;
        }

        /// <summary>
        /// Entry point. It takes the behavior from the folded part and processes aerospace forms
        /// first, whatever the flatten type. It stops when no form has an override and the default
        /// type is Wrapped. Otherwise outlines are drawn for profile-projection forms before
        /// remove-type forms are deleted.
        /// </summary>
        public static void ProcessForms(ISheetMetalUnfoldInfo unfoldInfo, ILayer bendLayer)
        {
            IPart foldedPart = unfoldInfo.FoldedPart;
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(foldedPart);
            ProcessAerospaceForms(behavior, unfoldInfo, foldedPart);
            FlattenFormType flattenType = behavior.FlattenFormType;

            if (unfoldInfo.GetFormsWithFlattenTypeOverride().Count == 0 && flattenType == FlattenFormType.Wrapped)
                return;

            ReplaceFormWithOutlines(behavior, unfoldInfo, bendLayer, flattenType);
            RemoveForms(behavior, unfoldInfo, flattenType);
        }
    }
}
#nullable restore
