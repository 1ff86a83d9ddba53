/*
 * Holds the ordered sections of a loft, plus any guide curves and centre line, and turns them into
 * solid bodies. CheckGuideCurves merges each composite guide into one curve. It then finds where
 * that curve meets a loop in every section, trims or snaps it, and records the loop and meeting
 * point under the trimmed curve in guideXLoops. DoLoft goes through LoftSections, which builds one
 * body per loop index. Each body comes from a pipe: the loop at that index in every section,
 * gathered by GetLoftPipe. GetMappingCurves adds mapping curves from matching blend points and
 * from guides that touch every loop of the pipe. Guides and the centre line only affect a loft if
 * CheckGuideCurves or CheckCenterLine ran before DoLoft.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shapes = OblaLio.Modeler;
using Geoms = OblaLio.Geometry;
using Collects = OblaLio.Collections;

namespace OblaLio.Modeler
{
    public partial class LoftUnit : ICloneable<LoftUnit>, System.ICloneable
    {
        /// <summary>
        /// Loops are matched across sections by position: loop i of every section forms pipe i. The
        /// loop count is taken from the first section.
        /// </summary>
        private List<NewLoftSection> sections;
        /// <summary>
        /// Each trimmed guide curve maps to pairs of a loop it meets and the meeting point on the
        /// guide. A loop appears once for every one of its master profiles that the guide hit.
        /// </summary>
        private Collects.MultiValueDictionary<Geoms.ITrimmedCurve, Collects.Pair<LoftSectionLoop, Geoms.Point3D>> guideXLoops;
        /// <summary>
        /// Starts at zero and only grows. It takes the largest merge tolerance, or the largest
        /// unsnapped gap, across all guides, and is handed to the guide mapping curves.
        /// </summary>
        private double guideTolerance;
        /// <summary>
        /// When set, SingleLoft's first attempt uses the centre-line loft instead of the standard
        /// loft.
        /// </summary>
        public Geoms.ITrimmedCurve centerLine;
        /// <summary>
        /// Holds the latest DoLoft result from LoftSections, null included.
        /// </summary>
        public IList<ISolidBody> previewBodiesCache;
        /// <summary>
        /// Set when LoftSections yields null or no bodies. It is never cleared here, and Clone
        /// carries it over.
        /// </summary>
        public bool WasEverFailed { get; set; }

        /// <summary>
        /// A loft through the sections in order, with no guide curves yet.
        /// </summary>
        public LoftUnit(IList<NewLoftSection> sections)
        {
            // The list is copied, so later changes to the caller's list don't reach this loft; the
            // section objects themselves are shared.
            this.sections = new List<NewLoftSection>(sections);
            this.guideXLoops = new Collects.MultiValueDictionary<Geoms.ITrimmedCurve, Collects.Pair<LoftSectionLoop, Geoms.Point3D>>();
        }

        /// <summary>
        /// Clones each section, then rebuilds guideXLoops so every pair points at the loop in the
        /// same section and loop position of the clone. Guide curve keys and meeting points are
        /// reused as they are. The centre line and preview cache are not carried over.
        /// </summary>
        public LoftUnit Clone()
        {
            List<NewLoftSection> clonedSections = new List<NewLoftSection>();
            foreach (NewLoftSection section in this.sections)
            {
                clonedSections.Add(section.Clone());
            }
            LoftUnit loftUnit = new LoftUnit(clonedSections);
            loftUnit.WasEverFailed = this.WasEverFailed;
            loftUnit.guideTolerance = this.guideTolerance;
            foreach (KeyValuePair<Geoms.ITrimmedCurve, ICollection<Collects.Pair<LoftSectionLoop, Geoms.Point3D>>> pair in guideXLoops)
            {
                // A pair stores only its loop, not its section, so every section is searched and
                // the section whose Loops contains the loop decides where the copy comes from.
                // Pairs whose loop is in no section are dropped.
                for (int index = 0; index < clonedSections.Count; index++)
                {
                    foreach (Collects.Pair<LoftSectionLoop, Geoms.Point3D> value in (ICollection<Collects.Pair<LoftSectionLoop, Geoms.Point3D>>)pair.Value)
                    {
                        LoftSectionLoop first = value.First;
                        int loopIndex = this.sections[index].Loops.IndexOf(first);
                        if (0 <= loopIndex)
                        {
                            // Assumes the cloned section lists its loops in the same order as the
                            // original.
                            LoftSectionLoop loop = loftUnit.sections[index].Loops[loopIndex];
                            loftUnit.guideXLoops.Add(pair.Key, new Collects.Pair<LoftSectionLoop, Geoms.Point3D>(loop, value.Second));
                        }
                    }
                }
            }
            return loftUnit;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }


        public bool HasGuideCurves()
        {
            // Any key means CheckGuideCurves recorded at least one guide.
            if (this.guideXLoops.KeyCount > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gathers the edges CheckGuideCurve flagged, in section order and then loop order.
        /// Duplicates are kept.
        /// </summary>
        public IList<IEdge> GetOverConstrainedEdges()
        {
            IList<IEdge> returnList = new List<IEdge>();
            foreach (NewLoftSection section in this.Sections)
            {
                foreach (LoftSectionLoop loop in section.Loops)
                {
                    foreach (IEdge edge in loop.OverConstrained)
                    {
                        returnList.Add(edge);
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// A loop that is not Independent counts as tangent-constrained, and the first such loop
        /// ends the search.
        /// </summary>
        public bool HasTangentConstraints()
        {
            foreach (NewLoftSection section in this.Sections)
            {
                foreach (LoftSectionLoop loop in section.Loops)
                {
                    if (!loop.Independent)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public List<NewLoftSection> Sections
        {
            get
            {
                return sections;
            }
        }

        /// <summary>
        /// True only when every section has a Face and all sections share the same hole count
        /// (loops minus one), and that count is above zero. Example: three face sections with 3
        /// loops each give 2 holes each, so the result is true. If one of them has 2 loops, it is
        /// false. With no sections it is false.
        /// </summary>
        public bool BlendFacesWithHoles
        {
            get
            {
                int? holeCount = null;
                foreach (NewLoftSection newLoftSection in this.sections)
                {
                    if (newLoftSection.Face == null)
                        return false;
                    if (!holeCount.HasValue)
                        holeCount = newLoftSection.Loops.Count - 1;
                    else if (holeCount.Value != newLoftSection.Loops.Count - 1)
                        return false;
                }
                return holeCount.HasValue ? holeCount.Value > 0 : false;
            }
        }

        /// <summary>
        /// Several loops per section that are not the faces-with-holes case. Example: two sections
        /// with no Face and 2 loops each give true.
        /// </summary>
        public bool BlendMultiWires
        {
            get
            {
                if (this.sections.Count == 0 || this.BlendFacesWithHoles)
                {
                    return false;
                }
                foreach (NewLoftSection section in this.sections)
                {
                    if (section.Loops.Count > 1)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Neither multi-loop case applies, so each section contributes one loop.
        /// </summary>
        public bool SinglePipe
        {
            get
            {
                return !this.BlendFacesWithHoles && !this.BlendMultiWires;
            }
        }

        /// <summary>
        /// Multi-wire lofts pass outright. Otherwise each loop index compares the closedness of the
        /// first and last sections, skipping loops that are a single point. Example: a closed
        /// circle to an open arc fails, but a closed circle to an apex point passes.
        /// </summary>
        public bool CheckClosedAndOpen
        {
            get
            {
                if (this.BlendMultiWires)
                {
                    return true;
                }
                int loopCount = ((this.sections.Count == 0) ? 0 : this.sections[0].Loops.Count);
                for (int i = 0; i < loopCount; i++)
                {
                    if (this.sections[0].Loops[i].Closed != this.sections[this.sections.Count - 1].Loops[i].Closed && !this.sections[0].Loops[i].IsSinglePoint() && !this.sections[this.sections.Count - 1].Loops[i].IsSinglePoint())
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Stops at the first problem and returns false, with message holding one token for that
        /// problem. Guides recorded before the failure stay in guideXLoops, and the grown
        /// guideTolerance is kept.
        /// </summary>
        public bool CheckGuideCurves(IList<CompositeCurve> guideCurves, out string message, bool periodicLoft)
        {
            message = string.Empty;
            IList<Geoms.ITrimmedCurve> mergedGuides = new List<Geoms.ITrimmedCurve>();
            foreach (CompositeCurve guideCurve in guideCurves)
            {
                // The tolerance is stored squared, so its square root gives a length for merging.
                double tolerance = Math.Sqrt(guideCurve.VertexSquaredTolerance);
                Geoms.ITrimmedCurve guide = MergeTrimmedCurvesSmooth(new List<Geoms.ITrimmedCurve>(guideCurve.TrimmedCurves), tolerance);
                if (guide != null)
                {
                    mergedGuides.Add(guide);
                    // Each merged guide raises guideTolerance to at least its vertex tolerance
                    // plus LengthAccuracy.
                    this.guideTolerance = Math.Max(this.guideTolerance, tolerance + Geoms.Accuracy.LengthAccuracy);
                }
                else
                {
                    message += "FailedToMergeGuideCurves";
                    return false;
                }
            }
            // A guide must pass within FitTolerance (or 1% of the profile length) of a profile to
            // count as meeting it. Gaps above five times FitTolerance lead to snapping.
            double xTolerance = Geoms.Accuracy.FitTolerance;
            double snapTolerance = 5.0 * Geoms.Accuracy.FitTolerance;
            foreach (Geoms.ITrimmedCurve guide in mergedGuides)
            {
                List<Collects.Pair<LoftSectionLoop, Geoms.Point3D>> guideXLoops;
                IList<Geoms.Point3D> xPointsOnGuide = new List<Geoms.Point3D>();
                IList<Geoms.Point3D> xPointOnProfile = new List<Geoms.Point3D>();
                double gap = 0.0;
                // gap receives the largest section gap plus LengthAccuracy for this guide.
                if (!CheckGuideCurve(guide, this.sections, xTolerance, snapTolerance, out guideXLoops, out xPointsOnGuide, out xPointOnProfile, out gap))
                {
                    message = message + " GuideCurveNotIntersect";
                    return false;
                }
                // Example: with FitTolerance f, a gap of 3f needs no snapping, so guideTolerance
                // grows to at least 3f. A gap of 6f leaves guideTolerance alone, and the guide is
                // snapped to the profile points instead.
                bool needsSnapping = gap > snapTolerance;
                if (!needsSnapping)
                {
                    this.guideTolerance = Math.Max(this.guideTolerance, gap);
                }
                Geoms.ITrimmedCurve trimmedGuide = TrimGuideCurve(guide, periodicLoft, xPointsOnGuide, xPointOnProfile, needsSnapping);
                // Pairs are keyed by the trimmed guide, so the mapping curves are built on the
                // trimmed curve, not the merged one.
                this.guideXLoops.AddRange(trimmedGuide, guideXLoops);
            }
            // This check runs after every guide has been recorded, so a failure here still leaves
            // them in guideXLoops.
            if (periodicLoft)
            {
                foreach (Geoms.ITrimmedCurve guide in mergedGuides)
                {
                    if (!Geoms.TrimmedCurve.IsPeriodic(guide))
                    {
                        message += "PeriodicGuideCurveRequired";
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Stores the line, where null clears it, and always returns true.
        /// </summary>
        public bool CheckCenterLine(Geoms.ITrimmedCurve centerLine)
        {
            this.centerLine = centerLine;
            return true;
        }

        /// <summary>
        /// Fewer than two sections, or a multi-wire blend, returns null with an empty message.
        /// These early returns neither mark WasEverFailed nor update the cache.
        /// </summary>
        public IList<ISolidBody> DoLoft(UILoftOptions ops, CopyTracker startTracker, CopyTracker endTracker, out string message)
        {
            message = string.Empty;
            if (this.sections.Count < 2)
            {
                return null;
            }
            if (this.BlendMultiWires)
            {
                return null;
            }
            IList<ISolidBody> result = this.LoftSections(ops, startTracker, endTracker, out message);
            if (result == null || result.Count == 0)
            {
                this.WasEverFailed = true;
            }
            this.previewBodiesCache = result;
            return result;
        }

        /// <summary>
        /// All or nothing: builds one body per loop index of the first section and stops at the
        /// first failure. On failure the bodies already built are disposed and null is returned.
        /// message gathers the messages of every attempted loop.
        /// </summary>
        private IList<ISolidBody> LoftSections(UILoftOptions ops, CopyTracker startTracker, CopyTracker endTracker, out string message)
        {
            message = string.Empty;
            int count = this.sections[0].Loops.Count;
            if (count == 0)
            {
                return null;
            }
            bool allBuilt = true;
            IList<ISolidBody> bodies = new List<ISolidBody>();
            // Sheet-metal blends use SheetMetalLoft, which has no retries. Otherwise SingleLoft is
            // used.
            if (!ops.SheetMetalBlend)
            {
                for (int i = 0; i < count; i++)
                {
                    string itemMessage = null;
                    ISolidBody body = this.SingleLoft(i, ops, startTracker, endTracker, out itemMessage);
                    message += itemMessage;
                    if (body == null)
                    {
                        allBuilt = false;
                        break;
                    }
                    bodies.Add(body);
                }
            }
            else
            {
                for (int j = 0; j < count; j++)
                {
                    string itemMessage = null;
                    ISolidBody body = this.SheetMetalLoft(j, ops, startTracker, endTracker, out itemMessage);
                    message += itemMessage;
                    if (body == null)
                    {
                        allBuilt = false;
                        break;
                    }
                    bodies.Add(body);
                }
            }
            if (!allBuilt)
            {
                foreach (ISolidBody body in bodies)
                {
                    body.Dispose();
                }
                return null;
            }
            return bodies;
        }

        /// <summary>
        /// Up to three attempts. The first uses the standard or centre-line loft. If that fails
        /// with "check_body_error" and no loop is tangent-constrained, a standard loft preferring
        /// skinning is tried. If there is still no body and the pipe has only two loops, the pipe
        /// is reversed and lofted again without skinning. message reflects only the last attempt.
        /// </summary>
        private ISolidBody SingleLoft(int loopIndex, UILoftOptions ops, CopyTracker startTracker, CopyTracker endTracker, out string message)
        {
            IList<LoftSectionLoop> loftPipe = this.GetLoftPipe(loopIndex);
            IList<MappingCurve> mappingCurves = this.GetMappingCurves(loftPipe);
            ISolidBody solidBody = null;
            if (this.centerLine == null)
            {
                solidBody = InteractiveLoft.DoStandardLoft(loftPipe, mappingCurves, ops, startTracker, endTracker, out message);
            }
            else
            {
                solidBody = InteractiveLoft.DoCenterLineLoft(loftPipe, this.centerLine, ops, startTracker, endTracker, out message);
            }
            if (solidBody == null && message.Contains("check_body_error"))
            {
                foreach (LoftSectionLoop loftSectionLoop in loftPipe)
                {
                    // A tangent-constrained loop ends the method with null at once, so the
                    // reversed attempt below is skipped as well.
                    if (!loftSectionLoop.Independent)
                    {
                        return null;
                    }
                }
                // Retry settings go on a new UILoftOptions made from ops rather than on ops
                // itself. This retry always uses the standard loft, even when a centre line is
                // set.
                ops = new UILoftOptions(ops);
                ops.PreferSkinning = true;
                if (DefaultModeler.IsParasolid)
                {
                    ops.OptimizeTolerance = false;
                }
                solidBody = InteractiveLoft.DoStandardLoft(loftPipe, mappingCurves, ops, startTracker, endTracker, out message);
            }
            if (solidBody == null && loftPipe.Count == 2)
            {
                // Reversing the pipe swaps its start and end, so the mapping curves and trackers
                // below must be reversed to match.
                loftPipe = Collects.ListHelper.ReverseList<LoftSectionLoop>(loftPipe);
                ops = new UILoftOptions(ops);
                ops.PreferSkinning = false;
                if (DefaultModeler.IsParasolid)
                {
                    ops.OptimizeTolerance = false;
                }
                // The mapping curves are changed in place: the guide direction flag is flipped,
                // and their point lists are reversed to follow the new section order.
                foreach (MappingCurve mappingCurve in mappingCurves)
                {
                    if (mappingCurve.ReversedGuide != null)
                    {
                        mappingCurve.ReversedGuide = new bool?(!mappingCurve.ReversedGuide.Value);
                    }
                    if (mappingCurve.IntersectionPointsWithProfiles != null)
                    {
                        mappingCurve.IntersectionPointsWithProfiles = Collects.ListHelper.ReverseList<Geoms.Point3D>(mappingCurve.IntersectionPointsWithProfiles);
                    }
                    if (mappingCurve.MappingPoints != null)
                    {
                        mappingCurve.ReverseMappingPoints();
                    }
                }
                if (this.centerLine == null)
                {
                    // The trackers swap because the old end section is now the start.
                    solidBody = InteractiveLoft.DoStandardLoft(loftPipe, mappingCurves, ops, endTracker, startTracker, out message);
                }
                else
                {
                    solidBody = InteractiveLoft.DoCenterLineLoft(loftPipe, this.centerLine, ops, endTracker, startTracker, out message);
                }
            }
            return solidBody;
        }

        private ISolidBody SheetMetalLoft(int loopIndex, UILoftOptions ops, CopyTracker startTracker, CopyTracker endTracker, out string message)
        {
            // Uses the same pipe as SingleLoft but passes no mapping curves to the sheet-metal
            // loft.
            IList<LoftSectionLoop> loftPipe = this.GetLoftPipe(loopIndex);
            this.GetMappingCurves(loftPipe);
            return InteractiveLoft.DoSheetMetalLoft(loftPipe, ops, startTracker, endTracker, out message);
        }

        /// <summary>
        /// Takes the loop at this position from every section, in section order.
        /// </summary>
        public IList<LoftSectionLoop> GetLoftPipe(int index)
        {
            IList<LoftSectionLoop> list = new List<LoftSectionLoop>();
            foreach (NewLoftSection section in this.sections)
            {
                list.Add(section.Loops[index]);
            }
            return list;
        }

        /// <summary>
        /// Builds two kinds of curve. Point curves join the matching BlendPoints of every loop, but
        /// only when all loops have the same point count. Guide curves come from each guide that
        /// touches every loop of this pipe. Fewer than two loops gives an empty list.
        /// </summary>
        private IList<MappingCurve> GetMappingCurves(IList<LoftSectionLoop> pipe)
        {
            IList<MappingCurve> mappingCurves = new List<MappingCurve>();
            if (pipe == null || pipe.Count < 2)
            {
                return mappingCurves;
            }
            // Example: loops with 4, 4 and 4 points give 4 point curves of 3 points each. Counts
            // of 4, 4 and 3 reset pointCount to null, so no point curves are made.
            int? pointCount = null;
            foreach (LoftSectionLoop loftSectionLoop in pipe)
            {
                if (pointCount == null)
                {
                    pointCount = loftSectionLoop.Points.Count;
                }
                else if (pointCount.Value != loftSectionLoop.Points.Count)
                {
                    pointCount = null;
                    break;
                }
            }
            if (pointCount != null)
            {
                for (int i = 0; i < pointCount.Value; i++)
                {
                    IList<BlendPoint> blendPoints = new List<BlendPoint>();
                    foreach (LoftSectionLoop loftSectionLoop in pipe)
                    {
                        BlendPoint blendPoint = loftSectionLoop.Points[i];
                        // A new BlendPoint is built so that applying the matrix does not move the
                        // loop's own point.
                        BlendPoint movedPoint = new BlendPoint(blendPoint.Point, blendPoint.Type);
                        // Points are moved into place by the loop's matrix, which is why the
                        // mapping curve gets the identity matrix.
                        if (loftSectionLoop.Matrix != Geoms.Matrix.Identity)
                        {
                            movedPoint.Point = loftSectionLoop.Matrix * movedPoint.Point;
                        }
                        blendPoints.Add(movedPoint);
                    }
                    mappingCurves.Add(new MappingCurve(blendPoints, Geoms.Matrix.Identity, Geoms.Accuracy.LengthAccuracy));
                }
            }
            Collects.Set<LoftSectionLoop> pipeSet = new Collects.Set<LoftSectionLoop>(pipe);
            foreach (KeyValuePair<Geoms.ITrimmedCurve, ICollection<Collects.Pair<LoftSectionLoop, Geoms.Point3D>>> pair in this.guideXLoops)
            {
                // guidePoints collects the points for every loop this guide met, including loops
                // outside this pipe.
                Collects.Set<LoftSectionLoop> touchedLoops = new Collects.Set<LoftSectionLoop>();
                IList<Geoms.Point3D> guidePoints = new List<Geoms.Point3D>();
                foreach (Collects.Pair<LoftSectionLoop, Geoms.Point3D> loopAndPoint in (IEnumerable<Collects.Pair<LoftSectionLoop, Geoms.Point3D>>)pair.Value)
                {
                    touchedLoops.Add(loopAndPoint.First);
                    guidePoints.Add(loopAndPoint.Second);
                }
                // Only this pipe's loops can be missed. A guide that met every one of them is
                // used, even if it also met other loops.
                Collects.Set<LoftSectionLoop> missedLoops = pipeSet - touchedLoops;
                if (0 == missedLoops.Count)
                {
                    mappingCurves.Add(new MappingCurve(pair.Key, guidePoints, Geoms.Matrix.Identity, this.guideTolerance));
                }
            }
            return mappingCurves;
        }

        /// <summary>
        /// A single piece is returned unchanged. Otherwise a smooth merge is tried. If that fails
        /// and the modeler reports one angle per joint (for example 2 angles for 3 pieces), an
        /// approximate merge is tried, but only when no joint angle exceeds AngularThreshold. A
        /// null result makes the caller report FailedToMergeGuideCurves.
        /// </summary>
        private static Geoms.ITrimmedCurve MergeTrimmedCurvesSmooth(IList<Geoms.ITrimmedCurve> guide, double precision)
        {
            if (guide.Count == 1)
            {
                return Collects.CollectionHelper.GetFirstMember<Geoms.ITrimmedCurve>(guide);
            }
            IList<double> jointAngles = null;
            Geoms.ITrimmedCurve trimmedCurve = DefaultModeler.Modeler.MergeTrimmedCurvesSmooth(guide, precision, out jointAngles);
            if (trimmedCurve == null && jointAngles != null && jointAngles.Count == guide.Count - 1)
            {
                bool hasSharpJoint = false;
                foreach (double angle in jointAngles)
                {
                    if (Geoms.UIAccuracy.AngularThreshold < angle)
                    {
                        hasSharpJoint = true;
                        break;
                    }
                }
                if (!hasSharpJoint)
                {
                    // The -1 start means an unreported error is treated as a failure, just like an
                    // error above max(FitTolerance, precision).
                    double error = -1.0;
                    trimmedCurve = DefaultModeler.Modeler.MergeTrimmedCurvesApproximately(guide, out error);
                    if (trimmedCurve != null && (error < 0.0 || error > Math.Max(Geoms.Accuracy.FitTolerance, precision)))
                    {
                        trimmedCurve = null;
                    }
                }
            }
            return trimmedCurve;
        }

        /// <summary>
        /// Tests the guide against every master profile of every loop in each section, each placed
        /// by its loop's matrix. Each profile it comes close to records a loop-and-point pair. The
        /// last hit in a section supplies that section's entries in xPointsOnGuide and
        /// xPointsOnProfile. A section with no hit makes the result false, so the point lists hold
        /// one entry per section only on success.
        /// </summary>
        private static bool CheckGuideCurve(Geoms.ITrimmedCurve guide, IList<NewLoftSection> sections, double xTolerance, double snapTolerance, out List<Collects.Pair<LoftSectionLoop, Geoms.Point3D>> xLoops, out IList<Geoms.Point3D> xPointsOnGuide, out IList<Geoms.Point3D> xPointsOnProfile, out double xguideTolerance)
        {
            xLoops = new List<Collects.Pair<LoftSectionLoop, Geoms.Point3D>>();
            xPointsOnGuide = new List<Geoms.Point3D>();
            xPointsOnProfile = new List<Geoms.Point3D>();
            xguideTolerance = 0.0;
            foreach (NewLoftSection section in sections)
            {
                bool found = false;
                Geoms.Point3D guidePoint = Geoms.Point3D.Origin;
                Geoms.Point3D profilePoint = Geoms.Point3D.Origin;
                // Placeholder only; TryGetClosestSpan overwrites gap for every profile tested.
                double gap = 10000000000.0;
                foreach (LoftSectionLoop loftSectionLoop in section.Loops)
                {
                    foreach (Geoms.ITrimmedCurve trimmedCurve in loftSectionLoop.MasterProfiles)
                    {
                        Geoms.ITrimmedCurve placedProfile = trimmedCurve;
                        if (loftSectionLoop.Matrix != Geoms.Matrix.Identity)
                        {
                            placedProfile = Geoms.TrimmedCurve.Create(trimmedCurve, loftSectionLoop.Matrix);
                        }
                        Geoms.Point3D candidateGuidePoint = Geoms.Point3D.Origin;
                        Geoms.Point3D candidateProfilePoint = Geoms.Point3D.Origin;
                        bool hasSpan = DefaultModeler.Modeler.TryGetClosestSpan(guide, placedProfile, out candidateGuidePoint, out candidateProfilePoint, out gap);
                        // Example: a profile of length 50 accepts gaps under 0.5, unless
                        // FitTolerance is larger.
                        double nearTolerance = Math.Max(placedProfile.Length * 0.01, xTolerance);
                        if (hasSpan && gap < nearTolerance)
                        {
                            guidePoint = candidateGuidePoint;
                            profilePoint = candidateProfilePoint;
                            // On an open profile, a point near an end is snapped to that end, with
                            // the start checked first, so the guide meets the profile exactly at a
                            // vertex.
                            if (!Geoms.TrimmedCurve.IsPeriodic(placedProfile))
                            {
                                double startDistance = Geoms.Point3D.GetDistanceOfTwoPoints(profilePoint, placedProfile.StartPoint);
                                double endDistance = Geoms.Point3D.GetDistanceOfTwoPoints(profilePoint, placedProfile.EndPoint);
                                if (startDistance < nearTolerance)
                                {
                                    profilePoint = placedProfile.StartPoint;
                                }
                                else if (endDistance < nearTolerance)
                                {
                                    profilePoint = placedProfile.EndPoint;
                                }
                            }
                            // The same end snapping on an open guide keeps later trimming exactly
                            // at the guide's own ends.
                            if (!Geoms.TrimmedCurve.IsPeriodic(guide))
                            {
                                double guideStartDistance = Geoms.Point3D.GetDistanceOfTwoPoints(guidePoint, guide.StartPoint);
                                double guideEndDistance = Geoms.Point3D.GetDistanceOfTwoPoints(guidePoint, guide.EndPoint);
                                if (guideStartDistance < nearTolerance)
                                {
                                    guidePoint = guide.StartPoint;
                                }
                                else if (guideEndDistance < nearTolerance)
                                {
                                    guidePoint = guide.EndPoint;
                                }
                            }
                            double distanceOfTwoPoints = Geoms.Point3D.GetDistanceOfTwoPoints(profilePoint, guidePoint);
                            // Snapping can move the two points apart, so gap keeps the larger of
                            // the measured span and the distance after snapping.
                            gap = Math.Max(gap, distanceOfTwoPoints);
                            found = true;
                            xLoops.Add(new Collects.Pair<LoftSectionLoop, Geoms.Point3D>(loftSectionLoop, guidePoint));
                            xguideTolerance = Math.Max(xguideTolerance, gap + Geoms.Accuracy.LengthAccuracy);
                            // For a tangent-constrained loop, the tangent edge matching this
                            // profile is checked. If the guide's tangent runs within
                            // TangentDotTolerance of parallel to the tangent face's normal at the
                            // meeting point, the edge is flagged as over-constrained. The normal
                            // variable is reused to hold the guide direction.
                            if (!loftSectionLoop.Independent)
                            {
                                foreach (Collects.Pair<IEdge, IFace> pair in loftSectionLoop.TangentEdgeFacePairs)
                                {
                                    if (pair.First == trimmedCurve)
                                    {
                                        Geoms.ISurfaceEvaluation surfaceEvaluation = pair.Second.ProjectPointToSurface(profilePoint);
                                        Geoms.ICurveEvaluation curveEvaluation = guide.ProjectPointToCurve(guidePoint);
                                        Geoms.Direction normal = surfaceEvaluation.Normal;
                                        Geoms.Vector unitVector = normal.UnitVector;
                                        Geoms.Vector derivative = curveEvaluation.Derivative;
                                        normal = derivative.Direction;
                                        double value = Geoms.Vector.Dot(unitVector, normal.UnitVector);
                                        if (Geoms.Accuracy.TangentDotTolerance > 1.0 - Math.Abs(value))
                                        {
                                            loftSectionLoop.OverConstrained.Add(pair.First);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (!found)
                {
                    return false;
                }
                // Only the last hit in this section supplies the points used for trimming.
                xPointsOnGuide.Add(guidePoint);
                xPointsOnProfile.Add(profilePoint);
            }
            return true;
        }

        /// <summary>
        /// For a non-periodic loft, the guide is cut between the parameters of the first and last
        /// meeting points. A periodic guide picks one of two arcs, and an open guide is snapped
        /// first when needed. For a periodic loft, an open guide is returned unchanged. A periodic
        /// guide becomes one full period starting at the first meeting point, reversed if needed so
        /// it runs in section order.
        /// </summary>
        private static Geoms.ITrimmedCurve TrimGuideCurve(Geoms.ITrimmedCurve guide, bool periodicLoft, IList<Geoms.Point3D> xPointsOnGuide, IList<Geoms.Point3D> xPointsOnProfile, bool needsSnapping)
        {
            if (!periodicLoft)
            {
                double firstParam = guide.ProjectPoint(Collects.CollectionHelper.GetFirstMember<Geoms.Point3D>(xPointsOnGuide)).Param;
                double lastParam = guide.ProjectPoint(Collects.CollectionHelper.GetLastMember<Geoms.Point3D>(xPointsOnGuide)).Param;
                Geoms.ITrimmedCurve trimmedCurve;
                if (Geoms.TrimmedCurve.IsPeriodic(guide))
                {
                    double period = guide.Parameterization.Period;
                    Geoms.ITrimmedCurve directArc = new Geoms.TrimmedCurve(guide.Curve, Geoms.Interval.CreatePositive(firstParam, lastParam));
                    // Example: with period 2π, a first parameter of 5 and a last of 1, the wrapped
                    // arc is built from 5 to 1+2π, crossing the seam.
                    double start = (firstParam < lastParam) ? (firstParam + period) : firstParam;
                    double end = (firstParam < lastParam) ? lastParam : (lastParam + period);
                    Geoms.ITrimmedCurve wrappedArc = new Geoms.TrimmedCurve(guide.Curve, Geoms.Interval.CreatePositive(start, end));
                    // With only two meeting points the shorter arc wins. With more, the direct arc
                    // is kept only if it holds every inner meeting point.
                    if (2 == xPointsOnGuide.Count)
                    {
                        if (directArc.Length <= wrappedArc.Length)
                        {
                            trimmedCurve = directArc;
                        }
                        else
                        {
                            trimmedCurve = wrappedArc;
                        }
                    }
                    else
                    {
                        bool containsAllPoints = true;
                        for (int i = 1; i < xPointsOnGuide.Count - 1; i++)
                        {
                            if (!directArc.ContainsPoint(xPointsOnGuide[i]))
                            {
                                containsAllPoints = false;
                                break;
                            }
                        }
                        if (containsAllPoints)
                        {
                            trimmedCurve = directArc;
                        }
                        else
                        {
                            trimmedCurve = wrappedArc;
                        }
                    }
                }
                else if (needsSnapping)
                {
                    trimmedCurve = SnapGuideCurveToPoints(guide, xPointsOnProfile);
                    Geoms.ICurve snappedCurve = trimmedCurve.Curve;
                    Geoms.Interval interval = Geoms.Interval.CreatePositive(firstParam, lastParam);
                    trimmedCurve = new Geoms.TrimmedCurve(snappedCurve, interval);
                }
                else
                {
                    Geoms.ICurve guideCurve = guide.Curve;
                    Geoms.Interval interval = Geoms.Interval.CreatePositive(firstParam, lastParam);
                    trimmedCurve = new Geoms.TrimmedCurve(guideCurve, interval);
                }
                return trimmedCurve;
            }
            if (!Geoms.TrimmedCurve.IsPeriodic(guide))
            {
                return guide;
            }
            // The full period begins at the first section's meeting point, so the loop closes
            // there.
            double startParam = guide.ProjectPoint(Collects.CollectionHelper.GetFirstMember<Geoms.Point3D>(xPointsOnGuide)).Param;
            Geoms.ITrimmedCurve periodCurve = new Geoms.TrimmedCurve(guide.Curve, Geoms.Interval.CreatePositive(startParam, startParam + guide.Parameterization.Period));
            double shortestStep = double.MaxValue;
            Geoms.Vector shortestVector = Geoms.Vector.Zero;
            Geoms.Point3D stepStart = Geoms.Point3D.Origin;
            // Finds the shortest step between consecutive meeting points, including the wrap from
            // last back to first. Example: for points A, B, C where B−A is shortest, the tangent
            // at the middle of AB is tested. If the tangent points from B toward A, the dot
            // product is negative and the curve is reversed.
            for (int j = 0; j < xPointsOnGuide.Count; j++)
            {
                int next = (j + 1 < xPointsOnGuide.Count) ? (j + 1) : 0;
                Geoms.Vector step = xPointsOnGuide[next] - xPointsOnGuide[j];
                if (step.Magnitude < shortestStep)
                {
                    shortestStep = step.Magnitude;
                    shortestVector = step;
                    stepStart = xPointsOnGuide[j];
                }
            }
            Geoms.Point3D midPoint = stepStart + shortestVector / 2.0;
            double midParam = periodCurve.ProjectPoint(midPoint).Param;
            if (Geoms.Vector.Dot(guide.Evaluate(midParam).Tangent, shortestVector.Direction) < 0.0)
            {
                periodCurve = Geoms.TrimmedCurve.ReverseTrimmedCurve(periodCurve);
            }
            return periodCurve;
        }

        /// <summary>
        /// Converts the guide to a spline and snaps it to the profile points. If either step yields
        /// null, the input guide is returned unchanged.
        /// </summary>
        private static Geoms.ITrimmedCurve SnapGuideCurveToPoints(Geoms.ITrimmedCurve guide, IList<Geoms.Point3D> intPoints)
        {
            Geoms.ITrimmedCurve trimmedCurve = guide;
            Geoms.ISpline spline = DefaultModeler.Modeler.ConvertToSpline(guide, true, Geoms.Accuracy.LengthAccuracy);
            if (spline != null)
            {
                Geoms.ISpline snappedSpline = DefaultModeler.Modeler.SnapCurveToPoints(spline, intPoints);
                if (snappedSpline != null)
                {
                    trimmedCurve = Geoms.TrimmedCurve.Create(snappedSpline);
                }
            }
            return trimmedCurve;
        }
    }
}
