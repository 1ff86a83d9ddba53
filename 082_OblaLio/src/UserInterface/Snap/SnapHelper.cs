using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// Helper class for snap functionality.
    /// </summary>
    public static class SnapHelper
    {
        /// <summary>
        /// Gets the 3D snap providers.
        /// </summary>
        /// <param name="context">The interaction context the 3d snap will be performed in.</param>
        /// <returns>The 3D snap providers.</returns>
        public static ICollection<ISnapProvider> Get3DSnapProviders(IInteractionContext context)
        {
            // The order of these providers is kept as given when they are handed back to the
            // caller.
            return CollectionHelper.Create<ISnapProvider>(
                new SnapFilletRadius(context),
                new SnapCylinderRadius(context),
                new SnapAxisParallel(context),
                new SnapFaceRotateParallel(context),
                new SnapFaceGeometry(context),
                new SnapEdge(context),
                new SnapEdgeMidpoint(context),
                new SnapPassingEdgeStartEndPoint(context),
                new SnapSphereCenter(context),
                new SnapEdgeOnChamerFace(context)
            );
        }

        /// <summary>
        /// Gets the sketch snap providers.
        /// </summary>
        /// <param name="context">The interaction context the sketch snap will be performed in.</param>
        /// <returns>The sketch snap providers.</returns>
        public static ICollection<ISnapProvider> GetSketchSnapProviders(IInteractionContext context)
        {
            return CollectionHelper.Create<ISnapProvider>(
                new SnapDatumPoint(context),
                new SnapCurveToTangent(context),
                new SnapCurveEndpoint(context),
                new SnapCurveMidpoint(context),
                new SnapPeriodicCurveParam(context),
                new SnapCurveIncident(context),
                new SnapPeriodicCurveCenter(context),
                new SnapEllipseCurveCardinalPoints(context),
                new SnapEndpointPerpendicular(context),
                new SnapEndpointTangent(context),
                new SnapCurveParallel(context),
                new SnapCurveAngle(context),
                new SnapGridParallel(context)
            );
        }
        /// <summary>
        /// Gets the adjacent faces of a face hit by a given ray.
        /// </summary>
        /// <param name="nomFace">The nominal face being hit.</param>
        /// <param name="ray">A ray.</param>
        /// <param name="snapCandidateTypes">The snap candidate types to search.</param>
        /// <returns>The adjacent faces.</returns>
        public static ICollection<INominalFace> GetCandidates(INominalFace nomFace, ILine ray, SnapCandidateTypes snapCandidateTypes)
        {
            Box box = nomFace.GetBoundingBox(Matrix.Identity);
            AdjacentFaceSnapHelper adjacentSnapHelper = new AdjacentFaceSnapHelper(ray, box.Diameter, snapCandidateTypes);
            return adjacentSnapHelper.GetAdjacentFaces(nomFace);
        }

        /// <summary>
        /// Gets the adjacent faces of a part within a given radius of a given ray.
        /// </summary>
        /// <param name="hitRadius">The hit radius.</param>
        /// <param name="part">The part.</param>
        /// <param name="ray">A ray.</param>
        /// <param name="snapCandidateTypes">The snap candidate types to search.</param>
        /// <returns>The adjacent faces.</returns>
        public static ICollection<INominalFace> GetCandidates(double hitRadius, IPart part, ILine ray, SnapCandidateTypes snapCandidateTypes)
        {
            AdjacentFaceSnapHelper adjacentSnapHelper = new AdjacentFaceSnapHelper(ray, hitRadius, snapCandidateTypes);
            return adjacentSnapHelper.GetAdjacentFaces(part);
        }
        /// <summary>
        /// Adds the ignore objects to the given snapManager.
        /// </summary>
        /// <param name="snapManager">The snap manager.</param>
        /// <param name="evals">A list of evaluations to be ignored.</param>
        public static void AddIgnoreObjects(ISnapManager snapManager, ICollection<IEvaluation> evals)
        {
            // Deleted evaluations are skipped. A face with an offset relationship is replaced by
            // the related faces, mapped into the same occurrence as the face, and its own edges
            // are not ignored.
            foreach (var e in evals)
            {
                if (e.IsDeleted) continue;

                INominalFace face = e as INominalFace;
                if (face != null)
                {
                    var offsetRel = FaceRelationshipHelper.FindRelationship<IOffsetRelationship>(face, null);
                    if (offsetRel != null)
                    {
                        if (offsetRel.FirstFace != null)
                            snapManager.IgnoreObjects.Add(Occurrence.GetEquivalentOccurrence(face, offsetRel.FirstFace));
                        if (offsetRel.SecondFace != null)
                            snapManager.IgnoreObjects.Add(Occurrence.GetEquivalentOccurrence(face, offsetRel.SecondFace));
                    }
                    else
                    {
                        // The face and all of its edges are ignored, so the snap cannot land on
                        // the geometry being dragged.
                        snapManager.IgnoreObjects.Add(face);

                        foreach (var edge in face.Edges)
                        {
                            snapManager.IgnoreObjects.Add(edge);
                        }
                    }
                }
                else
                    snapManager.IgnoreObjects.Add(e);
            }
        }

        /// <summary>
        /// Adds a reference face to the given Snap Manager.
        /// </summary>
        /// <param name="snapManager">The snap manager.</param>
        /// <param name="snapCache">The snap geometry cache.</param>
        /// <param name="refNomFace">The reference face.</param>
        public static void AddReferenceFace(ISnapManager snapManager, SnapGeometryCache snapCache, INominalFace refNomFace)
        {
            // Returns early when solid snapping is off, so no reference face is set and nothing is
            // ignored.
            if (!snapManager.SnapSettings.SnapSolidsEnabled)
                return;

            if (refNomFace == null || refNomFace.IsDeleted)
                return;

            Modeler.IFace refFace = snapCache.GetFace(refNomFace, true);
            // Falls back to the face's own modeler face when the cache returns no face for it.
            snapManager.ReferenceFace = new SnapFaceCandidate(refFace ?? refNomFace.ModelerFace);
            Set<IEvaluation> refList = new Set<IEvaluation>();
            refList.Add(refNomFace);
            // The reference face also becomes an ignored object, which keeps it from snapping to
            // itself.
            SnapHelper.AddIgnoreObjects(snapManager, refList);
        }

        /// <summary>
        /// Adds snap candidate faces to the Snap Manager.
        /// </summary>
        /// <param name="context">The interaction context to add reference faces and adjacent snap candidate faces to.</param>
        /// <param name="cache">The snap geometry cache.</param>
        /// <param name="refNomFace">The reference face.</param>
        /// <param name="snapCandidateTypes">The snap candidate types.</param>
        /// <param name="draggingFillet">Are we dragging a Fillet.</param>
        public static void AddFaceSnapCandidates(IInteractionContext context, SnapGeometryCache cache,
            INominalFace refNomFace, SnapCandidateTypes snapCandidateTypes, bool draggingFillet)
        {
            Set<INominalFace> adjacentFaces = new Set<INominalFace>(refNomFace.AdjacentFaces);
            Set<INominalFace> adjAndNonAdjFaces;
            // A dragged fillet snaps only to other curved fillet faces of the same body and to the
            // nearest inner bend face. Plane and modeler-surface faces are skipped here.
            if (draggingFillet && Fillet3DHelper.IsFilletFace(refNomFace))
            {
                IPart part = refNomFace.GetParent<IPart>();
                // Without a parent part no bend candidate can be found, so no candidates at all
                // are added.
                if (part == null)
                    return;
                AddNearestInnerBendFaceSnapCandidates(context, part, cache, refNomFace);
                Set<INominalFace> adjAndNonAdjFilletFaces = new Set<INominalFace>();
                foreach (INominalFace nomFace in refNomFace.Parent.Faces)
                {
                    if ((nomFace != refNomFace) && !nomFace.IsDeleted)
                    {
                        var modelerSurface = nomFace.ModelerFace.Surface.SurfaceType;
                        switch (modelerSurface)
                        {
                            // Planar and generic modeler faces are never fillet snap targets, so
                            // they are rejected before the fillet test.
                            case SurfaceType.Plane:
                            case SurfaceType.ModelerSurface:
                                continue;
                            default:
                                {
                                    if (Fillet3DHelper.IsFilletFace(nomFace))
                                    {
                                        adjAndNonAdjFilletFaces.Add(nomFace);
                                    }
                                    break;
                                }
                        }
                    }


                }
                // Caps fillet candidates at 50, so on a model with many fillets only the last 50
                // enumerated are offered.
                adjAndNonAdjFaces = TrimFaceList(adjAndNonAdjFilletFaces, 50);
            }
            else
            {
                // For cylinder and cone reference faces, faces two steps away are added only when
                // they are themselves cylinders or cones. Other surface types accept every face
                // found within the inflated box.
                bool addNonAdjacentFaces = true;
                var surfaceType = refNomFace.ModelerFace.Surface.SurfaceType;
                switch (surfaceType)
                {
                    case SurfaceType.Cylinder:
                    case SurfaceType.Cone:
                        addNonAdjacentFaces = false;
                        break;
                }
                // The ray starts at the center of the face's bounding box and runs along the face
                // normal. Its radius in GetCandidates is the box diameter.
                Line ray = new Line(refNomFace.GetBoundingBox(Matrix.Identity).Center, FaceGeometry.Normal(refNomFace.ModelerFace));
                adjAndNonAdjFaces = TrimFaceList(GetCandidates(refNomFace, ray, snapCandidateTypes), 50);
                Box box = refNomFace.GetBoundingBox(Matrix.Identity);
                // Grows the box by twice its diameter. A 10-unit box grows by 20 on each side,
                // assuming Inflate pads every side, so neighbours-of-neighbours well away from the
                // face still count as nearby.
                box = box.Inflate(2 * box.Diameter);

                // This walks faces two adjacency steps from the reference face. A face found this
                // way can also be the reference face itself.
                foreach (INominalFace adjacentFace in refNomFace.AdjacentFaces)
                    foreach (var face in adjacentFace.AdjacentFaces)
                    {
                        if (face.IsDeleted)
                            continue;

                        Box faceBox = face.GetBoundingBox(Matrix.Identity);
                        // Neighbours-of-neighbours whose boxes do not touch the inflated box are
                        // skipped.
                        if (Box.Intersect(box, faceBox).IsEmpty)
                            continue;

                        var surType = face.ModelerFace.Surface.SurfaceType;
                        if (addNonAdjacentFaces)
                            adjacentFaces.Add(face); //Added for the case when face's plane offset is crossing the dragged face's plane that results all edges of the providing face are rejected during the further iteraction.
                        else if (surType == SurfaceType.Cylinder || surType == SurfaceType.Cone)
                            adjacentFaces.Add(face); //Added for the avoidance of cutting B-spline by plane.
                    }

                AddAdjacentSnapCandidateFaces(context, cache, TrimFaceList(adjacentFaces, 50));
            }

            foreach (INominalFace nomFace in adjAndNonAdjFaces)
            {
                // Faces gathered from the two-step walk are also marked Adjacent here, not only
                // the direct neighbours. In the fillet branch, adjacentFaces holds only the direct
                // neighbours.
                SnapCandidate.Adjacency adjacency = (adjacentFaces.Contains(nomFace)) ? SnapCandidate.Adjacency.Adjacent : SnapCandidate.Adjacency.NonAdjacent;

                // Passing false reuses faces that are already cached instead of replacing them.
                AddSnapCandidateFace(context, cache, nomFace, adjacency, false);

            }
        }

        /// <summary>
        /// Keeps the last count faces in enumeration order and drops the earliest ones. Example: 70
        /// faces with count 50 skips the first 20. When there are count or fewer faces, trimCount
        /// is zero or negative and every face is kept.
        /// </summary>
        private static Set<INominalFace> TrimFaceList(ICollection<INominalFace> nomFaces, int count)
        {
            Set<INominalFace> trimmedFaces = new Set<INominalFace>();
            // The value can be negative, and that case means nothing is skipped.
            int trimCount = nomFaces.Count - count;
            foreach (var face in nomFaces)
            {
                if (trimCount > 0)
                {
                    trimCount--;
                    continue;
                }
                trimmedFaces.Add(face);
            }
            return trimmedFaces;
        }

        /// <summary>
        /// Adds visited candidates to the given context.
        /// </summary>
        /// <param name="context">The interaction context to add visited candidates to.</param>
        /// <param name="cache">The snap geometry cache.</param>
        /// <param name="refNomFace">The reference face.</param>
        /// <param name="draggingFillet">Are we dragging a fillet.</param>
        /// <remarks>The visited candidates are taken from the snap manager retrieved from the interaction context.</remarks>
        public static void AddVisitedCandidates(IInteractionContext context, SnapGeometryCache cache, INominalFace refNomFace, bool draggingFillet)
        {
            // Stays null when there is no reference face. Every use below is guarded by the same
            // null check.
            ICollection<INominalFace> refAdjacentFaces = null;
            if (refNomFace != null)
                refAdjacentFaces = refNomFace.AdjacentFaces;

            foreach (var sc in context.SnapManager.GetVisitedCandidates())
            {
                if (sc.Eval.IsDeleted) continue;

                INominalFace nomFace = sc.Eval as INominalFace;
                if (nomFace != null)
                {
                    SnapCandidate.Adjacency adjacency = SnapCandidate.Adjacency.NonAdjacent;
                    if (refNomFace != null)
                    {
                        if (refAdjacentFaces.Contains(nomFace))
                            adjacency = SnapCandidate.Adjacency.Adjacent;
                    }

                    // While a fillet is being dragged, only fillet faces are re-added and edges
                    // are skipped entirely.
                    if (!draggingFillet || Fillet3DHelper.IsFilletFace(nomFace))
                        SnapHelper.AddSnapCandidateFace(context, cache, nomFace, adjacency, false);
                }
                else if (!draggingFillet)
                {
                    INominalEdge nomEdge = sc.Eval as INominalEdge;
                    if (nomEdge != null)
                    {
                        if (!nomEdge.IsDeleted)
                        {
                            SnapCandidate.Adjacency adjacency = SnapCandidate.Adjacency.NonAdjacent;

                            Modeler.IEdge edge = cache.GetEdge(nomEdge, true);
                            if (edge != null)
                            {
                                if (refNomFace != null)
                                {
                                    // The edge counts as Adjacent if any one of its faces
                                    // neighbours the reference face.
                                    foreach (INominalFace face in nomEdge.Faces)
                                    {
                                        if (refAdjacentFaces.Contains(face))
                                        {
                                            adjacency = SnapCandidate.Adjacency.Adjacent;
                                            break;
                                        }
                                    }
                                }
                                context.SnapManager.AddCandidate(new SnapCandidate(nomEdge, SnapCandidate.Type.Edge, adjacency));
                            }
                        }
                    }
                    else if (sc.Eval is IBounded)
                        context.SnapManager.AddCandidate(sc);
                }
            }
        }

        /// <summary>
        /// Returns the first linear edge whose neighbouring face belongs to an OuterL, OuterR or
        /// InnerLR sheet-metal junction. Returns null when there is none.
        /// </summary>
        private static INominalEdge FindRefNomEdge(IPart part, INominalFace refNomFace)
        {
            Modeler.IFace refFace = refNomFace.ModelerFace;
            INominalBody refNomBody = refNomFace.Parent;
            foreach (INominalEdge nomEdge in refNomFace.Edges)
            {
                Modeler.IEdge edge = nomEdge.ModelerEdge;
                ILine line;
                if (EdgeHelper.IsLinearEdge(edge, out line))
                {
                    Modeler.IFace nFace = EdgeHelper.GetNeighborFace(edge, refFace);
                    if (nFace != null)
                    {
                        INominalFace nomNFace = refNomBody.Form.GetDesignFace(nFace);
                        ISheetMetalJunction junction = SheetMetalHelper.GetJunction(part, nomNFace, true);
                        if (junction != null)
                        {
                            //Edge shared by a normal face (L, R) and a cylinder face
                            //return this edge as the ref edge for analytical ray computation.
                            if ((junction.Type == SheetMetalJunctionType.OuterL) ||
                                (junction.Type == SheetMetalJunctionType.OuterR) ||
                                (junction.Type == SheetMetalJunctionType.InnerLR))
                            {
                                return nomEdge;
                            }
                        }
                    }
                }
            }

            return null;
        }

        //Zoom in to the snapping vertex or edge to view the highlighting of inner bend faces.
        private static void AddNearestInnerBendFaceSnapCandidates(IInteractionContext context, IPart partOcc, SnapGeometryCache cache, IEvaluation refEval)
        {
            IPart part = partOcc.Master();
            if (part.Type != PartType.Sheet)
                return;

            ISheetMetalBehavior sheetBehavior = SheetMetalBehavior.GetBehavior(part);
            if (sheetBehavior == null)
                return;
            if (refEval.IsDeleted)
                return;
            // The reference can be an edge or a face. For a face, the reference edge is looked up
            // with FindRefNomEdge.
            if (!(refEval is INominalEdge) && !(refEval is INominalFace))
                return;

            INominalEdge refNomEdgeOcc = refEval as INominalEdge;
            if (refNomEdgeOcc == null)
            {
                INominalFace refFace = refEval as INominalFace;
                if (refFace == null)
                    return;

                refNomEdgeOcc = FindRefNomEdge(partOcc, refFace);
            }

            // Stops when no reference edge was found or it is no longer alive, and also when it is
            // not a side edge.
            if (!NominalHelper.IsAlive(refNomEdgeOcc))
                return;
            if (!SheetMetalGeometry.IsSideEdge(refNomEdgeOcc))
                return;

            INominalEdge refNomEdge = refNomEdgeOcc.Master();
            Modeler.IEdge refEdge = refNomEdge.ModelerEdge;
            ILine refEdgeLine;
            if (!EdgeHelper.IsLinearEdge(refEdge, out refEdgeLine))
                return;

            ISheetMetalJunction nomSheetJunction = null;
            // After the loop, the junction is the last non-null one found, even if its type is not
            // one that breaks out of the loop.
            foreach (INominalFace nomFace in refNomEdge.Faces)
            {
                nomSheetJunction = SheetMetalHelper.GetJunction(part, nomFace, true);

                if (nomSheetJunction != null)
                {
                    if ((nomSheetJunction.Type == SheetMetalJunctionType.OuterL) ||
                        (nomSheetJunction.Type == SheetMetalJunctionType.InnerLR))
                        break;

                    //Case with a cylinder face
                    if (nomSheetJunction.Type == SheetMetalJunctionType.OuterR)
                        break;
                }
            }
            if (nomSheetJunction == null) return;

            // The sheet face is the first junction face that does not lie on the reference edge.
            INominalFace nomSheetFace = null;
            foreach (INominalFace nomFace in nomSheetJunction.Faces)
            {
                if (!refNomEdge.Faces.Contains(nomFace))
                {
                    nomSheetFace = nomFace;
                    break;
                }
            }
            if (nomSheetFace == null) return;

            double distance = double.MaxValue;
            INominalFace minNomAdjSheetFace = null;
            // The edge must be an ITrimmedCurve here. Its midpoint is the measuring point for both
            // nearest-face and nearest-edge searches.
            Point3D midpoint = (refEdge as ITrimmedCurve).MidPoint;
            foreach (INominalFace nomFace in nomSheetFace.AdjacentFaces)
            {
                if (!SheetMetalHelper.IsSheetFace(nomFace)) continue;

                IPlane surface = nomFace.ModelerFace.GetSurface<IPlane>();
                // Only planar sheet faces whose normal is perpendicular to the reference edge are
                // considered, and the one closest to the edge midpoint is chosen.
                if (surface != null &&
                    refEdgeLine.Axis.Direction.IsPerpendicularTo(surface.DirZ))
                {
                    double tempdist = (surface.ProjectPoint(midpoint).Point - midpoint).Magnitude;
                    if (tempdist < distance)
                    {
                        minNomAdjSheetFace = nomFace;
                        distance = tempdist;
                    }
                }
            }

            if (minNomAdjSheetFace == null) return;

            distance = double.MaxValue;
            INominalEdge minNomParaEdge = null;
            foreach (INominalEdge nomEdge in minNomAdjSheetFace.Edges)
            {
                ILine nomEdgeLine;
                if (!EdgeHelper.IsLinearEdge(nomEdge.ModelerEdge, out nomEdgeLine))
                    continue;
                // Picks the linear edge parallel to the reference edge that lies closest to the
                // midpoint.
                if (nomEdgeLine.Axis.Direction.IsParallelTo(refEdgeLine.Direction))
                {
                    double tempdist = (nomEdgeLine.ProjectPoint(midpoint).Point - midpoint).Magnitude;

                    if (tempdist < distance)
                    {
                        distance = tempdist;
                        minNomParaEdge = nomEdge;
                    }
                }
            }

            // minNomParaEdge can still be null at this point if no parallel edge was found.
            SheetMetalBendGeometry bendGeom = SheetMetalBendGeometry.Find(minNomParaEdge, sheetBehavior.Thickness);
            if (bendGeom == null)
                return;

            INominalFace nomInnerFace = bendGeom.GetInnerFace();

            if (nomInnerFace == null)
                return;

            INominalFace nomInnerFaceOcc = Occurrence.GetEquivalentOccurrence(partOcc, nomInnerFace);

            // The inner face is added only if the cache can supply its geometry. A FilletFace
            // candidate is used so that it snaps like a fillet.
            if (cache.GetFace(nomInnerFaceOcc, false) == null)
                return;

            SnapCandidate snapCandidate = new SnapCandidate(nomInnerFaceOcc, SnapCandidate.Type.FilletFace, SnapCandidate.Adjacency.NonAdjacent);
            context.SnapManager.AddCandidate(snapCandidate);
        }

        /// <summary>
        /// Adds snap candidate edges to the Snap Manager.
        /// </summary>
        /// <param name="context">The interaction context to add reference edges and nearby snap candidate edges to.</param>
        /// <param name="cache">The snap geometry cache.</param>
        /// <param name="refNomEdge">The reference edge.</param>
        /// <param name="refPlane">The reference plane.</param>
        /// <param name="draggingFilletEdge">Are we dragging the Fillet edge.</param>
        public static void AddEdgeSnapCandidates(IInteractionContext context, SnapGeometryCache cache,
            INominalEdge refNomEdge, IPlane refPlane, bool draggingFilletEdge)
        {
            if (refNomEdge == null || refNomEdge.IsDeleted)
                return;

            IPart part = refNomEdge.GetParent<IPart>();

            if (draggingFilletEdge)
            {
                AddNearestInnerBendFaceSnapCandidates(context, part, cache, refNomEdge);

                // Mirrors the fillet-face filter in AddFaceSnapCandidates: non-planar fillet faces
                // of the same body become NonAdjacent candidates.
                foreach (INominalFace nomFace in refNomEdge.Parent.Faces)
                {
                    if (nomFace.IsDeleted)
                        continue;

                    ISurface refEdgeSurface = nomFace.ModelerFace.Surface;
                    if (refEdgeSurface is IPlane ||
                        refEdgeSurface is IModelerSurface)
                        continue;

                    if (!Fillet3DHelper.IsFilletFace(nomFace))
                        continue;

                    Modeler.IFace face = cache.GetFace(nomFace, false);
                    if (face == null)
                        continue;

                    SnapCandidate snapCandidate = new SnapCandidate(nomFace, SnapCandidate.Type.FilletFace, SnapCandidate.Adjacency.NonAdjacent);
                    context.SnapManager.AddCandidate(snapCandidate);
                }
            }
            else if (refPlane != null)
            {
                // The search radius equals the edge length, measured along the plane normal from
                // the plane origin.
                Line ray = new Line(refPlane.Origin, refPlane.DirZ);
                var faces = new AdjacentFaceSnapHelper(ray,
                    refNomEdge.ModelerEdge.Length,
                    SnapCandidateTypes.All).GetAdjacentFaces(part);
                AddAdjacentSnapCandidateFaces(context, cache, TrimFaceList(faces, 50));
            }
        }

        /// <summary>
        /// Adds sketch curve snap candidates to the specified context.
        /// </summary>
        /// <param name="context">The context to add the snap candidates to.</param>
        /// <param name="cache">The snap geometry cache.</param>
        /// <param name="refSketchCurve">The reference sketch curve.</param>
        /// <param name="refPlane">The reference plane.</param>
        public static void AddSketchCurveSnapCandidates(IInteractionContext context, SnapGeometryCache cache,
            ISketchCurve refSketchCurve, IPlane refPlane)
        {
            if (refSketchCurve == null || refSketchCurve.IsDeleted)
                return;

            if (refPlane == null)
                return;

            IPart part = refSketchCurve.GetParent<IPart>();

            if (part == null)
                return;

            Line ray = new Line(refPlane.Origin, refPlane.DirZ);
            // The search radius equals the length of the sketch curve.
            var faces = new AdjacentFaceSnapHelper(ray,
                refSketchCurve.TrimmedCurve.Length,
                SnapCandidateTypes.All).GetAdjacentFaces(part);
            AddAdjacentSnapCandidateFaces(context, cache, TrimFaceList(faces, 50));
        }
        /// <summary>
        /// Tries to get a point from the hit testing.
        /// </summary>
        /// <param name="curve">The trimmed curve being hit.</param>
        /// <param name="cursorPoint">The cursor position.</param>
        /// <param name="hitDistance">The hit distance.</param>
        /// <param name="point">The resulted point.</param>
        /// <returns>True if a valid point was found. False otherwise.</returns>
        internal static bool TryGetPointOnCurve(ITrimmedCurve curve, Point3D cursorPoint, double hitDistance, out Point3D point)
        {
            point = Point3D.Origin;

            // get bounding box
            Box box = curve.GetBoundingBox(Matrix.Identity);
            // An empty box means there is nothing to hit.
            if (box.IsEmpty)
                return false;

            // bail out if the inflated box doesn't contain the cursor point
            if (!box.Inflate(hitDistance).Contains(cursorPoint))
                return false;

            // The projected point can be an endpoint, depending on ProjectPoint, even when the
            // cursor lies beyond the curve's end inside the inflated box.
            point = curve.ProjectPoint(cursorPoint).Point;

            return true;
        }

        /// <summary>
        /// Tries to get a point on a curve from the hit testing.
        /// </summary>
        /// <param name="curve">The trimmed curve being hit.</param>
        /// <param name="cursorRay">The cursor ray.</param>
        /// <param name="hitDistance">The hit distance.</param>
        /// <param name="point">The resulted point.</param>
        /// <returns>True if a valid point was found. False otherwise.</returns>
        internal static bool TryGetPointOnCurve(ITrimmedCurve curve, ILine cursorRay, double hitDistance, out Point3D point)
        {
            point = Point3D.Origin;

            // intersect
            double param, range;
            if (// get the parameter along the curve for the ray
                TrimHelper.TryGetParamOnTrack(curve, cursorRay, out param, out range, true)
                // check the ray distance
                && !Accuracy.LengthIsNegative(hitDistance - range)
                // the point is within the curve's interval (within the endpoints)
                && curve.Interval.Contains(curve.Parameterization.ClampMin(param, curve.Interval.Start)))
            {
                point = curve.Evaluate(param).Point;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Draw the given plane.
        /// </summary>
        /// <param name="render">The graphics object to draw the plane to.</param>
        /// <param name="plane">The plane down draw.</param>
        /// <param name="extent">The extent of the drawn plane.</param>
        public static void DrawPlane(IGraphics render, IPlane plane, BoxUV extent)
        {
            // The plane is filled with a faint translucent gray at alpha 50, with a darker border
            // at alpha 100, so geometry behind it stays visible.
            render.DrawPlane(plane, extent, Color.FromArgb(50, Color.LightGray));
            render.DrawRectangle(plane, extent, Color.FromArgb(100, Color.DarkGray));
        }

        /// <summary>
        /// Adds a single face with it's edges to the given context.
        /// </summary>
        /// <param name="context">The context that the snap candidate should be added to.</param>
        /// <param name="cache">The snap geometry cache.</param>
        /// <param name="nomFace">The face to be added to the context.</param>
        /// <param name="adj">The adjacency of the face to be added.</param>
        /// <param name="replaceExisting">Should the cache overwrite the face if it already exists.</param>
        internal static void AddSnapCandidateFace(IInteractionContext context, SnapGeometryCache cache, INominalFace nomFace, SnapCandidate.Adjacency adj, bool replaceExisting)
        {
            if (nomFace.IsDeleted)
                return;

            Modeler.IFace face = cache.GetFace(nomFace, replaceExisting);

            if (face == null)
                return;

            SnapCandidate snapFace = new SnapCandidate(nomFace, SnapCandidate.Type.Unknown, adj);
            context.SnapManager.AddCandidate(snapFace);

            foreach (INominalEdge nomEdge in nomFace.Edges)
            {
                if (nomEdge == null)
                    continue;

                if (nomEdge.IsDeleted)
                    continue;

                Modeler.IEdge edge = cache.GetEdge(nomEdge, replaceExisting);
                if (edge != null)
                {
                    // Degenerate edges are skipped and never become candidates.
                    if (edge.IsDegenerate)
                        continue;

                    SnapCandidate snapEdge = new SnapCandidate(nomEdge, SnapCandidate.Type.Edge, adj);
                    context.SnapManager.AddCandidate(snapEdge);
                }
            }
        }

        /// <summary>
        /// Adds adjacent snap candidates to the given context.
        /// </summary>
        /// <param name="context">The context to add snap candidates to.</param>
        /// <param name="cache">The snap geometry cache.</param>
        /// <param name="nomFaces">Provides adjacent snap candidates to the context for all faces in the list.</param>
        internal static void AddAdjacentSnapCandidateFaces(IInteractionContext context, SnapGeometryCache cache, ICollection<INominalFace> nomFaces)
        {
            // An empty list returns before any connectivity grouping is done.
            if (nomFaces.Count == 0)
                return;

            // Each connected group is fetched from the cache in one call. Faces the cache cannot
            // supply are absent from the dictionary and are not added.
            foreach (ICollection<INominalFace> faceList in ConnectivityHelper.GetConnectedFaceGroups(nomFaces))
            {
                IDictionary<INominalFace, Modeler.IFace> faces = cache.GetFaces(faceList);
                // A Set is used because an edge shared by two faces in the group must be added
                // only once.
                Set<INominalEdge> uniqueEdges = new Set<INominalEdge>();

                foreach (var nomFace in faces.Keys)
                {
                    SnapCandidate snapFace = new SnapCandidate(nomFace, SnapCandidate.Type.Unknown, SnapCandidate.Adjacency.Adjacent);
                    context.SnapManager.AddCandidate(snapFace);

                    uniqueEdges.AddRange(nomFace.Edges);
                }

                foreach (var nomEdge in uniqueEdges)
                {
                    if (nomEdge == null)
                        continue;

                    if (nomEdge.IsDeleted)
                        continue;

                    Modeler.IEdge edge = cache.GetEdge(nomEdge, false);
                    if (edge != null)
                    {
                        SnapCandidate snapEdge = new SnapCandidate(nomEdge, SnapCandidate.Type.Edge, SnapCandidate.Adjacency.Adjacent);
                        context.SnapManager.AddCandidate(snapEdge);
                    }
                }
            }
        }
    }
}
