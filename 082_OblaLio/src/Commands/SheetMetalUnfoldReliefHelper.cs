/*
 * Cuts circle or smooth bend reliefs into a sheet-metal part after it has been unfolded.
 * UnfoldEdgeReliefs picks each live relief of type Circle or Smooth on the folded body and passes
 * it to UnfoldCircleOrSmoothEdgeRelief. That method refreshes the relief's definition and asks
 * FindBendReliefGeometry for the unfolded width face, two depth faces and the bend's top face and
 * edges. Inside one transaction it moves the large depth face onto the small one's plane. It then
 * either punches a circular tool through two bodies (PunchCircle) or adds a corner filler body
 * (CreateSmoothBody), and commits only if every step succeeds.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// Holds no fields; every member is static, and the only state shared between the steps is what
    /// the caller passes along: the out values of FindBendReliefGeometry and the bodies they belong
    /// to.
    /// </summary>
    public static class SheetMetalUnfoldReliefHelper
    {
        /// <summary>
        /// Maps a folded relief onto its unfolded faces. The width face must unfold to exactly one
        /// face, and that face's body is the reference body. Unfolded depth faces on that body go
        /// into widthBodyDepthFaces, and those on any other body go into otherBodyDepthFaces. From them the method picks a small
        /// and a large depth face, then the bend's top face and its top and bottom edges, which are
        /// reached through fins next to a matching edge. Every out value is null unless the method
        /// returns true.
        /// </summary>
        private static bool FindBendReliefGeometry(OblaLio.SheetMetal.ISheetMetalUnfoldInfo unfoldInfo, OblaLio.SheetMetal.ISheetMetalBendRelief edgeRelief, out OblaLio.INominalFace widthFace, out OblaLio.INominalFace smallDepthFace, out OblaLio.INominalFace largeDepthFace, out OblaLio.INominalFace nomFaceBendTop, out OblaLio.INominalEdge nomEdgeBendTop, out OblaLio.INominalEdge nomEdgeBendBottom)
        {
            // C# requires every out parameter to be assigned before any return, so all six are
            // cleared first and each early false return below leaves them null.
            smallDepthFace = (OblaLio.INominalFace)null;
            largeDepthFace = (OblaLio.INominalFace)null;
            widthFace = (OblaLio.INominalFace)null;
            nomFaceBendTop = (OblaLio.INominalFace)null;
            nomEdgeBendTop = (OblaLio.INominalEdge)null;
            nomEdgeBendBottom = (OblaLio.INominalEdge)null;
            // A dead relief or missing unfold info yields false before any face lookups, so the
            // later casts and GetFaces calls never see a deleted relief.
            if (unfoldInfo == null || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)edgeRelief))
                return false;
            // A Set merges duplicates, so two folded width faces that unfold to the same face
            // count once toward the single-face rule below.
            OblaLio.Collections.Set<OblaLio.INominalFace> unfoldedWidthFaces = new OblaLio.Collections.Set<OblaLio.INominalFace>();
            foreach (OblaLio.INominalFace nomFace in OblaLio.NominalHelper.GetAliveNomFaces((IEnumerable<OblaLio.INominalFace>)edgeRelief.GetFaces(OblaLio.SheetMetal.SheetMetalBendReliefFaceType.Width)))
                unfoldedWidthFaces.AddRange((IEnumerable<OblaLio.INominalFace>)unfoldInfo.GetUnfoldedNominalFaces(nomFace));
            OblaLio.INominalBody widthBody;
            // Fails when the width faces unfold to zero faces or to more than one, or when no
            // common parent body can be found; on success widthBody is the body that the depth
            // faces are sorted against.
            if (unfoldedWidthFaces.Count != 1 || !OblaLio.NominalHelper.TryGetCommonParent<OblaLio.INominalFace, OblaLio.INominalBody>((IEnumerable<OblaLio.INominalFace>)unfoldedWidthFaces, out widthBody))
                return false;
            // With the count fixed at one, the first member is the only member.
            widthFace = OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)unfoldedWidthFaces);
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)widthFace))
                return false;
            OblaLio.Collections.Set<OblaLio.INominalFace> otherBodyDepthFaces = new OblaLio.Collections.Set<OblaLio.INominalFace>();
            OblaLio.Collections.Set<OblaLio.INominalFace> widthBodyDepthFaces = new OblaLio.Collections.Set<OblaLio.INominalFace>();
            foreach (OblaLio.INominalFace nomFace in OblaLio.NominalHelper.GetAliveNomFaces((IEnumerable<OblaLio.INominalFace>)edgeRelief.GetFaces(OblaLio.SheetMetal.SheetMetalBendReliefFaceType.Depth)))
            {
                if (OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomFace))
                {
                    foreach (OblaLio.INominalFace unfoldedFace in (IEnumerable<OblaLio.INominalFace>)unfoldInfo.GetUnfoldedNominalFaces(nomFace))
                    {
                        if (OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)unfoldedFace))
                        {
                            // Sorting uses the body's Equals on the unfolded face's Parent, so a
                            // depth face lands in widthBodyDepthFaces only when it unfolded onto
                            // the very body that holds the width face.
                            if (!widthBody.Equals((object)unfoldedFace.Parent))
                                otherBodyDepthFaces.Add(unfoldedFace);
                            else
                                widthBodyDepthFaces.Add(unfoldedFace);
                        }
                    }
                }
            }
            if (OblaLio.Geometry.Accuracy.LengthIsZero(edgeRelief.ReliefDepth))
            {
                // This branch needs exactly one depth face on the width body, which becomes the
                // large face, and at least one candidate on another body for the small face.
                if (widthBodyDepthFaces.Count != 1 || otherBodyDepthFaces.Count == 0)
                    return false;
                largeDepthFace = OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)widthBodyDepthFaces);
                // The width face's midpoint is the reference for choosing the nearest other-body
                // depth face.
                OblaLio.Geometry.Point3D widthFaceMidPoint = OblaLio.Modeler.FaceGeometry.MidPoint((OblaLio.Geometry.ITrimmedSurface)((OblaLio.IDesignFace)widthFace).ModelerFace);
                smallDepthFace = OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)otherBodyDepthFaces);
                // Seeded with the first candidate's distance; the loop below then keeps any
                // candidate that is strictly closer.
                double closestFaceDistance = (widthFaceMidPoint - OblaLio.Modeler.FaceGeometry.MidPoint((OblaLio.Geometry.ITrimmedSurface)((OblaLio.IDesignFace)smallDepthFace).ModelerFace)).Magnitude;
                foreach (OblaLio.INominalFace nomFace in otherBodyDepthFaces)
                {
                    // Skips the seed face, so it is not compared with itself.
                    if ((object)smallDepthFace != (object)nomFace)
                    {
                        double magnitude = (widthFaceMidPoint - OblaLio.Modeler.FaceGeometry.MidPoint((OblaLio.Geometry.ITrimmedSurface)((OblaLio.IDesignFace)nomFace).ModelerFace)).Magnitude;
                        // Worked example: candidates at distances 5, 3 and 4 from the width face
                        // midpoint give 5, then 3, then 4 is rejected, so the face at distance 3
                        // is kept; an exact tie keeps the earlier face.
                        if (closestFaceDistance > magnitude)
                        {
                            smallDepthFace = nomFace;
                            closestFaceDistance = magnitude;
                        }
                    }
                }
                // The width face and the large depth face must share at least one modeler edge;
                // only the first shared edge is used as the reference.
                System.Collections.Generic.ICollection<OblaLio.Modeler.IEdge> commonEdges = ((OblaLio.IDesignFace)widthFace).ModelerFace.GetCommonEdges(((OblaLio.IDesignFace)largeDepthFace).ModelerFace);
                if (OblaLio.Collections.CollectionHelper.IsEmpty<OblaLio.Modeler.IEdge>(commonEdges))
                    return false;
                OblaLio.INominalEdge dgeNominalEdge = OblaLio.NominalHelper.GetNominalEdge(widthBody, OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.Modeler.IEdge>((IEnumerable<OblaLio.Modeler.IEdge>)commonEdges));
                if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)dgeNominalEdge))
                    return false;
                // The shared edge must be straight, because its direction is used below to find a
                // parallel edge on the small depth face.
                OblaLio.Geometry.Line commonLine = ((OblaLio.IDesignEdge)dgeNominalEdge).ModelerEdge.Curve as OblaLio.Geometry.Line;
                if (commonLine == null)
                    return false;
                OblaLio.INominalEdge matchedEdge = null;
                OblaLio.INominalFace matchedFace = null;
                OblaLio.INominalBody matchedBody = null;
                // Starting at double.MaxValue means the first qualifying edge is always accepted.
                double closestEdgeDistance = double.MaxValue;
                foreach (OblaLio.INominalEdge edge in smallDepthFace.Edges)
                {
                    // A candidate edge must be a straight line parallel to the reference edge and
                    // equal to it in length within length accuracy.
                    if (((OblaLio.IDesignEdge)edge).ModelerEdge.Curve is OblaLio.Geometry.Line edgeLine && edgeLine.Direction.IsParallelTo(commonLine.Direction) && OblaLio.Geometry.Accuracy.LengthIsZero(((OblaLio.IDesignEdge)edge).ModelerEdge.Length - ((OblaLio.IDesignEdge)dgeNominalEdge).ModelerEdge.Length))
                    {
                        OblaLio.Geometry.Vector vector = ((OblaLio.IDesignEdge)edge).ModelerEdge.MidPoint - ((OblaLio.IDesignEdge)dgeNominalEdge).ModelerEdge.MidPoint;
                        double magnitude = vector.Magnitude;
                        // Uses <=, so among edges at equal midpoint distance the last one visited
                        // wins; if no edge qualifies, all three matched values stay null and the
                        // check below returns false.
                        if (magnitude <= closestEdgeDistance)
                        {
                            closestEdgeDistance = magnitude;
                            matchedEdge = edge;
                            matchedFace = smallDepthFace;
                            matchedBody = smallDepthFace.Parent;
                        }
                    }
                }
                if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)matchedEdge) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)matchedFace) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)matchedBody))
                    return false;
                // The fin is the matched edge's use on the small depth face; its neighbours in the
                // loop lead to the edges that meet it at either end.
                OblaLio.Modeler.IFin matchedFin = OblaLio.Modeler.EdgeHelper.GetFin(((OblaLio.IDesignEdge)matchedEdge).ModelerEdge, ((OblaLio.IDesignFace)matchedFace).ModelerFace);
                if (matchedFin == null || matchedFin.Next == null || matchedFin.Previous == null)
                    return false;
                OblaLio.Modeler.IFin nextFin = matchedFin.Next;
                OblaLio.Modeler.IFin previousFin = matchedFin.Previous;
                // The partner of the next fin gives the bend's top edge and top face, and the
                // partner of the previous fin gives the bottom edge; both are read from the small
                // depth face's body.
                OblaLio.Modeler.IFin topPartner = OblaLio.Modeler.FinHelper.GetPartner(nextFin);
                OblaLio.Modeler.IFin bottomPartner = OblaLio.Modeler.FinHelper.GetPartner(previousFin);
                // Only the bottom partner's edge is checked here; the top partner's edge and face
                // are checked through the IsAlive test after they are mapped to nominal objects.
                if (topPartner == null || bottomPartner == null || bottomPartner.Edge == null)
                    return false;
                nomEdgeBendTop = OblaLio.NominalHelper.GetNominalEdge(matchedBody, topPartner.Edge);
                nomEdgeBendBottom = OblaLio.NominalHelper.GetNominalEdge(matchedBody, bottomPartner.Edge);
                nomFaceBendTop = OblaLio.NominalHelper.GetNominalFace(matchedBody, topPartner.Face);
                if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendTop) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendBottom) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomFaceBendTop))
                    return false;
                return true;
            }
            // For a non-zero depth, both depth faces must have unfolded onto the width body; any
            // other count ends the search.
            if (widthBodyDepthFaces.Count != 2)
                return false;
            // The face with the smaller modeler area becomes the small depth face, and on equal
            // area the first member is chosen. Example: areas 4 and 6 make the area-4 face small
            // and the area-6 face large.
            smallDepthFace = ((OblaLio.IDesignFace)OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)widthBodyDepthFaces)).ModelerFace.Area <= ((OblaLio.IDesignFace)OblaLio.Collections.CollectionHelper.GetLastMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)widthBodyDepthFaces)).ModelerFace.Area ? OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)widthBodyDepthFaces) : OblaLio.Collections.CollectionHelper.GetLastMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)widthBodyDepthFaces);
            // The large face is whichever of the two members was not picked as small.
            largeDepthFace = object.Equals((object)smallDepthFace, (object)OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)widthBodyDepthFaces)) ? OblaLio.Collections.CollectionHelper.GetLastMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)widthBodyDepthFaces) : OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)widthBodyDepthFaces);
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)smallDepthFace) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)largeDepthFace))
                return false;
            if (object.Equals((object)smallDepthFace, (object)largeDepthFace) && OblaLio.Collections.CollectionHelper.IsEmpty<OblaLio.INominalFace>((System.Collections.Generic.ICollection<OblaLio.INominalFace>)otherBodyDepthFaces))
                return false;
            // The edges shared by the width face and the small depth face act as the reference for
            // finding the edge on the far side of the small face.
            System.Collections.Generic.ICollection<OblaLio.Modeler.IEdge> smallCommonEdges = ((OblaLio.IDesignFace)widthFace).ModelerFace.GetCommonEdges(((OblaLio.IDesignFace)smallDepthFace).ModelerFace);
            if (OblaLio.Collections.CollectionHelper.IsEmpty<OblaLio.Modeler.IEdge>(smallCommonEdges))
                return false;
            OblaLio.INominalEdge smallCommonEdge = OblaLio.NominalHelper.GetNominalEdge(widthBody, OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.Modeler.IEdge>((IEnumerable<OblaLio.Modeler.IEdge>)smallCommonEdges));
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)smallCommonEdge))
                return false;
            // The fin of the first shared edge on the small depth face gives access to that face's
            // boundary loop.
            OblaLio.Modeler.IFin smallCommonFin = OblaLio.Modeler.EdgeHelper.GetFin(((OblaLio.IDesignEdge)smallCommonEdge).ModelerEdge, ((OblaLio.IDesignFace)smallDepthFace).ModelerFace);
            if (smallCommonFin == null)
                return false;
            OblaLio.INominalEdge disjointEdge = null;
            // Each fin of the loop counts as disjoint when at least one shared edge is neither its
            // edge nor meets it at a start or end vertex. Example: on a four-sided loop whose top
            // side is the shared edge, the two sides touch it at a vertex, the top side is the
            // shared edge itself, and only the bottom side is disjoint.
            foreach (OblaLio.Modeler.IFin loopFin in smallCommonFin.Loop.Fins)
            {
                bool disjoint = false;
                foreach (OblaLio.Modeler.IEdge edge in smallCommonEdges)
                {
                    if (!object.Equals((object)edge, (object)loopFin.Edge) && !object.Equals((object)edge.Start, (object)loopFin.Edge.Start) && !object.Equals((object)edge.Start, (object)loopFin.Edge.End) && !object.Equals((object)edge.End, (object)loopFin.Edge.Start) && !object.Equals((object)edge.End, (object)loopFin.Edge.End))
                        disjoint = true;
                }
                if (disjoint)
                {
                    // Exactly one disjoint fin is needed; a second one clears the result and stops
                    // the scan, so the IsAlive check below fails.
                    if (disjointEdge != null)
                    {
                        disjointEdge = (OblaLio.INominalEdge)null;
                        break;
                    }
                    disjointEdge = OblaLio.NominalHelper.GetNominalEdge(widthBody, loopFin.Edge);
                }
            }
            // Fails both when no fin was disjoint and when two or more were.
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)disjointEdge))
                return false;
            OblaLio.INominalFace disjointFace = null;
            OblaLio.INominalBody disjointBody = null;
            // Looks on the other bodies for an edge of the same length that coincides with the
            // disjoint edge; that edge's face and body then act as the bend side.
            foreach (OblaLio.INominalFace nomFace in otherBodyDepthFaces)
            {
                foreach (OblaLio.INominalEdge edge in nomFace.Edges)
                {
                    if (OblaLio.Geometry.Accuracy.LengthIsZero(((OblaLio.IDesignEdge)edge).ModelerEdge.Length - ((OblaLio.IDesignEdge)disjointEdge).ModelerEdge.Length) && OblaLio.Geometry.TrimmedCurve.AreCoincident((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)edge).ModelerEdge, (OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)disjointEdge).ModelerEdge))
                    {
                        // disjointEdge is replaced by the matching other-body edge, so later
                        // comparisons measure against that edge.
                        disjointEdge = edge;
                        disjointFace = nomFace;
                        disjointBody = nomFace.Parent;
                        // The break leaves only the inner loop over edges, once a match whose
                        // edge, face and body are all alive has been found.
                        if (OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)disjointEdge) && OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)disjointFace) && OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)disjointBody))
                            break;
                    }
                }
            }
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)disjointEdge) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)disjointFace) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)disjointBody))
                return false;
            // From here the steps match the zero-depth branch: the fin's next and previous
            // partners give the bend's top edge and face and its bottom edge, now read from
            // disjointBody.
            OblaLio.Modeler.IFin disjointFin = OblaLio.Modeler.EdgeHelper.GetFin(((OblaLio.IDesignEdge)disjointEdge).ModelerEdge, ((OblaLio.IDesignFace)disjointFace).ModelerFace);
            if (disjointFin == null || disjointFin.Next == null || disjointFin.Previous == null)
                return false;
            OblaLio.Modeler.IFin disjointNextFin = disjointFin.Next;
            OblaLio.Modeler.IFin disjointPreviousFin = disjointFin.Previous;
            OblaLio.Modeler.IFin disjointTopPartner = OblaLio.Modeler.FinHelper.GetPartner(disjointNextFin);
            OblaLio.Modeler.IFin disjointBottomPartner = OblaLio.Modeler.FinHelper.GetPartner(disjointPreviousFin);
            if (disjointTopPartner == null || disjointBottomPartner == null || disjointBottomPartner.Edge == null)
                return false;
            nomEdgeBendTop = OblaLio.NominalHelper.GetNominalEdge(disjointBody, disjointTopPartner.Edge);
            nomEdgeBendBottom = OblaLio.NominalHelper.GetNominalEdge(disjointBody, disjointBottomPartner.Edge);
            nomFaceBendTop = OblaLio.NominalHelper.GetNominalFace(disjointBody, disjointTopPartner.Face);
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendTop) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendBottom) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomFaceBendTop))
                return false;
            return true;
        }

        /// <summary>
        /// Moves largeFaceTarget along a pure translation so it lies in the plane of
        /// smallFaceObjectment, and reports whether the body's face transform succeeded; the
        /// BodyTracker passed in records the change.
        /// </summary>
        private static bool TransformBendReliefDepthFace(OblaLio.INominalFace largeFaceTarget, OblaLio.INominalFace smallFaceObjectment, OblaLio.BodyTracker bodyTracker)
        {
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)largeFaceTarget) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)smallFaceObjectment))
                return false;
            // The form of the large face's body is needed at the end to reach the modeler body
            // that owns the face.
            OblaLio.INominalForm form = largeFaceTarget.Parent.Form;
            OblaLio.Modeler.IFace largeFace = ((OblaLio.IDesignFace)largeFaceTarget).ModelerFace;
            OblaLio.Modeler.IFace smallFace = ((OblaLio.IDesignFace)smallFaceObjectment).ModelerFace;
            if (largeFace == null || form == null || smallFace == null)
                return false;
            // Both faces must be planar, and their normals must be parallel, or a translation
            // could not bring one plane onto the other.
            OblaLio.Geometry.IPlane largePlane = largeFace.Surface as OblaLio.Geometry.IPlane;
            OblaLio.Geometry.IPlane smallPlane = smallFace.Surface as OblaLio.Geometry.IPlane;
            if (largePlane == null || smallPlane == null)
                return false;
            if (!largePlane.DirZ.IsParallelTo(smallPlane.DirZ))
                return false;
            // The point at parameter proportion (0.5, 0.5) of the large face is projected onto the
            // small face, and the offset between the two points is the translation. Example: a
            // midpoint at (0,0,0) that projects to (0,0,1.5) moves the large face by (0,0,1.5).
            OblaLio.Geometry.ISurfaceEvaluation midEvaluation = ((OblaLio.Geometry.ITrimmedSurface)largeFace).EvalProportion(0.5, 0.5);
            OblaLio.Geometry.Point3D point = midEvaluation.Point;
            OblaLio.Geometry.Matrix translation = OblaLio.Geometry.Matrix.CreateTranslation(smallFace.ProjectPointToSurface(point).Point - point);
            OblaLio.Modeler.RepairOptions repairOptions = new OblaLio.Modeler.RepairOptions();
            OblaLio.Modeler.IModelerStatus modelerStatus = new OblaLio.Modeler.ModelerStatus(false);
            // Only the large face is passed, so the rest of the body stays put while the face
            // moves.
            return ((OblaLio.Modeler.IBodyWithFacesInternal)((OblaLio.IBodyForm)form).Body).TransformFaces((ICollection<OblaLio.Modeler.IFace>)OblaLio.Collections.CollectionHelper.Create<OblaLio.Modeler.IFace>(largeFace), translation, repairOptions, (OblaLio.Modeler.ITracker)bodyTracker, modelerStatus);
        }

        /// <summary>
        /// Subtracts a cylinder of the given radius, centred at a corner of the bend top edge, from
        /// the bend body and the width body; it returns false at the first failed step.
        /// </summary>
        private static bool PunchCircle(OblaLio.SheetMetal.ISheetMetalBehavior behavior, double radius, OblaLio.INominalBody widthFaceParent, OblaLio.INominalBody nomBodyBend, OblaLio.INominalFace nomFaceBendTop, OblaLio.INominalEdge nomEdgeBendTop, OblaLio.INominalEdge nomEdgeBendBottom, OblaLio.INominalFace refNomFace)
        {
            // The radius must be positive within length accuracy, and every nominal input except
            // the bend body must be alive; the bend body is tested again inside the loop below.
            if (behavior == null || !OblaLio.Geometry.Accuracy.LengthIsPositive(radius) || (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)widthFaceParent) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomFaceBendTop)) || (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendTop) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendBottom)))
                return false;
            OblaLio.Geometry.ILine topLine;
            if (!OblaLio.Modeler.EdgeHelper.IsLinearEdge(((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge, out topLine))
                return false;
            OblaLio.Geometry.Point3D cornerFoldPoint = OblaLio.Geometry.Point3D.Origin;
            // Looks through refNomFace, the already moved large depth face, for a straight edge on
            // the same line as the top edge; its end that does not touch the top edge becomes the
            // corner. If no edge lines up, cornerFoldPoint stays at the origin.
            foreach (OblaLio.INominalEdge edge in refNomFace.Edges)
            {
                OblaLio.Geometry.ILine edgeLine;
                if (OblaLio.Modeler.EdgeHelper.IsLinearEdge(((OblaLio.IDesignEdge)edge).ModelerEdge, out edgeLine) && OblaLio.Geometry.GeometryComparisonHelper.CoincidentForms((OblaLio.Geometry.IGeometry)topLine, (OblaLio.Geometry.IGeometry)edgeLine))
                {
                    OblaLio.Modeler.IEdge topEdge = ((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge;
                    OblaLio.Modeler.IEdge refEdge = ((OblaLio.IDesignEdge)edge).ModelerEdge;
                    // Example: a top edge from (0,0,0) to (10,0,0) and a reference edge from
                    // (10,0,0) to (14,0,0) start at the top edge's end, so the corner is (14,0,0);
                    // a reference edge longer than the top edge makes the method return false.
                    if (!OblaLio.Geometry.Accuracy.LengthIsZero((refEdge.StartPoint - topEdge.StartPoint).Magnitude) && !OblaLio.Geometry.Accuracy.LengthIsZero((refEdge.StartPoint - topEdge.EndPoint).Magnitude))
                    {
                        cornerFoldPoint = refEdge.StartPoint;
                        if (refEdge.Length <= topEdge.Length)
                            break;
                        return false;
                    }
                    cornerFoldPoint = refEdge.EndPoint;
                    if (refEdge.Length <= topEdge.Length)
                        break;
                    return false;
                }
            }
            OblaLio.Geometry.Direction notchFaceTop1_DirRef;
            OblaLio.Geometry.Direction notchFaceTop1_DirX;
            // The two directions at the corner are taken across the boundary of the bend top face
            // at its top edge; DirX later serves as both the circle's axis and the extrusion
            // direction.
            if (!OblaLio.Modeler.EdgeHelper.TryGetCrossBoundaryTangent(((OblaLio.IDesignFace)nomFaceBendTop).ModelerFace, ((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge, cornerFoldPoint, out notchFaceTop1_DirRef, out notchFaceTop1_DirX))
                return false;
            // The gap between the top edge midpoint and its projection onto the bottom edge must
            // equal the sheet thickness within length accuracy. Example: a thickness of 2 with a
            // measured distance of 2.3 returns false before any geometry is built.
            OblaLio.Geometry.Vector vector = ((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge).MidPoint - ((OblaLio.Geometry.ISpatial)nomEdgeBendBottom).ProjectPoint(((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge).MidPoint);
            double magnitude = vector.Magnitude;
            double gap = magnitude - behavior.Thickness;
            if (!OblaLio.Geometry.Accuracy.LengthIsZero(gap))
                return false;
            // The full circle lies in the plane normal to DirX at the corner, and it is extruded
            // by the measured distance along negative DirX, so the tool spans the sheet thickness.
            OblaLio.Geometry.Circle circle = new OblaLio.Geometry.Circle(cornerFoldPoint, notchFaceTop1_DirX, radius);
            OblaLio.Geometry.ITrimmedCurve circleCurve = (OblaLio.Geometry.ITrimmedCurve)OblaLio.Geometry.TrimmedCurve.Create((OblaLio.Geometry.ICurve)circle, circle.Parameterization.Range);
            System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve> profileCurves = OblaLio.Collections.CollectionHelper.Create<OblaLio.Geometry.ITrimmedCurve>(circleCurve);
            OblaLio.Geometry.ITrimmedCurve extrusionLine = new OblaLio.Geometry.LineSegment(cornerFoldPoint, cornerFoldPoint - magnitude * notchFaceTop1_DirX);
            System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve> extrusionPath = OblaLio.Collections.CollectionHelper.Create<OblaLio.Geometry.ITrimmedCurve>(extrusionLine);
            // The bend body is cut first and the width body second, each with its own tool body
            // built from the same profile and path.
            System.Collections.Generic.List<OblaLio.INominalBody> targetBodies = new System.Collections.Generic.List<OblaLio.INominalBody>();
            targetBodies.Add(nomBodyBend);
            targetBodies.Add(widthFaceParent);
            OblaLio.Modeler.IModel model = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel();
            if (model == null)
                return false;
            // The surface is cloned once, and the same clone carries the profile sheet for both
            // target bodies.
            OblaLio.Geometry.ISurface surface = ((OblaLio.IDesignFace)nomFaceBendTop).ModelerFace.Surface.Clone();
            if (surface == null)
                return false;
            foreach (OblaLio.INominalBody nominalBody in targetBodies)
            {
                // A target body that is no longer alive is skipped instead of failing the whole
                // punch.
                if (OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nominalBody))
                {
                    bool preserveMass = false;
                    // The profile sheet lies within the using block, so it is disposed after each
                    // body's cut while the extruded tool body is kept.
                    using (OblaLio.Modeler.ISolidBody profileSheet = model.CreateTrimmedSheet(surface, profileCurves, OblaLio.Geometry.Accuracy.LengthAccuracy))
                    {
                        if (profileSheet == null)
                            return false;
                        OblaLio.Modeler.ISolidBody toolBody = model.ExtrudeSketch(extrusionPath, profileSheet, (OblaLio.Modeler.CopyTracker)null, preserveMass, 1E-08, true, (System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve>)null);
                        if (toolBody == null)
                            return false;
                        // The tool is wrapped as a nominal body next to the target, and the
                        // tracker links target and tool so the Boolean can report what it changed;
                        // tool face colours are ignored.
                        OblaLio.INominalBody body = OblaLio.NominalBody.Create(nominalBody.Parent, toolBody);
                        OblaLio.BodyTracker tracker = new OblaLio.BodyTracker(nominalBody, new OblaLio.INominalBody[1]
                        {
              body
                        });
                        OblaLio.Modeler.BooleanOperation operation = OblaLio.Modeler.BooleanOperation.Difference;
                        tracker.IgnoreToolFaceColor = true;
                        OblaLio.Modeler.BooleanOptions options = new OblaLio.Modeler.SheetMetalBooleanOptions(operation);
                        // The result counts as failed when the difference itself fails or when the
                        // tracker reports any separate bodies, that is, when the cut split the
                        // target.
                        if (!((OblaLio.IBodyForm)nominalBody.Form).Body.Boolean(toolBody, operation, options, (OblaLio.Modeler.ITracker)tracker, (OblaLio.Modeler.IModelerStatus)null) || tracker.SeparateBodies().Count > 0)
                            return false;
                        // The temporary tool nominal body is removed after a successful cut unless
                        // the Boolean has already marked it deleted.
                        if (!((OblaLio.IDeleteStateProvider)body).IsDeleted)
                            ((OblaLio.IEvaluation)body).Delete();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds a new body to the bend body's parent that fills the corner between the bend top
        /// edge and the large depth face with a concave, quarter-round profile of the given radius,
        /// extruded through the sheet thickness.
        /// </summary>
        private static bool CreateSmoothBody(OblaLio.SheetMetal.ISheetMetalBehavior behavior, double radius, OblaLio.INominalBody nomBodyBend, OblaLio.INominalFace nomFaceBendTop, OblaLio.INominalEdge nomEdgeBendTop, OblaLio.INominalEdge nomEdgeBendBottom, OblaLio.INominalFace refNomFace)
        {
            // This path does not check refNomFace or nomBodyBend for liveness, unlike PunchCircle,
            // which also checks the width body.
            if (behavior == null || !OblaLio.Geometry.Accuracy.LengthIsPositive(radius) || (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomFaceBendTop) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendTop)) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendBottom))
                return false;
            OblaLio.Geometry.ILine line;
            if (!OblaLio.Modeler.EdgeHelper.IsLinearEdge(((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge, out line))
                return false;
            OblaLio.Geometry.Point3D cornerPoint = OblaLio.Geometry.Point3D.Origin;
            foreach (OblaLio.INominalEdge edge in refNomFace.Edges)
            {
                OblaLio.Geometry.ILine edgeLine;
                if (OblaLio.Modeler.EdgeHelper.IsLinearEdge(((OblaLio.IDesignEdge)edge).ModelerEdge, out edgeLine) && OblaLio.Geometry.GeometryComparisonHelper.CoincidentForms((OblaLio.Geometry.IGeometry)line, (OblaLio.Geometry.IGeometry)edgeLine))
                {
                    OblaLio.Modeler.IEdge topEdge = ((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge;
                    OblaLio.Modeler.IEdge refEdge = ((OblaLio.IDesignEdge)edge).ModelerEdge;
                    // Picks the same corner as PunchCircle, the reference edge's end away from the
                    // top edge, but has no length limit on the reference edge.
                    if (OblaLio.Geometry.Accuracy.LengthIsZero((refEdge.StartPoint - topEdge.StartPoint).Magnitude) || OblaLio.Geometry.Accuracy.LengthIsZero((refEdge.StartPoint - topEdge.EndPoint).Magnitude))
                    {
                        cornerPoint = refEdge.EndPoint;
                        break;
                    }
                    cornerPoint = refEdge.StartPoint;
                    break;
                }
            }
            OblaLio.Geometry.Direction notchFaceTop1_DirRef;
            OblaLio.Geometry.Direction notchFaceTop1_DirX;
            if (!OblaLio.Modeler.EdgeHelper.TryGetCrossBoundaryTangent(((OblaLio.IDesignFace)nomFaceBendTop).ModelerFace, ((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge, cornerPoint, out notchFaceTop1_DirRef, out notchFaceTop1_DirX))
                return false;
            // The same thickness check as in PunchCircle: the top-to-bottom edge distance must
            // equal behavior.Thickness within length accuracy.
            double magnitude = (((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge).MidPoint - ((OblaLio.Geometry.ISpatial)nomEdgeBendBottom).ProjectPoint(((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge).MidPoint)).Magnitude;
            if (!OblaLio.Geometry.Accuracy.LengthIsZero(magnitude - behavior.Thickness))
                return false;
            OblaLio.Geometry.Direction dirY = notchFaceTop1_DirX;
            // legEnd lies one radius along DirRef from the corner, and start lies one radius along
            // DirX rotated a quarter turn about DirRef.
            OblaLio.Geometry.Point3D legEnd = cornerPoint + radius * notchFaceTop1_DirRef;
            OblaLio.Geometry.Point3D start = cornerPoint + radius * notchFaceTop1_DirX.RotateVector(notchFaceTop1_DirRef.UnitVector, -OblaLio.Geometry.AngleHelper.HalfPi);
            // The arc is centred one radius past legEnd towards start, so it bows in towards the
            // corner. Example: with radius 2, the corner at the origin, DirRef along x and the
            // rotated direction along y, legEnd is (2,0), start is (0,2), the centre is (2,2), and
            // the two segments close the region between the arc and the corner.
            OblaLio.Geometry.Arc arc = new OblaLio.Geometry.Arc(legEnd + radius * (start - cornerPoint).Direction, legEnd, start, dirY);
            OblaLio.Geometry.LineSegment lineSegment1 = new OblaLio.Geometry.LineSegment(start, cornerPoint);
            OblaLio.Geometry.LineSegment lineSegment2 = new OblaLio.Geometry.LineSegment(cornerPoint, legEnd);
            System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve> profileCurves = new System.Collections.Generic.List<OblaLio.Geometry.ITrimmedCurve>()
      {
        (OblaLio.Geometry.ITrimmedCurve) arc,
        (OblaLio.Geometry.ITrimmedCurve) lineSegment1,
        (OblaLio.Geometry.ITrimmedCurve) lineSegment2
      };
            // The extrusion runs from the corner along negative DirX for the measured thickness,
            // as in PunchCircle.
            OblaLio.Geometry.ITrimmedCurve extrusionLine = new OblaLio.Geometry.LineSegment(cornerPoint, cornerPoint - magnitude * notchFaceTop1_DirX);
            System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve> extrusionPath = OblaLio.Collections.CollectionHelper.Create<OblaLio.Geometry.ITrimmedCurve>(extrusionLine);
            OblaLio.Modeler.IModel model = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel();
            if (model == null)
                return false;
            // Unlike PunchCircle, the bend top face's surface is used directly, without a clone.
            OblaLio.Geometry.ISurface surface = ((OblaLio.IDesignFace)nomFaceBendTop).ModelerFace.Surface;
            bool preserveMass = false;
            using (OblaLio.Modeler.ISolidBody profileSheet = model.CreateTrimmedSheet(surface, profileCurves, OblaLio.Geometry.Accuracy.LengthAccuracy))
            {
                if (profileSheet == null)
                    return false;
                OblaLio.Modeler.ISolidBody fillerBody = model.ExtrudeSketch(extrusionPath, profileSheet, (OblaLio.Modeler.CopyTracker)null, preserveMass, 1E-08, true, (System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve>)null);
                if (fillerBody == null)
                    return false;
                // The filler is registered as a new nominal body built from the bend body, not
                // merged into the bend body by a Boolean.
                OblaLio.NominalBody.CreateComplete(nomBodyBend, fillerBody);
                return true;
            }
        }

        /// <summary>
        /// Entry point; returns quietly when the unfold info, folded part, sheet-metal behaviour or
        /// folded body is missing or dead, so nothing is changed in those cases.
        /// </summary>
        public static void UnfoldEdgeReliefs(OblaLio.SheetMetal.ISheetMetalUnfoldInfo unfoldInfo)
        {
            if (unfoldInfo == null || unfoldInfo.FoldedPart == null)
                return;
            OblaLio.IPart foldedPart = unfoldInfo.FoldedPart;
            OblaLio.SheetMetal.ISheetMetalBehavior behavior = (OblaLio.SheetMetal.ISheetMetalBehavior)OblaLio.SheetMetal.SheetMetalBehavior.GetBehavior(foldedPart);
            if (behavior == null)
                return;
            OblaLio.INominalBody foldedBody = unfoldInfo.FoldedBody;
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)foldedBody))
                return;
            // Each relief is processed only when it is alive, all of its geometry belongs to the
            // folded body, and its type is Smooth or Circle; other relief types are left as they
            // are.
            foreach (OblaLio.SheetMetal.ISheetMetalBendRelief instance in (IEnumerable<OblaLio.SheetMetal.ISheetMetalBendRelief>)OblaLio.Occurrence.GetMasters<OblaLio.SheetMetal.ISheetMetalBendRelief>((IEnumerable<OblaLio.SheetMetal.ISheetMetalBendRelief>)((OblaLio.IEvaluation)foldedPart).GetChildren<OblaLio.SheetMetal.ISheetMetalBendRelief>()))
            {
                OblaLio.INominalBody result;
                if (OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)instance) && OblaLio.NominalHelper.TryGetCommonNominalBody<OblaLio.SheetMetal.ISheetMetalBendRelief>(OblaLio.Collections.CollectionHelper.Collection<OblaLio.SheetMetal.ISheetMetalBendRelief>(instance), out result) && result == foldedBody && (instance.Type == OblaLio.SheetMetal.SheetMetalBendReliefType.Smooth || instance.Type == OblaLio.SheetMetal.SheetMetalBendReliefType.Circle))
                    OblaLio.Commands.SheetMetalUnfoldReliefHelper.UnfoldCircleOrSmoothEdgeRelief(behavior, unfoldInfo, instance);
            }
        }

        /// <summary>
        /// Handles one relief: it refreshes the definition, finds the unfolded geometry, then moves
        /// the large depth face and cuts or fills inside a single transaction.
        /// </summary>
        private static void UnfoldCircleOrSmoothEdgeRelief(OblaLio.SheetMetal.ISheetMetalBehavior behavior, OblaLio.SheetMetal.ISheetMetalUnfoldInfo unfoldInfo, OblaLio.SheetMetal.ISheetMetalBendRelief edgeRelief)
        {
            // The type is checked again, so this method also holds to the Circle/Smooth rule on
            // its own.
            if (edgeRelief.Type != OblaLio.SheetMetal.SheetMetalBendReliefType.Smooth && edgeRelief.Type != OblaLio.SheetMetal.SheetMetalBendReliefType.Circle)
                return;
            if (!(edgeRelief.Definition is OblaLio.IDefinitionWithUpdate definition))
                return;
            // A definition whose Update fails causes the relief itself to be deleted, and no
            // unfold geometry is attempted.
            if (!definition.Update())
            {
                ((OblaLio.IEvaluation)edgeRelief).Delete();
            }
            else
            {
                // On failure there is nothing to change yet, so the method returns before any
                // transaction is opened.
                if (!OblaLio.Commands.SheetMetalUnfoldReliefHelper.FindBendReliefGeometry(unfoldInfo, edgeRelief, out OblaLio.INominalFace widthFace, out OblaLio.INominalFace smallDepthFace, out OblaLio.INominalFace largeDepthFace, out OblaLio.INominalFace nomFaceBendTop, out OblaLio.INominalEdge nomEdgeBendTop, out OblaLio.INominalEdge nomEdgeBendBottom))
                    return;
                // The width face's body receives the moved depth face, and the body holding the
                // bend top face receives the cut or filler; in both search branches the bend face
                // comes from a body other than the width body.
                OblaLio.INominalBody widthBody = widthFace.Parent;
                OblaLio.INominalBody bendBody = nomFaceBendTop.Parent;
                if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)widthBody) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)bendBody))
                    return;
                // The tracker follows only the width body, the one whose face
                // TransformBendReliefDepthFace moves.
                OblaLio.BodyTracker bodyTracker = new OblaLio.BodyTracker(widthBody, Array.Empty<OblaLio.INominalBody>());
                using (OblaLio.Transaction transaction = new OblaLio.Transaction())
                {
                    // The depth face is moved first, because PunchCircle and CreateSmoothBody take
                    // the moved large face as refNomFace when they search for the corner.
                    if (!OblaLio.Commands.SheetMetalUnfoldReliefHelper.TransformBendReliefDepthFace(largeDepthFace, smallDepthFace, bodyTracker))
                        return;
                    // The relief type picks the operation: Circle subtracts a cylinder from both
                    // bodies, and Smooth adds a filler body next to the bend body.
                    if (edgeRelief.Type == OblaLio.SheetMetal.SheetMetalBendReliefType.Circle)
                    {
                        if (!OblaLio.Commands.SheetMetalUnfoldReliefHelper.PunchCircle(behavior, edgeRelief.Radius, widthBody, bendBody, nomFaceBendTop, nomEdgeBendTop, nomEdgeBendBottom, largeDepthFace))
                            return;
                    }
                    else if (!OblaLio.Commands.SheetMetalUnfoldReliefHelper.CreateSmoothBody(behavior, edgeRelief.Radius, bendBody, nomFaceBendTop, nomEdgeBendTop, nomEdgeBendBottom, largeDepthFace))
                        return;
                    // Commit is reached only when the transform and the chosen operation both
                    // succeed; each early return leaves the using block without it.
                    transaction.Commit();
                }
            }
        }
    }
}
