/*
 * Classifies and navigates the faces and edges of a sheet-metal solid, and recognises cone-like
 * NURBS faces. Most queries first resolve the input to its master. They then ask
 * OffsetRelationshipHelper whether a face has a thickness partner near some point, and map the
 * answer back to the input's occurrence with Occurrence.GetEquivalentOccurrence. A face with a
 * partner counts as a sheet face, while one with no partner that is not a fillet counts as an end
 * face. Edges are classed by how many of their faces have partners. Bend-support and crease
 * searches walk modeler loops, fins and face adjacency, and the setback, allowance and deduction
 * formulas convert bend data.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;



namespace OblaLio.SheetMetal
{
    /// <summary>
    /// Holds no fields, so calls share no state. Several members are extension methods on
    /// INominalFace or INominalEdge and can be called in instance style.
    /// </summary>
    public static class SheetMetalGeometry
    {
        /// <summary>
        /// The function only returns an end edge on an end face
        /// </summary>
        public static INominalEdge GetEndEdge(INominalFace nomFace)
        {
            // A face that has a thickness partner of its own is a sheet face, so it can't be an
            // end face and no edge is returned.
            if (OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(nomFace) != null)
                return null;

            //If this face is an end face
            foreach (INominalEdge nomEdge in nomFace.Edges)
            {
                // nomEdge.Faces also contains nomFace, which has just been shown to have no
                // partner, so only the neighbour across the edge can match here.
                foreach (INominalFace nomFace2 in nomEdge.Faces)
                {
                    // The first edge, in nomFace.Edges order, that touches a face with a thickness
                    // partner is taken as the end edge and mapped into nomFace's occurrence.
                    if (OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(nomFace2) != null)
                        return Occurrence.GetEquivalentOccurrence(nomFace, nomEdge);
                }
            }

            //This face is not an end face
            return null;
        }

        /// <summary>
        /// Finds the edge across the sheet thickness from nomEdge. When refPt is given, its
        /// projection onto the edge replaces the edge midpoint as the spot where partners are
        /// looked up. This lets an edge that runs past several partner faces pick the one near that
        /// point. The result is mapped into nomEdge.Parent's occurrence, and null means no
        /// counterpart was found.
        /// </summary>
        public static INominalEdge GetOtherEndEdge(INominalEdge nomEdge, Point3D? refPt = null)
        {
            // Null or deleted edges return null before any modeler geometry is touched.
            if (nomEdge == null || nomEdge.IsDeleted)
                return null;

            // Geometry lookups run on the master edge. Only the final result is converted back to
            // the caller's occurrence.
            INominalEdge master = nomEdge.GetMaster();
            IDesignEdge edge = master;

            Modeler.IEdge masterModelerEdge = edge.ModelerEdge;
            Point3D midPt = masterModelerEdge.MidPoint;
            // The projection keeps the lookup point on the edge itself, even if refPt lies off it.
            if (refPt != null)
            {
                //Project the reference point to the original modeler edge.
                midPt = masterModelerEdge.ProjectPoint(refPt.Value).Point;
            }

            // Partner faces are gathered as modeler faces in a Set, so two edge faces sharing one
            // partner count once in the two-partner test below.
            Set<Modeler.IFace> threknessFaces = new Set<Modeler.IFace>();
            foreach (INominalFace nomFace in master.Faces)
            {
                Modeler.IFace modelerFace = ((IDesignFace)nomFace).ModelerFace;

                // The partner is searched near midPt, so on a sheet face with several partners the
                // one opposite this stretch of edge is used.
                INominalFace threknessFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(nomFace, null, midPt);
                if (threknessFace != null)
                {
                    Modeler.IFace modelerThreknessFace = ((IDesignFace)threknessFace).ModelerFace;

                    threknessFaces.Add(modelerThreknessFace);
                    ICollection<Modeler.IEdge> edges = modelerThreknessFace.Edges;

                    // The neighbour is the face across the edge from modelerFace. If that
                    // neighbour shares an edge with the partner face, that shared edge is the
                    // counterpart on the far side of the thickness.
                    Modeler.IFace neighborFace = masterModelerEdge.GetNeighborFace(modelerFace);

                    if (neighborFace != null && !neighborFace.IsDeleted)
                    {
                        foreach (Modeler.IEdge edgeT in neighborFace.Edges)
                        {
                            // The first neighbour edge that also bounds the partner face is
                            // returned at once, and the remaining faces of the edge are not
                            // examined.
                            if (edges.Contains(edgeT))
                            {
                                INominalEdge result = master.Parent.Form.GetDesignEdge(edgeT);
                                return Occurrence.GetEquivalentOccurrence(nomEdge.Parent, result);
                            }
                        }
                    }
                }
            }

            // This fallback is reached when no neighbour touched a partner. It needs exactly two
            // distinct partners, one from each face of the edge, so a single partner or none
            // returns null.
            if (threknessFaces.Count != 2)
                return null;

            Modeler.IFace face1 = threknessFaces.GetFirstMember();
            Modeler.IFace face2 = threknessFaces.GetLastMember();
            // An edge bounding both partner faces is where the two far-side surfaces meet, which
            // makes it the counterpart of the original edge.
            foreach (Modeler.IEdge edgeTK in face1.Edges)
            {
                // Zero-length edges shared by both faces are skipped, so a degenerate edge is
                // never returned.
                if (edgeTK.Faces.Contains(face2) && Accuracy.LengthIsPositive(edgeTK.Length)) //Note: Added length to handle Motor
                {
                    INominalEdge result = master.Parent.Form.GetDesignEdge(edgeTK);
                    return Occurrence.GetEquivalentOccurrence(nomEdge.Parent, result);
                }
            }

            return null;
        }

        /// <summary>
        /// Delegates to the edge overload using one nominal edge of the junction. A null or invalid
        /// junction gives null.
        /// </summary>
        public static INominalFace GetSheetFace(IJunctionEdge junctionEdge)
        {
            if (junctionEdge == null || !junctionEdge.IsValid())
                return null;

            return GetSheetFace(junctionEdge.GetOneNominalEdge());
        }

        /// <summary>
        /// Returns the first face of the edge, in master.Faces order, that is planar, not deleted
        /// and has a thickness partner near the edge midpoint. The face is mapped into nomEdge's
        /// occurrence, and curved faces never qualify.
        /// </summary>
        public static INominalFace GetSheetFace(this INominalEdge nomEdge)
        {
            if (nomEdge == null || nomEdge.IsDeleted)
                return null;

            INominalEdge master = nomEdge.GetMaster();
            IDesignEdge edge = master;

            Point3D midPt = edge.ModelerEdge.MidPoint;
            foreach (INominalFace nomFace in master.Faces)
            {
                if (nomFace.IsDeleted)
                    continue;

                // Non-planar faces are skipped, so a bend face next to the edge is passed over
                // even when it has a partner.
                if (((IDesignFace)nomFace).ModelerFace.SurfaceType != SurfaceType.Plane)
                    continue;

                // The midpoint is passed so the partner search is local to this edge rather than
                // to the whole face.
                if (OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(nomFace, null, midPt) != null)
                    return Occurrence.GetEquivalentOccurrence(nomEdge, nomFace);
            }

            return null;
        }

        /// <summary>
        /// Returns the thickness partner of sheetFace only when that partner is planar; a curved
        /// partner gives null. The lookup runs on the master, and the result is mapped back into
        /// sheetFace's occurrence.
        /// </summary>
        public static INominalFace GetSheetOffsetFace(INominalFace sheetFace)
        {
            if (sheetFace == null || sheetFace.IsDeleted)
                return null;

            INominalFace result = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(sheetFace.GetMaster());
            if (result != null && result.ModelerFace.SurfaceType == SurfaceType.Plane)
                return Occurrence.GetEquivalentOccurrence(sheetFace, result);

            return null;
        }

        /// <summary>
        /// Junction overload: it resolves one nominal edge of the junction and applies the edge
        /// rules below.
        /// </summary>
        public static INominalFace GetEndFace(IJunctionEdge junctionEdge)
        {
            if (junctionEdge == null || !junctionEdge.IsValid())
                return null;

            return GetEndFace(junctionEdge.GetOneNominalEdge());
        }

        /// <summary>
        /// An end face is a face of the edge that has no thickness partner near the edge midpoint
        /// and is not a fillet. The candidate must be unique: a second one makes the method return
        /// null. Deleted faces are ignored.
        /// </summary>
        public static INominalFace GetEndFace(INominalEdge nomEdge)
        {
            if (nomEdge == null || nomEdge.IsDeleted)
                return null;

            INominalEdge master = nomEdge.GetMaster();

            INominalFace endFace = null;

            Point3D midPt = master.ModelerEdge.MidPoint;
            foreach (INominalFace nomFace in master.Faces)
            {
                if (nomFace.IsDeleted)
                    continue;

                if (OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(nomFace, null, midPt) != null)
                    continue;

                if (Fillet3DHelper.IsFilletFace(nomFace))
                    continue;

                // A second candidate makes the choice ambiguous, so no end face is reported.
                if (endFace != null)
                    return null;

                endFace = nomFace;
            }

            // When no face qualified, endFace is still null and is passed to
            // GetEquivalentOccurrence as it stands.
            return Occurrence.GetEquivalentOccurrence(nomEdge, endFace);
        }

        /// <summary>
        /// Picks one junction from a set on the same side of a bend. With min it takes the smallest
        /// U of its edge midpoint on cyl; otherwise it takes the largest. A lone candidate is
        /// returned straight away. A smooth candidate that touches a planar face is returned as
        /// soon as it is reached, whatever its U.
        /// </summary>
        static IJunctionEdge GetExtremeSupport(ICylinder cyl, ICollection<IJunctionEdge> edgesOnOneSide, bool min)
        {
            if (edgesOnOneSide.Count == 1)
                return edgesOnOneSide.GetFirstMember();

            // The start values are inverted on purpose: a starts at the top of the range for a
            // minimum and b at the bottom for a maximum, so the first midpoint inside the range is
            // taken. Example with range [0, 3.14] and midpoints at U 0.4 and 1.2: min gives the
            // 0.4 edge, max gives the 1.2 edge. A U at or beyond the start value is never picked,
            // so jEdge can stay null.
            double a = cyl.ParameterizationU.Range.High;
            double b = cyl.ParameterizationU.Range.Low;
            IJunctionEdge jEdge = null;
            foreach (IJunctionEdge item in edgesOnOneSide)
            {
                INominalEdge nomEdge = item.GetOneNominalEdge();

                // A smooth edge is tangent to its neighbour; if that neighbour is a plane, the
                // edge is chosen without comparing parameters.
                if (nomEdge.ModelerEdge.IsSmooth)
                {
                    foreach (INominalFace nomFace in nomEdge.Faces)
                    {
                        if (nomFace.ModelerFace.GetSurface<IPlane>() != null)
                            return item;
                    }
                }

                Modeler.IEdge edge = nomEdge.ModelerEdge;
                Point3D midPoint = edge.MidPoint;
                // Only the U parameter of the projected midpoint matters; V is ignored.
                double u = cyl.ProjectPoint(midPoint).Param.U;
                if (min)
                {
                    if (u < a)
                    {
                        a = u;
                        jEdge = item;
                    }
                }
                else if (u > b)
                {
                    b = u;
                    jEdge = item;
                }
            }

            return jEdge;
        }

        //Check to see whether this edge is a real junction edge
        public static bool IsRealJunctionEdge(Modeler.IEdge edge, ICollection<Modeler.IEdge> edges)
        {
            // A smooth edge is accepted at once, and a sharp edge that isn't straight is rejected.
            // A straight sharp edge is rejected only when another smooth edge in edges lies on the
            // same line and has a face that is not unfoldable. In every other case it is accepted.
            if (edge.IsSmooth)
                return true;

            ILine line;
            if (!edge.IsLinearEdge(out line))
                return false;

            foreach (Modeler.IEdge other in edges)
            {
                if (edge == other)
                    continue;

                ILine line2;
                if (!other.IsLinearEdge(out line2))
                    continue;

                // Only edges on the same infinite line as edge are relevant; edges that are merely
                // parallel or elsewhere are passed over.
                if (!line.CoincidentForms(line2))
                    continue;

                // Sharp coincident edges don't affect the answer; only smooth ones are checked
                // further.
                if (!other.IsSmooth)
                    continue;

                // The smooth coincident edge passes only if all its faces are cylinders, cones or
                // conical NURBS. One other face type is enough to reject edge.
                bool foundUnfoldableSheet = true;
                foreach (Modeler.IFace face in other.Faces)
                {
                    if (!IsUnfoldableSurface(face))
                    {
                        foundUnfoldableSheet = false;
                        break;
                    }
                }

                if (!foundUnfoldableSheet)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Finds the junctions where a bend face meets its flanges. Straight outer-loop edges that
        /// run along the bend are candidates, and pieces that TryAddEdge accepts are merged into
        /// one junction. Two candidates are returned directly. Cones and conical NURBS faces rank
        /// smooth candidates, while cylinders split candidates by side of the axis and keep the
        /// extreme one on each side. Faces that are not unfoldable return an empty set.
        /// </summary>
        public static ICollection<IJunctionEdge> GetBendSupportEdges(INominalFace nomBendFace)
        {
            Set<IJunctionEdge> edges = new Set<IJunctionEdge>();

            //Only fold a unfoldable face.
            if (!IsUnfoldableSurface(nomBendFace.ModelerFace))
                return edges;

            // axis is only set for a cylinder. For cones and conical NURBS faces the
            // parallel-to-axis filter below is skipped.
            ILine axis = null;
            Modeler.IFace bendFace = nomBendFace.ModelerFace;

            ICylinder cyl = bendFace.GetSurface<ICylinder>();
            if (cyl != null)
                axis = cyl.Axis;
            ICone cone = bendFace.GetSurface<ICone>();

            List<IJunctionEdge> threePointEdges = new List<IJunctionEdge>();

            INominalBody nomBody = nomBendFace.Parent;
            // Only outer loops are walked, so edges of holes in the bend never become supports.
            foreach (ILoop loop in LoopHelper.WalkOuterLoops(nomBendFace.ModelerFace.Loops))
            {
                foreach (Modeler.IEdge edge in loop.Edges)
                {
                    // Edges shorter than the fit tolerance are skipped, so slivers don't create
                    // junctions.
                    if (edge.Length < Accuracy.FitTolerance)
                        continue;

                    ILine line1 = null;
                    if (edge.IsLinearEdge(out line1))
                    {
                        if (axis != null)
                        {
                            var direction = line1.Direction;
                            // On a cylinder, straight edges that are not parallel to the axis are
                            // dropped.
                            if (!direction.IsParallelTo(axis.Direction))
                                continue;
                        }

                        // All edges of the same loop are passed, so a sharp piece that lies on the
                        // same line as a smooth piece of this loop is judged together with it.
                        if (!IsRealJunctionEdge(edge, loop.Edges))
                            continue;

                        // Both ends are projected onto the bend surface. If either projection
                        // fails, the edge is skipped.
                        ISurfaceEvaluation eval1 = bendFace.ProjectPointToSurface(edge.StartPoint);
                        ISurfaceEvaluation eval2 = bendFace.ProjectPointToSurface(edge.EndPoint);

                        if (eval1 == null || eval2 == null)
                            continue;

                        // An edge whose ends project to equal V (within length accuracy) does not
                        // advance along V and is not a support line.
                        if (Accuracy.EqualLengths(eval1.Param.V, eval2.Param.V))
                            continue;

                        INominalEdge nomEdge = nomBody.Form.GetDesignEdge(edge);
                        bool added = false;
                        // The edge is offered to every existing junction, and more than one may
                        // accept it. Only when none accepts does it start a new junction, so
                        // collinear pieces end up in one junction.
                        foreach (IJunctionEdge jEdgeT in threePointEdges)
                        {
                            if (jEdgeT.TryAddEdge(nomEdge, bendFace))
                                added = true;
                        }

                        if (!added)
                        {
                            IJunctionEdge jEdge = JunctionEdge.Create(nomEdge);
                            threePointEdges.Add(jEdge);
                        }
                    }
                }
            }

            // Exactly two junctions are taken as the two sides of the bend.
            if (threePointEdges.Count == 2)
                return threePointEdges;

            // A single junction is returned only when every smooth edge of the face belongs to it.
            // Otherwise the code continues with that one candidate.
            if (threePointEdges.Count == 1)
            {
                IJunctionEdge firstMember = threePointEdges.GetFirstMember();
                if (HasNoOtherSmoothEdges(nomBendFace, firstMember.NominalEdges))
                    return threePointEdges;
            }

            // Cone-like bends have no single axis, so they are not split by side. Candidates are
            // ranked by smoothness instead.
            if (cone != null || IsConicalModelerSurface(bendFace))
            {
                // With more than two candidates, the smooth ones are gathered first. If exactly
                // two are smooth, only they are returned; otherwise all remaining candidates are
                // added and the whole set is returned.
                if (threePointEdges.Count > 2)
                {
                    //Prioritize its smooth edges
                    Set<IJunctionEdge> jEdges = new Set<IJunctionEdge>();
                    foreach (IJunctionEdge item in threePointEdges)
                    {
                        if (item.NominalEdges.GetFirstMember().ModelerEdge.IsSmooth)
                            jEdges.Add(item);
                    }

                    if (jEdges.Count == 2)
                        return jEdges;

                    foreach (IJunctionEdge item in threePointEdges)
                    {
                        if (!jEdges.Contains(item))
                            jEdges.Add(item);
                    }

                    return jEdges;
                }
                else
                {
                    // Zero or one candidate on a cone-like face is returned as it stands.
                    return threePointEdges;
                }
            }

            // From here on the face is treated as a cylinder, and candidates are split into two
            // sets by which side of the axis they lie on.
            Set<IJunctionEdge> edgeOnOneSide = new Set<IJunctionEdge>();
            Set<IJunctionEdge> edgeOnOneSide2 = new Set<IJunctionEdge>();

            //We need to find out two edges between threePointEdges. One edge is on make side, the other edge is on other side.
            foreach (IJunctionEdge item in threePointEdges)
            {
                var edge = item.GetOneNominalEdge().ModelerEdge;
                Point3D edgeMidPoint = edge.MidPoint;
                Point3D projectPoint = axis.ProjectPoint(edgeMidPoint).Point;
                // direction1 points from the edge midpoint toward the axis.
                Direction direction1 = new Vector(edgeMidPoint, projectPoint).Direction;

                // direction2 is the face's outward normal along the edge at the midpoint.
                var direction2 = EdgeHelper.OutwardNormal(bendFace, edge, edgeMidPoint);
                var direction3 = axis.Direction;
                // The cross product of the two directions is parallel to the axis, and its sign
                // shows the side. Example: with direction1 = -X and direction2 = +Y, the cross is
                // -Z; flipping direction2 to -Y gives +Z.
                if (direction3.IsSameAs(Vector.Cross(direction1, direction2).Direction))
                {
                    edgeOnOneSide.Add(item);
                }
                else
                {
                    edgeOnOneSide2.Add(item);
                }
            }

            // A point at proportion (0.0, 0.5) of the trimmed bend face is projected onto the
            // axis, which gives a radial direction to orient a reference cylinder.
            Point3D point4 = ((ITrimmedSurface)bendFace).EvalProportion(0.0, 0.5).Point;
            Point3D point5 = axis.ProjectPoint(point4).Point;
            var normal = (point4 - point5).Direction;
            var xaxis = Vector.Cross(axis.Direction, normal).Direction;

            // The reference cylinder is built from the axis point, the radial direction and their
            // cross product, with the bend's own radius, so both sides are measured with one U
            // parameterisation.
            var cylinder = new Cylinder(point5, normal, xaxis, cyl.Radius);
            // The smallest U on the first side and the largest U on the second pick the outermost
            // support on each side.
            IJunctionEdge je1 = GetExtremeSupport(cylinder, edgeOnOneSide, true);
            IJunctionEdge je2 = GetExtremeSupport(cylinder, edgeOnOneSide2, false);
            // A missing pick on either side, or the same junction picked twice, gives an empty
            // collection instead of a partial pair.
            if (je1 == null || je2 == null || je1 == je2)
                return EmptyCollection<IJunctionEdge>.Default;

            return CollectionHelper.Create(je1, je2);
        }

        //Check to see whether this face has no another smooth edge
        public static bool HasNoOtherSmoothEdges(INominalFace nomFace, ICollection<INominalEdge> smoothEdges)
        {
            // Returns false at the first smooth edge of the face that isn't in smoothEdges. A face
            // whose smooth edges are all listed, or that has none, gives true.
            bool result = true;
            foreach (INominalEdge nomEdge in nomFace.Edges)
            {
                if (smoothEdges.Contains(nomEdge))
                    continue;

                if (nomEdge.ModelerEdge.IsSmooth)
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        //Check to see whether this edge is adjacent to two circles.
        public static bool EdgeIsAdjacent2Circles(Modeler.IEdge edge, Modeler.IFace face)
        {
            // The previous and next edges are taken within face's loop around edge.
            var edge1 = edge.GetPreviousEdge(face);
            var edge2 = edge.GetNextEdge(face);

            // If either neighbour is edge itself, the loop holds only this edge, and the method
            // returns false without any geometry test.
            if (edge1 != edge && edge2 != edge)
            {
                // Both neighbours must be circles; a single circular neighbour is not enough.
                if (edge1.IsGeometry<ICircle>() && edge2.IsGeometry<ICircle>())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the thickness partner of a bend face, mapped into nomFace's occurrence. Faces
        /// that fail IsBendFace return null.
        /// </summary>
        public static INominalFace GetOtherBendFace(INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted)
                return null;

            //Get master
            INominalFace master = nomFace.GetMaster();
            if (!IsBendFace(master))
                return null;

            // IsBendFace has already confirmed that a partner exists for the master, so this
            // lookup repeats that search to get the face itself.
            INominalFace threknessFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(master);

            return Occurrence.GetEquivalentOccurrence(nomFace, threknessFace);
        }

        /// <summary>
        /// A face counts as an end face when it has no thickness partner and is not a fillet.
        /// Unlike GetEndFace, the partner lookup takes no point, and other faces are not compared
        /// for uniqueness.
        /// </summary>
        public static bool IsEndFace(this INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted)
                return false;

            INominalFace master = nomFace.GetMaster();
            if (OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(master) != null)
                return false;

            if (Fillet3DHelper.IsFilletFace(master))
                return false;

            return true;
        }

        /// <summary>
        /// A bend face needs both an unfoldable surface (cylinder, cone or conical NURBS) and a
        /// thickness partner. A planar sheet face fails the first test.
        /// </summary>
        public static bool IsBendFace(this INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted)
                return false;

            //Get master
            INominalFace master = nomFace.GetMaster();

            //Only fold a unfoldable face.
            if (!IsUnfoldableSurface(master.ModelerFace))
                return false;

            //Bend face must has thickness face.
            if (OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(master) != null)
                return true;

            return false;
        }

        /// <summary>
        /// An edge is a side edge when none of its faces has a thickness partner near its midpoint.
        /// An edge with no faces also returns true.
        /// </summary>
        public static bool IsSideEdge(INominalEdge nomEdge)
        {
            if (nomEdge == null || nomEdge.IsDeleted)
                return false;

            INominalEdge master = nomEdge.GetMaster();

            var edgeModTemp = ((IDesignEdge)master).ModelerEdge;
            var point = edgeModTemp.MidPoint;

            foreach (INominalFace nomFace in master.Faces)
            {
                // The midpoint is used so only partners opposite this edge count.
                INominalFace threknessFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(nomFace, null, point);
                if (threknessFace != null)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// A sharp edge is non-smooth and has only sheet faces, as judged by SheetMetalHelper with
        /// the given part. With rejectInsideEdges, concave edges are refused too. An edge that is
        /// not alive returns false.
        /// </summary>
        public static bool IsSharpEdge(this INominalEdge nomEdge, bool rejectInsideEdges = false, IPart part = null)
        {
            if (!nomEdge.IsAlive())
                return false;

            var edge = nomEdge.ModelerEdge;
            if (edge.IsSmooth)
                return false;

            if (rejectInsideEdges && edge.IsConcave)
                return false;

            foreach (INominalFace nomFace in nomEdge.Faces)
            {
                // One non-sheet face is enough to reject the edge.
                if (!SheetMetalHelper.IsSheetFace(nomFace, part))
                    return false;
            }

            return true;
        }

        //Thickness face might be more than two
        public static bool IsCreaseEdge(INominalEdge nomEdge, IPart part, out ICollection<INominalFace> intermediateFaces)
        {
            // Each failure path assigns the out parameter through TryGetHelper.Failed before
            // returning false.
            if (!nomEdge.IsAlive())
                return TryGetHelper.Failed(out intermediateFaces);

            if (!SheetMetalGeometry.IsSharpEdge(nomEdge, false, part))
                return TryGetHelper.Failed(out intermediateFaces);

            var edge = nomEdge.ModelerEdge;

            INominalFace face1, face2;
            // The edge must unpack into exactly two faces through TryGetMembers, or the test
            // fails.
            if (!nomEdge.Faces.TryGetMembers(out face1, out face2))
                return TryGetHelper.Failed(out intermediateFaces);

            var midPoint = edge.MidPoint;

            //Get offset face
            INominalFace offsetFace1 = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(face1, null, midPoint, part);
            // Both faces need a partner near the edge midpoint. Otherwise there is no far side of
            // the thickness to search.
            if (offsetFace1 == null)
                return TryGetHelper.Failed(out intermediateFaces);

            INominalFace offsetFace2 = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(face2, null, midPoint, part);
            if (offsetFace2 == null)
                return TryGetHelper.Failed(out intermediateFaces);

            INominalEdge sharpEdge;
            // First pass: the loop of face1 around the edge is walked. This looks for faces that
            // join offsetFace1 to offsetFace2.
            intermediateFaces = FindIntermediateFacesOnOtherSide(nomEdge.Parent, nomEdge, face1, face2, offsetFace1, offsetFace2, out sharpEdge);
            // The swapped pass runs only when the first pass found neither faces nor a direct
            // sharp edge. A sharp edge between the partners ends the search with an empty result.
            if (intermediateFaces.IsEmpty() && sharpEdge == null)
                intermediateFaces = FindIntermediateFacesOnOtherSide(nomEdge.Parent, nomEdge, face2, face1, offsetFace2, offsetFace1, out sharpEdge);

            // True only when intermediate faces were found; a direct sharp edge between the
            // partners gives false.
            return !intermediateFaces.IsEmpty();
        }

        //Search thickness faces
        static ICollection<INominalFace> FindIntermediateFacesOnOtherSide(INominalBody nomBody, INominalEdge nomEdge
                                                                            , INominalFace sheetFace1, INominalFace sheetFace2
                                                                            , INominalFace offsetFace1, INominalFace offsetFace2
                                                                            , out INominalEdge sharpEdge)
        {
            // Walks the loop of sheetFace1 from the edge after nomEdge round to the one before it.
            // For each edge that has an end face, it crosses the thickness with GetOtherEndEdge
            // and steps one edge along offsetFace1. The face reached there decides the result:
            // offsetFace2 itself means a sharp edge, and anything else starts a search for faces
            // leading to offsetFace2. Non-straight edges, or an edge with no fin on sheetFace1,
            // give an empty result.
            sharpEdge = null;
            var edge = nomEdge.ModelerEdge;
            ILine line;
            if (!edge.IsLinearEdge(out line))
                return EmptyCollection<INominalFace>.Default;

            var modFace1 = sheetFace1.ModelerFace;
            var fin = edge.GetFin(modFace1);
            if (fin == null)
                return EmptyCollection<INominalFace>.Default;

            //Prepare the searching boundary.
            Set<INominalFace> skipFaces = new Set<INominalFace>() { sheetFace1, sheetFace2, offsetFace1, offsetFace2 };
            // The four faces, plus any faces bridging each sheet face to its partner, are excluded
            // from the later search. This keeps it from wandering back through the thickness next
            // to the starting edge.
            skipFaces.AddRange(GetThicknessFacesBetweenSheetFaces(sheetFace1, offsetFace1));
            skipFaces.AddRange(GetThicknessFacesBetweenSheetFaces(sheetFace2, offsetFace2));

            // nextLoop is true for every edge except the last one visited, fin.Previous.Edge. It
            // chooses which end of nomEdge serves as the reference point and which neighbour fin
            // is followed on the offset face.
            bool nextLoop = true;
            foreach (var edgeT1 in Walk.Over(fin.Next.Edge, fin.Previous.Edge))
            {
                if (edgeT1 == fin.Previous.Edge)
                    nextLoop = false;

                INominalEdge nomEdgeT1 = nomBody.Form.GetDesignEdge(edgeT1);
                // Only edges that border an end face can lead across the thickness.
                if (nomEdgeT1 == null || GetEndFace(nomEdgeT1) == null)
                    continue;

                // The reference point is the vertex of nomEdge at the same end as the walk
                // position. This keeps GetOtherEndEdge on the partner face near nomEdge.
                INominalEdge nomEdgeT2 = GetOtherEndEdge(nomEdgeT1, nextLoop ? fin.Next.Start.Position : fin.Previous.End.Position);
                if (nomEdgeT2 == null)
                    continue;

                var modEdgeT2 = nomEdgeT2.ModelerEdge;
                // The counterpart must bound offsetFace1; otherwise this edge doesn't lead to the
                // far side of sheetFace1.
                var fin2 = modEdgeT2.GetFin(offsetFace1.ModelerFace);
                if (fin2 == null)
                    continue;

                // One step along offsetFace1 in the same direction as the walk reaches the edge
                // where the far side turns.
                var newEdge = nextLoop ? fin2.Next.Edge : fin2.Previous.Edge;
                INominalEdge nomEdgeT3 = nomBody.Form.GetDesignEdge(newEdge);
                if (nomEdgeT3 == null)
                    continue;

                INominalFace masterSheetFace = null;
                // The face across that edge from offsetFace1 is the candidate; if the edge has
                // several such faces, the last one listed wins.
                foreach (INominalFace nomFaceT in nomEdgeT3.Faces)
                {
                    if (nomFaceT != offsetFace1)
                        masterSheetFace = nomFaceT;
                }

                if (masterSheetFace == null)
                    continue;

                List<INominalFace> adjacentFaces;
                Set<INominalFace> intermediateFaces;

                //If we found a sharp edge
                if (masterSheetFace == offsetFace2)
                {
                    // The two partner faces meet directly, so there are no intermediate faces, and
                    // the caller is told through sharpEdge.
                    sharpEdge = nomEdgeT3;
                    return EmptyCollection<INominalFace>.Default;
                }

                // The candidate's neighbours are copied to a list for the membership tests that
                // follow.
                adjacentFaces = new List<INominalFace>(masterSheetFace.AdjacentFaces);

                //If offsetFace2 is the adjacent face
                if (adjacentFaces.Contains(offsetFace2) && !adjacentFaces.Contains(sheetFace1) && !adjacentFaces.Contains(sheetFace2))
                    return CollectionHelper.Create(masterSheetFace);

                //Search the concentric normal 2 faces
                if (FindIntermediateFaces(masterSheetFace, offsetFace2, skipFaces, line, out intermediateFaces))
                {
                    // The candidate itself is added to the faces collected by the search before
                    // they are returned.
                    intermediateFaces.Add(masterSheetFace);
                    return intermediateFaces;
                }
            }

            return EmptyCollection<INominalFace>.Default;
        }

        //Search faces which are concentric and normal to each other
        static bool FindIntermediateFaces(INominalFace nomFace, INominalFace targetFace, ICollection<INominalFace> skipFaces, ILine refLine, out Set<INominalFace> intermediateFaces)
        {
            // A breadth-first search that starts at nomFace and moves outward one ring of
            // neighbours at a time. It returns true as soon as a face in the current ring touches
            // targetFace. A neighbour joins the ring if it has a straight edge parallel to
            // refLine, or if its surface coincides with that of the face it was reached from. On
            // failure the out set still holds every face collected.
            intermediateFaces = new Set<INominalFace>() { nomFace };
            Set<INominalFace> skipFacesOnOtherSide = new Set<INominalFace> { nomFace };
            Set<INominalFace> searchLoopFaces = new Set<INominalFace> { nomFace };

            // The loop ends when a ring adds no new faces, which happens once every reachable
            // qualifying face has been visited.
            while (searchLoopFaces.Count > 0)
            {
                Set<INominalFace> result = new Set<INominalFace>();
                foreach (var nomFace1 in searchLoopFaces)
                {
                    // Touching the target ends the search at once, with the faces gathered so far.
                    if (nomFace1.AdjacentFaces.Contains(targetFace))
                    {
                        intermediateFaces.Add(nomFace1);
                        return true;
                    }

                    foreach (INominalFace nomFaceT3 in nomFace1.AdjacentFaces)
                    {
                        // Faces in the caller's skip list, or ones already looked at, are ignored.
                        // This bounds the search and prevents cycles.
                        if (skipFaces.Contains(nomFaceT3) || skipFacesOnOtherSide.Contains(nomFaceT3))
                            continue;

                        // The face is marked as seen before it is tested, so a rejected face is
                        // not tested again from another face in the ring.
                        skipFacesOnOtherSide.Add(nomFaceT3);
                        if (!HasEdgeParallelToRefLine(nomFaceT3, refLine))
                        {
                            // A face with no parallel edge is still kept when it continues the
                            // same surface as the current face.
                            if (!((IDesignFace)nomFaceT3).ModelerFace.Surface.CoincidentForms(((IDesignFace)nomFace1).ModelerFace.Surface))
                                continue;
                        }

                        result.Add(nomFaceT3);
                        intermediateFaces.Add(nomFaceT3);
                    }
                }

                // The next ring replaces the current one only after the whole ring has been
                // processed.
                searchLoopFaces.Clear();
                searchLoopFaces.AddRange(result);
            }

            return false;
        }

        //Return true if the nomFace has at least one edge which is parallel to the specified line.
        static bool HasEdgeParallelToRefLine(INominalFace nomFace, ILine refLine)
        {
            // Only straight edges are tested; curved edges never satisfy the check.
            foreach (INominalEdge nomEdge in nomFace.Edges)
            {
                ILine line;
                if (((IDesignEdge)nomEdge).ModelerEdge.IsLinearEdge(out line))
                {
                    if (line.Direction.IsParallelTo(refLine.Direction))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The result feeds the skip list in FindIntermediateFacesOnOtherSide.
        /// </summary>
        static ICollection<INominalFace> GetThicknessFacesBetweenSheetFaces(INominalFace sheetFace, INominalFace offsetFace)
        {
            var result = new Set<INominalFace>();

            // Both adjacency lists are copied into sets so the Set ^ operator can combine them.
            Set<INominalFace> faces1 = new Set<INominalFace>(sheetFace.AdjacentFaces);
            Set<INominalFace> faces2 = new Set<INominalFace>(offsetFace.AdjacentFaces);
            // The shared faces are those adjacent to both sheet faces.
            Set<INominalFace> facesCross = faces1 ^ faces2;

            if (!facesCross.IsEmpty())
                result.AddRange(facesCross);

            return result;
        }

        /// <summary>
        /// Cylinders and cones qualify by surface type alone. NURBS faces qualify only if they pass
        /// the full conical test, which is costly because it reads the control net.
        /// </summary>
        public static bool IsUnfoldableSurface(Modeler.IFace face)
        {
            SurfaceType type = face.SurfaceType;
            return type == SurfaceType.Cylinder || type == SurfaceType.Cone || IsConicalModelerSurface(face);
        }

        /// <summary>
        /// Tests whether a NURBS face is ruled, with every ruling passing through one apex. Rulings
        /// are tried along U first, then along V. The apex comes from intersecting the first and
        /// last ruling, with fallbacks. When needSurface is set, it also builds a NURBS surface
        /// whose rulings run along the second control-point index. It then checks the apex against
        /// two straight boundary edges of the face and returns the surface in conialSurf. Early
        /// failures leave apex at Point3D.Origin and conialSurf null.
        /// </summary>
        public static bool IsConicalModelerSurface(Modeler.IFace face, bool needSurface, out Point3D apex, out ISurface conialSurf)
        {
            apex = Point3D.Origin;
            conialSurf = null;

            //Rational spline surface only
            if (face.SurfaceType != SurfaceType.NurbsSurface)
                return false;

            // A null NURBS description makes the face unsuitable, so the method returns false.
            NurbsSurfaceData surfData = face.GetNurbsData(true);
            if (surfData == null)
                return false;

            //Must has at least 2 knots and 2 by 2 control points
            ControlPoint[,] ctrlPts = surfData.ControlPoints;
            // The corner and interior indexing below needs at least two control points and two
            // knots in each direction.
            if (surfData.uN < 2 || surfData.vN < 2 || surfData.uKnotsList.Count < 2 || surfData.vKnotsList.Count < 2)
                return false;

            // The four corners of the control net: pt10 is at the last U index with V = 0, and
            // pt01 at U = 0 with the last V index.
            Point3D pt00 = ctrlPts[0, 0].Position;
            Point3D pt01 = ctrlPts[0, surfData.vN - 1].Position;
            Point3D pt10 = ctrlPts[surfData.uN - 1, 0].Position;
            Point3D pt11 = ctrlPts[surfData.uN - 1, surfData.vN - 1].Position;

            //NOTE: If the side edge is degenerated and this face was created by swapping sides from its parent, then need to create a new nurbs surface.
            bool needModify1 = (pt01 == pt11 && pt00 == pt10); //U being zero
            bool needModify2 = (pt10 == pt11 && pt00 == pt01); //V being zero

            if (needModify1 || needModify2)
            {
                double uKnotFirst = surfData.uKnotsList[0];
                double uKnotLast = surfData.uKnotsList[surfData.uKnotsList.Count - 1];
                double vKnotFirst = surfData.vKnotsList[0];
                double vKnotLast = surfData.vKnotsList[surfData.vKnotsList.Count - 1];

                BoxUV box = face.BoxUV;
                // For collapsed U sides the face's U interval is kept and V is widened to the full
                // knot span. For collapsed V sides it is the other way round.
                if (needModify1)
                {
                    box = new BoxUV(face.BoxUV.IntervalU, new Interval(vKnotFirst, vKnotLast));
                }
                else if (needModify2)
                {
                    box = new BoxUV(new Interval(uKnotFirst, uKnotLast), face.BoxUV.IntervalV);
                }

                var surf = face.GetSurface<IModelerSurface>();
                // The subset surface's control net replaces the original one, and the corner
                // points are read again from it.
                surfData = surf.Subset(box).GetNurbsData(true);

                ctrlPts = surfData.ControlPoints;
                pt00 = ctrlPts[0, 0].Position;
                pt01 = ctrlPts[0, surfData.vN - 1].Position;
                pt10 = ctrlPts[surfData.uN - 1, 0].Position;
                pt11 = ctrlPts[surfData.uN - 1, surfData.vN - 1].Position;
            }

            // Distances use 100 times the fit tolerance; angles use the UI angular threshold.
            double distanceTolerance = 100 * Accuracy.FitTolerance;
            double angularTolerance = UIAccuracy.AngularThreshold;

            //Check to see whether the surface is a ruled surface on U direction
            int i, j;
            bool isRuled1 = true;
            bool isRuled2 = true;
            ILine firstLine = null;
            ILine lastLine = null;
            ILine firstLine2 = null;
            ILine lastLine2 = null;
            // If either boundary ruling along U is shorter than the tolerance, its direction is
            // undefined, so U rulings are ruled out.
            if ((pt10 - pt00).Magnitude < distanceTolerance || (pt11 - pt01).Magnitude < distanceTolerance)
            {
                isRuled1 = false;
            }
            else
            {
                // Each interior control point on the V = 0 and V = last boundaries must lie along
                // that ruling's direction from its start. Example: with pt00 = (0,0,0), pt10 =
                // (10,0,0) and a middle point at (5,0.01,0), the angle is about 0.002 rad, which
                // is then compared with the threshold.
                var dirStart = (pt10 - pt00).Direction;
                var dirEnd = (pt11 - pt01).Direction;

                firstLine = new Line(pt00, dirStart);
                lastLine = new Line(pt01, dirEnd);

                // With uN = 2 there are no interior points, so the two end rulings alone decide.
                for (i = 1; i < surfData.uN - 1; ++i)
                {
                    var tempDir = (ctrlPts[i, 0].Position - pt00).Direction;
                    if (AngleHelper.GetAngle(dirStart, tempDir) > angularTolerance)
                    {
                        isRuled1 = false;
                        break;
                    }

                    tempDir = (ctrlPts[i, surfData.vN - 1].Position - pt01).Direction;
                    if (AngleHelper.GetAngle(dirEnd, tempDir) > angularTolerance)
                    {
                        isRuled1 = false;
                        break;
                    }
                }
            }

            //Check to see whether the surface is a ruled surface on V direction
            if (!isRuled1)
            {
                // The same boundary test is repeated with the roles of U and V swapped.
                if ((pt01 - pt00).Magnitude < distanceTolerance || (pt11 - pt10).Magnitude < distanceTolerance)
                {
                    isRuled2 = false;
                }
                else
                {
                    var dirStart = (pt01 - pt00).Direction;
                    var dirEnd = (pt11 - pt10).Direction;

                    firstLine2 = new Line(pt00, dirStart);
                    lastLine2 = new Line(pt10, dirEnd);

                    for (i = 1; i < surfData.vN - 1; ++i)
                    {
                        var tempDir = (ctrlPts[0, i].Position - pt00).Direction;
                        if (AngleHelper.GetAngle(dirStart, tempDir) > angularTolerance)
                        {
                            isRuled2 = false;
                            break;
                        }

                        tempDir = (ctrlPts[surfData.uN - 1, i].Position - pt10).Direction;
                        if (AngleHelper.GetAngle(dirEnd, tempDir) > angularTolerance)
                        {
                            isRuled2 = false;
                            break;
                        }
                    }
                }
            }

            // A face ruled in neither direction is not conical.
            if (!isRuled1 && !isRuled2)
                return false;

            // resultData stays null unless needSurface is set.
            NurbsSurfaceData resultData = null;

            //Check to see whether each row(U direction) Or column(V direction) is a segment of a circle or a segment of a line
            if (isRuled1)
            {
                ITrimmedCurve firstTrimLine = TrimmedCurve.Create(firstLine);
                ITrimmedCurve lastTrimLine = TrimmedCurve.Create(lastLine);
                // A single intersection of the two boundary rulings within tolerance is taken as
                // the apex. Parallel rulings, or rulings that don't meet, give another count.
                var firstIntPts = EdgeHelper.IntersectCurves(firstTrimLine, lastTrimLine, distanceTolerance);
                if (firstIntPts.Count != 1)
                {
                    //Only for case create cone by hand
                    if (needModify2)
                    {
                        //Test above line (V == 1)
                        Point3D ctrlPt01 = ctrlPts[0, 1].Position;
                        // With the V sides collapsed, the lines from pt00 through control point
                        // (1,0) and from (0,1) through (1,1) are intersected instead.
                        Point3D ctrlPt10 = ctrlPts[1, 0].Position;
                        Point3D ctrlPt11 = ctrlPts[1, 1].Position;

                        var dirStart = (ctrlPt10 - pt00).Direction;
                        var dirEnd = (ctrlPt11 - ctrlPt01).Direction;

                        firstLine = new Line(pt00, dirStart);
                        lastLine = new Line(ctrlPt01, dirEnd);

                        ITrimmedCurve firstTrimLine2 = TrimmedCurve.Create(firstLine);
                        ITrimmedCurve lastTrimLine2 = TrimmedCurve.Create(lastLine);
                        firstIntPts = EdgeHelper.IntersectCurves(firstTrimLine2, lastTrimLine2, distanceTolerance);
                        if (firstIntPts.Count == 1)
                        {
                            apex = firstIntPts.GetFirstMember().Point;
                        }
                        else
                        {
                            ITrimmedCurve baseCurveT = null;
                            // When no line intersection works, FaceIsGeneralizedCone supplies the
                            // apex or the test fails.
                            if (!FaceIsGeneralizedCone(face, out apex, out baseCurveT))
                                return false;
                        }
                    }
                    else
                    {
                        ITrimmedCurve baseCurveT = null;
                        if (!FaceIsGeneralizedCone(face, out apex, out baseCurveT))
                            return false;
                    }
                }
                else
                {
                    apex = firstIntPts.GetFirstMember().Point;
                }

                // Every interior ruling (fixed V index) must be straight and must pass within
                // distanceTolerance of the apex. isRuled1 is reset at the start of each pass, so
                // the final value reflects the last ruling checked.
                for (i = 1; i < surfData.vN - 1; ++i)
                {
                    isRuled1 = true;
                    Direction line1Dir = (ctrlPts[surfData.uN - 1, i].Position - ctrlPts[0, i].Position).Direction;
                    var line1 = new Line(ctrlPts[0, i].Position, line1Dir);
                    for (j = 1; j < surfData.uN - 1; ++j)
                    {
                        var tempDir = (ctrlPts[j, i].Position - ctrlPts[0, i].Position).Direction;
                        if (AngleHelper.GetAngle(line1Dir, tempDir) > angularTolerance)
                        {
                            isRuled1 = false;
                            break;
                        }
                    }

                    if (!isRuled1)
                        break;

                    // This is the gap between the apex and its foot on the ruling line.
                    var vector = line1.ProjectPoint(apex).Point - apex;
                    if (vector.Magnitude > distanceTolerance)
                    {
                        isRuled1 = false;
                        break;
                    }
                }

                if (!isRuled1)
                    return false;

                if (needSurface)
                {
                    //Swap U and V.
                    resultData = new NurbsSurfaceData();
                    resultData.UNurbsData = surfData.VNurbsData;
                    resultData.VNurbsData = surfData.UNurbsData;
                    resultData.uN = surfData.vN;
                    resultData.vN = surfData.uN;
                    // The control net is transposed into a new array. The reverse loop below
                    // reads from ctrlPts and writes only into that new array.
                    resultData.ControlPoints = new ControlPoint[resultData.uN, resultData.vN];
                    // The net is transposed so rulings that ran along U now run along V.
                    for (i = 0; i < surfData.vN; ++i)
                    {
                        for (j = 0; j < surfData.uN; ++j)
                            resultData.ControlPoints[i, j] = ctrlPts[j, i];
                    }

                    //Make the parameter range of v is valid
                    double parmU = firstLine.ProjectPoint(apex).Param;
                    double parBegin = 0.0;
                    double parmUEnd = firstLine.ProjectPoint(pt10).Param;
                    if (Math.Abs(parmU - parBegin) > Math.Abs(parmU - parmUEnd))
                    {
                        for (i = 0; i < surfData.vN; ++i)
                        {
                            for (j = 0; j < surfData.uN / 2; ++j)
                            {
                                //Swap
                                int index2 = surfData.uN - 1 - j;
                                resultData.ControlPoints[i, j] = ctrlPts[index2, i];
                                resultData.ControlPoints[i, index2] = ctrlPts[j, i];
                            }
                        }
                    }
                }
            }
            else if (isRuled2)
            {
                ITrimmedCurve firstTrimLine = TrimmedCurve.Create(firstLine2);
                ITrimmedCurve lastTrimLine = TrimmedCurve.Create(lastLine2);
                var firstIntPts = EdgeHelper.IntersectCurves(firstTrimLine, lastTrimLine, distanceTolerance);
                if (firstIntPts.Count != 1)
                {
                    //Only for case create cone by hand
                    if (needModify1)
                    {
                        //Test above line (U == 1)
                        Point3D ctrlPt10 = ctrlPts[1, 0].Position;
                        Point3D ctrlPt01 = ctrlPts[0, 1].Position;
                        Point3D ctrlPt11 = ctrlPts[1, 1].Position;

                        var dirStart = (ctrlPt01 - pt00).Direction;
                        var dirEnd = (ctrlPt11 - ctrlPt10).Direction;

                        firstLine2 = new Line(pt00, dirStart);
                        lastLine2 = new Line(ctrlPt10, dirEnd);

                        ITrimmedCurve firstTrimLine2 = TrimmedCurve.Create(firstLine2);
                        ITrimmedCurve lastTrimLine2 = TrimmedCurve.Create(lastLine2);
                        firstIntPts = EdgeHelper.IntersectCurves(firstTrimLine2, lastTrimLine2, distanceTolerance);
                        if (firstIntPts.Count == 1)
                        {
                            apex = firstIntPts.GetFirstMember().Point;
                        }
                        else
                        {
                            ITrimmedCurve baseCurveT;
                            if (!FaceIsGeneralizedCone(face, out apex, out baseCurveT))
                                return false;
                        }
                    }
                    else
                    {
                        ITrimmedCurve baseCurveT = null;
                        if (!FaceIsGeneralizedCone(face, out apex, out baseCurveT))
                            return false;
                    }
                }
                else
                {
                    apex = firstIntPts.GetFirstMember().Point;
                }

                // The V-ruled case repeats the straightness and apex test over fixed-U lines.
                for (i = 1; i < surfData.uN - 1; ++i)
                {
                    isRuled2 = true;
                    Direction line2Dir = (ctrlPts[i, surfData.vN - 1].Position - ctrlPts[i, 0].Position).Direction;
                    var line2 = new Line(ctrlPts[i, 0].Position, line2Dir);
                    for (j = 1; j < surfData.vN - 1; ++j)
                    {
                        var tempDir = (ctrlPts[i, j].Position - ctrlPts[i, 0].Position).Direction;
                        if (AngleHelper.GetAngle(line2Dir, tempDir) > angularTolerance)
                        {
                            isRuled2 = false;
                            break;
                        }
                    }

                    if (!isRuled2)
                        break;

                    var vector = line2.ProjectPoint(apex).Point - apex;
                    if (vector.Magnitude > distanceTolerance)
                    {
                        isRuled2 = false;
                        break;
                    }
                }

                if (!isRuled2)
                    return false;

                // Rulings already run along V, so the original data is used without transposing.
                if (needSurface)
                    resultData = surfData;
            }

            // Callers that only need the yes/no answer stop here, before edge checks and surface
            // building.
            if (!needSurface)
                return true;

            // Cross-check: two non-coincident straight face edges that pass through, or close to,
            // the apex must also meet near it.
            ILine boundLine = null;
            ILine boundLine2 = null;
            Modeler.IEdge boundEdge = null;
            Modeler.IEdge boundEdge2 = null;
            foreach (Modeler.IEdge edge in face.Edges)
            {
                ILine line;
                if (!edge.IsLinearEdge(out line))
                    continue;

                // Edges whose line misses the apex by more than the tolerance used in
                // CompareWithTolerance are skipped.
                if (!line.ContainsPoint(apex))
                {
                    var vector = line.ProjectPoint(apex).Point - apex;
                    var offset = vector.Magnitude;
                    if (Accuracy.CompareWithTolerance(1, 1 + offset, Accuracy.FitTolerance * 100, Accuracy.FitTolerance * 100) != 0)
                        continue;
                }

                if (boundLine == null)
                {
                    boundLine = line;
                    boundEdge = edge;
                }
                else
                {
                    // A line coincident with the first one adds nothing, so the search continues.
                    // It stops at the first distinct line.
                    if (!Line.Coincident(boundLine, line))
                    {
                        boundLine2 = line;
                        boundEdge2 = edge;
                        break;
                    }
                }
            }

            // A face without two suitable straight edges fails the check when a surface was asked
            // for.
            if (boundLine == null || boundLine2 == null || boundEdge == null || boundEdge2 == null)
                return false;

            //Check whether final apex is valid.
            var trimCurve1 = TrimmedCurve.Create(boundLine);
            var trimCurve2 = TrimmedCurve.Create(boundLine2);
            var intPnts = EdgeHelper.IntersectCurves(trimCurve1, trimCurve2, distanceTolerance);
            Point3D apexT;
            // If the trimmed-curve intersection doesn't give exactly one point, the tolerant line
            // intersection helper is tried instead.
            if (intPnts.Count != 1)
            {
                if (TryIntersectLinesWithInputPrecision(boundLine, boundLine2, distanceTolerance, out apexT) != LineIntersection.OK)
                    return false;
            }
            else
            {
                apexT = intPnts.GetFirstMember().Point;
                intPnts.Clear();
            }

            // An apex derived from the edges that differs from the one found earlier must lie
            // within 10 times distanceTolerance of it, and then replaces it. Otherwise the method
            // fails.
            Point3D boundApex = apex;
            if (!apexT.Equals(boundApex))
            {
                if (!apexT.IsInVicinity(boundApex, distanceTolerance * 10))
                    return false;

                apex = apexT;
            }

            // Success depends on building the NURBS surface from resultData.
            conialSurf = ModelerHelper.CreateNurbsSurface(resultData);
            return conialSurf != null;
        }


        /// <summary>
        /// Yes/no form of the conical test: no surface is built, and the apex is discarded.
        /// </summary>
        public static bool IsConicalModelerSurface(Modeler.IFace face)
        {
            ISurface tmpSurf;
            Point3D tmpPoint3D;
            return IsConicalModelerSurface(face, false, out tmpPoint3D, out tmpSurf);
        }

        public static bool IsSkinFace(Modeler.IFace face, out Direction dir)
        {
            // Tests whether a NURBS face is ruled with all rulings parallel, like an extrusion. On
            // success the common direction goes to dir; otherwise dir stays Direction.Zero. U
            // rulings are tried first, then V.
            dir = Direction.Zero;

            //Rational spline surface only
            if (face.SurfaceType != SurfaceType.NurbsSurface)
                return false;

            //Must has at least 2 knots and 2 by 2 control points
            NurbsSurfaceData surfData = face.GetNurbsData(true);
            ControlPoint[,] ctrlPts = surfData.ControlPoints;
            if (surfData.uN < 2 || surfData.vN < 2 || surfData.uKnotsList.Count < 2 || surfData.vKnotsList.Count < 2)
                return false;

            Point3D pt00 = ctrlPts[0, 0].Position;
            Point3D pt01 = ctrlPts[0, surfData.vN - 1].Position;
            Point3D pt10 = ctrlPts[surfData.uN - 1, 0].Position;
            Point3D pt11 = ctrlPts[surfData.uN - 1, surfData.vN - 1].Position;
            double distanceTolerance = 100 * Accuracy.FitTolerance;
            double angularTolerance = UIAccuracy.AngularThreshold;

            //Check to see whether the surface is a ruled surface on U direction
            int i, j;
            Direction dir00 = Direction.Zero;
            Direction dir01 = Direction.Zero;
            bool isRuled1 = true;
            bool isRuled2 = true;
            if ((pt10 - pt00).Magnitude < distanceTolerance || (pt11 - pt01).Magnitude < distanceTolerance)
            {
                isRuled1 = false;
            }
            else
            {
                var dirStart = (pt10 - pt00).Direction;
                var dirEnd = (pt11 - pt01).Direction;
                // Unlike the conical test, the start and end rulings must point the same way, so
                // converging rulings are rejected.
                if (!dirStart.IsSameAs(dirEnd))
                    isRuled1 = false;

                dir00 = dirStart;
                // Interior points on both boundaries are checked against the single direction
                // dir00, not against each ruling's own direction.
                for (i = 1; i < surfData.uN - 1; ++i)
                {
                    var tempDir = (ctrlPts[i, 0].Position - pt00).Direction;
                    if (AngleHelper.GetAngle(dir00, tempDir) > angularTolerance)
                    {
                        isRuled1 = false;
                        break;
                    }

                    tempDir = (ctrlPts[i, surfData.vN - 1].Position - pt01).Direction;
                    if (AngleHelper.GetAngle(dir00, tempDir) > angularTolerance)
                    {
                        isRuled1 = false;
                        break;
                    }
                }
            }

            //Check to see whether the surface is a ruled surface on V direction(Not rational spline surface)
            if (!isRuled1)
            {
                if ((pt01 - pt00).Magnitude < distanceTolerance || (pt11 - pt10).Magnitude < distanceTolerance)
                {
                    isRuled2 = false;
                }
                else
                {
                    var dirStart = (pt01 - pt00).Direction;
                    var dirEnd = (pt11 - pt10).Direction;
                    if (!dirStart.IsSameAs(dirEnd))
                        isRuled2 = false;

                    dir01 = dirStart;
                    for (i = 1; i < surfData.vN - 1; ++i)
                    {
                        var tempDir = (ctrlPts[0, i].Position - pt00).Direction;
                        if (AngleHelper.GetAngle(dir01, tempDir) > angularTolerance)
                        {
                            isRuled2 = false;
                            break;
                        }

                        tempDir = (ctrlPts[surfData.uN - 1, i].Position - pt10).Direction;
                        if (AngleHelper.GetAngle(dir01, tempDir) > angularTolerance)
                        {
                            isRuled2 = false;
                            break;
                        }
                    }
                }
            }

            if (!isRuled1 && !isRuled2)
                return false;

            // Every interior line of the net must also follow that same direction. One deviating
            // control point fails the whole face.
            if (isRuled1)
            {
                for (i = 1; i < surfData.vN - 1; ++i)
                {
                    for (j = 1; j < surfData.uN - 1; ++j)
                    {
                        var tempDir = (ctrlPts[j, i].Position - ctrlPts[0, i].Position).Direction;
                        if (AngleHelper.GetAngle(dir00, tempDir) > angularTolerance)
                            return false;
                    }
                }
            }
            else
            {
                for (i = 1; i < surfData.uN - 1; ++i)
                {
                    for (j = 1; j < surfData.vN - 1; ++j)
                    {
                        var tempDir = (ctrlPts[i, j].Position - ctrlPts[i, 0].Position).Direction;
                        if (AngleHelper.GetAngle(dir01, tempDir) > angularTolerance)
                            return false;
                    }
                }
            }

            if (isRuled1)
            {
                dir = dir00;
                return true;
            }

            dir = dir01;
            return true;
        }

        /// <summary>
        /// An end edge is convex, not smooth, belongs to no sheet-metal junction, and has exactly
        /// one face with a thickness partner near its midpoint.
        /// </summary>
        public static bool IsEndEdge(this INominalEdge nomEdge)
        {
            if (!nomEdge.IsAlive())
                return false;

            var edge = nomEdge.ModelerEdge;
            if (edge.IsSmooth ||
                edge.IsConcave)
                return false;

            INominalEdge master = nomEdge.GetMaster();

            ISheetMetalJunction junction;
            // Edges already assigned to a junction are excluded before any face counting.
            if (nomEdge.TryGetJunction(out junction, true))
                return false;

            int offsetFaceCount = 0;

            Point3D midPt = master.ModelerEdge.MidPoint;
            foreach (INominalFace nomFace in master.Faces)
            {
                if (nomFace.IsDeleted)
                    continue;

                if (OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(nomFace, null, midPt) != null)
                    ++offsetFaceCount;
            }

            // A count of two would mean two sheet faces meet here, and zero means no sheet face
            // does. Only exactly one marks the sheet-to-end boundary.
            if (offsetFaceCount == 1)
                return true;

            return false;
        }

        #region Offset face search
        /// <summary>
        /// Looks for the face that lies offset from refNomFace. Candidates are limited to faces of
        /// the body that are not adjacent to it and lie inside its bounding box grown by 1.5 times
        /// the offset (3.0 for an offset of 2.0). Returns the design face of the match, or null.
        /// </summary>
        public static INominalFace SearchOffsetFace(INominalBody nomBody, INominalFace refNomFace, double offset)
        {
            INominalForm nominalForm = nomBody.Form;
            ISolidBody body = nominalForm.Body;
            Modeler.IFace refFace = refNomFace.ModelerFace;
            Box b = refFace.GetBoundingBox(Matrix.Identity).Inflate(1.5 * offset);
            Modeler.IFace searchResult = SearchOffsetFaceInFaceList(body.GetNonAdjacentFaces(refFace, b), refFace, offset);
            if (searchResult != null)
            {
                return nominalForm.GetDesignFace(searchResult);
            }

            return null;
        }

        //according to offset and normal topowards to search specified face from setoffFaces
        public static Modeler.IFace SearchOffsetFaceInFaceList(ICollection<Modeler.IFace> faces, Modeler.IFace refFace, double offset)
        {
            // An empty list, a missing or deleted reference, or an offset below length accuracy
            // (zero or negative included) gives null.
            if (faces == null || faces.Count == 0 ||
                refFace == null || refFace.IsDeleted ||
                offset < Accuracy.LengthAccuracy)
            {
                return null;
            }

            // The probe point is offset from the reference's normal line origin against the
            // normal. Example: origin (0,0,0), normal +Z and offset 1.5 give (0,0,-1.5).
            ILine masterLine = refFace.NormalLine();
            Point3D pointOnOtherFace = masterLine.Origin - offset * masterLine.Direction;

            Set<Modeler.IFace> result = new Set<Modeler.IFace>();

            // Only faces offset by |offset| on the side opposite the reference normal count as
            // matches.
            FacePairSearchCriteria fpsc = new FacePairSearchCriteria(FaceOffsetSide.OppositeToNormal, Math.Abs(offset));
            foreach (Modeler.IFace startFace in faces)
            {
                // A matching face that contains the probe point is returned at once; other matches
                // are kept for the tie-breaks below.
                if (startFace != refFace && FaceOffsets.FacesAreOffset(refFace, startFace, fpsc))
                {
                    if (startFace.ContainsPoint(pointOnOtherFace))
                    {
                        return startFace;
                    }
                    else
                    {
                        result.Add(startFace);
                    }
                }
            }

            //If none face was found, then use the face selected besides offset

            if (result.Count == 0)
            {
                // With no offset match in the list, a ray trace from the reference face is used,
                // and its distance output is discarded.
                var searchResult = OffsetRelationshipHelper.RayTraceThicknessFace(refFace, fpsc, out double _);
                return searchResult;
            }
            else
            {
                // First tie-break: a match whose own probe point, taken back along its normal,
                // lands on the reference face.
                foreach (Modeler.IFace resultFace in result)
                {
                    ILine normalLine = resultFace.NormalLine();
                    Point3D pointOnMasterFace = normalLine.Origin - offset * normalLine.Direction;
                    if (refFace.ContainsPoint(pointOnMasterFace))
                        return resultFace;
                }

                Modeler.IFace searchResult = null;
                double minusOriginDistance = double.MaxValue;

                // Last tie-break: the match whose normal line origin is nearest the reference's,
                // by squared distance.
                foreach (Modeler.IFace resultFace in result)
                {
                    ILine normalLine = resultFace.NormalLine();
                    double distance = (masterLine.Origin - normalLine.Origin).MagnitudeSquared;
                    if (minusOriginDistance > distance)
                    {
                        //Keep the face whose normal origin is nearest.
                        minusOriginDistance = distance;
                        searchResult = resultFace;
                    }
                }

                if (searchResult != null)
                    return searchResult;
            }

            return null;
        }

        #endregion

        #region Unfold cylinder bend



        /// <summary>
        /// Setback is R·tan(θ/2). Example: R = 2, θ = π/3 gives 2·tan(π/6) ≈ 1.155. Angles of π/2
        /// or more return R, which equals the formula's value at exactly π/2. A NaN angle also
        /// fails the comparison and returns R.
        /// </summary>
        public static double GetSetback(double outerRadius, double bendAngle)
        {
            if (!(bendAngle < Math.PI / 2))
                return outerRadius;
            return (outerRadius * (double)Math.Tan((double)(bendAngle / 2.0)));
        }

        /// <summary>
        /// Allowance = 2·setback − deduction. Example: setback 1.155 and deduction 0.5 give about
        /// 1.81.
        /// </summary>
        public static double GetBendAllowanceOverride(double setBack, double bendDeduction)
        {
            return ((2.0 * setBack) - bendDeduction);
        }

        /// <summary>
        /// The inverse of the allowance formula: deduction = 2·setback − allowance, so converting
        /// one way and back returns the input.
        /// </summary>
        public static double GetBendDeduction(double setBack, double bendAllowance)
        {
            return ((2.0 * setBack) - bendAllowance);
        }

        /// <summary>
        /// Example: R = 2 and θ = π/2 give setback 2; with deduction 1, the allowance is 3.
        /// </summary>
        public static double ToAllowance(double outerRadius, double bendAngle, double deduction)
        {
            return GetBendAllowanceOverride(GetSetback(outerRadius, bendAngle), deduction);
        }

        /// <summary>
        /// Example: R = 2 and θ = π/3 give setback ≈ 1.155; an allowance of 1.8 gives a deduction
        /// of about 0.51.
        /// </summary>
        public static double ToDeduction(double outerRadius, double bendAngle, double allowance)
        {
            return GetBendDeduction(GetSetback(outerRadius, bendAngle), allowance);
        }


        #region ConicalModelerSurface Testing

        //Supports the generalized cone case.
        //To be a genralized cone, every row and every column of all control points of nurbs must be on a plane.
        //And the line fit for all control points on one row or one column must share a common point.
        public static bool FaceIsGeneralizedCone(Modeler.IFace face, out Point3D point, out ITrimmedCurve baseCurve)
        {
            // The outputs are reset before any test, so every early return leaves them in their
            // failed state.
            TryGetHelper.Failed(out point, out baseCurve);

            //Rational spline surface only
            if (face.SurfaceType != SurfaceType.NurbsSurface ||
                face.IsAnalytic ||
                face.IsNurbs)
                return false;

            // The control-net size is taken from the array itself, not from the NURBS counts.
            ControlPoint[,] ctrlPts = face.GetNurbsData(true).ControlPoints;
            int uCount = ctrlPts.GetLength(0);
            int vCount = ctrlPts.GetLength(1);
            if (uCount < 1 || vCount < 1)
                return false;

            // Two passes. In the first, each run keeps the U index fixed and walks V, and the
            // rules walk U; the second pass swaps the roles. A pass that fails moves on to the
            // other direction.
            int[] count = new int[] { uCount, vCount };
            for (int i = 0; i < 2; ++i)
            {
                int isRunU = i % 2;
                int isRunV = (i + 1) % 2;
                bool failRun = false;

                int runCount = 0;
                int baseIndex = -1;
                for (int j = 0; j < count[isRunU]; ++j)
                {
                    List<Point3D> pntsInRun = new List<Point3D>(count[isRunV]);
                    double fitnessSquare;
                    IPlane fitPlane;
                    for (int k = 0; k < count[isRunV]; ++k)
                    {
                        pntsInRun.Add(isRunU == 0 ? ctrlPts[j, k].Position : ctrlPts[k, j].Position);
                    }
                    // Each run must fit a plane with squared fitness within 10 times the fit
                    // tolerance, tested as 1 against 1 + fitness.
                    bool fitRes = LeastSquares.LeastSquaresPlane(pntsInRun, out fitPlane, out fitnessSquare);
                    if ((!fitRes) || (!Accuracy.WithinTolerance(1.0, 1.0 + fitnessSquare, Accuracy.FitTolerance * 10)))
                    {
                        //If one pntsInRun is not planar, then try to fit other direction.  
                        failRun = true;
                        break;
                    }

                    ++runCount;
                }

                if (failRun)
                    continue;

                ILine baseRule = null;
                double offsetAcc = Accuracy.FitTolerance;
                Point3D? prePoint = null;
                // Each rule is a line fitted through one line of control points across the runs.
                // Successive rule intersections must stay within 100 times the fit tolerance of
                // the previous intersection point.
                for (int j = 0; j < count[isRunV]; ++j)
                {
                    List<Point3D> pntsRule = new List<Point3D>(count[isRunU]);
                    for (int k = 0; k < count[isRunU]; ++k)
                    {
                        pntsRule.Add(isRunU == 0 ? ctrlPts[k, j].Position : ctrlPts[j, k].Position);
                    }

                    // If no segment can be fitted, this direction fails.
                    LineSegment ruleSeg = LineSegment.Create(pntsRule);
                    if (ruleSeg == null)
                    {
                        failRun = true;
                        break;
                    }

                    if (j == 0)
                    {
                        baseRule = new Line(ruleSeg.Origin, ruleSeg.Direction);
                    }
                    else
                    {
                        ILine currentRule = new Line(ruleSeg.Origin, ruleSeg.Direction);
                        Point3D apexPoint;
                        // Rules that are parallel, or don't come within the fit tolerance of each
                        // other, end this direction.
                        if (TryIntersectLinesWithInputPrecision(baseRule, currentRule, offsetAcc, out apexPoint) != LineIntersection.OK)
                        {
                            failRun = true;
                            break;
                        }
                        else if (!prePoint.HasValue)
                        {
                            prePoint = apexPoint;
                        }
                        else
                        {
                            if (!prePoint.Value.IsInVicinity(apexPoint, offsetAcc * 100))
                            {
                                failRun = true;
                                break;
                            }
                            else
                            {
                                prePoint = apexPoint;
                                baseRule = currentRule;
                            }
                        }

                    }
                }

                // Create Base Curve
                if (!failRun && prePoint.HasValue && runCount != 0)
                {
                    // The base curve is a parameter curve of the surface, taken from the V range
                    // when runs hold U fixed and from the U range otherwise.
                    ISurface surface = face.Surface;
                    if (isRunU == 0)
                    {
                        double value = ((baseIndex == 0) ? surface.ParameterizationV.Range.High : surface.ParameterizationV.Range.Low);
                        baseCurve = surface.GetVParamCurve(value);
                    }
                    else
                    {
                        double value = ((baseIndex == 0) ? surface.ParameterizationU.Range.High : surface.ParameterizationU.Range.Low);
                        baseCurve = surface.GetUParamCurve(value);
                    }

                    // The last agreed intersection point is returned as the apex.
                    point = prePoint.Value;
                    return true;
                }
            }

            // Neither direction produced coplanar runs with concurrent rules.
            return false;
        }

        static LineIntersection TryIntersectLinesWithInputPrecision(ILine transTangentLine1, ILine transTangentLine2, double accuracy, out Point3D intPnt)
        {
            intPnt = Point3D.Origin;
            Vector vector = Vector.Cross((transTangentLine1).Direction, (transTangentLine2).Direction);
            if (Accuracy.WithinTolerance(1.0 + vector.Magnitude, 1.0, Accuracy.AngleAccuracy))
            {
                return LineIntersection.Parallel;
            }
            // The gap between the lines is |(o1 − o2)·n| / |n|, where n is the cross product of
            // their directions.
            if (Accuracy.CompareWithTolerance(Math.Abs(Vector.Dot((transTangentLine1).Origin - (transTangentLine2).Origin, vector)) / vector.Magnitude, accuracy, accuracy, accuracy) == 1)
            {
                return LineIntersection.NonCoplanar;
            }
            Plane plane = new Plane((transTangentLine1).Origin, vector.Direction);
            Line transTangentLine3 = new Line((plane).ProjectPoint((transTangentLine2).Origin).Point, (transTangentLine2).Direction);
            return CurvesHelper.TryIntersectLines(transTangentLine1, transTangentLine3, out intPnt);
        }



        /// <summary>
        /// A curve counts as skew when it simplifies to a planar circle or ellipse whose centre is
        /// not the apex projected into its plane. Any other curve, or one that can't be simplified,
        /// gives false.
        /// </summary>
        static bool IsSkewConicalCurve(ITrimmedCurve trimmedCurve, Point3D apex)
        {
            ITrimmedCurve simplifiedTrimmedCurve = null;
            try
            {
                CurveType curveType;
                if (CurveSimplifyHelper.TrySimplifyGeometry(trimmedCurve, out simplifiedTrimmedCurve, out curveType)
                    && (curveType == CurveType.Circle || curveType == CurveType.Ellipse)
                    && TrimmedCurve.IsPlanarTrimmedCurve(simplifiedTrimmedCurve, out var plane))
                {
                    Point3D projectedApex = plane.ProjectPoint(apex).Point;
                    var circle = simplifiedTrimmedCurve.GetCurve<ICircle>();
                    if (circle != null)
                    {
                        // The centre is compared with the projected apex as Point3D values. A
                        // mismatch means the apex is not above the centre.
                        if (circle.Origin != projectedApex)
                        {
                            return true;
                        }
                    }

                    var ellipse = simplifiedTrimmedCurve.GetCurve<IEllipse>();
                    if (ellipse != null)
                    {
                        if (ellipse.Origin != projectedApex)
                        {
                            return true;
                        }
                    }
                }
            }
            finally
            {
                // The simplified curve is disposed only when it is a new object, so the caller's
                // curve stays usable.
                if (simplifiedTrimmedCurve != trimmedCurve)
                {
                    (simplifiedTrimmedCurve as IDisposable)?.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// True when a conical face is skewed at anchorPoint. The U and V parameter curves through
        /// the anchor's projection are tested, and an off-centre circle or ellipse in either one
        /// makes it skew. If neither is, the face still counts as skew unless one of the curves
        /// simplifies to a line. Non-conical faces return false.
        /// </summary>
        public static bool IsSkewConicalModelerSurface(Modeler.IFace face, Point3D anchorPoint, out Point3D apex)
        {
            List<IDisposable> disposables = new List<IDisposable>();
            try
            {
                ISurface conialSurf;
                if (!IsConicalModelerSurface(face, false, out apex, out conialSurf))
                {
                    disposables.Add(conialSurf as IDisposable);
                    return false;
                }

                // The anchor is projected onto the face so the parameter curves pass through the
                // point the caller cares about.
                var parameter = face.ProjectPointToSurface(anchorPoint).Param;
                var surface = face.Surface;
                disposables.Add(surface as IDisposable);
                var curve1 = surface.GetUParamCurve(parameter.V);
                if (curve1 == null)
                    return false;
                disposables.Add(curve1 as IDisposable);

                if (IsSkewConicalCurve(curve1, apex))
                    return true;

                var curve2 = surface.GetVParamCurve(parameter.U);
                if (curve2 == null)
                    return false;
                disposables.Add(curve2 as IDisposable);

                if (IsSkewConicalCurve(curve2, apex))
                    return true;

                // The simplified curves are used only for their types. They are registered for
                // disposal like the others.
                CurveSimplifyHelper.TrySimplifyGeometry(curve1, out var sCurve1, out var type1);
                disposables.Add(sCurve1 as IDisposable);
                CurveSimplifyHelper.TrySimplifyGeometry(curve2, out var sCurve2, out var type2);
                disposables.Add(sCurve2 as IDisposable);

                //If either param curve is a line, then return false
                if (type1 == CurveType.Line ||
                    type2 == CurveType.Line)
                    return false;
                else
                    return true;
            }
            finally
            {
                // Collected objects are disposed only when DefaultModeler.IsParasolid is true;
                // otherwise they are left as they are.
                if (DefaultModeler.IsParasolid)
                {
                    foreach (IDisposable del in disposables)
                    {
                        del?.Dispose();
                    }
                }
            }

        }

        #endregion

        #endregion
    }
}
