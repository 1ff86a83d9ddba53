using System;
using System.Collections.Generic;

namespace OblaLio.Commands
{
    public static class SheetMetalUnfoldReliefHelper
    {
        /// <summary>
        /// Maps a folded relief onto its unfolded faces. The width face must unfold to exactly one
        /// face, and that face's body is the reference body. Unfolded depth faces on that body go
        /// into set3, and those on any other body go into set2. From them the method picks a small
        /// and a large depth face, then the bend's top face and its top and bottom edges, which are
        /// reached through fins next to a matching edge. Every out value is null unless the method
        /// returns true.
        /// </summary>
        private static bool FindBendReliefGeometry(OblaLio.SheetMetal.ISheetMetalUnfoldInfo unfoldInfo, OblaLio.SheetMetal.ISheetMetalBendRelief edgeRelief, out OblaLio.INominalFace widthFace, out OblaLio.INominalFace smallDepthFace, out OblaLio.INominalFace largeDepthFace, out OblaLio.INominalFace nomFaceBendTop, out OblaLio.INominalEdge nomEdgeBendTop, out OblaLio.INominalEdge nomEdgeBendBottom)
        {
            smallDepthFace = (OblaLio.INominalFace)null;
            largeDepthFace = (OblaLio.INominalFace)null;
            widthFace = (OblaLio.INominalFace)null;
            nomFaceBendTop = (OblaLio.INominalFace)null;
            nomEdgeBendTop = (OblaLio.INominalEdge)null;
            nomEdgeBendBottom = (OblaLio.INominalEdge)null;
            if (unfoldInfo == null || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)edgeRelief))
                return false;
            OblaLio.Collections.Set<OblaLio.INominalFace> set1 = new OblaLio.Collections.Set<OblaLio.INominalFace>();
            foreach (OblaLio.INominalFace nomFace in OblaLio.NominalHelper.GetAliveNomFaces((IEnumerable<OblaLio.INominalFace>)edgeRelief.GetFaces(OblaLio.SheetMetal.SheetMetalBendReliefFaceType.Width)))
                set1.AddRange((IEnumerable<OblaLio.INominalFace>)unfoldInfo.GetUnfoldedNominalFaces(nomFace));
            OblaLio.INominalBody result;
            // More than one unfolded width face, or none, is treated as an unrecognised relief.
            if (set1.Count != 1 || !OblaLio.NominalHelper.TryGetCommonParent<OblaLio.INominalFace, OblaLio.INominalBody>((IEnumerable<OblaLio.INominalFace>)set1, out result))
                return false;
            widthFace = OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)set1);
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)widthFace))
                return false;
            OblaLio.Collections.Set<OblaLio.INominalFace> set2 = new OblaLio.Collections.Set<OblaLio.INominalFace>();
            OblaLio.Collections.Set<OblaLio.INominalFace> set3 = new OblaLio.Collections.Set<OblaLio.INominalFace>();
            foreach (OblaLio.INominalFace nomFace in OblaLio.NominalHelper.GetAliveNomFaces((IEnumerable<OblaLio.INominalFace>)edgeRelief.GetFaces(OblaLio.SheetMetal.SheetMetalBendReliefFaceType.Depth)))
            {
                if (OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomFace))
                {
                    foreach (OblaLio.INominalFace unfoldedFace in (IEnumerable<OblaLio.INominalFace>)unfoldInfo.GetUnfoldedNominalFaces(nomFace))
                    {
                        if (OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)unfoldedFace))
                        {
                            if (!result.Equals((object)unfoldedFace.Parent))
                                set2.Add(unfoldedFace);
                            else
                                set3.Add(unfoldedFace);
                        }
                    }
                }
            }
            // A zero-depth relief and a relief with depth follow different paths. With zero depth
            // only one depth face stays on the width body, and the small face has to be found on a
            // neighbouring body.
            if (OblaLio.Geometry.Accuracy.LengthIsZero(edgeRelief.ReliefDepth))
            {
                // This path needs exactly one depth face on the width body, which becomes the
                // large face, and at least one candidate on another body.
                if (set3.Count != 1 || set2.Count == 0)
                    return false;
                largeDepthFace = OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)set3);
                OblaLio.Geometry.Point3D point3d = OblaLio.Modeler.FaceGeometry.MidPoint((OblaLio.Geometry.ITrimmedSurface)((OblaLio.IDesignFace)widthFace).ModelerFace);
                smallDepthFace = OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)set2);
                double length = (point3d - OblaLio.Modeler.FaceGeometry.MidPoint((OblaLio.Geometry.ITrimmedSurface)((OblaLio.IDesignFace)smallDepthFace).ModelerFace)).Magnitude;
                // The candidate whose midpoint lies closest to the width face's midpoint becomes
                // the small face. On a tie the face met first is kept, because the comparison is
                // strict.
                foreach (OblaLio.INominalFace nomFace in set2)
                {
                    if ((object)smallDepthFace != (object)nomFace)
                    {
                        double magnitude = (point3d - OblaLio.Modeler.FaceGeometry.MidPoint((OblaLio.Geometry.ITrimmedSurface)((OblaLio.IDesignFace)nomFace).ModelerFace)).Magnitude;
                        if (length > magnitude)
                        {
                            smallDepthFace = nomFace;
                            length = magnitude;
                        }
                    }
                }
                System.Collections.Generic.ICollection<OblaLio.Modeler.IEdge> commonEdges = ((OblaLio.IDesignFace)widthFace).ModelerFace.GetCommonEdges(((OblaLio.IDesignFace)largeDepthFace).ModelerFace);
                if (OblaLio.Collections.CollectionHelper.IsEmpty<OblaLio.Modeler.IEdge>(commonEdges))
                    return false;
                OblaLio.INominalEdge dgeNominalEdge = OblaLio.NominalHelper.GetNominalEdge(result, OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.Modeler.IEdge>((IEnumerable<OblaLio.Modeler.IEdge>)commonEdges));
                if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)dgeNominalEdge))
                    return false;
                OblaLio.Geometry.Line line1 = ((OblaLio.IDesignEdge)dgeNominalEdge).ModelerEdge.Curve as OblaLio.Geometry.Line;
                if (line1 == null)
                    return false;
                OblaLio.INominalEdge nomEdge1 = null;
                OblaLio.INominalFace widthFace1 = null;
                OblaLio.INominalBody parent1 = null;
                double val1_1 = double.MaxValue;
                foreach (OblaLio.INominalEdge edge in smallDepthFace.Edges)
                {
                    // A matching edge is a straight edge on the small face that is parallel to the
                    // edge shared by the width face and the large face and has the same length
                    // within length accuracy.
                    if (((OblaLio.IDesignEdge)edge).ModelerEdge.Curve is OblaLio.Geometry.Line line2 && line2.Direction.IsParallelTo(line1.Direction) && OblaLio.Geometry.Accuracy.LengthIsZero(((OblaLio.IDesignEdge)edge).ModelerEdge.Length - ((OblaLio.IDesignEdge)dgeNominalEdge).ModelerEdge.Length))
                    {
                        OblaLio.Geometry.Vector vector = ((OblaLio.IDesignEdge)edge).ModelerEdge.MidPoint - ((OblaLio.IDesignEdge)dgeNominalEdge).ModelerEdge.MidPoint;
                        double magnitude = vector.Magnitude;
                        // Because of <=, the last edge at the smallest midpoint distance is kept
                        // when distances tie.
                        if (magnitude <= val1_1)
                        {
                            val1_1 = magnitude;
                            nomEdge1 = edge;
                            widthFace1 = smallDepthFace;
                            parent1 = smallDepthFace.Parent;
                        }
                    }
                }
                if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdge1) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)widthFace1) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)parent1))
                    return false;
                // The fins before and after the matched edge in the small face's loop are its
                // neighbours. Their partner fins sit on the adjacent bend faces. The next fin's
                // partner supplies the top edge and top face, and the previous fin's partner
                // supplies the bottom edge.
                OblaLio.Modeler.IFin fin1 = OblaLio.Modeler.EdgeHelper.GetFin(((OblaLio.IDesignEdge)nomEdge1).ModelerEdge, ((OblaLio.IDesignFace)widthFace1).ModelerFace);
                if (fin1 == null || fin1.Next == null || fin1.Previous == null)
                    return false;
                OblaLio.Modeler.IFin fin2 = fin1.Next;
                OblaLio.Modeler.IFin fin3 = fin1.Previous;
                OblaLio.Modeler.IFin partner1 = OblaLio.Modeler.FinHelper.GetPartner(fin2);
                OblaLio.Modeler.IFin partner2 = OblaLio.Modeler.FinHelper.GetPartner(fin3);
                if (partner1 == null || partner2 == null || partner2.Edge == null)
                    return false;
                nomEdgeBendTop = OblaLio.NominalHelper.GetNominalEdge(parent1, partner1.Edge);
                nomEdgeBendBottom = OblaLio.NominalHelper.GetNominalEdge(parent1, partner2.Edge);
                nomFaceBendTop = OblaLio.NominalHelper.GetNominalFace(parent1, partner1.Face);
                if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendTop) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendBottom) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomFaceBendTop))
                    return false;
                return true;
            }
            // A relief with depth must leave exactly two depth faces on the width body.
            if (set3.Count != 2)
                return false;
            // The face with the smaller area becomes the small face. When the two areas are equal,
            // the first member is chosen.
            smallDepthFace = ((OblaLio.IDesignFace)OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)set3)).ModelerFace.Area <= ((OblaLio.IDesignFace)OblaLio.Collections.CollectionHelper.GetLastMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)set3)).ModelerFace.Area ? OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)set3) : OblaLio.Collections.CollectionHelper.GetLastMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)set3);
            largeDepthFace = object.Equals((object)smallDepthFace, (object)OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)set3)) ? OblaLio.Collections.CollectionHelper.GetLastMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)set3) : OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)set3);
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)smallDepthFace) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)largeDepthFace))
                return false;
            // If both picks are the same face and no other body has a depth face, nothing is left
            // to pair.
            if (object.Equals((object)smallDepthFace, (object)largeDepthFace) && OblaLio.Collections.CollectionHelper.IsEmpty<OblaLio.INominalFace>((System.Collections.Generic.ICollection<OblaLio.INominalFace>)set2))
                return false;
            System.Collections.Generic.ICollection<OblaLio.Modeler.IEdge> commonEdges1 = ((OblaLio.IDesignFace)widthFace).ModelerFace.GetCommonEdges(((OblaLio.IDesignFace)smallDepthFace).ModelerFace);
            if (OblaLio.Collections.CollectionHelper.IsEmpty<OblaLio.Modeler.IEdge>(commonEdges1))
                return false;
            OblaLio.INominalEdge nomEdge2 = OblaLio.NominalHelper.GetNominalEdge(result, OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.Modeler.IEdge>((IEnumerable<OblaLio.Modeler.IEdge>)commonEdges1));
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdge2))
                return false;
            OblaLio.Modeler.IFin fin4 = OblaLio.Modeler.EdgeHelper.GetFin(((OblaLio.IDesignEdge)nomEdge2).ModelerEdge, ((OblaLio.IDesignFace)smallDepthFace).ModelerFace);
            if (fin4 == null)
                return false;
            OblaLio.INominalEdge nomEdge3 = null;
            // This scans the small face's loop for an edge that is disjoint from a common edge,
            // meaning it neither is that edge nor shares an end vertex with it. Exactly one such
            // edge must exist. A second hit clears the result, so the liveness check below fails.
            foreach (OblaLio.Modeler.IFin fin5 in fin4.Loop.Fins)
            {
                bool disjoint = false;
                foreach (OblaLio.Modeler.IEdge edge in commonEdges1)
                {
                    if (!object.Equals((object)edge, (object)fin5.Edge) && !object.Equals((object)edge.Start, (object)fin5.Edge.Start) && !object.Equals((object)edge.Start, (object)fin5.Edge.End) && !object.Equals((object)edge.End, (object)fin5.Edge.Start) && !object.Equals((object)edge.End, (object)fin5.Edge.End))
                        disjoint = true;
                }
                if (disjoint)
                {
                    if (nomEdge3 != null)
                    {
                        nomEdge3 = (OblaLio.INominalEdge)null;
                        break;
                    }
                    nomEdge3 = OblaLio.NominalHelper.GetNominalEdge(result, fin5.Edge);
                }
            }
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdge3))
                return false;
            OblaLio.INominalFace nomFace1 = null;
            OblaLio.INominalBody parent2 = null;
            // The disjoint edge is looked up on the other bodies' depth faces by equal length and
            // coincident curves. The break leaves only the inner loop, so a later face that also
            // matches replaces the earlier one.
            foreach (OblaLio.INominalFace nomFace in set2)
            {
                foreach (OblaLio.INominalEdge edge in nomFace.Edges)
                {
                    if (OblaLio.Geometry.Accuracy.LengthIsZero(((OblaLio.IDesignEdge)edge).ModelerEdge.Length - ((OblaLio.IDesignEdge)nomEdge3).ModelerEdge.Length) && OblaLio.Geometry.TrimmedCurve.AreCoincident((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)edge).ModelerEdge, (OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)nomEdge3).ModelerEdge))
                    {
                        nomEdge3 = edge;
                        nomFace1 = nomFace;
                        parent2 = nomFace.Parent;
                        if (OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdge3) && OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomFace1) && OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)parent2))
                            break;
                    }
                }
            }
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdge3) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomFace1) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)parent2))
                return false;
            OblaLio.Modeler.IFin fin6 = OblaLio.Modeler.EdgeHelper.GetFin(((OblaLio.IDesignEdge)nomEdge3).ModelerEdge, ((OblaLio.IDesignFace)nomFace1).ModelerFace);
            if (fin6 == null || fin6.Next == null || fin6.Previous == null)
                return false;
            OblaLio.Modeler.IFin fin7 = fin6.Next;
            OblaLio.Modeler.IFin fin8 = fin6.Previous;
            OblaLio.Modeler.IFin partner3 = OblaLio.Modeler.FinHelper.GetPartner(fin7);
            OblaLio.Modeler.IFin partner4 = OblaLio.Modeler.FinHelper.GetPartner(fin8);
            if (partner3 == null || partner4 == null || partner4.Edge == null)
                return false;
            nomEdgeBendTop = OblaLio.NominalHelper.GetNominalEdge(parent2, partner3.Edge);
            nomEdgeBendBottom = OblaLio.NominalHelper.GetNominalEdge(parent2, partner4.Edge);
            nomFaceBendTop = OblaLio.NominalHelper.GetNominalFace(parent2, partner3.Face);
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendTop) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendBottom) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomFaceBendTop))
                return false;
            return true;
        }

        /// <summary>
        /// Moves the large depth face onto the plane of the small one. Both faces must be planar
        /// with parallel normals. The offset runs from the large face's parametric midpoint to that
        /// point's projection onto the small face's surface. For example, with the midpoint at z =
        /// 0 and the small face's plane at z = 2, the translation is (0, 0, 2).
        /// </summary>
        private static bool TransformBendReliefDepthFace(OblaLio.INominalFace largeFaceTarget, OblaLio.INominalFace smallFaceObjectment, OblaLio.BodyTracker bodyTracker)
        {
            if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)largeFaceTarget) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)smallFaceObjectment))
                return false;
            OblaLio.INominalForm form = largeFaceTarget.Parent.Form;
            OblaLio.Modeler.IFace modelerFace1 = ((OblaLio.IDesignFace)largeFaceTarget).ModelerFace;
            OblaLio.Modeler.IFace modelerFace2 = ((OblaLio.IDesignFace)smallFaceObjectment).ModelerFace;
            if (modelerFace1 == null || form == null || modelerFace2 == null)
                return false;
            OblaLio.Geometry.IPlane surface1 = modelerFace1.Surface as OblaLio.Geometry.IPlane;
            OblaLio.Geometry.IPlane surface2 = modelerFace2.Surface as OblaLio.Geometry.IPlane;
            if (surface1 == null || surface2 == null)
                return false;
            if (!surface1.DirZ.IsParallelTo(surface2.DirZ))
                return false;
            OblaLio.Geometry.ISurfaceEvaluation surface3 = ((OblaLio.Geometry.ITrimmedSurface)modelerFace1).EvalProportion(0.5, 0.5);
            OblaLio.Geometry.Point3D point = surface3.Point;
            OblaLio.Geometry.Matrix translation = OblaLio.Geometry.Matrix.CreateTranslation(modelerFace2.ProjectPointToSurface(point).Point - point);
            OblaLio.Modeler.RepairOptions repairOptions = new OblaLio.Modeler.RepairOptions();
            OblaLio.Modeler.IModelerStatus modelerStatus = new OblaLio.Modeler.ModelerStatus(false);
            // Only the large face is transformed. The body's other faces are adjusted by the
            // modeler under default repair options.
            return ((OblaLio.Modeler.IBodyWithFacesInternal)((OblaLio.IBodyForm)form).Body).TransformFaces((ICollection<OblaLio.Modeler.IFace>)OblaLio.Collections.CollectionHelper.Create<OblaLio.Modeler.IFace>(modelerFace1), translation, repairOptions, (OblaLio.Modeler.ITracker)bodyTracker, modelerStatus);
        }

        /// <summary>
        /// Cuts a cylindrical hole of the relief radius through the bend body and the width body.
        /// The circle is centred on the corner point on the bend's top face. It is extruded against
        /// the cross-boundary direction by the sheet thickness.
        /// </summary>
        private static bool PunchCircle(OblaLio.SheetMetal.ISheetMetalBehavior behavior, double radius, OblaLio.INominalBody widthFaceParent, OblaLio.INominalBody nomBodyBend, OblaLio.INominalFace nomFaceBendTop, OblaLio.INominalEdge nomEdgeBendTop, OblaLio.INominalEdge nomEdgeBendBottom, OblaLio.INominalFace refNomFace)
        {
            if (behavior == null || !OblaLio.Geometry.Accuracy.LengthIsPositive(radius) || (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)widthFaceParent) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomFaceBendTop)) || (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendTop) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendBottom)))
                return false;
            OblaLio.Geometry.ILine line1;
            if (!OblaLio.Modeler.EdgeHelper.IsLinearEdge(((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge, out line1))
                return false;
            OblaLio.Geometry.Point3D cornerFoldPoint = OblaLio.Geometry.Point3D.Origin;
            // The corner point is the end of the reference face's edge that is collinear with the
            // top edge and is not shared with it. That edge must not be longer than the top edge.
            // If no edge is collinear, the point stays at the origin.
            foreach (OblaLio.INominalEdge edge in refNomFace.Edges)
            {
                OblaLio.Geometry.ILine line2;
                if (OblaLio.Modeler.EdgeHelper.IsLinearEdge(((OblaLio.IDesignEdge)edge).ModelerEdge, out line2) && OblaLio.Geometry.GeometryComparisonHelper.CoincidentForms((OblaLio.Geometry.IGeometry)line1, (OblaLio.Geometry.IGeometry)line2))
                {
                    OblaLio.Modeler.IEdge modelerEdge1 = ((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge;
                    OblaLio.Modeler.IEdge modelerEdge2 = ((OblaLio.IDesignEdge)edge).ModelerEdge;
                    if (!OblaLio.Geometry.Accuracy.LengthIsZero((modelerEdge2.StartPoint - modelerEdge1.StartPoint).Magnitude) && !OblaLio.Geometry.Accuracy.LengthIsZero((modelerEdge2.StartPoint - modelerEdge1.EndPoint).Magnitude))
                    {
                        cornerFoldPoint = modelerEdge2.StartPoint;
                        if (modelerEdge2.Length <= modelerEdge1.Length)
                            break;
                        return false;
                    }
                    cornerFoldPoint = modelerEdge2.EndPoint;
                    if (modelerEdge2.Length <= modelerEdge1.Length)
                        break;
                    return false;
                }
            }
            OblaLio.Geometry.Direction notchFaceTop1_DirRef;
            OblaLio.Geometry.Direction notchFaceTop1_DirX;
            if (!OblaLio.Modeler.EdgeHelper.TryGetCrossBoundaryTangent(((OblaLio.IDesignFace)nomFaceBendTop).ModelerFace, ((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge, cornerFoldPoint, out notchFaceTop1_DirRef, out notchFaceTop1_DirX))
                return false;
            // This is the distance from the top edge's midpoint to the bottom edge. It must equal
            // the sheet thickness, which confirms that the two edges bound one wall of the bend.
            // The same value then sets the extrusion length.
            OblaLio.Geometry.Vector vector = ((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge).MidPoint - ((OblaLio.Geometry.ISpatial)nomEdgeBendBottom).ProjectPoint(((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge).MidPoint);
            double magnitude = vector.Magnitude;
            double gap = magnitude - behavior.Thickness;
            if (!OblaLio.Geometry.Accuracy.LengthIsZero(gap))
                return false;
            OblaLio.Geometry.Circle circle = new OblaLio.Geometry.Circle(cornerFoldPoint, notchFaceTop1_DirX, radius);
            OblaLio.Geometry.ITrimmedCurve trimmedCurve1 = (OblaLio.Geometry.ITrimmedCurve)OblaLio.Geometry.TrimmedCurve.Create((OblaLio.Geometry.ICurve)circle, circle.Parameterization.Range);
            System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve> trimmedCurves1 = OblaLio.Collections.CollectionHelper.Create<OblaLio.Geometry.ITrimmedCurve>(trimmedCurve1);
            OblaLio.Geometry.ITrimmedCurve trimmedCurve2 = new OblaLio.Geometry.LineSegment(cornerFoldPoint, cornerFoldPoint - magnitude * notchFaceTop1_DirX);
            System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve> trimmedCurves2 = OblaLio.Collections.CollectionHelper.Create<OblaLio.Geometry.ITrimmedCurve>(trimmedCurve2);
            System.Collections.Generic.List<OblaLio.INominalBody> list = new System.Collections.Generic.List<OblaLio.INominalBody>();
            list.Add(nomBodyBend);
            list.Add(widthFaceParent);
            OblaLio.Modeler.IModel model = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel();
            if (model == null)
                return false;
            // One cloned surface serves as the base for the tool sheet built for each target body.
            OblaLio.Geometry.ISurface surface = ((OblaLio.IDesignFace)nomFaceBendTop).ModelerFace.Surface.Clone();
            if (surface == null)
                return false;
            foreach (OblaLio.INominalBody nominalBody in list)
            {
                if (OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nominalBody))
                {
                    bool preserveMass = false;
                    using (OblaLio.Modeler.ISolidBody solidBody1 = model.CreateTrimmedSheet(surface, trimmedCurves1, OblaLio.Geometry.Accuracy.LengthAccuracy))
                    {
                        if (solidBody1 == null)
                            return false;
                        OblaLio.Modeler.ISolidBody solidBody2 = model.ExtrudeSketch(trimmedCurves2, solidBody1, (OblaLio.Modeler.CopyTracker)null, preserveMass, 1E-08, true, (System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve>)null);
                        if (solidBody2 == null)
                            return false;
                        OblaLio.INominalBody body = OblaLio.NominalBody.Create(nominalBody.Parent, solidBody2);
                        OblaLio.BodyTracker tracker = new OblaLio.BodyTracker(nominalBody, new OblaLio.INominalBody[1]
                        {
              body
                        });
                        OblaLio.Modeler.BooleanOperation operation = OblaLio.Modeler.BooleanOperation.Difference;
                        tracker.IgnoreToolFaceColor = true;
                        OblaLio.Modeler.BooleanOptions options = new OblaLio.Modeler.SheetMetalBooleanOptions(operation);
                        // A cut that splits a target into separate bodies counts as failure, so
                        // the hole never cuts a piece off.
                        if (!((OblaLio.IBodyForm)nominalBody.Form).Body.Boolean(solidBody2, operation, options, (OblaLio.Modeler.ITracker)tracker, (OblaLio.Modeler.IModelerStatus)null) || tracker.SeparateBodies().Count > 0)
                            return false;
                        // The temporary tool body is removed after each cut unless the Boolean has
                        // already consumed it.
                        if (!((OblaLio.IDeleteStateProvider)body).IsDeleted)
                            ((OblaLio.IEvaluation)body).Delete();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a filler body to round the corner and adds it to the bend body. Its profile is a
        /// quarter-round notch at the corner point on the top face, extruded by the sheet
        /// thickness.
        /// </summary>
        private static bool CreateSmoothBody(OblaLio.SheetMetal.ISheetMetalBehavior behavior, double radius, OblaLio.INominalBody nomBodyBend, OblaLio.INominalFace nomFaceBendTop, OblaLio.INominalEdge nomEdgeBendTop, OblaLio.INominalEdge nomEdgeBendBottom, OblaLio.INominalFace refNomFace)
        {
            if (behavior == null || !OblaLio.Geometry.Accuracy.LengthIsPositive(radius) || (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomFaceBendTop) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendTop)) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)nomEdgeBendBottom))
                return false;
            OblaLio.Geometry.ILine line;
            if (!OblaLio.Modeler.EdgeHelper.IsLinearEdge(((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge, out line))
                return false;
            OblaLio.Geometry.Point3D point3d1 = OblaLio.Geometry.Point3D.Origin;
            // Unlike PunchCircle, this loop takes the end of the collinear reference edge that
            // lies away from the shared vertex, and it puts no limit on the edge's length.
            foreach (OblaLio.INominalEdge edge in refNomFace.Edges)
            {
                OblaLio.Geometry.ILine line1;
                if (OblaLio.Modeler.EdgeHelper.IsLinearEdge(((OblaLio.IDesignEdge)edge).ModelerEdge, out line1) && OblaLio.Geometry.GeometryComparisonHelper.CoincidentForms((OblaLio.Geometry.IGeometry)line, (OblaLio.Geometry.IGeometry)line1))
                {
                    OblaLio.Modeler.IEdge modelerEdge1 = ((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge;
                    OblaLio.Modeler.IEdge modelerEdge2 = ((OblaLio.IDesignEdge)edge).ModelerEdge;
                    if (OblaLio.Geometry.Accuracy.LengthIsZero((modelerEdge2.StartPoint - modelerEdge1.StartPoint).Magnitude) || OblaLio.Geometry.Accuracy.LengthIsZero((modelerEdge2.StartPoint - modelerEdge1.EndPoint).Magnitude))
                    {
                        point3d1 = modelerEdge2.EndPoint;
                        break;
                    }
                    point3d1 = modelerEdge2.StartPoint;
                    break;
                }
            }
            OblaLio.Geometry.Direction notchFaceTop1_DirRef;
            OblaLio.Geometry.Direction notchFaceTop1_DirX;
            if (!OblaLio.Modeler.EdgeHelper.TryGetCrossBoundaryTangent(((OblaLio.IDesignFace)nomFaceBendTop).ModelerFace, ((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge, point3d1, out notchFaceTop1_DirRef, out notchFaceTop1_DirX))
                return false;
            double magnitude = (((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge).MidPoint - ((OblaLio.Geometry.ISpatial)nomEdgeBendBottom).ProjectPoint(((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)nomEdgeBendTop).ModelerEdge).MidPoint)).Magnitude;
            if (!OblaLio.Geometry.Accuracy.LengthIsZero(magnitude - behavior.Thickness))
                return false;
            OblaLio.Geometry.Direction dirY = notchFaceTop1_DirX;
            // The profile is made of two legs of length radius from the corner, one along DirRef
            // and one along DirX turned by -90 degrees about DirRef, closed by an arc. The arc's
            // centre is offset from the first leg's end along the second leg's direction. For
            // example, with radius 1, the corner at the origin, DirRef = x and the turned
            // direction = y, the legs end at (1,0) and (0,1), and the arc centred at (1,1) joins
            // them.
            OblaLio.Geometry.Point3D point3d2 = point3d1 + radius * notchFaceTop1_DirRef;
            OblaLio.Geometry.Point3D start = point3d1 + radius * notchFaceTop1_DirX.RotateVector(notchFaceTop1_DirRef.UnitVector, -OblaLio.Geometry.AngleHelper.HalfPi);
            OblaLio.Geometry.Arc arc = new OblaLio.Geometry.Arc(point3d2 + radius * (start - point3d1).Direction, point3d2, start, dirY);
            OblaLio.Geometry.LineSegment lineSegment1 = new OblaLio.Geometry.LineSegment(start, point3d1);
            OblaLio.Geometry.LineSegment lineSegment2 = new OblaLio.Geometry.LineSegment(point3d1, point3d2);
            System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve> trimmedCurves1 = new System.Collections.Generic.List<OblaLio.Geometry.ITrimmedCurve>()
      {
        (OblaLio.Geometry.ITrimmedCurve) arc,
        (OblaLio.Geometry.ITrimmedCurve) lineSegment1,
        (OblaLio.Geometry.ITrimmedCurve) lineSegment2
      };
            OblaLio.Geometry.ITrimmedCurve trimmedCurve = new OblaLio.Geometry.LineSegment(point3d1, point3d1 - magnitude * notchFaceTop1_DirX);
            System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve> trimmedCurves2 = OblaLio.Collections.CollectionHelper.Create<OblaLio.Geometry.ITrimmedCurve>(trimmedCurve);
            OblaLio.Modeler.IModel model = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel();
            if (model == null)
                return false;
            OblaLio.Geometry.ISurface surface = ((OblaLio.IDesignFace)nomFaceBendTop).ModelerFace.Surface;
            bool preserveMass = false;
            using (OblaLio.Modeler.ISolidBody solidBody1 = model.CreateTrimmedSheet(surface, trimmedCurves1, OblaLio.Geometry.Accuracy.LengthAccuracy))
            {
                if (solidBody1 == null)
                    return false;
                OblaLio.Modeler.ISolidBody solidBody2 = model.ExtrudeSketch(trimmedCurves2, solidBody1, (OblaLio.Modeler.CopyTracker)null, preserveMass, 1E-08, true, (System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve>)null);
                if (solidBody2 == null)
                    return false;
                // The extruded filler becomes part of the bend body rather than a separate body.
                OblaLio.NominalBody.CreateComplete(nomBodyBend, solidBody2);
                return true;
            }
        }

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
            // Only master reliefs are visited, so a relief that is shared by several occurrences
            // is handled once.
            foreach (OblaLio.SheetMetal.ISheetMetalBendRelief instance in (IEnumerable<OblaLio.SheetMetal.ISheetMetalBendRelief>)OblaLio.Occurrence.GetMasters<OblaLio.SheetMetal.ISheetMetalBendRelief>((IEnumerable<OblaLio.SheetMetal.ISheetMetalBendRelief>)((OblaLio.IEvaluation)foldedPart).GetChildren<OblaLio.SheetMetal.ISheetMetalBendRelief>()))
            {
                OblaLio.INominalBody result;
                // A relief is processed only when it is alive, resolves to the folded body being
                // unfolded, and is a Smooth or Circle relief. Other relief types are left to other
                // code.
                if (OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)instance) && OblaLio.NominalHelper.TryGetCommonNominalBody<OblaLio.SheetMetal.ISheetMetalBendRelief>(OblaLio.Collections.CollectionHelper.Collection<OblaLio.SheetMetal.ISheetMetalBendRelief>(instance), out result) && result == foldedBody && (instance.Type == OblaLio.SheetMetal.SheetMetalBendReliefType.Smooth || instance.Type == OblaLio.SheetMetal.SheetMetalBendReliefType.Circle))
                    OblaLio.Commands.SheetMetalUnfoldReliefHelper.UnfoldCircleOrSmoothEdgeRelief(behavior, unfoldInfo, instance);
            }
        }

        private static void UnfoldCircleOrSmoothEdgeRelief(OblaLio.SheetMetal.ISheetMetalBehavior behavior, OblaLio.SheetMetal.ISheetMetalUnfoldInfo unfoldInfo, OblaLio.SheetMetal.ISheetMetalBendRelief edgeRelief)
        {
            // This type check repeats the caller's filter, so the method keeps the same rule if it
            // is called from elsewhere.
            if (edgeRelief.Type != OblaLio.SheetMetal.SheetMetalBendReliefType.Smooth && edgeRelief.Type != OblaLio.SheetMetal.SheetMetalBendReliefType.Circle)
                return;
            if (!(edgeRelief.Definition is OblaLio.IDefinitionWithUpdate definition))
                return;
            // A relief whose definition fails to update is deleted rather than unfolded, so a
            // stale relief never reaches the geometry search.
            if (!definition.Update())
            {
                ((OblaLio.IEvaluation)edgeRelief).Delete();
            }
            else
            {
                // All six outputs come back together; a false result means the relief is left as
                // unfolded, with no further change made.
                if (!OblaLio.Commands.SheetMetalUnfoldReliefHelper.FindBendReliefGeometry(unfoldInfo, edgeRelief, out OblaLio.INominalFace widthFace2, out OblaLio.INominalFace smallDepthFace2, out OblaLio.INominalFace largeDepthFace2, out OblaLio.INominalFace nomFaceBendTop, out OblaLio.INominalEdge nomEdgeBendTop, out OblaLio.INominalEdge nomEdgeBendBottom))
                    return;
                OblaLio.INominalBody parent1 = widthFace2.Parent;
                OblaLio.INominalBody parent2 = nomFaceBendTop.Parent;
                if (!OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)parent1) || !OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)parent2))
                    return;
                // The tracker records changes to the width-face body only and lists no result
                // bodies, because moving the depth face reshapes that body in place.
                OblaLio.BodyTracker bodyTracker = new OblaLio.BodyTracker(parent1, Array.Empty<OblaLio.INominalBody>());
                using (OblaLio.Transaction transaction = new OblaLio.Transaction())
                {
                    if (!OblaLio.Commands.SheetMetalUnfoldReliefHelper.TransformBendReliefDepthFace(largeDepthFace2, smallDepthFace2, bodyTracker))
                        return;
                    if (edgeRelief.Type == OblaLio.SheetMetal.SheetMetalBendReliefType.Circle)
                    {
                        if (!OblaLio.Commands.SheetMetalUnfoldReliefHelper.PunchCircle(behavior, edgeRelief.Radius, parent1, parent2, nomFaceBendTop, nomEdgeBendTop, nomEdgeBendBottom, largeDepthFace2))
                            return;
                    }
                    else if (!OblaLio.Commands.SheetMetalUnfoldReliefHelper.CreateSmoothBody(behavior, edgeRelief.Radius, parent2, nomFaceBendTop, nomEdgeBendTop, nomEdgeBendBottom, largeDepthFace2))
                        return;
                    // Commit is reached only when the face move and the punch or filler step have
                    // all succeeded; every early return inside the using block leaves without it.
                    transaction.Commit();
                }
            }
        }
    }
}
