/*
 * Works out extra constraints for a loft whose sections are stored on this object.
 * SetVergesTangency collects, for the first and last sections, the neighbouring faces whose common
 * edges qualify as tangency partners, after IsSharedEdgeExist rules out end faces that share or
 * touch edges. SetRotationalGuideCurves and SetRenderCurves find an axis common to all sections,
 * first from plane intersections and then from arcs fitted to matching point columns, and build a
 * circle or three-point arc through each column; the first fills the guides list and may add one
 * more guide from full-circle sections. GetLoftedFaceSurface sets Periodic, which the guide
 * builder reads, and lofts the standalone curves to return one face's surface.
 */
#region Using directives

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;

#endregion

namespace OblaLio.Commands
{
    using OblaLio.Geometry;
    using System;

    using OblaLio.Modeler;

    public partial class LoftSet : ILoftSet
    {
        #region Private Methods

        /// <summary>
        /// Determines if some of the section's edge are shared. Per section, 
        /// finds each adjacent <see cref="IFace"/> .
        /// </summary>
        /// <param name="nomSplitEdges">A collection of <see cref="INominalEdge"/> 
        /// resulting from a split operation.</param>
        /// <returns>True, if sections edges and tangent faces were successfully found.
        /// False, otherwise.</returns>
        public bool SetVergesTangency(ICollection<INominalEdge> nomSplitEdges)
        {
            // Without sections there is nothing to inspect; a loft built only from standalone
            // curves is skipped unless it also has inner standalone curves.
            if (this.SectionsCount == 0 || this.IsOfStandaloneCurves && !this.IsWithInnerStandaloneCurves)
            {
                return false;
            }

            // IsSharedEdgeExist returns true when the start and end faces have coincident edges,
            // and separately reports through the out flags whether either end face has an edge
            // that tangentially touches an edge of one of its neighbours.
            bool isStartShared, isEndShared;
            bool isSharedExist = this.IsSharedEdgeExist(out isStartShared, out isEndShared);

            // Any shared or tangent end edge, or a request for ruled surfaces, disables tangency:
            // both pair lists become the shared empty list so callers see no pairs, and false is
            // returned.
            if (isStartShared || isEndShared || isSharedExist || this.createRuledSurfaces)
            {
                this.startTangencyFaceEdgePairs = EmptyList<Pair<IFace, IEdge>>.Default;
                this.endTangencyFaceEdgePairs = EmptyList<Pair<IFace, IEdge>>.Default;

                return false;
            }

            // Only the first section and, when there is more than one, the last section get
            // tangency faces; with a single section the end list is not created and only index 0
            // is visited.
            List < int > loopedIndices = new List<int>();
            loopedIndices.Add(0);
            this.startTangencyFaceEdgePairs = new List<Pair<IFace, IEdge>>();
            if (this.SectionsCount > 1)
            {
                loopedIndices.Add(this.SectionsCount - 1);
                this.endTangencyFaceEdgePairs = new List<Pair<IFace, IEdge>>();
            }

            //Set edges introduced by stitching (for instance for split to work)
            Set<IEdge> NomIntroEdges = new Set<IEdge>();
            // The modeler edges behind the split edges are gathered so that faces joined only
            // along these edges can be recognized and rejected below.
            foreach (INominalEdge edge in nomSplitEdges)
            {
                NomIntroEdges.Add(edge.ModelerEdge);
            }

            foreach (int sectionIndex in loopedIndices)
            {
                IList<IFin> sectionFins = this.Sections[sectionIndex].Fins;

                IList<Pair<IFace, IEdge>> pairs;
                // Faces rejected while scanning one section are remembered here so later fins of
                // the same section do not test them again; the set starts empty for each section.
                Set<IFace> finalFacesToIgnore = new Set<IFace>();

                // Pairs for section 0 go to the start list, those for the last section to the end
                // list.
                if (sectionIndex == 0)
                {
                    pairs = this.StartTangencyFaceEdgePairs;
                }
                else
                {
                    pairs = this.EndTangencyFaceEdgePairs;
                }

                // A null fin list leaves the section with no pairs.
                for (int finIdx = 0; sectionFins != null && finIdx < sectionFins.Count; finIdx++)
                {
                    foreach (IFace tangentFace in sectionFins[finIdx].Face.AdjacentFaces)
                    {
                        if (!finalFacesToIgnore.Contains(tangentFace))
                        {
                            bool addTangentFace = false;

                            // A face already paired through an earlier fin is not processed again;
                            // the flag named addTangentFace means the face is already present
                            // here.
                            for (int i = 0; i < pairs.Count; i++)
                            {
                                if (pairs[i].First.Equals(tangentFace))
                                {
                                    addTangentFace = true;
                                    break;
                                }
                            }

                            if (!addTangentFace)
                            {
                                bool ignoreFace = false;
                                ICollection<IEdge> commonEdges = sectionFins[finIdx].Face.GetCommonEdges(tangentFace);

                                IEdge commonEdge;
                                // isOneEdge holds when the shared edges reduce to exactly one;
                                // commonEdge is only used in that case.
                                bool isOneEdge = CollectionHelper.TryGetSingleMember<IEdge>(commonEdges, out commonEdge);
 
                                switch (commonEdges.Count)
                                {
                                    // A face sharing no edge with the section face is not rejected
                                    // here; unless it coincides with the section face it reaches
                                    // the several-edge branch below, which adds no pair because
                                    // there is no edge to loop over, and it is not put in the
                                    // ignore set.
                                    case 0:
                                        break;

                                    case 1:
                                        // A single shared edge that came from the split marks a
                                        // seam rather than a real neighbour, so the face is
                                        // rejected.
                                        if (isOneEdge && NomIntroEdges.Contains(commonEdge))
                                            ignoreFace = true;
                                        break;

                                    default:
                                        // With several shared edges, the face is rejected when all
                                        // of them came from the split.
                                        bool EdgesFromStitching = true;
                                        foreach(IEdge nomEdge in commonEdges)
                                        {
                                            if (!NomIntroEdges.Contains(nomEdge))
                                            {
                                                EdgesFromStitching = false;
                                                break;
                                            }
                                        }
                                        if (EdgesFromStitching)
                                        {
                                            ignoreFace = true;
                                        }


                                        Set<IList<IEdge>> loops;
                                        Set<IEdge> nonloopedEdges;

                                        // The shared edges must form exactly one closed loop with
                                        // no stray edges; otherwise the face is rejected and the
                                        // corner test is skipped.
                                        if (!EdgeHelper.TryGetClosedLoops(commonEdges, out loops, out nonloopedEdges) || nonloopedEdges.Count > 0 || loops.Count != 1)
                                        {
                                            ignoreFace = true;
                                            break;
                                        }
                                        IList<IEdge> loop = CollectionHelper.GetFirstMember<IList<IEdge>>(loops);
                                        // Walks the loop joint by joint, wrapping from the last
                                        // edge back to the first; for a loop of three edges the
                                        // pairs tested are (0,1), (1,2) and (2,0).
                                        for (int i = 0; !ignoreFace && i < loop.Count; i++)
                                        {
                                            int next = i == loop.Count - 1 ? 0 : i + 1;
                                            Point3D pointToTest = loop[i].EndVertexPoint;
                                            Direction tangent = EdgeHelper.EndTangentOut(loop[i]);
                                            // Stays zero when the next edge does not meet this
                                            // edge's end within tolerance, which makes the dot
                                            // product zero and rejects the face.
                                            Direction normal = Direction.Zero;

                                            // Tolerance comes from the section being scanned: the
                                            // first one for index 0, otherwise the last.
                                            double tolerance = this.Sections[sectionIndex == 0 ? 0 : this.SectionsCount - 1].SectionPrecision;

                                            // The next edge may run either way, so both its start
                                            // and its end are compared with this edge's end point
                                            // and the tangent at the matching end is used.
                                            if (pointToTest.IsInVicinity(loop[next].StartVertexPoint, tolerance))
                                            {
                                                normal = EdgeHelper.StartTangentOut(loop[next]);
                                            }
                                            else if (pointToTest.IsInVicinity(loop[next].EndVertexPoint, tolerance))
                                            {
                                                normal = EdgeHelper.EndTangentOut(loop[next]);
                                            }
                                            // A joint where the outgoing tangent of one edge and
                                            // the tangent of the next are close to perpendicular,
                                            // with absolute cosine at or below the threshold, is a
                                            // corner, and such a loop rejects the face.
                                            if (Math.Abs(Vector.Dot(tangent, normal)) <= Accuracy.AngularPerpendicularityThresholdCos)
                                            {
                                                ignoreFace = true;
                                            }
                                        }
                                        break;
                                }
                                //1) verify matching faces 
                                if (!ignoreFace && GeometryComparisonHelper.CoincidentForms(tangentFace, sectionFins[finIdx].Face))
                                {
                                    // A neighbour whose form coincides with the section face is
                                    // rejected even if it passed the edge tests.
                                    ignoreFace = true;
                                }

                                //2) if not found, verify tangency condition. if tangent -> add to the guides
                                bool addedTangentFace = false;
                                // With a single shared edge, the face is paired when it is not
                                // rejected and either has IModelerSurface geometry or meets the
                                // section face along a convex edge; a concave edge on other
                                // geometry rejects it.
                                if (isOneEdge)
                                {
                                    if (!ignoreFace)
                                    {
                                        if (tangentFace.IsGeometry<IModelerSurface>() || !commonEdge.IsConcave)
                                        {
                                            addedTangentFace = true;
                                        }
                                    }
                                    if (addedTangentFace)
                                    {
                                        pairs.Add(new Pair<IFace, IEdge>(tangentFace, commonEdge));
                                    }
                                    else
                                    {
                                        // Rejected faces, including those that failed only the
                                        // convexity test, go to the ignore set for the remaining
                                        // fins of this section.
                                        finalFacesToIgnore.Add(tangentFace);
                                    }
                                }
                                else
                                {
                                    // With several shared edges every edge must pass: one concave
                                    // edge on a face without IModelerSurface geometry rejects the
                                    // whole face.
                                    if (!ignoreFace)
                                    {
                                        addedTangentFace = true;
                                        foreach (IEdge edge in commonEdges)
                                        {
                                            if (!tangentFace.IsGeometry<IModelerSurface>() && edge.IsConcave)
                                            {
                                                addedTangentFace = false;
                                                break;
                                            }
                                        }
                                    }
                                    if (addedTangentFace)
                                    {
                                        // An accepted face gets one pair per shared edge, so the
                                        // same face can appear several times in the list.
                                        foreach (IEdge edge in commonEdges)
                                        {
                                            pairs.Add(new Pair<IFace, IEdge>(tangentFace, edge));
                                        }
                                    }
                                    else
                                    {
                                        finalFacesToIgnore.Add(tangentFace);
                                    }
                                }


                            }
                        }
                    }
                }
            }

            // True only means the lists were built; they may still be empty.
            return true;
        }

        /// <summary>
        /// Returns true as soon as any edge of the start face coincides in form with any edge of
        /// the end face, leaving both flags false. Otherwise returns false and sets each flag when
        /// that end face has an edge that touches a neighbouring face's edge within the section
        /// precision with a tangent end. With either end face null, false is returned and both
        /// flags stay false.
        /// </summary>
        private bool IsSharedEdgeExist(out bool isTangentStartEdge, out bool isTangentEndEdge)
        {
            isTangentStartEdge = false;
            isTangentEndEdge = false;

            if (this.StartFace == null || this.EndFace == null)
            {
                return false;
            }

            var edges = new ICollection<IEdge>[2];
            var faces = new ICollection<IFace>[2];

            for (int i = 0; i <= 1; i++)
            {
                IFace face = i == 0 ? this.StartFace : this.EndFace;

                // A transformed face is examined through its master face's edges and neighbours.
                if (face is OblaLio.TransformedFace tFace)
                {
                    edges[i] = tFace.Master.Edges;
                    faces[i] = tFace.Master.AdjacentFaces;
                    continue;
                }

                edges[i] = face.Edges;
                faces[i] = face.AdjacentFaces;
            }

            // Every edge pair is compared, so the cost grows with the product of the two edge
            // counts.
            foreach (IEdge edge1 in edges[0])
            {
                foreach (IEdge edge2 in edges[1])
                {
                    if (GeometryComparisonHelper.CoincidentForms(edge1, edge2))
                    {
                        return true;
                    }
                }
            }

            // Index 0 checks the start face with the first section's precision, index 1 the end
            // face with the last section's.
            for (int i = 0; i <= 1; i++)
            {
                bool isTangent = false;
                
                ICollection<IEdge> edges1 = edges[i];
                ICollection<IFace> faces1 = faces[i];
                foreach (IEdge edge1 in edges1)
                {
                    if (EndPoint.IsValidOwner(edge1))
                    {
                        // EndPoint objects are built for the edge with both flag values, and a
                        // neighbour edge counts if either of them is tangent to it.
                        EndPoint ep1 = new EndPoint(edge1, true);
                        EndPoint ep2 = new EndPoint(edge1, false);

                        IEnumerator<IFace> enumer = faces1.GetEnumerator();
                        while (enumer.MoveNext() && !isTangent)
                        {
                            foreach (IEdge edge2 in enumer.Current.Edges)
                            {
                                // Edges belonging to the end face itself are skipped so only edges
                                // of the neighbouring faces are tested.
                                if (!edges1.Contains(edge2))
                                {
                                    double precision = this.Sections[i == 0 ? 0 : this.SectionsCount - 1].SectionPrecision;
                                    // Neighbour edges with no end point within precision of either
                                    // end of edge1 cannot touch it and are skipped.
                                    if (!edge1.StartVertexPoint.IsInVicinity(edge2.StartVertexPoint, precision)
                                        && !edge1.StartVertexPoint.IsInVicinity(edge2.EndVertexPoint, precision)
                                        && !edge1.EndVertexPoint.IsInVicinity(edge2.StartVertexPoint, precision)
                                        && !edge1.EndVertexPoint.IsInVicinity(edge2.EndVertexPoint, precision))
                                    {
                                        continue;
                                    }

                                    if (ep1.IsTangentTo(edge2) || ep2.IsTangentTo(edge2)) /*is tangent to start/end edge*/
                                    {
                                        isTangent = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // The search for this end face stops at the first tangent pair found.
                        if (isTangent)
                        {
                            break;
                        }
                    }
                }

                if (i == 0)
                {
                    isTangentStartEdge = isTangent;
                }
                else
                {
                    isTangentEndEdge = isTangent;
                }
            }

            // No shared edges found between the faces.
            return false;
        }

        /// <summary>
        /// Determines if each section consists of homocentric curves and sets them
        /// as guide curves to use in a guide loft. 
        /// </summary>
        /// <returns>True, if sections' curves are rotations of an axis-symmetrical 
        /// curve and if guide curves are successfully set to the proper property. 
        /// False, otherwise.</returns>
        public bool SetRotationalGuideCurves()
        {
            // The guide list is reused across calls and emptied first, so guides from an earlier
            // call never remain.
            if (this.guides == null)
            {
                this.guides = new List<Pair<Guide, int>>();
            }
            else
            {
                this.guides.Clear();
            }

            ILine axisIn3D;

            // The axis from plane intersections is preferred; the arc-fit axis is tried only when
            // it fails, and with neither no guides are built and false is returned.
            if (TryGetCommonIntersectionAxis(out ILine axis))
            {
                axisIn3D = axis;
            }
            else if (!this.TryGetCommonNonIntersAxis(out axisIn3D))
            {
                return false;
            }

            IList<double> baseRadii = new List<double>();
            Point3D projPoint = Point3D.UnDefined;
            IList<Point3D> baseProjectionPoints = new List<Point3D>();
            // Each column j collects the j-th point of every section; sections with fewer points
            // are skipped for that column, so a column may hold fewer points than there are
            // sections.
            for (int j = 0; j < this.PointsCount; j++)
            {
                double radius = double.NegativeInfinity;
                IList<Point3D> radPoints = new List<Point3D>();
                for (int i = 0; i < this.SectionsCount; i++)
                {
                    if (j >= this.Sections[i].Points.Count)
                    {
                        continue;
                    }
                    Point3D sectionPoint3D = this.Sections[i].Points[j].Point;

                    radPoints.Add(sectionPoint3D);
                    // The value is the squared distance to the axis, compared with the first
                    // section's squared value using EqualDoubles; points at distance 2 from the
                    // axis give 4 and 4 and pass.
                    radius = sectionPoint3D.GetDistanceSquaredToLine(axisIn3D);
                    projPoint = ((IHasCurve)axisIn3D).ProjectPoint(sectionPoint3D).Point;
                    // Values from the first section become the reference radius and axis
                    // projection for column j.
                    if (i == 0)  //insert base values
                    {
                        baseRadii.Insert(j, radius);
                        baseProjectionPoints.Insert(j, projPoint);
                    }
                    else
                    {
                        //check if the loft sections are coaxial
                        if (j < baseRadii.Count && !Accuracy.EqualDoubles(radius, baseRadii[j]))
                        {
                            // A point off the reference radius empties the column, so it falls to
                            // the short-column branch and yields no three-point guide.
                            radPoints.Clear();
                            break;
                        }
                        //check if the loft sections center are in the same place
                        if (j < baseProjectionPoints.Count && !projPoint.IsInVicinity(baseProjectionPoints[j], this.GuidesPrecision))
                        {
                            // Likewise, a point whose projection onto the axis lies further than
                            // GuidesPrecision from the first section's projection empties the
                            // column.
                            radPoints.Clear();
                            break;
                        }
                    }
                }

                // Fewer than three points cannot define a circle through the column; only a loft
                // of exactly two sections with both points present is handled below.
                if (radPoints.Count < 3)
                {//handle for both-ends of the loft not sharing flag
                    if (this.SectionsCount == 2 && radPoints.Count == 2)
                    {
                        //check the points are symmetric
                        if (!radPoints[0].Equals(radPoints[1]) && !projPoint.Equals(radPoints[0])
                            && !projPoint.Equals(radPoints[1])
                            && this.Sections[0].AdjacentNomBody != null && this.Sections[1].AdjacentNomBody != null)
                        {
                            // The sweep arc is centred at projPoint, which holds the axis
                            // projection of the last point read, runs from the first point to the
                            // second, and takes its normal from the cross product of the two
                            // radius directions.
                            ITrimmedCurve arc = ArcFactory.CreateSweepArc(projPoint, radPoints[0],
                                radPoints[1], false, Direction.Cross(new Direction(projPoint, radPoints[0]),
                                new Direction(projPoint, radPoints[1])));

                            if (arc != null)
                            {
                                bool isfirst = false;
                                bool isSecond = false;
                                // The arc fits the first section when some edge of its adjacent
                                // body ends at the arc start with a tangent opposite to the arc's
                                // start tangent; both ends of each edge are tried.
                                foreach (INominalEdge edge in this.Sections[0].AdjacentNomBody.Edges)
                                {
                                    IEdge edge2 = edge.ModelerEdge;
                                    if (edge2.StartVertexPoint.IsInVicinity(radPoints[0], this.GuidesPrecision))
                                    {
                                        if (TrimmedCurve.StartTangentOut(arc).IsOppositeTo(TrimmedCurve.StartTangentOut(edge2)))
                                        {
                                            isfirst = true;
                                        }
                                    }
                                    else if (edge2.EndVertexPoint.IsInVicinity(radPoints[0], this.GuidesPrecision))
                                    {
                                        if (TrimmedCurve.StartTangentOut(arc).IsOppositeTo(TrimmedCurve.EndTangentOut(edge2)))
                                        {
                                            isfirst = true;
                                        }
                                    }
                                }

                                // The same test is made at the arc end against the second
                                // section's adjacent body, using the arc's end tangent.
                                foreach (INominalEdge edge in this.Sections[1].AdjacentNomBody.Edges)
                                {
                                    IEdge edge2 = edge.ModelerEdge;
                                    if (edge2.EndVertexPoint.IsInVicinity(radPoints[1], this.GuidesPrecision))
                                    {
                                        if (TrimmedCurve.EndTangentOut(arc).IsOppositeTo(TrimmedCurve.EndTangentOut(edge2)))
                                        {
                                            isSecond = true;
                                        }
                                    }
                                    else if (edge2.StartVertexPoint.IsInVicinity(radPoints[1], this.GuidesPrecision))
                                    {
                                        if (TrimmedCurve.EndTangentOut(arc).IsOppositeTo(TrimmedCurve.StartTangentOut(edge2)))
                                        {
                                            isSecond = true;
                                        }
                                    }
                                }

                                // Only an arc matching both adjacent bodies becomes the guide for
                                // column j.
                                if (isfirst && isSecond)
                                {
                                    this.guides.Add(new Pair<Guide, int>(new Guide(arc), j));
                                }
                            }
                        }
                    }
                }
                else
                {
                    Point3D startPoint = radPoints[0];
                    Point3D endPoint = radPoints[radPoints.Count - 1];
                    // Index of the middle point is count/2 for both parities: 4 points use index
                    // 2, 5 points also index 2.
                    Point3D middlePoint = radPoints[(radPoints.Count % 2 == 0) ?
                      (radPoints.Count / 2) : ((radPoints.Count - 1) / 2)];

                    // A periodic loft gets a full circle through the three points spanning 0 to
                    // 2π; otherwise an arc runs from the first to the last point through the
                    // middle one.
                    if (this.Periodic)
                    {
                        ICircle circle = CircleFactory.CreateCircle(startPoint, middlePoint, endPoint);

                        if (circle != null)
                        {
                            ITrimmedCurve curve = new TrimmedCurve(circle, new Interval(0.0, 2 * Math.PI));
                            this.guides.Add(new Pair<Guide, int>(new Guide(curve), j));
                        }
                    }
                    else
                    {
                        ITrimmedCurve arc = ArcFactory.CreateThreePointArc(startPoint, endPoint, middlePoint);

                        if (arc != null)
                        {
                            this.guides.Add(new Pair<Guide, int>(new Guide(arc), j));
                        }
                    }
                }
            }

            // The auxiliary guide is tried after all columns; its return value is ignored and only
            // the final guide count decides the result.
            this.SetAuxiliaryRotationalGuideCurves();
            // areRotationalGuides records whether at least one guide exists and is also the return
            // value.
            this.areRotationalGuides = this.guides.Count > 0;

            return this.areRotationalGuides;
        }

        /// <summary>
        /// Determines whether a section containes a single curve
        /// that is completely contained in the inner base curve, if present. 
        /// In the affriamtive case adds another guide curve to the list.
        /// </summary>
        /// <returns>True, if additional guide curve was successfully added. 
        /// False, if one of the sections could not contain a sigle curve completely contained in the base curve or if no
        /// base curve was present.
        /// </returns>
        private bool SetAuxiliaryRotationalGuideCurves()
        {
            // Check if a base curve is present.
            if (this.GuideCurves.Count != 1 || this.GuideCurves[0].First.GuideTcurve.GetCurve<ICircle>() == null)
            {
                // With no guide, several guides, or a base guide that is not a circle, nothing is
                // added.
                return false;
            }

            ITrimmedCurve baseCurve = this.GuideCurves[0].First.GuideTcurve;

            // Check if each section contains a single curve  contained in the base curve.
            bool isSectionSameBase = false;
            // Each section must be a single full circle; the flag is reset per section, so it ends
            // true only when the loop finishes without breaking, and stays false when there are no
            // sections.
            for (int i = 0; i < this.SectionsCount; i++)
            {
                ICollection<ITrimmedCurve> curves = this.Sections[i].Curves;

                isSectionSameBase = false;
                if (!CollectionHelper.TryGetSingleMember(curves, out ITrimmedCurve curve) || curve.GetCurve<ICircle>() == null)
                {
                    break;
                }

                // The curve is a full circle.
                if (!Accuracy.EqualDoubles(2 * Math.PI, curve.Interval.Span))
                {
                    break;
                }

                isSectionSameBase = true;
            }

            if (!isSectionSameBase)
            {
                return false;
            }

            //Intersect the curves to find the intersection
            IList<Point3D> guidePoints = new List<Point3D>();

            for (int i = 0; i < this.SectionsCount; i++)
            {
                if (!CollectionHelper.TryGetSingleMember(this.Sections[i].Curves, out ITrimmedCurve curve))
                {
                    return false;
                }

                // Each intersection of a section circle with the base curve yields one guide
                // point, so a section crossing the base twice contributes two.
                foreach (ICurveCurveIntPoint intPoint in TrimHelper.IntersectCurves(curve, baseCurve))
                {
                    Point3D point = intPoint.Point;
                    double param1 = intPoint.First.Param;
                    double newParam = double.NegativeInfinity;

                    // The intersection parameter on the section circle is moved by π into the
                    // other half of its range: values in [-π, π) gain π and values in [π, 2π] lose
                    // π, so 0.5 becomes about 3.64 and 4.0 about 0.86.
                    if (param1 >= -Math.PI && param1 < Math.PI)
                    {
                        newParam = param1 + Math.PI;
                    }
                    else if (param1 >= Math.PI && param1 <= 2 * Math.PI)
                    {
                        newParam = param1 - Math.PI;
                    }

                    // The shifted parameter is turned into a proportion of the circle's span; 3.64
                    // on a span of 2π gives about 0.58. A parameter outside both ranges stays
                    // negative infinity.
                    Point3D ptProp = curve.EvalProportion(newParam / curve.Interval.Span).Point;

                    guidePoints.Add(ptProp);
                }
            }

            // At least three guide points are needed for a circle or arc.
            if (guidePoints.Count < 3)
            {
                return false;
            }

            //Create the curves.
            Point3D startPoint = guidePoints[0];
            Point3D endPoint = guidePoints[guidePoints.Count - 1];
            Point3D middlePoint = guidePoints[(guidePoints.Count % 2 == 0) ?
              (guidePoints.Count / 2) : ((guidePoints.Count - 1) / 2)];

            // The new guide takes the index after that of the base guide.
            int order = this.GuideCurves[0].Second + 1;

            //Left and Right Circles
            if (this.Periodic)
            {
                ICircle circle = CircleFactory.CreateCircle(startPoint, middlePoint, endPoint);

                if (circle != null)
                {
                    ITrimmedCurve curve = new TrimmedCurve(circle, new Interval(0.0, 2 * Math.PI));
                    this.guides.Add(new Pair<Guide, int>(new Guide(curve), order));
                }
            }
            else
            {
                ITrimmedCurve arc = ArcFactory.CreateThreePointArc(startPoint, endPoint, middlePoint);

                if (arc != null)
                {
                    this.guides.Add(new Pair<Guide, int>(new Guide(arc), order));
                }
            }

            // True when the guide list now holds more than one entry.
            return this.guides.Count > 1;
        }

        /// <summary>
        /// Gets an axis that contains on lateral sides of the bounding box, 
        /// by projecting each start/end point to their line.
        /// </summary>
        /// <param name="commonAxis">An <see cref="ILine"/>representing an axis of symmetry.</param>
        /// <returns>True, if a common axis was found. False, otherwise.</returns>
        private bool TryGetCommonIntersectionAxis(out ILine commonAxis)
        {
            commonAxis = null;

            // The first section must lie on a plane; its plane is intersected with each later
            // section's plane.
            Modeler.IFace startFace = this.Sections[0].NominalFace.ModelerFace;
            IPlane startSurface = startFace.GetSurface<IPlane>();

            if (startSurface == null)
            {
                return false;
            }

            Modeler.IFace midFace;
            IPlane midSurface;
            ILine intersection = null;

            for (int i = 1; i < this.Sections.Count; i++)
            {
                midFace = this.Sections[i].NominalFace.ModelerFace;
                midSurface = midFace.GetSurface<IPlane>();

                if (midSurface == null)
                {
                    return false;
                }

                // The result code selects the case: 0 ends the search, 1 gives a line that must
                // coincide with the first one found, and any other code is handled by the default
                // branch.
                switch (SurfaceHelper.TryIntersectPlanes(midSurface, startSurface, out intersection))
                {
                    case 0: // Lines are parallel.
                        return false;

                    case 1: // Intersect.
                        // Take the first line.
                        if (commonAxis == null)
                        {
                            commonAxis = intersection;
                        }
                        else if (!GeometryComparisonHelper.CoincidentForms(intersection, commonAxis))
                        {
                            // The planes do not share one line, so no common axis exists.
                            return false;
                        }

                        break;

                    default: // Lines are parallel and Infinite.
                        // For other codes with no axis yet, only a loft of exactly two sections
                        // gets an axis, the middle line of the two faces; with more sections the
                        // axis stays unset and the next section is tried.
                        if (commonAxis == null)
                        {
                            if (this.Sections.Count == 2)
                            {
                                if (FaceHelper.TryGetMiddleLine(startFace, midFace, out intersection))
                                {
                                    commonAxis = intersection;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                        else if (!midSurface.ContainsPoint(commonAxis.Origin)
                           || !Accuracy.EqualDoubles(0.0, Vector.Dot(commonAxis.Direction, midSurface.DirZ)))
                        {
                            // Once an axis exists, the later plane must contain its origin and the
                            // axis must be perpendicular to that plane's normal, so the axis lies
                            // in the plane.
                            return false;
                        }
                        break;
                }
            }

            // Succeeds only when some section set an axis.
            return commonAxis != null;
        }

        /// <summary>
        /// Gets an axis that contains on lateral sides of the bounding box, 
        /// by intersecting the lines of lateral sides of the bounding box or 
        /// by projecting each start/end point to their line.
        /// </summary>
        /// <param name="commonAxis">An <see cref="ILine"/>representing an axis of symmetry.</param>
        /// <returns>True, if a common axis was found. False, otherwise.</returns>
        private bool TryGetCommonNonIntersAxis(out ILine commonAxis)
        {
            commonAxis = null;
            ILine baseAxis = null;
            ILine axis = null;

            // Needs at least three sections; with fewer, no column is fitted and false is
            // returned.
            for (int j = 0; j < this.PointsCount; j++)
            {
                if (this.Sections.Count >= 3)
                {
                    Point3D[] section3DPoints = new Point3D[this.Sections.Count];
                    bool isColumnComplete = true;
                    for (int i = 0; i < this.Sections.Count; i++)
                    {
                        // A section with fewer than j+1 points leaves this column unfitted.
                        if (j >= this.Sections[i].Points.Count)
                        {
                            isColumnComplete = false;
                            break;
                        }
                        Point3D point3DPoint = this.Sections[i].Points[j].Point;
                        section3DPoints[i] = point3DPoint;
                    }

                    // Each complete column is tested for lying on an arc or circle; a column that
                    // does not fit is skipped rather than failing the search.
                    if (isColumnComplete && CurveSimplifyHelper.ArePointsMakeArcOrCircle(section3DPoints, false, out Arc outArc, out ICircle outCircle))
                    {
                        axis = outArc.Axis;
                        if (baseAxis != null)
                        {
                            // Every fitted column must share the same axis; the first mismatch
                            // fails.
                            if (!Line.Coincident(axis, baseAxis, null))
                            {
                                return false;
                            }
                        }

                        baseAxis = axis;
                    }
                }
            }
            // The axis of the last fitted column is returned, which coincides with every other
            // fitted axis by the check above.
            commonAxis = axis;
            return commonAxis != null;
        }

        #endregion Private Methods

        #region Internal Functions

        /// <summary>
        /// Builds RenderGuides like SetRotationalGuideCurves but takes periodicity from the
        /// argument and keeps columns without comparing radii or projected centres, so every column
        /// with at least three points yields a circle or arc tagged with its column index.
        /// </summary>
        public bool SetRenderCurves(bool isPeriodic)
        {
            if (this.RenderGuides == null)
            {
                this.RenderGuides = new List<Pair<ITrimmedCurve, int>>();
            }
            else
            {
                this.RenderGuides.Clear();
            }

            ILine axisIn3D;

            if (TryGetCommonIntersectionAxis(out ILine axis))
            {
                axisIn3D = axis;
            }
            else if (!TryGetCommonNonIntersAxis(out axisIn3D))
            {
                return false;
            }

            IList<double> baseRadii = new List<double>();
            Point3D projPoint;
            IList<Point3D> baseProjectionPoints = new List<Point3D>();
            for (int j = 0; j < this.PointsCount; j++)
            {
                double radius = double.NegativeInfinity;
                IList<Point3D> radPoints = new List<Point3D>();
                for (int i = 0; i < this.SectionsCount; i++)
                {
                    if (j >= this.Sections[i].Points.Count)
                    {
                        continue;
                    }
                    Point3D sectionPoint3D = this.Sections[i].Points[j].Point;

                    radPoints.Add(sectionPoint3D);
                    radius = sectionPoint3D.GetDistanceSquaredToLine(axisIn3D);
                    projPoint = ((IHasCurve)axisIn3D).ProjectPoint(sectionPoint3D).Point;
                    if (i == 0)  //insert base values
                    {
                        baseRadii.Insert(j, radius);
                        baseProjectionPoints.Insert(j, projPoint);
                    }
                }

                // Columns with fewer than three points are skipped; no two-section arc is tried
                // here.
                if (radPoints.Count < 3)
                {
                    continue;
                }

                Point3D startPoint = radPoints[0];
                Point3D endPoint = radPoints[radPoints.Count - 1];
                Point3D middlePoint = radPoints[(radPoints.Count % 2 == 0) ?
                  (radPoints.Count / 2) : ((radPoints.Count - 1) / 2)];

                if (isPeriodic)
                {
                    ICircle circle = CircleFactory.CreateCircle(startPoint, middlePoint, endPoint);

                    if (circle != null)
                    {
                        ITrimmedCurve curve = new TrimmedCurve(circle, new Interval(0.0, 2 * Math.PI));
                        this.RenderGuides.Add(new Pair<ITrimmedCurve, int>(curve, j));
                    }
                }
                else
                {
                    ITrimmedCurve arc = ArcFactory.CreateThreePointArc(startPoint, endPoint, middlePoint);

                    if (arc != null)
                    {
                        this.RenderGuides.Add(new Pair<ITrimmedCurve, int>(arc, j));
                    }
                }
            }

            // True when at least one render curve was built.
            return this.RenderGuides.Count > 0;
        }

        /// <summary>
        /// Creates a loft body from a set of sketched points for each
        /// section, determined with the corresponding sketch's plane if the 
        /// points mark a closed profile (Surface or Solid type) or determined
        /// with the points position if closed (Line type).
        /// Subsequently if periodic, a circle or an arc is created to approximate
        /// the curves of each section being a periodic parameter.
        /// </summary>
        /// <param name="isPeriodic">If true, the sections are periodic.
        /// In this case, the resulting ctent loft body's cross section
        /// will be approximated.</param>
        /// <param name="checkForContainedSectionCurves">If true, that option is
        /// checked.</param> 
        /// <param name="loftBody">A loft body resulting from a thicken of points
        /// when determined with profiles.</param>
        /// <returns>The <see cref="ISurface"/> resulting when the body is created from 
        /// the curves or null if it is not possible to extract a 
        /// <see cref="ISurface"/>, or
        /// when checkForContainedSectionCurves is set to True and 
        /// is not possible to extraxct a surface containing all the curves
        /// <see cref="ISurface"/>.
        /// In this latter case, loftBody is set to null.
        /// </returns>
        public ISurface GetLoftedFaceSurface(bool isPeriodic, bool checkForContainedSectionCurves,
            out ISolidBody loftBody)
        {
            // Only curve-based sections are lofted here; otherwise loftBody is null and null is
            // returned.
            if (!this.IsOfStandaloneCurves)
            {
                loftBody = null;
                return null;
            }

            IModel model = DefaultModeler.Modeler.CreateModel();
            // Periodic is stored on this object before lofting, so it also steers later guide
            // building that reads it.
            this.Periodic = isPeriodic;

            // The loft is built on a fresh model from this object's sections.
            loftBody = model.LoftCurves(this, null, null, out string errmsg);

            if (loftBody == null)
            {
                return null;
            }

            ICollection<IFace> faces = loftBody.Faces;
            IFace face = null;
            bool containsAllCurves = false;

            // A single-face body is taken as is and counts as containing all curves without
            // checking them.
            if (faces.Count == 1)
            {
                face = CollectionHelper.GetFirstMember<IFace>(faces);
                containsAllCurves = true;
            }
            else
            {
                IEnumerator<IFace> facesEnum = faces.GetEnumerator();
                facesEnum.Reset();
                // Otherwise the first face containing every standalone curve of every section is
                // taken; if none does, face is left at the last face enumerated.
                while (!containsAllCurves && facesEnum.MoveNext())
                {
                    face = facesEnum.Current;
                    containsAllCurves = true;
                    // check that the sections' curves are completetly contained in the face
                    for (int i = 0; containsAllCurves && i < this.Sections.Count; i++)
                    {
                        for (int j = 0; containsAllCurves && j < this.Sections[i].StandaloneCurves.Count; j++)
                        {
                            containsAllCurves = face.ContainsCurve(this.Sections[i].StandaloneCurves[j].First, true);
                        }
                    }
                }
            }

            // Without a containing face, the body is disposed and nulled only when the caller
            // asked for the check; otherwise the last face's surface is returned together with the
            // body.
            if (!containsAllCurves && checkForContainedSectionCurves)
            {
                loftBody.Dispose();
                loftBody = null;
                return null;
            }

            return (ISurface)face.Surface;
        }
        #endregion Internal Functions
    }
}
