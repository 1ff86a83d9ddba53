/*
 * Flattens sheet-metal beads in an unfolded part, working through ISheetMetalUnfoldInfo, which
 * maps faces of the folded body to faces of the flat body and holds the flat transforms.
 * PreprocessFullBead fills a bead in the flat body and rebuilds the mapping of the sheet faces on
 * both of its sides, and ShowFullBeadsOutLines, which skips beads with a spherical face, sketches
 * bead paths and offset outlines. ProcessPartialBeads handles beads with a spherical face: it
 * first sketches and fills beads set to Profile, then fills beads set to Remove. Every fill runs
 * through FillBeadFaces, and the two sheet-face searches locate plane faces by comparing cylinder
 * or torus radii with the bead radius. Sketch edits are wrapped in a Transaction that is committed
 * only when the bead was processed to the end.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using Plane = OblaLio.Geometry.Plane;
using Line = OblaLio.Geometry.Line;
using SurfaceType = OblaLio.Geometry.SurfaceType;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing is shared between calls except what the
    /// unfold info and the modeler bodies carry.
    /// </summary>
    public class SheetMetalUnfoldBeadHelper
    {
        /// <summary>
        /// Fills one bead in the flat body while keeping the folded-to-flat mapping of its four
        /// neighbouring sheet faces usable. It finds two sheet planes on the side whose bend radius
        /// exceeds the bead radius and two on the side where it equals it, notes which folded faces
        /// each flat copy maps to, and removes those mappings and the bead face mappings. It then
        /// fills the bead and re-adds the noted mappings, sending them to a surviving sibling when
        /// filling deleted a flat face. Returns false before touching any mapping when a lookup
        /// fails.
        /// </summary>
        public static bool PreprocessFullBead(ISheetMetalUnfoldInfo unfoldInfo, ISheetMetalBead bead)
        {
            if (bead == null) return false;
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(unfoldInfo.FoldedPart);
            if (behavior == null) return false;
            double thickness = behavior.Thickness;
            bead.TryGetParameter(SheetMetalBeadParameterType.Radius, out ISheetMetalObjectParameterValue parameter);
            // The bead must carry a length-valued radius parameter here, since the cast result is
            // dereferenced without a check.
            double radius = (parameter as SheetMetalObjectLengthParameterValue).Value;
            // Collects sheet planes beside bead faces whose cylinder or torus radius exceeds the
            // bead radius; the next call takes the faces whose radius equals it. Both succeed only
            // when they collect exactly two faces.
            if (!TryGetSheetFaces(bead.Faces, radius, out ICollection<INominalFace> sheetFaces)) return false;
            if (!TryGetOtherSideSheetFaces(bead.Faces, radius, out ICollection<INominalFace> otherSideSheetFaces)) return false;
            // Splits each side's pair into two faces that are handled separately below.
            if (!CollectionHelper.TryGetMembers(sheetFaces, out INominalFace face, out INominalFace other)) return false;
            if (!CollectionHelper.TryGetMembers(otherSideSheetFaces, out INominalFace otherSideFace, out INominalFace otherSideOther)) return false;
            // Read before any mapping is removed, because the lookup goes through the current
            // folded-to-flat mapping.
            ICollection<INominalFace> beadFaces = FindBeadFacesInUnfoldedPart(unfoldInfo, bead);
            // Only the first flat face of each sheet face is used; the folded faces that map back
            // to it are captured next so they can be restored after the fill.
            INominalFace flatFace = CollectionHelper.GetFirstMember(unfoldInfo.GetUnfoldedNominalFaces(face));
            INominalFace flatOther = CollectionHelper.GetFirstMember(unfoldInfo.GetUnfoldedNominalFaces(other));
            INominalFace flatOtherSideFace = CollectionHelper.GetFirstMember(unfoldInfo.GetUnfoldedNominalFaces(otherSideFace));
            INominalFace flatOtherSideOther = CollectionHelper.GetFirstMember(unfoldInfo.GetUnfoldedNominalFaces(otherSideOther));
            ICollection<INominalFace> foldFlatFace = unfoldInfo.GetFoldedNominalFaces(flatFace);
            ICollection<INominalFace> foldFlatOther = unfoldInfo.GetFoldedNominalFaces(flatOther);
            ICollection<INominalFace> foldFlatOtherSideFace = unfoldInfo.GetFoldedNominalFaces(flatOtherSideFace);
            ICollection<INominalFace> foldFlatOtherSideOther = unfoldInfo.GetFoldedNominalFaces(flatOtherSideOther);
            // clear bead faces mapping and restore sheet faces mapping
            foreach (INominalFace nomFace in foldFlatFace)
            {
                // The four flat sheet faces are unmapped before filling and remapped afterwards
                // from the captured lists.
                unfoldInfo.RemoveMapping(flatFace, nomFace);
            }
            foreach (INominalFace nomFace in foldFlatOther)
            {
                unfoldInfo.RemoveMapping(flatOther, nomFace);
            }
            foreach (INominalFace nomFace in foldFlatOtherSideFace)
            {
                unfoldInfo.RemoveMapping(flatOtherSideFace, nomFace);
            }
            foreach (INominalFace nomFace in foldFlatOtherSideOther)
            {
                unfoldInfo.RemoveMapping(flatOtherSideOther, nomFace);
            }
            foreach (INominalFace beadFace in beadFaces)
            {
                // Bead face mappings are removed for good; nothing maps to these faces again after
                // the fill.
                foreach (INominalFace foldFace in unfoldInfo.GetFoldedNominalFaces(beadFace))
                {
                    unfoldInfo.RemoveMapping(beadFace, foldFace);
                }
            }
            // fill bead face
            FillBeadFaces(beadFaces, bead);
            // set new mapping
            INominalFace face1 = flatFace.IsDeleted ? flatOther : flatFace;
            // These are the fallback targets for remapping. If filling deleted flatFace, its
            // folded faces go to flatOther, and flatOtherSideFace likewise falls back to
            // flatOtherSideOther. For example, when the fill keeps only flatOther, the folded
            // faces of both outer planes end up mapped to flatOther.
            INominalFace face2 = flatOtherSideFace.IsDeleted ? flatOtherSideOther : flatOtherSideFace;
            foreach (INominalFace nomFace in foldFlatFace)
            {
                if (!flatFace.IsDeleted)
                {
                    unfoldInfo.AddMapping(flatFace, nomFace);
                }
                else
                {
                    unfoldInfo.AddMapping(face1, nomFace);
                }
            }
            // The fallback here is face1, which is flatFace whenever flatFace survived, so the
            // folded faces of a deleted flatOther move to flatFace.
            foreach (INominalFace nomFace in foldFlatOther)
            {
                if (!flatOther.IsDeleted)
                {
                    unfoldInfo.AddMapping(flatOther, nomFace);
                }
                else
                {
                    unfoldInfo.AddMapping(face1, nomFace);
                }
            }
            // The other side's pair follows the same fallback rule through face2.
            foreach (INominalFace nomFace in foldFlatOtherSideFace)
            {
                if (!flatOtherSideFace.IsDeleted)
                {
                    unfoldInfo.AddMapping(flatOtherSideFace, nomFace);
                }
                else
                {
                    unfoldInfo.AddMapping(face2, nomFace);
                }
            }
            foreach (INominalFace nomFace in foldFlatOtherSideOther)
            {
                if (!flatOtherSideOther.IsDeleted)
                {
                    unfoldInfo.AddMapping(flatOtherSideOther, nomFace);
                }
                else
                {
                    unfoldInfo.AddMapping(face2, nomFace);
                }
            }
            // Returns true once the mapping is rebuilt, whatever FillBeadFaces reported.
            return true;
        }

        /// <summary>
        /// Closes the holes left by bead faces, grouping the faces first by parent body and then
        /// into connected groups. Returns false if the radius parameter is not a length value, or
        /// if any processed body ends up deleted or open. Bodies after a failing one are not
        /// processed.
        /// </summary>
        public static bool FillBeadFaces(ICollection<INominalFace> nomFaces, ISheetMetalBead bead)
        {
            if (bead == null) return false;
            // Stays -1 when the bead has no radius parameter, so any face with a positive radius
            // counts as larger than the bead below; a 0.5 radius gives 0.5 - (-1) = 1.5, above the
            // tolerance.
            double radius = -1;
            if (bead.TryGetParameter(SheetMetalBeadParameterType.Radius, out ISheetMetalObjectParameterValue parameter))
            {
                if (!(parameter is SheetMetalObjectLengthParameterValue beadSpinParameter)) return false;
                radius = beadSpinParameter.Value;
            }
            MultiValueDictionary<INominalBody, INominalFace> parentDictionary
                = new MultiValueDictionary<INominalBody, INominalFace>();
            // Faces are split per parent body because each DeleteFaces call works on one body.
            foreach (INominalFace nomFace in nomFaces) parentDictionary.Add(nomFace.Parent, nomFace);
            foreach (KeyValuePair<INominalBody, ICollection<INominalFace>> pair in parentDictionary)
            {
                INominalBody body = pair.Key;
                // One tracker and one status per body, shared by the deletions of all its groups.
                BodyTracker tracker = new BodyTracker(body);
                ModelerStatus modelerStatus = new ModelerStatus(false);
                Set<ICollection<INominalFace>> faceGroupSet = new Set<ICollection<INominalFace>>();
                foreach (ICollection<INominalFace> group in ConnectivityHelper.GetConnectedFaceGroups(pair.Value))
                {
                    faceGroupSet.Add(group);
                }
                // Only the first two groups from the set are taken for the ordering check below.
                faceGroupSet.TryGetMembers(out ICollection<INominalFace> group1, out ICollection<INominalFace> group2);
                bool isFillableGroup = true;
                // If any face of group1 has a radius more than FitTolerance above the bead radius,
                // group2 is deleted first. For example, with bead radius 2, a group1 cylinder of
                // radius 3 gives 3 - 2 = 1, above tolerance, so the order becomes group2 then
                // group1.
                foreach (INominalFace nomFace in group1)
                {
                    Geometry.IHasRadiusGeometry geometry = nomFace.ModelerFace.GetGeometry<IHasRadiusGeometry>();
                    if (geometry != null && geometry.Radius - radius > Geometry.Accuracy.FitTolerance)
                    {
                        isFillableGroup = false;
                        break;
                    }
                }
                if (!isFillableGroup)
                {
                    // When the order is swapped, the set is rebuilt from just these two groups.
                    faceGroupSet.Clear();
                    faceGroupSet.Add(group2);
                    faceGroupSet.Add(group1);
                }
                foreach (ICollection<INominalFace> nomFaceGroup in faceGroupSet)
                {
                    // A healing delete is tried first; if the modeler refuses it, the faces are
                    // removed and the opening capped instead.
                    if (!body.Form.Body.DeleteFaces(NominalHelper.GetModelerFaces(nomFaceGroup), HealAction.Delete, tracker, modelerStatus))
                    {
                        DetachFacesHelper.DeleteFacesAndCap(body, nomFaceGroup, false);
                    }
                }
                // Checked after all groups of a body, so the first body left deleted or not closed
                // ends the method with false.
                if (body.IsDeleted || !body.Form.Body.IsClosedBody) return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the part of a flat face that lies along a given line. It builds a plane through
        /// the line that contains the face normal, intersects the face with it and returns the
        /// intersection curve holding the sample point. For a line along X on a face with normal Z,
        /// the plane normal is X × Z = -Y, so the cut runs along X through the line origin. Returns
        /// null for a null line, a line parallel to the normal, no intersection, or no curve
        /// through the sample.
        /// </summary>
        private static ITrimmedCurve TrimLineWithFlatFace(ILine line, Point3D samplePoint, IFace flatFace)
        {
            if (line == null) return null;
            Direction faceDir = FaceGeometry.Normal(flatFace);
            Direction planeDir = Vector.Cross(line.Direction, faceDir).Direction;
            // A zero cross product means the line runs along the face normal, so no cutting plane
            // is defined.
            if (planeDir.IsZero) return null;
            IPlane tempPlane = new Plane(line.Origin, planeDir);
            ISurfaceSurfaceIntersection intersection = flatFace.IntersectSurface(tempPlane);
            if (intersection.IntersectionCurves.Count == 0) return null;
            foreach (SurfaceIntersectionCurve sic in intersection.IntersectionCurves)
            {
                ITrimmedCurve trim = sic.Curve;
                if (trim.ContainsPoint(samplePoint))
                {
                    return trim;
                }
            }
            return null;
        }

        // get the path extent points
        private static bool GetPathExtentLine(IPlane plane, ICollection<ITrimmedCurve> trimmedCurves, double radius, double height,
            List<ITrimmedCurve> extentLines)
        {
            // Derives the offset distance from a circle of the given radius whose centre sits
            // radius - height below the origin. Its hit on the X-direction line through the origin
            // lies sqrt(radius² - (radius - height)²) away. For radius 5 and height 2 the centre
            // is at y = -3 and the distance is sqrt(25 - 9) = 4. The caller passes height equal to
            // radius, which gives a distance equal to the radius.
            Circle minorCircle = new Circle(new Point3D(0, -(radius - height), 0), Direction.DirX, Direction.DirY, radius);
            ILine yAxis = new Line(Point3D.Origin, Direction.DirX);
            // Either of the two symmetric hits gives the same distance; when the centre lies
            // farther than the radius from the line there is no hit and the method returns false.
            if (!minorCircle.TryIntersectLine(new Interval(0, 2 * Math.PI), yAxis, 2 * Accuracy.LengthAccuracy, out Point3D interPnt))
            {
                return false;
            }
            double chordLength = (interPnt - Point3D.Origin).Magnitude;
            ICollection<CurveChain> chains = OffsetHelper.GetChainsForOffset(trimmedCurves);
            foreach (CurveChain chain in chains)
            {
                // 1. offset chain
                ICollection<ITrimmedCurve> offsetChains = OffsetHelper.OffsetChains(chordLength, Point3D.Origin,
                    bothWays: true, OffsetCurveGapType.Natural, CollectionHelper.Collection(chain), plane);
                // Offsets each chain to both sides by that distance, giving the two long edges of
                // the outline.
                extentLines.AddRange(offsetChains);
                // 2. find start point and end point extents then combine 
                if (!chain.IsClosed)
                {
                    // An open chain gets a round cap at each end: an arc through the points a
                    // distance d to either side of the end and the point d beyond it along the
                    // tangent. For an end at the origin with tangent +X in the XY plane, the
                    // points are (0,-d), (0,d) and (d,0), a half circle of radius d.
                    foreach (Point3D p in Walk.Over(chain.StartPoint, chain.EndPoint))
                    {
                        CurveChain.CurveChainEvaluation eval = chain.ProjectPoint(p);
                        ILine tangentLine = new Line(p, eval.Tangent);
                        Direction perDir = Vector.Cross(eval.Tangent, plane.DirZ).Direction;
                        int sign = 1;
                        // At the start point the cap must reach backward, against the chain's
                        // tangent, so the step along the tangent is negated.
                        if (p == chain.StartPoint) sign = -1;
                        Point3D start = p + tangentLine.Direction * (sign * chordLength);
                        Point3D third1 = p + perDir * chordLength;
                        Point3D third2 = p - perDir * chordLength;
                        // A failed arc is skipped, leaving that end uncapped.
                        ITrimmedCurve arc = ArcFactory.CreateThreePointArc(third1, third2, start);
                        if (arc != null) extentLines.Add(arc);
                    }
                }
            }
            // Returns true even when the chains yield no curves.
            return true;
        }

        /// <summary>
        /// Picks a flat face and its thickness-offset flat face for the sheet planes beside the
        /// bead's larger-radius faces. For each sheet face it finds the face offset by the
        /// thickness, first through a stored relationship and then by geometric search, and returns
        /// the first alive flat copies of both. Returns false if no sheet face yields alive flat
        /// copies on both sides.
        /// </summary>
        private static bool GetUnfoldedWallFaces(ISheetMetalUnfoldInfo unfoldInfo, ISheetMetalBead bead, double r, double t, out INominalFace flatFace, out INominalFace offsetFlatFace)
        {
            flatFace = null;
            offsetFlatFace = null;
            if (!TryGetSheetFaces(bead.Faces, r, out ICollection<INominalFace> nomFaces)) return false;
            foreach (INominalFace nomFace in nomFaces)
            {
                INominalFace offset = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(nomFace, t);
                if (offset == null) offset = SheetMetalGeometry.SearchOffsetFace(nomFace.Parent, nomFace, t);
                // Sheet faces without a live offset face are passed over.
                if (offset == null || offset.IsDeleted) continue;
                foreach (INominalFace aliveFlatFace in unfoldInfo.GetUnfoldedNominalFaces(nomFace).GetAliveNomFaces())
                {
                    flatFace = aliveFlatFace;
                    foreach (INominalFace aliveOffsetFace in unfoldInfo.GetUnfoldedNominalFaces(offset).GetAliveNomFaces())
                    {
                        offsetFlatFace = aliveOffsetFace;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Show extra bead out lines for flat
        /// </summary>
        public static void ShowFullBeadsOutLines(ISheetMetalUnfoldInfo unfoldInfo, INominalBody foldedNomBody, ILayer bendLayer)
        {
            // Draws the path and outline curves of each Profile-type bead without spherical faces
            // into the layout sketch on bendLayer. Open paths get two lines per straight segment,
            // parallel to it at r + thickness on the flat face. Closed planar paths get the
            // offset-and-cap outline from GetPathExtentLine. Each bead's curves are tied to it
            // through AddOutlineToBeadRelation.
            IPart foldedPart = unfoldInfo.FoldedPart, sheetMetal = unfoldInfo.Parent;
            IDatum anchorDatum = unfoldInfo.AnchorDatum;
            IPlane layoutPlane = anchorDatum.Plane;
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(foldedPart);
            double thickness = behavior.Thickness;
            FlattenFormType flattenFormType = behavior.FlattenFormType;
            var formTypeOverrides = unfoldInfo.GetFormsWithFlattenTypeOverride();
            // Nothing to draw when no bead overrides the flatten type and the default is None;
            // each bead is still checked against Profile below.
            if (formTypeOverrides.Count == 0 && flattenFormType == FlattenFormType.None) return;

            // Reuses the existing layout sketch for this datum and plane, creating one only if
            // none is found.
            ISketch sketch = SketchHelper.GetLayoutSketch(sheetMetal, anchorDatum, layoutPlane);
            if (sketch is null) sketch = Sketch.Sketch.Create(anchorDatum, layoutPlane);
            foreach (ISheetMetalBead bead in foldedPart.GetChildren<ISheetMetalBead>())
            {
                // Skips beads with a spherical face, beads whose faces span several bodies or lie
                // on another body, and beads not resolved to Profile.
                if (IsPartialBead(bead) || !bead.Faces.TryGetCommonNominalBody(out INominalBody body)
                    || body != foldedNomBody || !CheckFlattenType(unfoldInfo, bead, flattenFormType, FlattenFormType.Profile)) continue;
                bead.Parameters.TryGetValue(SheetMetalBeadParameterType.Radius, out ISheetMetalObjectParameterValue parameter);
                double r = (parameter as SheetMetalObjectLengthParameterValue).Value;
                // The outline height equals the radius, so GetPathExtentLine offsets by exactly r;
                // with r = 4 the closed-path outline lies 4 to either side of the path.
                double t = r;
                // The thickness is the offset distance used to pair each sheet face with its
                // opposite face.
                if (GetUnfoldedWallFaces(unfoldInfo, bead, r, thickness, out INominalFace flatFace, out INominalFace offsetFlatFace))
                {
                    // Every continue inside leaves the transaction without Commit, so nothing is
                    // committed for that bead.
                    using (Transaction transaction = new Transaction())
                    {
                        INominalBody entityBody = flatFace.Parent;
                        // Maps bead geometry from the folded body into the flat layout; beads
                        // whose flat body has no transform are skipped.
                        Matrix matrix = unfoldInfo.GetTransform(entityBody);
                        if (matrix == null) continue;
                        List<ITrimmedCurve> pathCopies = new List<ITrimmedCurve>();
                        ICollection<ITrimmedCurve> pathCurves = bead.Path;
                        List<IEvaluation> evalList = new List<IEvaluation>();
                        foreach (ITrimmedCurve pathCurve in pathCurves)
                        {
                            // Path curves are copied into flat coordinates, and each copy is also
                            // added to the sketch.
                            ITrimmedCurve pathCopy = TrimmedCurve.Create(pathCurve, matrix);
                            pathCopies.Add(pathCopy);
                            evalList.Add(SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, bendLayer), pathCopy));
                        }
                        // chain up path
                        CompositeCurve compositeCurve
                            = CompositeCurveHelper.Create(pathCurves, Geometry.Accuracy.LengthAccuracy).GetFirstMember();
                        // Closedness is judged on the untransformed path, using only the first
                        // composite curve built from it.
                        List<ITrimmedCurve> outlines = new List<ITrimmedCurve>();
                        if (compositeCurve.IsClosed)
                        {
                            // A closed path must lie in one plane, which becomes the offset plane;
                            // otherwise the bead is skipped.
                            if (!TrimmedCurve.IsPlanarSet(pathCopies, out IPlane trimPlane)) continue;
                            if (!GetPathExtentLine(trimPlane, pathCopies, r, t, outlines)) continue;
                        }
                        else
                        {
                            // For an open path only straight segments get outlines; curved
                            // segments contribute just their path curve.
                            foreach (ITrimmedCurve copyPath in pathCopies)
                            {
                                ILine line = copyPath.GetCurve<ILine>();
                                if (line == null) continue;
                                INominalFace trimFace = null;
                                // The segment's face supplies the normal: flatFace is tried first,
                                // then the offset face, and a segment on neither gets no outline.
                                if (flatFace.ModelerFace.ContainsCurve(copyPath, true)) trimFace = flatFace;
                                else
                                {
                                    if (offsetFlatFace.ModelerFace.ContainsCurve(copyPath, true)) trimFace = offsetFlatFace;
                                }
                                if (trimFace != null)
                                {
                                    Direction faceNormalDir = FaceGeometry.Normal(trimFace.ModelerFace);
                                    Direction perpendicularDirection = Vector.Cross(line.Direction, faceNormalDir).Direction;
                                    // upper first
                                    Point3D samplePoint = copyPath.MidPoint + (r + thickness) * perpendicularDirection;
                                    // Steps r + thickness from the segment midpoint across the
                                    // face, then cuts the face along a parallel line through that
                                    // point. With r = 2 and thickness 1 the outline lies 3 from
                                    // the path on each side.
                                    ITrimmedCurve first = TrimLineWithFlatFace(new Line(samplePoint, line.Direction), samplePoint, trimFace.ModelerFace);
                                    if (first != null) outlines.Add(first);
                                    // lower second
                                    Point3D samplePoint2 = copyPath.MidPoint - (r + thickness) * perpendicularDirection;
                                    // Does the same on the opposite side of the path.
                                    ITrimmedCurve second = TrimLineWithFlatFace(new Line(samplePoint2, line.Direction), samplePoint2, trimFace.ModelerFace);
                                    if (second != null) outlines.Add(second);
                                }
                            }
                        }

                        // Outline curves are added after the path curves, and the whole list is
                        // related to the bead before committing.
                        foreach (ITrimmedCurve sketchLine in outlines)
                        {
                            evalList.Add(SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, bendLayer), sketchLine));
                        }
                        unfoldInfo.AddOutlineToBeadRelation(evalList, bead);
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Finds a sheet plane to measure the bead boundary against. It looks for a spherical bead
        /// face of radius originalRadius + thickness, then returns its first adjacent sheet plane.
        /// Failing that, it returns the first sheet plane two faces away that is not a bead face.
        /// For radius 5 and thickness 1 the sphere must have radius 6 within FitTolerance. Returns
        /// null when the behavior is null or nothing matches.
        /// </summary>
        public static INominalFace TryGetRefFace(ISheetMetalBehavior behavior, ICollection<INominalFace> beadFaces, double originalRadius)
        {
            if (behavior == null) return null;
            double t = behavior.Thickness;
            foreach (INominalFace fullBeadFace in beadFaces)
            {
                if (fullBeadFace.ModelerFace.SurfaceType != SurfaceType.Sphere) continue;
                // A face reported as a sphere whose surface is not a Sphere object ends the search
                // with null rather than moving on.
                if (!(fullBeadFace.ModelerFace.Surface is Geometry.Sphere s)) return null;
                if (Math.Abs(s.Radius - originalRadius - t) < Geometry.Accuracy.FitTolerance)
                {
                    ICollection<INominalFace> fullBeadAdjacentFaces = fullBeadFace.AdjacentFaces;
                    // check adjacent planar of bead
                    foreach (INominalFace adjFace in fullBeadAdjacentFaces)
                    {
                        if (!(adjFace.IsSheetFace())) continue;
                        if (adjFace.ModelerFace.SurfaceType != SurfaceType.Plane) continue;
                        return adjFace;
                    }
                    // check planar of neighbor
                    foreach (INominalFace adjFace in fullBeadAdjacentFaces)
                    {
                        foreach (INominalFace neighbor in adjFace.AdjacentFaces)
                        {
                            // Bead faces are excluded, so the neighbour found lies outside the
                            // bead.
                            if (beadFaces.Contains(neighbor)) continue;
                            if (!(neighbor.IsSheetFace())) continue;
                            if (neighbor.ModelerFace.SurfaceType != SurfaceType.Plane) continue;
                            return neighbor;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gathers the flat faces of every alive bead face; the set keeps a flat face shared by
        /// several bead faces only once.
        /// </summary>
        public static ICollection<INominalFace> FindBeadFacesInUnfoldedPart(ISheetMetalUnfoldInfo unfoldInfo, ISheetMetalBead bead)
        {
            Set<INominalFace> result = new Set<INominalFace>();
            foreach (INominalFace nomFace in bead.Faces.GetAliveNomFaces())
            {
                result.AddRange(unfoldInfo.GetUnfoldedNominalFaces(nomFace));
            }
            return result;
        }

        /// <summary>
        /// Collects the edges that each flat bead face shares with the flat reference face,
        /// outlining where the bead meets that face. Returns an empty collection when the unfold
        /// info or the bead is null.
        /// </summary>
        public static ICollection<IEdge> FindBoundaryEdges(ISheetMetalUnfoldInfo unfoldInfo, ISheetMetalBead bead, ICollection<INominalFace> beadFacesInFlat, INominalFace unfoldFace)
        {
            if (unfoldInfo == null || bead == null) return EmptyCollection<IEdge>.Default;
            Set<IEdge> result = new Set<IEdge>();
            foreach (INominalFace beadFaceInFlat in beadFacesInFlat)
            {
                result.AddRange(beadFaceInFlat.ModelerFace.GetCommonEdges(unfoldFace.ModelerFace));
            }
            return result;
        }

        /// <summary>
        /// A bead counts as partial here as soon as any one of its faces has a Sphere surface.
        /// </summary>
        public static bool IsPartialBead(ISheetMetalBead bead)
        {
            foreach (INominalFace nomFace in bead.Faces)
            {
                if (nomFace.ModelerFace.Surface is Geometry.Sphere)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles partial beads in the folded body that are set to Profile. For each one it
        /// captures the flat boundary edges against the reference plane and fills the bead faces.
        /// If filling succeeds, it sketches the path and the captured edges and links them to the
        /// bead.
        /// </summary>
        public static void ReplaceBeadWithProfile(ISheetMetalBehavior behavior, ISheetMetalUnfoldInfo unfoldInfo, ILayer bendLayer, FlattenFormType defaultFlattenFormType)
        {
            IPart foldedPart = unfoldInfo.FoldedPart, sheetMetal = unfoldInfo.Parent;
            INominalBody foldedBody = unfoldInfo.FoldedBody;
            IDatum anchorDatum = unfoldInfo.AnchorDatum;
            IPlane layoutPlane = anchorDatum.Plane;
            double t = behavior.Thickness;
            ISketch sketch = SketchHelper.GetLayoutSketch(sheetMetal, anchorDatum, layoutPlane);
            if (sketch is null) sketch = Sketch.Sketch.Create(anchorDatum, layoutPlane);
            foreach (ISheetMetalBead bead in foldedPart.GetChildren<ISheetMetalBead>())
            {
                if (!IsPartialBead(bead)) continue;
                // The bead itself is passed as the collection to find the body it belongs to.
                if (!NominalHelper.TryGetCommonNominalBody(CollectionHelper.Collection(bead), out INominalBody body)) continue;
                if (body != foldedBody || !CheckFlattenType(unfoldInfo, bead, defaultFlattenFormType, FlattenFormType.Profile)) continue;
                // A bead whose flat faces lack a common parent body ends the whole method, not
                // just this bead.
                using (Transaction transaction = new Transaction())
                {
                    // find bead faces
                    ICollection<INominalFace> beadFacesInFlat = FindBeadFacesInUnfoldedPart(unfoldInfo, bead);
                    // transform
                    if (!NominalHelper.TryGetCommonParent(beadFacesInFlat, out INominalBody entityBody)) return;
                    Matrix matrix = unfoldInfo.GetTransform(entityBody);
                    if (matrix == null) continue;

                    bead.Parameters.TryGetValue(SheetMetalBeadParameterType.Radius, out ISheetMetalObjectParameterValue parameter);
                    double r = (parameter as SheetMetalObjectLengthParameterValue).Value;
                    // The reference plane is found among the folded bead faces and then translated
                    // to its first flat copy.
                    INominalFace robRefFace = TryGetRefFace(behavior, bead.Faces, r);
                    INominalFace refFace = CollectionHelper.GetFirstMember(unfoldInfo.GetUnfoldedNominalFaces(robRefFace));
                    // Edges are gathered before filling, since filling deletes the bead faces they
                    // belong to.
                    ICollection<IEdge> boundaryEdges = FindBoundaryEdges(unfoldInfo, bead, beadFacesInFlat, refFace);
                    // store outline curves
                    ICollection<ITrimmedCurve> outlines = new List<ITrimmedCurve>();
                    foreach (IEdge edge in boundaryEdges)
                    {
                        // Copies are taken so the curves outlive the deleted edges.
                        ITrimmedCurve trim = TrimmedCurve.Copy(edge);
                        outlines.Add(trim);
                    }
                    // If filling fails, nothing is sketched and the transaction is not committed.
                    if (FillBeadFaces(beadFacesInFlat, bead))
                    {
                        // add path curves
                        ICollection<ITrimmedCurve> pathCurves = bead.Path;
                        List<IEvaluation> evalList = new List<IEvaluation>();
                        foreach (ITrimmedCurve pathTrim in pathCurves)
                        {
                            // Path curves need the body transform, while the outline edges already
                            // sit in the flat body and are used as they are.
                            ITrimmedCurve globalTrim = TrimmedCurve.Create(pathTrim, matrix);
                            evalList.Add(SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, bendLayer), globalTrim));
                        }
                        // add outlines
                        foreach (ITrimmedCurve outline in outlines)
                        {
                            evalList.Add(SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, bendLayer), outline));
                        }
                        unfoldInfo.AddOutlineToBeadRelation(evalList, bead);
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// A bead-specific override decides alone when present; otherwise the default is compared.
        /// With default Profile and an override of Remove, a Profile check returns false.
        /// </summary>
        private static bool CheckFlattenType(ISheetMetalUnfoldInfo unfoldInfo, ISheetMetalBead bead, FlattenFormType defaultFlattenFormType, FlattenFormType requiredType)
        {
            if (unfoldInfo.TryGetBeadFlattenTypeOverride(bead, out FlattenFormType overrideType))
            {
                if (overrideType == requiredType) return true;
                else return false;
            }
            if (defaultFlattenFormType == requiredType) return true;
            return false;
        }

        /// <summary>
        /// Fills partial beads whose flatten type resolves to Remove, without sketching anything.
        /// </summary>
        private static void RemovePartialBeadsFromFlat(ISheetMetalUnfoldInfo unfoldInfo, FlattenFormType defaultFlattenFormType)
        {
            foreach (ISheetMetalBead bead in unfoldInfo.FoldedPart.GetChildren<ISheetMetalBead>())
            {
                if (IsPartialBead(bead) && CheckFlattenType(unfoldInfo, bead, defaultFlattenFormType, FlattenFormType.Remove))
                {
                    using (Transaction transaction = new Transaction())
                    {
                        // find bead faces
                        ICollection<INominalFace> beadFacesInFlat = FindBeadFacesInUnfoldedPart(unfoldInfo, bead);
                        // filling bead faces
                        if (FillBeadFaces(beadFacesInFlat, bead))
                        {
                            transaction.Commit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the Profile pass before the Remove pass for partial beads; a bead resolves to only
        /// one type, so each is handled at most once.
        /// </summary>
        public static void ProcessPartialBeads(ISheetMetalUnfoldInfo unfoldInfo, ILayer bendLayer)
        {
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(unfoldInfo.FoldedPart);
            var formTypeOverrides = unfoldInfo.GetFormsWithFlattenTypeOverride();
            FlattenFormType defaultFlattenFormType = behavior.FlattenFormType;
            // Returns at once when no bead has an override and the default is None.
            if (formTypeOverrides.Count == 0 && defaultFlattenFormType == FlattenFormType.None) return;
            // replace bead
            ReplaceBeadWithProfile(behavior, unfoldInfo, bendLayer, defaultFlattenFormType);
            // remove partial bead from flat
            RemovePartialBeadsFromFlat(unfoldInfo, defaultFlattenFormType);
        }

        /// <summary>
        /// Splits a bead face group into faces that have at least one wall-face neighbour and the
        /// rest, storing both lists under the group itself as key. Adding a group key that already
        /// exists throws, so callers pass fresh dictionaries.
        /// </summary>
        public static void CheckBeadFacesAdjacentWallFace(ICollection<INominalFace> beadFaceGroup,
            Dictionary<ICollection<INominalFace>, ICollection<INominalFace>> adjacentToWallFaces,
            Dictionary<ICollection<INominalFace>, ICollection<INominalFace>> notAdjacentToWallFaces)
        {
            List<INominalFace> adjacentFaceGroup = new List<INominalFace>();
            List<INominalFace> notAdjacentFaceGroup = new List<INominalFace>();
            foreach (INominalFace nomFace in beadFaceGroup)
            {
                bool isAdjacentWall = false;
                foreach (INominalFace adjFace in nomFace.AdjacentFaces)
                {
                    if (adjFace.IsWallFace())
                    {
                        isAdjacentWall = true;
                        break;
                    }
                }
                if (isAdjacentWall) adjacentFaceGroup.Add(nomFace);
                else notAdjacentFaceGroup.Add(nomFace);
            }
            adjacentToWallFaces.Add(beadFaceGroup, adjacentFaceGroup);
            notAdjacentToWallFaces.Add(beadFaceGroup, notAdjacentFaceGroup);
        }

        /// <summary>
        /// if the sheet is a wall,can't find by the bead radius(surface offset distance) plus one side thickness
        /// only one face in then bead faces are not adjacent to the plane faces,other situations not considered
        /// </summary>
        public static bool TryGetSheetFaces(ICollection<INominalFace> beadFaces, double radius, out ICollection<INominalFace> sheetFaces)
        {
            // Finds two sheet planes on the side where the bead's bend radius exceeds the bead
            // radius. It searches bead faces with no wall neighbour, or the wall-adjacent ones if
            // every face has one. For each larger cylinder or torus face it tries three sources in
            // turn: the face's own sheet-plane neighbours, then those of adjacent bead faces, then
            // the outer faces of junction bends. The list is not cleared between candidate faces,
            // and the method returns true only when it holds exactly two faces.
            sheetFaces = new List<INominalFace>();
            var adjacentToWallFaces = new Dictionary<ICollection<INominalFace>, ICollection<INominalFace>>();
            var notAdjacentToWallFaces = new Dictionary<ICollection<INominalFace>, ICollection<INominalFace>>();
            CheckBeadFacesAdjacentWallFace(beadFaces, adjacentToWallFaces, notAdjacentToWallFaces);
            ICollection<INominalFace> wallFaceGroup = adjacentToWallFaces[beadFaces];
            ICollection<INominalFace> notWallFaceGroup = notAdjacentToWallFaces[beadFaces];
            ICollection<INominalFace> searchFaces = notWallFaceGroup.IsEmpty() ? wallFaceGroup : notWallFaceGroup;
            foreach (INominalFace fc in searchFaces)
            {
                double? offsetRadius = null;
                // A cylinder's radius is used, or the minor radius for a torus face.
                if (fc.ModelerFace.Surface is Geometry.ICylinder cy)
                {
                    offsetRadius = cy.Radius;
                }
                if (offsetRadius is null && fc.ModelerFace.Surface is ITorus t)
                {
                    offsetRadius = t.MinorRadius;
                }
                if (offsetRadius != null)
                {
                    // Only faces larger than the bead radius qualify: with bead radius 3, a
                    // cylinder of radius 4 passes here, while one of radius 3 belongs to
                    // TryGetOtherSideSheetFaces.
                    if (Accuracy.LengthIsPositive(offsetRadius.Value - radius))
                    {
                        var adjacentFaces = fc.AdjacentFaces;
                        foreach (INominalFace adjFc in adjacentFaces)
                        {
                            if (adjFc.IsSheetFace() && adjFc.ModelerFace.SurfaceType == SurfaceType.Plane)
                                sheetFaces.Add(adjFc);
                        }
                        // Reached only when the face itself has no sheet-plane neighbour.
                        if (sheetFaces.Count == 0)
                        {
                            foreach (INominalFace adjFc in adjacentFaces)
                            {
                                if (beadFaces.Contains(adjFc))
                                {
                                    INominalFace siblingFace = null;
                                    foreach (INominalFace siblingPlane in adjFc.AdjacentFaces)
                                    {
                                        if (siblingPlane.IsSheetFace() && siblingPlane.ModelerFace.SurfaceType == SurfaceType.Plane)
                                        {
                                            siblingFace = siblingPlane;
                                            sheetFaces.Add(siblingPlane);
                                        }
                                    }
                                    // With no sheet plane next to this bead face, the search moves
                                    // to the bend geometry of the part's junctions.
                                    if (siblingFace == null)
                                    {
                                        var behavior = SheetMetalBehavior.GetBehavior(adjFc.GetParent<IPart>());
                                        var part = adjFc.GetParent<IPart>();
                                        foreach (var cutdtePlane in adjFc.AdjacentFaces)
                                        {
                                            // Only cylindrical neighbours are matched against the
                                            // bend faces of each junction.
                                            if (cutdtePlane.ModelerFace.SurfaceType == SurfaceType.Cylinder)
                                            {
                                                //find through each junctions
                                                foreach (var junction in part.GetChildren<ISheetMetalJunction>())
                                                {
                                                    var bendGeometry = SheetMetalBendGeometry.Find(
                                                    junction.Faces.GetFirstMember(), behavior.Thickness);
                                                    //find the real bead which adjacent with the sibiling face to judge if adjacent with the wall
                                                    if (bendGeometry != null && bendGeometry.GetBendFaces().ContainsAny(CollectionHelper.Collection(cutdtePlane)))
                                                    {
                                                        // Takes the sheet planes beside the bend's outer
                                                        // face.
                                                        foreach (var padPlane in bendGeometry.GetOuterFace().AdjacentFaces)
                                                        {
                                                            if (padPlane.IsSheetFace() && padPlane.ModelerFace.SurfaceType == SurfaceType.Plane)
                                                            {
                                                                siblingFace = padPlane;
                                                                sheetFaces.Add(siblingFace);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Checked after each cylinder or torus face; once more than two faces are
                    // collected, this test can no longer pass.
                    if (sheetFaces.Count == 2) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the same search as TryGetSheetFaces for the side whose bend radius equals the bead
        /// radius. The third source differs: it starts from planar neighbours of the bead face and
        /// matches bends whose faces touch that plane's neighbours. From those bends it takes the
        /// sheet planes beside the inner face that are not already next to that plane.
        /// </summary>
        public static bool TryGetOtherSideSheetFaces(ICollection<INominalFace> beadFaces, double radius, out ICollection<INominalFace> sheetFaces)
        {
            sheetFaces = new List<INominalFace>();
            var adjacentToWallFaces = new Dictionary<ICollection<INominalFace>, ICollection<INominalFace>>();
            var notAdjacentToWallFaces = new Dictionary<ICollection<INominalFace>, ICollection<INominalFace>>();
            CheckBeadFacesAdjacentWallFace(beadFaces, adjacentToWallFaces, notAdjacentToWallFaces);
            ICollection<INominalFace> wallFaceGroup = adjacentToWallFaces[beadFaces];
            ICollection<INominalFace> notWallFaceGroup = notAdjacentToWallFaces[beadFaces];
            ICollection<INominalFace> searchFaces = notWallFaceGroup.IsEmpty() ? wallFaceGroup : notWallFaceGroup;
            foreach (INominalFace fc in searchFaces)
            {
                double? offsetRadius = null;
                if (fc.ModelerFace.Surface is Geometry.ICylinder cy)
                {
                    offsetRadius = cy.Radius;
                }
                if (offsetRadius is null && fc.ModelerFace.Surface is ITorus t)
                {
                    offsetRadius = t.MinorRadius;
                }
                if (offsetRadius != null)
                {
                    // The radius must match within length accuracy: with bead radius 3, only a
                    // cylinder radius or torus minor radius of 3 qualifies.
                    if (Accuracy.LengthIsZero(offsetRadius.Value - radius))
                    {
                        var adjacentFaces = fc.AdjacentFaces;
                        foreach (INominalFace adjFc in adjacentFaces)
                        {
                            if (adjFc.IsSheetFace() && adjFc.ModelerFace.SurfaceType == SurfaceType.Plane)
                                sheetFaces.Add(adjFc);
                        }
                        if (sheetFaces.Count == 0)
                        {
                            foreach (INominalFace adjFc in adjacentFaces)
                            {
                                if (beadFaces.Contains(adjFc))
                                {
                                    INominalFace siblingFace = null;
                                    foreach (INominalFace siblingPlane in adjFc.AdjacentFaces)
                                    {
                                        if (siblingPlane.IsSheetFace() && siblingPlane.ModelerFace.SurfaceType == SurfaceType.Plane)
                                        {
                                            siblingFace = siblingPlane;
                                            sheetFaces.Add(siblingPlane);
                                        }
                                    }
                                    if (siblingFace == null)
                                    {
                                        var behavior = SheetMetalBehavior.GetBehavior(adjFc.GetParent<IPart>());
                                        var part = adjFc.GetParent<IPart>();
                                        foreach (var cutdtePlane in adjFc.AdjacentFaces)
                                        {
                                            // Planar neighbours are the starting point here, not
                                            // cylindrical ones.
                                            if (cutdtePlane.ModelerFace.SurfaceType == SurfaceType.Plane)
                                            {
                                                //find through each junctions
                                                foreach (var junction in part.GetChildren<ISheetMetalJunction>())
                                                {
                                                    var bendGeometry = SheetMetalBendGeometry.Find(
                                                    junction.Faces.GetFirstMember(), behavior.Thickness);
                                                    //find the real bead which adjacent with the sibiling face to judge if adjacent with the wall
                                                    if (bendGeometry != null && bendGeometry.GetBendFaces().ContainsAny(cutdtePlane.AdjacentFaces))
                                                    {
                                                        foreach (var padPlane in bendGeometry.GetInnerFace().AdjacentFaces)
                                                        {
                                                            // Inner-face neighbours already touching the
                                                            // starting plane are passed over.
                                                            if (!cutdtePlane.AdjacentFaces.ContainsAny(CollectionHelper.Collection(padPlane)))
                                                            {
                                                                if (padPlane.IsSheetFace() && padPlane.ModelerFace.SurfaceType == SurfaceType.Plane)
                                                                {
                                                                    siblingFace = padPlane;
                                                                    sheetFaces.Add(siblingFace);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Follows the same exact-two rule as the larger-radius search.
                    if (sheetFaces.Count == 2) return true;
                }
            }
            return false;
        }
    }
}
