/*
 * Builds a loft set whose sections and take-off vectors are shaped by picked physical points as
 * well as by curves. The base class builds the sections first. AssignSectionsPhysPoints then ties
 * each picked point to a section whose curve end it touches, or wraps it in a new ancillary
 * section, and drops sections left without a point. The first and last sections' take-off vectors
 * are rebuilt next: the override aims each from its picked point toward the neighbouring section,
 * and the three-argument overload reclassifies the points and redirects vectors using neighbour
 * points, face cross-boundary tangents and tangent selected curves. Every one of these steps reads
 * the selectedPhysicalPoints dictionary, so it must be filled before any take-off method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Sketch;
using IEdge = OblaLio.Modeler.IEdge;

namespace OblaLio.Commands
{
    /// <summary>
    /// Loft set built from curves in which each picked IEvaluation point becomes the selected point
    /// of exactly one section after construction, either an existing section or an ancillary one
    /// made for it.
    /// </summary>
    public class LoftSetForCurves : LoftSet
    {
        #region Classes

        /// <summary>
        /// It keeps track of the selectedPhysicalPoints (as IEvaluations) and te relation
        /// it has with the ITrimmedCurves that contain them and the point itself whether 
        /// it is located at the rims of the selected ITrimmedCurve or on the INominalFace(s)
        /// that they belong to.
        /// </summary>
        public class SelectedPhysicalPoint
        {
            /// <summary>
            /// Physical location of the picked point; it stays Point3D.UnDefined after the
            /// parameterless constructor, or when ClassifySelectedPoints meets a sketch curve that
            /// has no point geometry.
            /// </summary>
            protected internal Point3D point;
            /// <summary>
            /// The ITrimmedCurve that owns the selected point, if any.
            /// </summary>
            protected internal ITrimmedCurve tCurve;
            /// <summary>
            /// This indicates whether the IEvaluation was a vertex of one of the selected ITrimmedCurves.
            /// </summary>
            protected internal bool isSelectedCurve;

            /// <summary>
            /// Empty record: undefined point, no owning curve, not marked as a curve vertex.
            /// </summary>
            public SelectedPhysicalPoint()
            {
                point = Point3D.UnDefined;
                tCurve = null;
                isSelectedCurve = false;
            }

            /// <summary>
            /// Stores the three values as given; no check ties point to tCurve, so callers decide
            /// whether the point really lies on it.
            /// </summary>
            public SelectedPhysicalPoint(Point3D point, ITrimmedCurve tCurve, bool isSelectedCurve)
            {
                this.point = point;
                this.tCurve = tCurve;
                this.isSelectedCurve = isSelectedCurve;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Wraps prebuilt sections; success comes only from the base constructor, and
        /// selectedPhysicalPoints is left unassigned here, so SelectedPhysicalPoints is null for
        /// objects made this way.
        /// </summary>
        public LoftSetForCurves(IList<IUILoftSection> loftSections, out bool success)
            : base(loftSections, out success)
        { }

        /// <summary>
        /// Builds sections from curves and edges, then attaches the picked points and adjusts
        /// take-offs using the faces; if the base constructor reports failure, the object is left
        /// without selected points and no take-offs are computed.
        /// </summary>
        public LoftSetForCurves
        (
            ICollection<ITrimmedCurve> allSelectedTrimmedCurves,
            Matrix standaloneCurvesTransform,
            ICollection<INominalEdge> selectedEdges,
            ICollection<INominalFace> preselectedFaces,
            IDictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>> selectedPhysicalPoints,
            out bool success
        )
            :
            base(
                allSelectedTrimmedCurves,
                standaloneCurvesTransform,
                selectedEdges,
                out success
            )
        {
            if (!success)
            {
                return;
            }
            // AssignSectionsPhysPoints replaces this dictionary again with one built from the
            // argument, so this assignment only guarantees the field is non-null if that call
            // throws.
            this.selectedPhysicalPoints = new Dictionary<IEvaluation, SelectedPhysicalPoint>();
            // Must come before the take-off steps, because they read each section's
            // SelectedPhysicalPoint and the field filled here, and because sections without a
            // point are removed here.
            AssignSectionsPhysPoints(selectedPhysicalPoints);

            // Calls the base class implementation explicitly, not this class's override, so
            // StartTakeOffs and EndTakeOffs come from the base logic before the overload below
            // modifies them in place.
            base.CreateTakeOffVectors();

            // Its boolean result is not checked; when it returns false, the take-off dictionaries
            // keep whatever state they had reached.
            CreateTakeOffVectors(selectedPhysicalPoints.Keys, allSelectedTrimmedCurves, preselectedFaces);
        }

        /// <summary>
        /// Forwards the curves and sections to the base constructor; the selectedPoints argument is
        /// not read, so no physical points are attached.
        /// </summary>
        public LoftSetForCurves
        (
            ICollection<ITrimmedCurve> selectedTrimmedCurves,
            ICollection<ITrimmedCurve> innerTrimmedCurves,
            IList<IUILoftSection> loftSections,
            ICollection<IEvaluation> selectedPoints,
            out bool success
        )
            :
            base(
                selectedTrimmedCurves,
                innerTrimmedCurves,
                loftSections,
                out success
            )
        {
        }

        /// <summary>
        /// Builds a loft using only the picked points, with the curves that own them as sections,
        /// no edges and an identity transform; the override then derives take-offs, and a false
        /// result clears both take-off dictionaries.
        /// </summary>
        public LoftSetForCurves
        (
            IDictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>> selectedPhysicalPoints,
            out bool success
        )
            :
            base(
                GetTrimmedCurves(selectedPhysicalPoints),
                Matrix.Identity,
                EmptyCollection<INominalEdge>.Default,
                selectedPhysicalPoints,
                out success
            )
        {
            if (!success)
            {
                return;
            }
            AssignSectionsPhysPoints(selectedPhysicalPoints);

            // Runs this class's override, which reads selectedPhysicalPoints, so it has to follow
            // AssignSectionsPhysPoints.
            if (!CreateTakeOffVectors())
            {
                this.startTakeOffs = null;
                this.endTakeOffs = null;
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Collects the owning curve of each point in the dictionary's value order; duplicates are
        /// kept when two points share a curve, and a null or empty input yields the shared empty
        /// collection.
        /// </summary>
        private static ICollection<ITrimmedCurve> GetTrimmedCurves
        (
            IDictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>> selPhysicalPoints
        )
        {
            if (selPhysicalPoints == null || selPhysicalPoints.Count == 0)
            {
                return EmptyCollection<ITrimmedCurve>.Default;
            }
            ICollection<ITrimmedCurve> selTrimmedCurves = new List<ITrimmedCurve>();
            foreach (var selPhysPointPair in selPhysicalPoints.Values)
            {
                selTrimmedCurves.Add(selPhysPointPair.Second);
            }
            return selTrimmedCurves;
        }

        /// <summary>
        /// Gives every picked point a section and returns how many points were placed. Because each
        /// point leaves leftOutPhysPoints once, either in part 1 or part 2, the result equals the
        /// number of keys in the input. For example, 3 points where 1 touches a curve end give 1
        /// match plus 2 ancillary sections, returning 3.
        /// </summary>
        private int AssignSectionsPhysPoints(IDictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>> selectedPhysicalPoints)
        {
            int pointCases = 0;

            // initialize field.
            this.selectedPhysicalPoints = new Dictionary<IEvaluation, SelectedPhysicalPoint>();
            // Every entry starts with isSelectedCurve false; only ClassifySelectedPoints sets that
            // flag later.
            foreach (IEvaluation selPoint in selectedPhysicalPoints.Keys)
            {
                this.selectedPhysicalPoints.Add(
                    selPoint,
                    new SelectedPhysicalPoint(selectedPhysicalPoints[selPoint].First, selectedPhysicalPoints[selPoint].Second, false)
                );
            }

            // Working copy of the keys; a point is removed once it has a section, so no point is
            // given to two sections.
            ICollection<IEvaluation> leftOutPhysPoints =
                        CollectionHelper.Create<IEvaluation>(selectedPhysicalPoints.Keys);

            // PART 1: Look for selected points that coincide to endtips of the selected curves...
            for (int i = 0; i < SectionsCount; i++)
            {
                // A section takes at most one point: the first left-out point within the section
                // precision of a start or end of any of its curves. Start is tested before end, so
                // a point near both counts as a start coincidence.
                IUILoftSection currSec = Sections[i];
                double currPrec = currSec.SectionPrecision;
                // Both flags are reset for each section; setting either one stops the point scan
                // for this section after its first match.
                bool startVergeCoincidence = false;
                bool endVergeCoincidence = false;
                foreach (IEvaluation selPoint in leftOutPhysPoints)
                {
                    Pair<Point3D, ITrimmedCurve> physPointPair = selectedPhysicalPoints[selPoint];
                    foreach (ITrimmedCurve currCurve in currSec.Curves)
                    {
                        Point3D selPhysPoint = physPointPair.First;
                        if (selPhysPoint.IsInVicinity(currCurve.StartPoint, currPrec))
                        {
                            // start verge coincidence.
                            startVergeCoincidence = true;
                        }
                        else if (selPhysPoint.IsInVicinity(currCurve.EndPoint, currPrec))
                        {
                            // end verge coincidence.
                            endVergeCoincidence = true;
                        }
                        else
                        {
                            continue;
                        }
                        currSec.SelectedPhysicalPoint =
                            new Pair<object, Point3D>(
                                selPoint,
                                physPointPair.First
                            );
                        pointCases++;
                        leftOutPhysPoints.Remove(selPoint);
                        break;
                    }
                    if ((startVergeCoincidence || endVergeCoincidence))
                    {
                        break;
                    }
                }
            }

            // PART 2: Handle left out physical points.
            while (leftOutPhysPoints.Count > 0)
            {
                IList<ITrimmedCurve> newAllSelectionCurves = new List<ITrimmedCurve>();
                // Each pass handles one remaining point and removes it at the end, so the loop
                // runs once per point not matched in part 1.
                IEvaluation newAllSelectedPoint = CollectionHelper.GetFirstMember<IEvaluation>(leftOutPhysPoints);

                // Initialize new collections inside as ancillary sections.
                newAllSelectionCurves.Add(selectedPhysicalPoints[newAllSelectedPoint].Second);
                // The ancillary section's two verges are both the picked point, so it degenerates
                // to that single location.
                Pair<Point3D, Point3D> newAncillaryVerges =
                    new Pair<Point3D, Point3D>(
                        selectedPhysicalPoints[newAllSelectedPoint].First,
                        selectedPhysicalPoints[newAllSelectedPoint].First
                    );
                IList<Pair<ITrimmedCurve, object>> standaloneCurves = new List<Pair<ITrimmedCurve, object>>();
                for (int i = 0; i < newAllSelectionCurves.Count; i++)
                {
                    standaloneCurves.Add(new Pair<ITrimmedCurve, object>(newAllSelectionCurves[i], null));
                }
                Matrix loftedCurvesTransform = Matrix.Identity;
                // The ancillary section reuses the first section's transform when that is not
                // identity, so it lies in the same space as the lofted curves.
                if (SectionsCount > 0 && !Sections[0].SectionTransform.IsIdentity)
                {
                    loftedCurvesTransform = Sections[0].SectionTransform;
                }

                IUILoftSection ancillarySec =
                    new LoftSection(standaloneCurves, loftedCurvesTransform, null, newAncillaryVerges);
                ancillarySec.SetSelectedPhysicalPoint(newAllSelectedPoint);

                if (Sections == null)
                {
                    loftSections = new List<IUILoftSection>();
                }

                // Inserted just before the current last section, keeping the end section last.
                // With sections [A, B, C] and left-out points p then q, p goes to index 2 giving
                // [A, B, P, C], then q to index 3 giving [A, B, P, Q, C]; with no sections it goes
                // to index 0.
                Sections.Insert(SectionsCount > 0 ? SectionsCount - 1 : 0, ancillarySec);
                pointCases++;
                leftOutPhysPoints.Remove(newAllSelectedPoint);
            }

            // PART 3: Remove sections with no selected physical point.
            //         Note: Ancillary sections that were inserted above count as section points!
            ICollection<IUILoftSection> removableSecs = new Set<IUILoftSection>();
            // Removable sections are collected first and removed in a second loop, so Sections is
            // not changed while it is being enumerated.
            foreach (IUILoftSection section in Sections)
            {
                if (!section.SelectedPhysicalPoint.HasValue)
                {
                    removableSecs.Add(section);
                }
            }
            foreach (IUILoftSection removableSec in removableSecs)
            {
                Sections.Remove(removableSec);
            }

            return pointCases;
        }

        /// <summary>
        /// Rebuilds the selectedPhysicalPoints field from the given evaluations, recording each
        /// one's physical point, owning curve and whether it is a vertex of a selected curve. It
        /// returns false and keeps the old dictionary when no evaluation is of a handled type.
        /// </summary>
        private bool ClassifySelectedPoints(ICollection<IEvaluation> selectedPoints, ICollection<ITrimmedCurve> allSelectedTrimmedCurves)
        {
            IDictionary<IEvaluation, SelectedPhysicalPoint> dict = new Dictionary<IEvaluation, SelectedPhysicalPoint>();

            foreach (IEvaluation point in selectedPoints)
            {
                IEdgePoint edgePoint = null;
                ICurvePoint curvPoint = null;
                ITrimmedCurve isCurve = null;
                Point3D physPoint = Point3D.UnDefined;

                // Edge points and curve points give both the point and the trimmed curve that owns
                // their evaluation.
                if ((edgePoint = point as IEdgePoint) != null)
                {
                    isCurve = edgePoint.Evaluation.TrimmedCurveOwner;
                    physPoint = edgePoint.Point;
                }
                else if ((curvPoint = point as ICurvePoint) != null)
                {
                    isCurve = curvPoint.Evaluation.TrimmedCurveOwner;
                    physPoint = curvPoint.Point;
                }
                else if (point is ISketchCurve)
                {
                    // A sketch curve counts only when it has point geometry; its start point
                    // becomes the physical point and no owning curve is recorded. Other sketch
                    // curves are still added with an undefined point.
                    ISketchCurve sketchCurve = point as ISketchCurve;
                    if (sketchCurve.GetGeometry<IPointCurve>() != null)
                    {
                        curvPoint = sketchCurve.GetCurvePoint(sketchCurve.StartPoint);
                        physPoint = curvPoint.Point;
                    }
                }
                else
                {
                    continue;
                }

                // Look for correspondence between this IEvaluation point and the allSelectedCurves.
                bool bIsSelectedCurve = false;
                // Marks the point as a curve vertex when it lies within the global length accuracy
                // of a start or end of any selected curve; this flag later picks the tangent-only
                // branch of RecalculateTakeOff.
                foreach (ITrimmedCurve curve in allSelectedTrimmedCurves)
                {
                    if (curve.StartPoint.IsInVicinity(physPoint, Accuracy.LengthAccuracy) ||
                        curve.EndPoint.IsInVicinity(physPoint, Accuracy.LengthAccuracy)
                    )
                    {
                        bIsSelectedCurve = true;
                        break;
                    }
                }

                dict.Add(point, new SelectedPhysicalPoint(physPoint, isCurve, bIsSelectedCurve));
            }

            if (dict.Count == 0)
            {
                // Return false without losing the current selectedPhysicalPoints.
                return false;
            }

            selectedPhysicalPoints = dict;
            return true;
        }

        /// <summary>
        /// Reclassifies the points, then, for each end of each take-off curve that coincides with a
        /// picked point, rewrites its start or end take-off through RecalculateTakeOff. Returns
        /// true only if at least one match was found in the first section and one in the last, and
        /// false at once if there are no selected points or classification fails.
        /// </summary>
        private bool CreateTakeOffVectors(
            ICollection<IEvaluation> selectedPoints,
            ICollection<ITrimmedCurve> allSelectedTrimmedCurves,
            ICollection<INominalFace> preselectedFaces
        )
        {
            // Reads the property first, so a loft built without picked points returns before
            // ClassifySelectedPoints would replace the null field.
            if (SelectedPhysicalPoints == null || !ClassifySelectedPoints(selectedPoints, allSelectedTrimmedCurves))
            {
                return false;
            }

            IDictionary<ITrimmedCurve, LoftEdgeTakeOffVectors> takeOffsD;

            // Traverse the sections (or subsections of sections if they have multicurves, so there will be more 
            //  verges removed somewhere in the middle of the object), and pick up their verges.
            Point3D selectedPoint = Point3D.UnDefined;

            MultiValueDictionary<
                ITrimmedCurve,
                Pair<
                    Pair<Point3D, LoftEdgeTakeOffVectors.TakeOffLocation>,
                    Direction
                >
            >
            currTCurvesToPointDir = TangCurvesToPointAndDir(allSelectedTrimmedCurves);

            bool startSectFound = false;
            bool endSectFound = false;

            foreach (ITrimmedCurve keyTcurve in currTCurvesToPointDir.Keys)
            {
                // Curves of the first section use its precision and update StartTakeOffs, and
                // curves of the last section use its precision and update EndTakeOffs. Curves in
                // neither fall back to the global length accuracy and never change a take-off,
                // because the match loop breaks for them.
                bool startVgeFlag = Sections[0].Curves.Contains(keyTcurve);
                bool endVgeFlag = Sections[SectionsCount - 1].Curves.Contains(keyTcurve);
                double currPrec;
                if (startVgeFlag)
                {
                    currPrec = Sections[0].SectionPrecision;
                }
                else if (endVgeFlag)
                {
                    currPrec = Sections[SectionsCount - 1].SectionPrecision;
                }
                else
                {
                    currPrec = Accuracy.LengthAccuracy;
                }

                foreach (
                    Pair<Pair<Point3D, LoftEdgeTakeOffVectors.TakeOffLocation>, Direction>
                    pointAndDirPair in currTCurvesToPointDir.GetValues(keyTcurve)
                )
                {
                    selectedPoint = pointAndDirPair.First.First;
                    foreach (SelectedPhysicalPoint selPair in SelectedPhysicalPoints.Values)
                    {
                        // Each curve-end entry is tried against every picked point until
                        // RecalculateTakeOff reports that it fixed the vectors; a false result
                        // lets the next picked point try the same entry.
                        if (selectedPoint.IsInVicinity(selPair.point, currPrec))
                        {
                            // Determine whether the curve.Extreme point coincides with a section.verge extreme.
                            if (startVgeFlag)
                            {
                                takeOffsD = StartTakeOffs;
                                startSectFound = true;
                            }
                            else if (endVgeFlag)
                            {
                                takeOffsD = EndTakeOffs;
                                endSectFound = true;
                            }
                            else
                            {
                                break;
                            }

                            if (
                                RecalculateTakeOff(
                                    selPair,
                                    keyTcurve,
                                    startVgeFlag,
                                    endVgeFlag,
                                    startSectFound,
                                    currPrec,
                                    pointAndDirPair,
                                    preselectedFaces,
                                    allSelectedTrimmedCurves,
                                    ref takeOffsD
                                )
                            )
                            {
                                break;
                            }
                        }
                    }
                }

            }

            // Both ends must have matched at least once; a match only at the start or only at the
            // end yields false even though the vectors were changed.
            return startSectFound && endSectFound;
        }

        /// <summary>
        /// Fixes the creation of the LoftEdgeTakeOffVectors for the sections to incorporate the modification
        /// initiated from the selected physical points.
        /// </summary>
        /// <param name="selPair">The OblaLio.Commands.LoftSetForCurves.SelectedPhysicalPoint in subject.</param>
        /// <param name="keyTcurve">The ITrimmedCurve whose TakeOffVectors is to be updated.</param>
        /// <param name="isForFirstSec">
        /// Indicates whether the keyTcurve is or not in the first section (not taking into consideration
        /// the ancillary sections).
        /// </param>
        /// <param name="isForLastSec">
        /// Indicates whether the keyTcurve is or not in the last section (not taking into consideration
        /// the ancillary sections).
        /// </param>
        /// <param name="isStartIn">Indicates whether the start verge of keyTcurve is to be updated.</param>
        /// <param name="prec">The precision in this context.</param>
        /// <param name="pointAndDirPair">
        /// The Pair(Pair(point, location), direction) of the keyTcurve to be fixed. <see cref="TangCurvesToPointAndDir"/>.
        /// </param>
        /// <param name="preselectedFaces">Collection of nominal faces to take into account in the operation.</param>
        /// <param name="allSelectedTrimmedCurves">ICollection of ITrimmedCurves</param>
        /// <param name="takeOffsD">Resultant dictionary</param>
        private bool RecalculateTakeOff(
            SelectedPhysicalPoint selPair,
            ITrimmedCurve keyTcurve,
            bool isForFirstSec,
            bool isForLastSec,
            bool isStartIn,
            double prec,
            Pair<Pair<Point3D, LoftEdgeTakeOffVectors.TakeOffLocation>, Direction> pointAndDirPair,
            ICollection<INominalFace> preselectedFaces,
            ICollection<ITrimmedCurve> allSelectedTrimmedCurves,
            ref IDictionary<ITrimmedCurve, LoftEdgeTakeOffVectors> takeOffsD
        )
        {
            // The middle take-off is always cleared, and the end not named by the entry's location
            // is cleared too, so only the addressed end keeps a vector. For a point-geometry curve
            // whose start was already handled, AtStart is kept so it can be copied to AtEnd below.
            takeOffsD[keyTcurve].AtMiddle = Vector.Zero;
            bool atStart =
                pointAndDirPair.First.Second ==
                LoftEdgeTakeOffVectors.TakeOffLocation.start;
            bool atEnd =
                pointAndDirPair.First.Second ==
                LoftEdgeTakeOffVectors.TakeOffLocation.end;
            if (atStart)
            {
                takeOffsD[keyTcurve].AtEnd = Vector.Zero;
            }
            if (atEnd)
            {
                if (
                    !(keyTcurve.Curve is PointGeometryCurve) || !isStartIn
                )
                {
                    takeOffsD[keyTcurve].AtStart = Vector.Zero;
                }
            }

            // A picked point that is a vertex of a selected curve only turns the existing
            // magnitude onto the entry's stored tangent direction; the neighbour and face logic
            // below is skipped and the result is always true.
            if (selPair.isSelectedCurve)
            {
                if (atStart)
                {
                    takeOffsD[keyTcurve].AtStart = (takeOffsD[keyTcurve].AtStart).Magnitude * pointAndDirPair.Second;
                }
                if (atEnd)
                {
                    takeOffsD[keyTcurve].AtEnd = (takeOffsD[keyTcurve].AtEnd).Magnitude * pointAndDirPair.Second;
                }
                return true;
            }

            // The neighbour is the second section when this curve is in the first section, and the
            // second-to-last section otherwise. It relies on at least two sections being present.
            int neighborSecIndex = isForFirstSec ? 1 : SectionsCount - 2;

            // If this physicalPoint.isSelectedCurve = false --> select the verge of the edge corresponding
            // to the neighbor of the Section.
            // Identifies the neighbor to take the closest point from.
            Point3D keyTcurveVerge = atStart ? keyTcurve.StartPoint : keyTcurve.EndPoint;
            // The search seed is the neighbour's first point if it has points, else its picked
            // physical point, else the start of its first standalone curve; only the neighbour's
            // Points list is searched for something closer.
            Point3D neighborSecClosestP = Sections[neighborSecIndex].Points.Count > 0 ?
                Sections[neighborSecIndex].Points[0].Point :
                Sections[neighborSecIndex].SelectedPhysicalPoint.HasValue ?
                    Sections[neighborSecIndex].SelectedPhysicalPoint.Value.Second :
                    Sections[neighborSecIndex].StandaloneCurves[0].First.StartPoint;
            // Each candidate is compared with the best point found so far, so the loop keeps the
            // closest one.
            for (int i = 1; i < Sections[neighborSecIndex].Points.Count; i++)
            {
                if ((keyTcurveVerge - Sections[neighborSecIndex].Points[i].Point).MagnitudeSquared <
                    (keyTcurveVerge - neighborSecClosestP).MagnitudeSquared)
                {
                    neighborSecClosestP = Sections[neighborSecIndex].Points[i].Point;
                }
            }

            // The default take-off aims from the curve end straight at the nearest neighbour
            // point; the face step below may replace it.
            Direction takeOffDir = new Direction(keyTcurveVerge, neighborSecClosestP);

            RecalculateTakeOffBasedOnFaceTangency(preselectedFaces, selPair, keyTcurve, keyTcurveVerge, neighborSecClosestP, prec, ref takeOffDir);

            // An entry at the middle location assigns neither end here, and keyTcurveVerge was the
            // end point in that case.
            if (atStart)
            {
                takeOffsD[keyTcurve].AtStart = (takeOffsD[keyTcurve].AtStart).Magnitude * takeOffDir;
            }
            else if (atEnd)
            {
                takeOffsD[keyTcurve].AtEnd = (takeOffsD[keyTcurve].AtEnd).Magnitude * takeOffDir;
                // For a point-geometry curve whose start take-off is already set, the end copies
                // the start vector exactly, so both ends of the degenerate curve leave in the same
                // direction and with the same length.
                if (keyTcurve.Curve is PointGeometryCurve && isStartIn &&
                    !Vector.Zero.Equals(takeOffsD[keyTcurve].AtStart))
                {
                    takeOffsD[keyTcurve].AtEnd = takeOffsD[keyTcurve].AtStart;
                }
                else
                {
                    takeOffsD[keyTcurve].AtEnd = (takeOffsD[keyTcurve].AtEnd).Magnitude * takeOffDir;
                }
            }

            // If there is a tangent curve (or several), verify if it is reflected in the TakeOffVectors.
            //  If it is not reflected, add it, and interpret through continuity of aplication,
            //  conserving the magnitudes over a new direction when, this takeOff is more "meanigful".
            bool TakeOffsAreFixed = true;
            bool anyTakeOffFixed = false;
            IEdge isEdge = null;
            // Every selected curve is tested as a possible tangent for each take-off key. prec
            // only grows across iterations, since each edge met, whether a tang or a key, raises
            // it to its own precision or, for a transformed edge, to the precision of its master
            // edge.
            foreach (ITrimmedCurve tang in allSelectedTrimmedCurves)
            {
                if ((isEdge = tang as IEdge) != null)
                {
                    prec = Math.Max(
                        prec,
                        isEdge is TransformedEdge ?
                        ((TransformedEdge)(isEdge as TransformedEdge)).Master.Precision :
                        isEdge.Precision
                    );
                }

                foreach (ITrimmedCurve key in takeOffsD.Keys)
                {
                    // Reset for every key: false when this curve's inner loop finished without a
                    // match, true when it broke on one. anyTakeOffFixed keeps whether any curve did.
                    TakeOffsAreFixed = true;
                    // TakeOffsAreFixed is reset to true for each key and set to false only after
                    // the key fails to match, so after the inner loop it is true exactly when a
                    // key matched and the loop broke. If takeOffsD has no keys, it keeps its
                    // previous value.
                    if ((isEdge = key as IEdge) != null)
                    {
                        prec = Math.Max(
                            prec,
                            isEdge is TransformedEdge ?
                                ((TransformedEdge)(isEdge as TransformedEdge)).Master.Precision :
                                isEdge.Precision
                        );
                    }

                    if (atStart)
                    {
                        // A tangent curve touching the key's start replaces only the direction,
                        // keeping the magnitude and using the tang's outward tangent at whichever
                        // of its ends touches.
                        if (tang.StartPoint.IsInVicinity(key.StartPoint, prec))
                        {
                            takeOffsD[key].AtStart =
                                (takeOffsD[key]).AtStart.Magnitude * TrimmedCurve.StartTangentOut(tang);
                            break;
                        }
                        else if (tang.EndPoint.IsInVicinity(key.StartPoint, prec))
                        {
                            takeOffsD[key].AtStart =
                                (takeOffsD[key]).AtStart.Magnitude * TrimmedCurve.EndTangentOut(tang);
                            break;
                        }
                    }
                    else if (atEnd)
                    {
                        if (tang.StartPoint.IsInVicinity(key.EndPoint, prec))
                        {
                            takeOffsD[key].AtEnd =
                                (takeOffsD[key]).AtEnd.Magnitude * TrimmedCurve.StartTangentOut(tang);
                            break;
                        }
                        else if (tang.EndPoint.IsInVicinity(key.EndPoint, prec))
                        {
                            takeOffsD[key].AtEnd =
                                (takeOffsD[key]).AtEnd.Magnitude * TrimmedCurve.EndTangentOut(tang);
                            break;
                        }
                    }
                    TakeOffsAreFixed = false;
                }
                anyTakeOffFixed |= TakeOffsAreFixed;
            }
            // The result is false only when no selected curve matched any key. With no selected
            // curves at all, the flag keeps its initial true and the result is true.
            if (!TakeOffsAreFixed && !anyTakeOffFixed)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Redirects takeOffDir from the cross-boundary tangents of preselected faces that contain
        /// the picked point. It returns false only when no faces are given and true otherwise, even
        /// if no face contains the point and the direction is left unchanged.
        /// </summary>
        private bool RecalculateTakeOffBasedOnFaceTangency(
            ICollection<INominalFace> preselectedFaces, 
            SelectedPhysicalPoint selPair,
            ITrimmedCurve keyTcurve,
            Point3D keyTcurveVerge,
            Point3D neighborSecClosestP, 
            double prec,
            ref Direction takeOffDir
        )
        {
            if (preselectedFaces == null || preselectedFaces.Count == 0)
            {
                return false;
            }

            // The edge set is created once for all faces, so edges found on an earlier face are
            // evaluated again against each later face that contains the point.
            Set<IEdge> edges = new Set<IEdge>();

            foreach (INominalFace face in preselectedFaces)
            {
                IFace modelerFace = face.ModelerFace;
                if (modelerFace.ContainsPoint(selPair.point))
                {
                    IEdge tCurveEdge = selPair.tCurve as IEdge;
                    if (tCurveEdge != null)
                    {
                        edges.Add(tCurveEdge);
                    }

                    foreach (IEdge edge in modelerFace.Edges)
                    {
                        if (edge.ContainsPoint(selPair.point))
                        {
                            edges.Add(edge);

                        }
                    }

                    Direction tangency = new Direction(keyTcurveVerge, neighborSecClosestP);
                    Direction planarNormal = Direction.Zero;
                    Direction innerDirection = Direction.Zero;

                    Vector accumulatedDirection = Vector.Zero;

                    foreach (IEdge edge in edges)
                    {
                        // The parameter is normalized to the edge interval. For example, an
                        // interval from 2 to 6 with a projected parameter of 3 gives (3 - 2) / 4 =
                        // 0.25.
                        double normalizedParam = (edge.ProjectPointToCurve(selPair.point).Param - edge.Interval.Start) / edge.Interval.Span;
                        if (!EdgeHelper.TryGetCrossBoundaryTangent(face.ModelerFace, edge, normalizedParam, out innerDirection, out planarNormal))
                        {
                            innerDirection = tangency;
                        }
                        else
                        {
                            // Only successful cross-boundary tangents are summed, as unit vectors,
                            // so each edge weighs the same whatever its length.
                            accumulatedDirection += innerDirection.UnitVector;
                        }
                    }

                    if (!Vector.Zero.Equals(accumulatedDirection))
                    {
                        // planarNormal holds the value produced by the last
                        // TryGetCrossBoundaryTangent call in the loop above.
                        if (!Direction.Zero.Equals(planarNormal))
                        {
                            // Projection of the neighbor point on a plane that is normal to 
                            // the current, non-recalculated starTangent.
                            Plane atNormalTakeOffPlane = new Plane(keyTcurveVerge, planarNormal);
                            Point3D projectedPointOnPlane =
                                atNormalTakeOffPlane.ProjectPoint(neighborSecClosestP).Point;

                            // The summed inward direction is kept only when the neighbour point
                            // projects onto the verge itself; otherwise the direction toward the
                            // projected neighbour point on the plane through the verge replaces
                            // it.
                            takeOffDir = accumulatedDirection.Direction;
                            if (!projectedPointOnPlane.IsInVicinity(keyTcurveVerge, prec))
                            {
                                takeOffDir = new Direction(keyTcurveVerge, projectedPointOnPlane);
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Maps each curve in the start and end take-off dictionaries to two entries, one for its
        /// start point and one for its end point. Each entry holds the point, whether that point is
        /// a start verge, an end verge or in the middle of the section, and the outward tangent
        /// there.
        /// </summary>
        private MultiValueDictionary<
            ITrimmedCurve, Pair<Pair<Point3D, 
            LoftEdgeTakeOffVectors.TakeOffLocation>, 
            Direction>
        > TangCurvesToPointAndDir(ICollection<ITrimmedCurve> allSelectedTrimmedCurves)
        {
            MultiValueDictionary<
                ITrimmedCurve,
                Pair<
                    Pair<Point3D, LoftEdgeTakeOffVectors.TakeOffLocation>,
                    Direction
                >
            > tangCurvesToPointAndDir = new MultiValueDictionary<ITrimmedCurve,
                Pair<
                    Pair<Point3D, LoftEdgeTakeOffVectors.TakeOffLocation>,
                    Direction
                >
            >();

            Direction startDir = Direction.Zero;
            IDictionary<ITrimmedCurve, LoftEdgeTakeOffVectors> takeOffsD;
            Point3D selectedPoint = Point3D.UnDefined;

            // Only the first and last sections are visited; when there is a single section, it is
            // treated as the start.
            for (int i = 0; i < SectionsCount; i++)
            {
                if (i == 0) // Current and global TakeOff vector dictionary (start and end).
                {
                    takeOffsD = StartTakeOffs;
                }
                else if (i == SectionsCount - 1)
                {
                    takeOffsD = EndTakeOffs;
                }
                else
                {
                    continue;
                }

                // Identifies the selected point with in the selected curves.
                if (takeOffsD != null)
                {
                    foreach (ITrimmedCurve keyTcurve in takeOffsD.Keys)
                    {
                        startDir = Direction.Zero;
                        int j = 0;
                        // Runs exactly twice: with j = 0 the test 0 == 0 passes and j becomes 1,
                        // then 1 == 0 fails, so the start point is handled first and the end point
                        // second.
                        do
                        {
                            selectedPoint = j == 0 ? keyTcurve.StartPoint : keyTcurve.EndPoint;

                            LoftEdgeTakeOffVectors.TakeOffLocation loc;
                            // The verge check uses exact Equals, not a tolerance, so an end that
                            // is only near a verge is classed as middle. startDir is reset once
                            // per curve, so a middle entry carries whatever direction an earlier
                            // pass for the same curve set, or Direction.Zero.
                            if (!Sections[i].VergesStandaloneCurves.First.Equals(selectedPoint) &&
                                !Sections[i].VergesStandaloneCurves.Second.Equals(selectedPoint)
                            )
                            {
                                loc = LoftEdgeTakeOffVectors.TakeOffLocation.middle;
                            }
                            else if (j == 0)
                            {
                                startDir = TrimmedCurve.StartTangentOut(keyTcurve);
                                loc = LoftEdgeTakeOffVectors.TakeOffLocation.start;
                            }
                            else
                            {
                                startDir = TrimmedCurve.EndTangentOut(keyTcurve);
                                loc = LoftEdgeTakeOffVectors.TakeOffLocation.end;
                            }

                            Pair<Point3D, LoftEdgeTakeOffVectors.TakeOffLocation> keyIcurveLoc =
                                new Pair<Point3D, LoftEdgeTakeOffVectors.TakeOffLocation>(
                                    selectedPoint,
                                    loc
                                );
                            Pair<
                                Pair<Point3D, LoftEdgeTakeOffVectors.TakeOffLocation>,
                                Direction
                            > keyIcurveLocDirPair =
                                new Pair<Pair<Point3D, LoftEdgeTakeOffVectors.TakeOffLocation>, Direction>(
                                    keyIcurveLoc,
                                    startDir
                                );

                            tangCurvesToPointAndDir.Add(keyTcurve, keyIcurveLocDirPair);
                        } while (j++ == 0);
                    }

                    // Clears all three vectors of any take-off key that has no entry in the map.
                    foreach (ITrimmedCurve keyIcurve in takeOffsD.Keys)
                    {
                        if (!tangCurvesToPointAndDir.ContainsKey(keyIcurve))
                        {
                            takeOffsD[keyIcurve].AtStart = Vector.Zero;
                            takeOffsD[keyIcurve].AtMiddle = Vector.Zero;
                            takeOffsD[keyIcurve].AtEnd = Vector.Zero;
                        }
                    }
                }
            }
            return tangCurvesToPointAndDir;
        }

        /// <summary>
        /// For the first and last sections, finds the first picked point touching a start or end of
        /// one of the section's curves. It then replaces the section's whole take-off dictionary
        /// with a single entry for that curve, aimed from the picked point toward a point of the
        /// neighbouring section.
        /// </summary>
        public override bool CreateTakeOffVectors()
        {
            IDictionary<ITrimmedCurve, LoftEdgeTakeOffVectors> takeOffsD;

            // Matched points are removed from this shared pool, so the point used by the first
            // section cannot also be used by the last.
            ICollection<IEvaluation> allSelectedPoints =
                CollectionHelper.Create<IEvaluation>(selectedPhysicalPoints.Keys);
            for (int i = 0; i < SectionsCount; i++)
            {
                IUILoftSection currSec = Sections[i];
                if (i == 0) // Current and global TakeOff vector dictionary (start and end).
                {
                    takeOffsD = startTakeOffs;
                }
                else if (i == SectionsCount - 1)
                {
                    takeOffsD = endTakeOffs;
                }
                else
                {
                    continue;
                }

                // Deals with one given section.
                ITrimmedCurve currCurve = null;
                double currPrec = currSec.SectionPrecision;
                bool startPointInFlag = false;
                bool endPointInFlag = false;
                Point3D interceptPoint = Point3D.UnDefined;
                Point3D neighborPoint = Point3D.UnDefined;
                LoftEdgeTakeOffVectors results;

                // Identifies the selected point with in the selected curves.
                foreach (IEvaluation selPoint in allSelectedPoints)
                {
                    SelectedPhysicalPoint physPointPair = selectedPhysicalPoints[selPoint];
                    foreach (ITrimmedCurve icurve in currSec.Curves)
                    {
                        if (physPointPair.point.IsInVicinity(icurve.StartPoint, currPrec))
                        {
                            // start verge coincidence.
                            startPointInFlag = true;
                        }
                        else if (physPointPair.point.IsInVicinity(icurve.EndPoint, currPrec))
                        {
                            // end verge coincidence.
                            endPointInFlag = true;
                        }
                        else
                        {
                            continue;
                        }

                        // Take note of x curve.
                        currCurve = icurve;

                        interceptPoint = physPointPair.point;
                        allSelectedPoints.Remove(selPoint);
                        break;
                    }
                    if (currCurve != null)
                    {
                        break;
                    }
                }

                // Adjust start and end magnitudes for current keyIcurve.
                double currTakeOffMagnitude = 0;
                // An existing take-off keeps only its magnitude at the matched end. The dictionary
                // is then cleared whether or not a curve matched, so any other curve's take-off in
                // it is dropped.
                if (takeOffsD != null && currCurve != null
                    && (takeOffsD.TryGetValue(currCurve, out results)))
                {
                    if (startPointInFlag)
                    {
                        currTakeOffMagnitude = results.AtStart.Magnitude;
                    }
                    else if (endPointInFlag)
                    {
                        currTakeOffMagnitude = results.AtEnd.Magnitude;
                    }
                    else
                    {
                        continue;
                    }

                    takeOffsD.Clear();
                }
                else if (takeOffsD != null)
                {
                    takeOffsD.Clear();
                }

                // Determines direction through finding the closest multicurve's selectedPoint
                //  in the previous or following Section.
                int neighborSecIndex = i < SectionsCount - 1 ? i + 1 : i - 1;
                IUILoftSection neighborSec = Sections[neighborSecIndex];
                if (neighborSec.SelectedPhysicalPoint.HasValue)
                {
                    neighborPoint = neighborSec.SelectedPhysicalPoint.Value.Second;
                }
                else if (neighborSec.Curves != null && neighborSec.Curves.Count > 0)
                {
                    neighborPoint = CollectionHelper.GetFirstMember<ITrimmedCurve>(neighborSec.Curves).StartPoint;
                }
                else
                {
                    neighborPoint = Point3D.UnDefined;
                }

                double takeOffMagnitude = 0;
                Direction currTakeOffDir = Direction.Zero;
                if (neighborPoint.IsSet)
                {
                    Vector vect = new Vector(interceptPoint, neighborPoint);
                    vect.Decompose(out currTakeOffDir, out takeOffMagnitude);
                }

                // When no usable magnitude was stored, the distance to the neighbour point is
                // used. For example, an intercept at (0,0,0) and a neighbour at (0,0,5) give
                // direction +Z and magnitude 5, so a start match yields a start take-off of
                // (0,0,5).
                if (Accuracy.LengthIsZero(currTakeOffMagnitude))
                {
                    currTakeOffMagnitude = takeOffMagnitude;
                }

                // Set new LoftEdgeTakeOffVectors with found magnitudes and directions for current keyCurve.
                Vector startTakeOff = startPointInFlag ? currTakeOffMagnitude * currTakeOffDir : Vector.Zero;
                // We'll leave middle as no matter what the middle has as aim point from here, we do late
                // recalculations that cover it.
                Vector middleTakeOff = Vector.Zero;
                Vector endTakeOff = endPointInFlag ? currTakeOffMagnitude * currTakeOffDir : Vector.Zero;
                results = new LoftEdgeTakeOffVectors(startTakeOff, middleTakeOff, endTakeOff);

                // Check for initialized or created takeOffs
                if (takeOffsD == null)
                {
                    takeOffsD = new Dictionary<ITrimmedCurve, LoftEdgeTakeOffVectors>();
                    if (i == 0)
                    {
                        startTakeOffs = takeOffsD;
                    }
                    else if (i == SectionsCount - 1)
                    {
                        endTakeOffs = takeOffsD;
                    }
                }
                // A section with no matched curve ends up with an empty dictionary.
                if (results != null && currCurve != null)
                {
                    takeOffsD.Add(currCurve, results);
                }
            }
            return true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The live dictionary, not a copy; ClassifySelectedPoints may replace it.
        /// </summary>
        public IDictionary<IEvaluation, SelectedPhysicalPoint> SelectedPhysicalPoints => selectedPhysicalPoints;

        #endregion

        #region Fields

        /// <summary>
        /// Keyed by the picked evaluation. It is filled by AssignSectionsPhysPoints and may be
        /// rebuilt by ClassifySelectedPoints; both CreateTakeOffVectors variants read it.
        /// </summary>
        private IDictionary<IEvaluation, SelectedPhysicalPoint> selectedPhysicalPoints;

        #endregion
    }
}
