/*
 * Computes and presents one body occurrence's cross-section by a plane: the cut curves, the
 * cross-hatching, selection hits on cuts and edges, and drawing. All geometry is built on the
 * master body in master coordinates and mapped to the occurrence with TransFromMaster, while
 * cursor rays are mapped the other way with TransToMaster. A plain cross section uses the master
 * section's cuts and a single CrossHatching. A published composite cross section instead clips the
 * cuts to each composite segment (UpdateBoundary, TryComputeCompositeSectionCuts) and builds one
 * hatching per segment (UpdateCompositeHatching). These results are cached in fields and cleared
 * by CheckUpdate when the cross section's update state changes, so the Update methods must run
 * before drawing or querying reads the cached collections.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Section;
using Geo = OblaLio.Geometry;
using Modeler = OblaLio.Modeler;
using Gx = DxWrapper.Gx;
using Vector3 = DxWrapper.Vector3;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds the master section and the transform between master and occurrence. Results handed to
    /// callers, such as GetCrossSection, GetHatching and selection hit points, are mapped into
    /// occurrence space; internal caches stay in master space.
    /// </summary>
    public class BodySection : IBodySection, ISelectable
    {
        #region State

        /// <summary>
        /// The underlying section
        /// </summary>
        protected readonly ICrossSection xsec;

        /// <summary>
        /// Section is an IDependentSection that relies on a composite section
        /// </summary>
        protected readonly bool isComposite;

        /// <summary>
        /// Section is associated with a form that is or was published
        /// </summary>
        protected readonly bool isPublished;
        /// <summary>
        /// Set from the cross section by an "as" cast in the constructor, so it is null whenever
        /// the cross section is not composite; isComposite records exactly that.
        /// </summary>
        protected readonly ICompositeCrossSection compositeXsec;
        /// <summary>
        /// Likewise null unless the cross section is a published composite. CheckUpdate reads its
        /// update state and IsCompositeEmpty reads its bounding box.
        /// </summary>
        protected readonly IPublishedCompositeCrossSectionBase publishedCompositeXsec;
        /// <summary>
        /// Cut curves clipped to the composite segments, in master coordinates, each with the face
        /// it came from. Null means not yet built or cleared by CheckUpdate; UpdateBoundary
        /// rebuilds it, and while it is non-null, selection and face drawing on a published section
        /// read it instead of the plain cuts.
        /// </summary>
        protected ICollection<SelectableCutResult> clippedCutResultsTrimetric;
        /// <summary>
        /// This field and the next hold the solid and surface hatch lines gathered from every
        /// composite segment by UpdateCompositeHatching. They are null until built and are reset
        /// whenever the per-segment hatching has to be rebuilt.
        /// </summary>
        protected ICollection<HatchLine> clippedSolidHatchLinesTrimetric;
        protected ICollection<HatchLine> clippedSurfaceHatchLinesTrimetric;
        /// <summary>
        /// Cached result of IsCompositeEmpty; null means unknown and forces a new walk of the
        /// segments on the next read.
        /// </summary>
        protected bool? isEmptyComposite;

        /// <summary>
        /// CheckUpdate clears both flags when the published state changes. UpdateCompositeHatching
        /// sets the hatch flag and UpdateBoundary sets the trim flag once their caches are filled.
        /// </summary>
        protected bool hatchLinesUpToDate;
        protected bool trimCurvesUpToDate;

        /// <summary>
        /// The hatching for each segment of the dependent cross section
        /// </summary>
        protected List<CrossHatching> compositeHatching;

        /// <summary>
        /// The update state as of when we last updated the composite segments
        /// (or null if we have never updated)
        /// </summary>
        private IUpdateState lastXsecUpdateState;

        /// <summary>
        /// Indication of whether we should serialize the composite hatch parameters that we are currently using
        /// </summary>
        private bool GenerateHatchCosmetics_shouldWrite_published;

        /// <summary>
        /// Indication of whether the GenerateHatchCosmetics_shouldWrite_published should specify to exclude the body
        /// </summary>
        private bool? GenerateHatchCosmetics_exclude_published;

        private readonly INominalBody nomBody;
        /// <summary>
        /// Transform from master to this occurrence, taken from GetMaster in the constructor and
        /// fixed for the object's life. GetStatus reports DeadModified once the body's current
        /// transform differs from it.
        /// </summary>
        private readonly Matrix transFromMaster;
        /// <summary>
        /// Inverse of transFromMaster, filled lazily by the TransToMaster property on first use.
        /// </summary>
        private Matrix transToMaster;
        /// <summary>
        /// The master definition's change state at construction. GetStatus compares it with the
        /// current state to detect edits to the master.
        /// </summary>
        private readonly ChangeState nomBodyMasterChangeState;
        /// <summary>
        /// The section of the master body by the master-space plane, obtained from SectionManager,
        /// so occurrences of one master with equal planes can share it.
        /// </summary>
        protected readonly PlanarSection section;
        /// <summary>
        /// Single hatching used outside the published path. UpdateHatching creates it lazily, and
        /// it stays null until the hatch settings first allow writing.
        /// </summary>
        private CrossHatching hatching;
        private readonly int tessellationQuality;
        private IHatchSettings hatchSettings;
        /// <summary>
        /// Makes UpdateHatching build a Coincident rather than a Coplanar hatching; it is false
        /// when no settings are given.
        /// </summary>
        private readonly bool hatchCoincidentFaces;
        /// <summary>
        /// Caches tessellated polylines of cut curves, built with the tessellation quality and the
        /// occurrence transform; DrawSectionCut reads its renderings.
        /// </summary>
        private readonly CurveRenderingDictionary renderingCache;
        /// <summary>
        /// Filled once by SmoothEdgeIntersectionPoints, already mapped into occurrence space, and
        /// never reset afterwards.
        /// </summary>
        private IList<Point3D> smoothEdgeIntersectionPoints;
        /// <summary>
        /// This field and the next cache ExcludeBodyFromHatching against the hatch settings'
        /// exclusion update state.
        /// </summary>
        private bool wasExcluded;
        private ObjectId lastExclusionUpdateState;
        /// <summary>
        /// Bounding box of the cuts under the identity transform, computed on the first suitable
        /// request in GetMasterBoundingBox.
        /// </summary>
        private Box? masterBox;
        /// <summary>
        /// Counterparts of the _published pair for the non-published path: UpdateHatching fills
        /// them and hatching_HatchingCalculated consumes them.
        /// </summary>
        private bool GenerateHatchCosmetics_shouldWrite;
        private bool? GenerateHatchCosmetics_exclude;
        /// <summary>
        /// Document update state seen by the last non-published UpdateHatching call; an unchanged
        /// state makes that call return false at once.
        /// </summary>
        private ObjectId lastUpdateStateOfAllDocuments;

        /// <summary>
        /// The section of the body's master by the plane. The master plane in knownMasterSectionPlane
        /// is reused while the body's transform from its master is knownTransFromMaster; otherwise both
        /// are filled in for the next call.
        /// </summary>
        public BodySection(IPlane sectionPlane, INominalBody nomBody, ICrossSection xsec, ref Matrix knownTransFromMaster, ref IPlane knownMasterSectionPlane, IHatchSettings settings, int tessellationQuality)
        {
            this.xsec = xsec;
            // Both casts may yield null; the two flags below are derived from them, so the later
            // code tests the flags rather than repeating the casts.
            compositeXsec = xsec as ICompositeCrossSection;
            publishedCompositeXsec = xsec as IPublishedCompositeCrossSectionBase;
            isComposite = compositeXsec != null;
            isPublished = publishedCompositeXsec != null;
            this.nomBody = nomBody;
            hatchSettings = settings;
            // Hatch settings may be null here, so the coincident-face flag is read only when
            // settings exist.
            hatchCoincidentFaces = settings != null && settings.HatchCoincidentFaces;
            this.tessellationQuality = tessellationQuality;

            // GetMaster returns the master body and fills transFromMaster with the
            // master-to-occurrence transform, which every later mapping relies on.
            INominalBodyMaster master = nomBody.GetMaster(out transFromMaster);
            // The master-space plane is recomputed only when none is known yet or the caller's
            // known transform differs. Callers that section many occurrences sharing one transform
            // with one plane therefore transform the plane once and pass it back in.
            if (knownMasterSectionPlane == null || knownTransFromMaster != transFromMaster)
            {
                knownTransFromMaster = transFromMaster;
                // transFromMaster maps master to occurrence, so its inverse carries the
                // occurrence-space plane into master space; with an identity transform the given
                // plane is used as is.
                knownMasterSectionPlane = transFromMaster.IsIdentity ? sectionPlane : sectionPlane.CreateTransformedCopy(transFromMaster.Inverse);
            }
            // The change state is captured here, before the section is demanded, so that GetStatus
            // can later tell whether the master changed after this point.
            nomBodyMasterChangeState = master.Definition.ChangeState;
            // The section is demanded on the master body, not the occurrence, which is why all
            // cached geometry in this class is in master coordinates.
            section = SectionManager.DemandPlanarSection(master, knownMasterSectionPlane, true);
            // The rendering cache is given the master-to-occurrence transform, so master-space cut
            // curves passed to DrawSectionCut come back positioned for the occurrence.
            renderingCache = new CurveRenderingDictionary(tessellationQuality, transFromMaster);
        }

        /// <summary>
        /// Check to see if we need to recalculate the hatching because the cross-section has changed
        /// </summary>
        private void CheckUpdate()
        {
            // Only published composite cross sections carry an update state; for any other cross
            // section this method never invalidates anything.
            IPublishedCompositeCrossSectionBase pocs = publishedCompositeXsec;
            if (pocs != null )
            {
                IUpdateState currentState = pocs.UpdateState;
                // The states are compared with == on an interface type, which is a reference
                // comparison, so the cache is kept only while the very same state object is
                // returned.
                if (currentState == lastXsecUpdateState) return;

                // Control for a modification to the form/plane
                lastXsecUpdateState = currentState;
                // Clearing these forces IsCompositeEmpty, UpdateBoundary and
                // UpdateCompositeHatching to rebuild on their next call; the single hatching of
                // the non-published path is not touched.
                isEmptyComposite = null;
                clippedCutResultsTrimetric = null;
                clippedSolidHatchLinesTrimetric = null;
                clippedSurfaceHatchLinesTrimetric = null;
                trimCurvesUpToDate = false;
                hatchLinesUpToDate = false;
            }   
        }

        protected bool IsComposite { get { return isComposite; } }

        protected bool IsPublished { get { return isPublished; } }

        public ICrossSection CrossSection { get { return xsec; } }
        #endregion

        #region Hatching

        /// <summary>
        /// Brings existing per-segment hatchings in line with new cosmetics without rebuilding
        /// them. Returns false when the count of segments with a type and a plane differs from
        /// compositeHatching.Count, or a segment's hatching or master section is missing. Returns
        /// true when a hatching's section no longer matches its segment's master section, or when
        /// any attribute was changed. Otherwise returns false. compositeHatching must be non-null.
        /// </summary>
        protected bool TryUpdateExistingCompositeHatching(bool ignoreSolidHatchLines, double angle, double spacing, double phase,
                                                          CompositeSegment[] compositeSegments)
        {
            // Check current expectations
            int count = 0;
            foreach (CompositeSegment segment in compositeSegments)
            {
                if (segment.Type != CompositeSegmentType.None && segment.Plane != null) ++count;
            }

            // UpdateCompositeHatching adds at most one hatching per such segment, in segment
            // order, so equal counts let counter pair each segment with its hatching by position.
            if (count != compositeHatching.Count) return false;

            Matrix transToMaster = TransToMaster;

            int counter = 0;
            bool changed = false;
            for (var i = 0; i < compositeSegments.Length; ++i)
            {
                if (compositeSegments[i].Type != CompositeSegmentType.None)
                {
                    IPlane plane = compositeSegments[i].Plane;
                    if (plane != null)
                    {
                        // Segment planes are in occurrence coordinates, while hatchings are built
                        // on master-space sections, so the plane is carried into master space
                        // before the section lookup.
                        if (!transToMaster.IsIdentity)
                        {
                            plane = plane.CreateTransformedCopy(transToMaster);
                        }
                        CrossHatching hatching = compositeHatching[counter++];
                        if (hatching == null) return false;
                        PlanarSection masterSection = SectionManager.DemandPlanarSection(section.MasterBody, plane, true);
                        if (masterSection == null) return false;
                        // A mismatch is reported as true, which the caller treats as a change,
                        // clearing hatchLinesUpToDate so the hatchings are rebuilt for the new
                        // sections.
                        if (!hatching.Section.Matches(masterSection.MasterBody, masterSection.SectionPlane, true)) return true;

                        // Attributes
                        if (hatching.IgnoreSolidHatchLines != ignoreSolidHatchLines)
                        {
                            hatching.IgnoreSolidHatchLines = ignoreSolidHatchLines;
                            changed = true;
                        }
                        if (!Accuracy.EqualAngles(angle, hatching.Angle))
                        {
                            hatching.Angle = angle;
                            changed = true;
                        }
                        // A spacing of zero from the settings leaves the hatching's current
                        // spacing in place instead of overwriting it.
                        if (spacing != 0D && !Accuracy.EqualLengths(spacing, hatching.Spacing))
                        {
                            hatching.Spacing = spacing;
                            changed = true;
                        }
                        // Only the segment at index 0 has its phase compared, since the later
                        // segments were given phases derived from the first calculated phase. If
                        // index 0 has type None or no plane, no phase is compared at all.
                        if (i == 0 && !Accuracy.EqualLengths(phase, hatching.Phase))
                        {
                            hatching.Phase = phase;
                            changed = true;
                        }
                    }
                }
            }

            if ( changed )
                return true;

            return false;
        }

        /// <summary>
        /// A composite section counts as empty when it has no segments, or when every segment with
        /// a type and a plane yields an empty master section. The first non-empty one ends the
        /// walk. The answer is cached in isEmptyComposite until CheckUpdate clears it.
        /// </summary>
        private bool IsCompositeEmpty
        {
            get
            {
                CheckUpdate();
                if (!isEmptyComposite.HasValue)
                {
                    Box box = publishedCompositeXsec.GetBoundingBox(Matrix.Identity);
                    // An empty bounding box is replaced by a unit cube centred on the origin,
                    // spanning -0.5 to 0.5 on each axis, so the segment query still receives a
                    // finite region.
                    if (box.IsEmpty) box = new Box(-0.5, -0.5, -0.5, 0.5, 0.5, 0.5);

                    CompositeSegment[] compositeSegments = compositeXsec.GetCompositeSegments(box, compositeXsec.SectionPlane);
                    if (compositeSegments == null || compositeSegments.Length < 1)
                    {
                        isEmptyComposite = true;
                        return true;
                    }

                    // Segment planes are mapped into master space, so the emptiness test uses the
                    // same master sections that the hatching and cut clipping use.
                    Matrix transToMaster = TransToMaster;
                    for (var i = 0; i < compositeSegments.Length; ++i)
                    {
                        if (compositeSegments[i].Type != CompositeSegmentType.None)
                        {
                            IPlane plane = compositeSegments[i].Plane;
                            if (plane != null)
                            {
                                if (!transToMaster.IsIdentity)
                                {
                                    plane = plane.CreateTransformedCopy(transToMaster);
                                }
                                PlanarSection masterSection = SectionManager.DemandPlanarSection(section.MasterBody,
                                                                                                 plane, true);
                                if (masterSection != null && !masterSection.IsEmpty)
                                {
                                    isEmptyComposite = false;
                                    return false;
                                }
                            }
                        }
                    }

                    isEmptyComposite = true;
                    return true;
                }
                return isEmptyComposite.Value;
            }
        }

        /// <summary>
        /// Returns the input collection itself when it is null, empty, or the box is empty.
        /// Otherwise each line's endpoints are mapped by transToFrame, and their axis-aligned box
        /// gives a cheap reject test against orientedBox. Lines that pass go to
        /// Box.IntersectSegment, which yields entry and exit points, and only lines with an
        /// intersection are kept, so the result may be empty.
        /// </summary>
        protected static ICollection<HatchLine> ClipHatchLinesByOrientedBox(ICollection<HatchLine> hatchLines,
                                                                            Box orientedBox,
                                                                            Matrix transToFrame)
        {
            if (hatchLines == null || hatchLines.Count < 1 || orientedBox.IsEmpty)
                return hatchLines;
            
            // LazyList defers allocation until the first add, so a call that clips every line away
            // allocates no list storage.
            LazyList<HatchLine> clippedHatchLines = new LazyList<HatchLine>();
            foreach (HatchLine line in hatchLines)
            {
                Box idenLineBox = new Box(transToFrame * line.Start, transToFrame * line.End);
                if (!Box.Intersect(orientedBox, idenLineBox).IsEmpty)
                {
                    Point3D inPoint;
                    Point3D outPoint;
                    if (Box.IntersectSegment(orientedBox, transToFrame, line.Start, line.End, out inPoint, out outPoint))
                    {
                        HatchLine clippedLine = new HatchLine(inPoint, outPoint);
                        clippedHatchLines.Add(clippedLine);
                    }
                }
            }
            
            return clippedHatchLines.List;
        }

        #endregion

        #region Clipping

        private static bool GetExtrudedCuttingProfile(IPlane extrusionPlane, ITrimmedCurve[] cuttingProfile, double amount, MultiValueDictionary<ITrimmedCurve, ITrimmedCurve> mapping)
        {
            if (mapping == null || extrusionPlane == null || cuttingProfile == null || cuttingProfile.Length < 2)
                return false;

            LineSegment lastLine = null;
            int count = 0;
            for (var i = 0; i < cuttingProfile.Length; ++i)
            {
                ITrimmedCurve profileCurve = cuttingProfile[i];
                if (profileCurve != null)
                {
                    Vector tangentVector = amount * 2 * extrusionPlane.DirZ;
                    // lastLine is not reset by null entries, so a curve after a gap reuses the end
                    // line of the last non-null curve before the gap as its start line.
                    LineSegment lineSegment0 = lastLine ?? new LineSegment(profileCurve.StartPoint - tangentVector, profileCurve.StartPoint + tangentVector);
                    LineSegment lineSegment1 = new LineSegment(profileCurve.EndPoint - tangentVector, profileCurve.EndPoint + tangentVector);
                    lastLine = lineSegment1;

                    //create a mapping of the original profile curved based on the start and end points of the extruded profile curves.
                    mapping.Add(profileCurve, lineSegment0);
                    mapping.Add(profileCurve, lineSegment1);
                    ++count;
                }
            }

            if (mapping != null && mapping.KeyCount == count)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For each profile entry flagged in intersectionMap, takes its extruded lines from the
        /// mapping built by GetExtrudedCuttingProfile. It keeps those whose start point, projected
        /// onto the extrusion plane, lies inside the body's UV box, and intersects them with the
        /// body. The pieces are gathered per profile curve into a new dictionary, which then
        /// replaces the caller's one through the ref parameter. intersectionMap must be at least as
        /// long as cuttingProfile.
        /// </summary>
        private static bool DoClipBoolean(BoxUV masterBodyBoxUV, ISolidBody targetBody, ITrimmedCurve[] cuttingProfile,
                                          bool[] intersectionMap, double amount, IPlane extrusionPlane,
                                          ref MultiValueDictionary<ITrimmedCurve, ITrimmedCurve> trimmedCurveToOriginalClipFace)
        {
            if (targetBody == null || cuttingProfile == null || extrusionPlane == null || intersectionMap == null || trimmedCurveToOriginalClipFace == null)
                return false;

            // 1) get a profile of trimmed curves that actually extend through the clipping face, rather than just touch the edge.
            if (GetExtrudedCuttingProfile(extrusionPlane, cuttingProfile, amount, trimmedCurveToOriginalClipFace))
            {
                // 2) intersect each extruded line of the profile with the master body, and keep the intersecting curves
                // 3) map the intersecting curves back to the original profile curves.

                MultiValueDictionary<ITrimmedCurve, ITrimmedCurve> intersectionMapping = new MultiValueDictionary<ITrimmedCurve, ITrimmedCurve>();

                for (var i = 0; i < cuttingProfile.Length; ++i)
                {
                    // we only want to intersect a particular line segment if it actually has a valid plane and a valid requirement to expect it to be on the body.
                    if (intersectionMap[i])
                    {
                        ITrimmedCurve collectorCurve = cuttingProfile[i];

                         if (collectorCurve != null)
                        {
                            ICollection<ITrimmedCurve> lines = trimmedCurveToOriginalClipFace.GetValues(collectorCurve);
                            if (lines != null && lines.Count >= 1)
                            {
                                //Loop through the derived extruded lines of this collector curve.
                                List<ITrimmedCurve> mappedIntersections = new List<ITrimmedCurve>();
                                foreach (ITrimmedCurve trimmedCurveToBeIntersected in lines)
                                {
                                    // The UV containment test is a cheap reject that skips the
                                    // modeler intersection for lines lying outside the body's
                                    // projected extent.
                                    if (masterBodyBoxUV.Contains(extrusionPlane.ProjectPoint(trimmedCurveToBeIntersected.StartPoint).Param))
                                    {
                                        // The body must also implement ISolidBodyInternal; the
                                        // cast provides the curve-body intersection used here.
                                        ICollection<Geo.ITrimmedCurve> intersectionCurves = ((ISolidBodyInternal)targetBody).IntersectCurve(trimmedCurveToBeIntersected);

                                        //only "good" if there are intersection curves, otherwise, the extuded line doesn't span the width of the profile, and therefore be dropped/ignored outside
                                        if (intersectionCurves != null && intersectionCurves.Count >= 1)
                                        {
                                            mappedIntersections.AddRange(intersectionCurves);
                                        }
                                    }
                                }

                                // finally, map the key collector curve to the aggregate of its valid intersection shards.
                                intersectionMapping.AddRange(collectorCurve, mappedIntersections);
                            }
                        }
                    }
                }
                // After this assignment the caller's dictionary maps each flagged profile curve to
                // its intersection pieces, no longer to the extruded lines.
                trimmedCurveToOriginalClipFace = intersectionMapping;
                return true;
            }
            return true;
        }

        /// <summary>
        /// Prefers the design body's own box when no separate body is given or the given body is
        /// the design body's form body. desBody and body must not both be null.
        /// </summary>
        public static Box GetBoundingBox(IDesignBody desBody, ISolidBody body)
        {
            if (desBody == null) return body.GetBoundingBox(Matrix.Identity);
            if (body == null || body == desBody.Form.Body)
                return desBody.GetBoundingBox(Matrix.Identity);
            return body.GetBoundingBox(Matrix.Identity);
        }

        protected static bool TryComputePartialBody(IDesignBody nomBody, ISolidBody realBody, ITrimmedCurve[] cuttingProfile,
                                                    bool[] intersectionMap, double amount, IPlane extrusionPlane,
                                                    ref MultiValueDictionary<ITrimmedCurve, ITrimmedCurve> trimmedCurveToNewFaces)
        {
            // The two arrays are read by index together, so unequal lengths are rejected before
            // any work.
            if (cuttingProfile.Length != intersectionMap.Length) return false;

            // Only curves flagged in intersectionMap contribute to the cutting box, matching the
            // entries DoClipBoolean later intersects.
            Box cuttingBox = Box.Empty;
            for (int i = 0; i < cuttingProfile.Length; ++i)
            {
                if (intersectionMap[i])
                {
                    ITrimmedCurve curve = cuttingProfile[i];
                    if (curve != null)
                    {
                        cuttingBox += curve.GetBoundingBox(Matrix.Identity);
                    }
                }
            }

            // With no flagged curves there is nothing to clip; true is returned and the mapping is
            // left as given.
            if (cuttingBox.IsEmpty) return true;

            // Projecting both boxes onto the extrusion plane turns the overlap test into a 2D test
            // in the plane's parameters, with LengthAccuracy as the tolerance in each direction.
            BoxUV cuttingBoxUv = BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(cuttingBox, extrusionPlane, 0);
            BoxUV masterBodyBoxUV = BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(GetBoundingBox(nomBody, realBody), extrusionPlane, 0);

            // if the cutting bounding Box does not interset with the master bounding box, there's no reason to continue!
            if (BoxUV.Intersect(cuttingBoxUv, masterBodyBoxUV, Accuracy.LengthAccuracy, Accuracy.LengthAccuracy).IsEmpty)
                return true;

            return DoClipBoolean(masterBodyBoxUV, realBody, cuttingProfile, intersectionMap, amount, extrusionPlane,
                                  ref trimmedCurveToNewFaces);
        }

        /// <summary>
        /// Builds a thin slab on the plane covering boxUV. The four parameter-box corners form a
        /// rectangular sheet, which is extruded along a segment 0.02 long, normal to the plane
        /// through the midpoint of one rectangle edge. CreateClippingVolume first moves the sheet
        /// to the segment's start, 0.01 below the plane, so the slab spans -0.01 to +0.01 along the
        /// normal. Returns null for a null plane, an empty box or a failed sheet; the caller
        /// disposes the result.
        /// </summary>
        protected static ISolidBody CreateSectionCutClippingBody(IPlane plane, BoxUV boxUV)
        {
            if (plane == null || boxUV.IsEmpty) return null;

            Point3D corner0 = ((IHasSurface)plane).Evaluate(boxUV[0, 0]).Point;
            Point3D corner1 = ((IHasSurface)plane).Evaluate(boxUV[1, 0]).Point;
            Point3D corner2 = ((IHasSurface)plane).Evaluate(boxUV[0, 1]).Point;
            Point3D corner3 = ((IHasSurface)plane).Evaluate(boxUV[1, 1]).Point;

            LineSegment line0 = new Geo.LineSegment(corner0, corner1);
            LineSegment line1 = new Geo.LineSegment(corner2, corner3);
            LineSegment line2 = new Geo.LineSegment(corner0, corner2);
            LineSegment line3 = new Geo.LineSegment(corner1, corner3);
            LineSegment line4 = new Geo.LineSegment(line0.MidPoint - 0.01 * plane.DirZ, line0.MidPoint + 0.01 * plane.DirZ);

            // The lines run c0–c1, c0–c2, c2–c3 and c1–c3, so each pair of consecutive lines
            // shares a corner and the last meets the first at c1, closing the rectangle.
            ITrimmedCurve[] trimLoop = new ITrimmedCurve[] { line0, line2, line1, line3 };
            // The temporary sheet is built in the working partition and disposed by the using once
            // the extrusion has consumed it; only the extruded body is returned.
            using (new SetPartition(Partition.WorkingPartition))
            {
                using (ISolidBody sheet = ClippingHelper.CreateTrimmedSheet(plane, trimLoop))
                {
                    if (sheet != null)
                    {
                        ISolidBody clippingBody = CreateClippingVolume(sheet, line4, plane, Matrix.Identity);
                        return clippingBody;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Convenience overload that extrudes in the working partition and tracks neither edge
        /// mappings nor cap faces.
        /// </summary>
        public static Modeler.ISolidBody CreateClippingVolume(Modeler.ISolidBody sheetBody, ITrimmedCurve trajectory,
                                                              IPlane extrusionPlane, Matrix transToMaster)
        {
            return CreateClippingVolume(sheetBody, trajectory, extrusionPlane, transToMaster, Partition.WorkingPartition, null, null);
        }

        /// <summary>
        /// Extrudes a copy of the sheet along the trajectory into a solid, in the given partition
        /// and in master space when transToMaster is not the identity. When faceToOriginalEdge is
        /// given, each side face of the result is mapped to the sheet edge it came from; when
        /// capFaces is given, the planar end faces are collected. Returns null on failure. The
        /// input sheet itself is neither moved nor disposed.
        /// </summary>
        public static Modeler.ISolidBody CreateClippingVolume(Modeler.ISolidBody sheetBody,
                                                              ITrimmedCurve trajectory,
                                                              IPlane extrusionPlane,
                                                              Matrix transToMaster,
                                                              Partition partition,
                                                              IDictionary<IFace, IEdge> faceToOriginalEdge,
                                                              ICollection<IFace> capFaces)
        {
            if (sheetBody == null || trajectory == null || transToMaster == null) return null;

            bool isIdentity = transToMaster.IsIdentity;
            // The trajectory and plane are carried into master space here, and the sheet copy is
            // transformed the same way below, so that all three agree.
            if (!isIdentity)
            {
                trajectory = TrimmedCurve.Create(trajectory, transToMaster);
                extrusionPlane = extrusionPlane.CreateTransformedCopy(transToMaster);
            }

            // A tracker is created only when the edge mapping is requested; it links the copy's
            // edges back to the sheet's edges.
            CopyTracker tracker = null;
            bool fillFaceToOriginalEdge = false;
            if (faceToOriginalEdge != null)
            {
                fillFaceToOriginalEdge = true;
                tracker = new CopyTracker(TrackerOptions.Interior);
            }

            using (new SetPartition(partition))
            {
                var extrudeModel = DefaultModeler.Modeler.CreateModel();
                // The copy is disposed by the using on every return path, so only the extruded
                // bodies outlive this method.
                using (Modeler.ISolidBody copyCircleFace = sheetBody.Copy(tracker))
                {
                    if (copyCircleFace == null)
                    {
                        return null;
                    }

                    if (!isIdentity)
                    {
                        copyCircleFace.Transform(transToMaster);
                    }

                    Point3D startPointOfCutter = trajectory.StartPoint;
                    // Only the component of the start point's offset along the plane normal is
                    // applied. For example, a start 0.01 below the plane gives a translation of
                    // -0.01 along DirZ; offsets within the plane are dropped, and an offset below
                    // LengthAccuracy leaves the copy where it is.
                    Vector vectorStartPointToSlicer = trajectory.StartPoint - extrusionPlane.Origin;
                    Vector displacement = vectorStartPointToSlicer.GetComponent(extrusionPlane.DirZ);
                    if (displacement.MagnitudeSquared > Accuracy.LengthAccuracySquared)
                    {
                        var translation = Matrix.CreateTranslation(displacement);
                        copyCircleFace.Transform(translation);
                    }

                    // A single-face sheet, or a call without edge mapping, needs just one
                    // extrusion. Otherwise the sheet is also split into disjoint pieces that are
                    // extruded one by one with shared tracking.
                    IList<ITrimmedCurve> trajectoryList = ListHelper.Create(trajectory);

                    //if there is just one face, then don't bother, there will only be one body to extrude.
                    if (copyCircleFace.Faces.Count == 1 || !fillFaceToOriginalEdge)
                        return
                            DoExtrudeWithTracking(extrudeModel, copyCircleFace, trajectoryList, fillFaceToOriginalEdge,
                                                  faceToOriginalEdge, tracker, sheetBody, trajectory, capFaces, extrusionPlane);

                    // otherwise, there are multiple faces to extrude
                    ICollection<Modeler.ISolidBody> subBodies = copyCircleFace.SeparateDisjoint(false);

                    // The whole copy is extruded first; its result is the body that the pieces'
                    // extrusions are merged into.
                    Modeler.ISolidBody extrudeBody = DoExtrudeWithTracking(extrudeModel, copyCircleFace, trajectoryList,
                                                                           fillFaceToOriginalEdge,
                                                                           faceToOriginalEdge, tracker, sheetBody,
                                                                           trajectory, capFaces, extrusionPlane);

                    // If the first extrusion failed or the split produced nothing, the first
                    // result, possibly null, is returned as is.
                    if (extrudeBody == null || subBodies == null || subBodies.Count < 1)
                        return extrudeBody;

                    //copy any other subodies to extrude seperately, sharing the same tracking to support the faceToEdgeMapping for each.
                    List<Modeler.ISolidBody> partialSubBodies = new List<Modeler.ISolidBody>();
                    
                    // Each piece is extruded with the same tracker, trajectory and output
                    // collections, so its side faces also land in faceToOriginalEdge and capFaces.
                    // The piece is disposed right after its extrusion.
                    foreach (Modeler.ISolidBody subSolidBody in subBodies)
                    {
                        Modeler.ISolidBody tempBody = DoExtrudeWithTracking(extrudeModel, subSolidBody, trajectoryList, fillFaceToOriginalEdge,
                                                  faceToOriginalEdge, tracker, sheetBody, trajectory, capFaces, extrusionPlane);
                        if (tempBody != null)
                            partialSubBodies.Add(tempBody);
                        subSolidBody.Dispose();
                    }

                    if (partialSubBodies.Count < 1)
                        return extrudeBody;

                    // CombineDisjoint merges the piece extrusions into extrudeBody; if it fails,
                    // null is returned instead of a partly merged body.
                    if (!extrudeBody.CombineDisjoint(partialSubBodies, true, null))
                        return null;
                    
                    return extrudeBody;
                }
            }
        }

        /// <summary>
        /// Extrudes circleFace along the trajectory with ExtrudeSketch and returns the solid, or
        /// null. When capFaces is given, planar faces parallel to the extrusion plane that contain
        /// either trajectory endpoint are added as caps. When the mapping is requested, each side
        /// face is keyed to the original sheet edge it was swept from, traced through two trackers.
        /// </summary>
        private static ISolidBody DoExtrudeWithTracking(IModel model, ISolidBody circleFace,
                                                        IList<ITrimmedCurve> trajectoryList, bool fillFaceToOriginalEdge,
                                                        IDictionary<IFace, IEdge> faceToOriginalEdge,
                                                        CopyTracker preCopyTracker, ISolidBody sheetBody,
                                                        ITrimmedCurve trajectory, ICollection<IFace> capFaces,
                                                        IPlane extrusionPlane)
        {
            // The face collection is read before extrusion, because the new tracker maps these
            // faces to their extruded counterparts afterwards.
            var circleFaces = fillFaceToOriginalEdge ? circleFace.Faces : null;
            var tracker = fillFaceToOriginalEdge ? new CopyTracker(TrackerOptions.Interior) : null;

            ISolidBody resultant = model.ExtrudeSketch(trajectoryList, circleFace, tracker, true, 1E-8, true, null);

            if (resultant == null)
            {
                return null;
            }

            if (capFaces != null)
            {
                foreach (IFace face in resultant.Faces)
                {
                    IPlane planeGeometry = face.GetGeometry<IPlane>();
                    if (planeGeometry != null)
                    {
                        // A cap face is planar with its normal parallel to the extrusion normal,
                        // and it passes through the trajectory's start or end point, where the
                        // sweep begins or ends.
                        if (planeGeometry.DirZ.IsParallelTo(extrusionPlane.DirZ))
                        {
                            if (planeGeometry.ContainsPoint(trajectory.StartPoint) || planeGeometry.ContainsPoint(trajectory.EndPoint))
                            {
                                capFaces.Add(face);
                            }
                        }
                    }
                }
            }

            if (fillFaceToOriginalEdge)
            {
                foreach (IFace face in circleFaces)
                {
                    // The chain runs from the extruded face to its edge, then to the edge in
                    // circleFace through this tracker, then to the edge in the original sheet
                    // through preCopyTracker.
                    IFace extrudeFace = tracker.GetNewFace(face);
                    foreach (IEdge edge in extrudeFace.Edges)
                    {
                        IEdge circleEdge = tracker.GetOldEdge(edge);

                        foreach (IFace neighbourFace in edge.Faces)
                        {
                            if (neighbourFace != extrudeFace)
                            {
                                // Of the faces on each edge, the first one other than the extruded
                                // face is taken as the side face. IDictionary.Add throws if that
                                // face is already a key, so each side face must be reached through
                                // one edge only.
                                faceToOriginalEdge.Add(neighbourFace, preCopyTracker.GetOldEdge(circleEdge));
                                break;
                            }
                        }
                    }
                }
            }

            return resultant;
        }

        #endregion

        #region Composite Section Hatching support

        /// <summary>
        /// Clips the master body's section cuts to each composite segment. Each segment's plane is
        /// sectioned, and its cuts are intersected with a thin slab limited to that segment's
        /// parameter box. Only segments whose curve is a line yield cuts. Both outputs start as
        /// empty collections and are never null. Returns true only when at least one clipped cut
        /// was found.
        /// </summary>
        private static bool TryComputeCompositeSectionCuts(INominalBodyMaster nomBody, ICompositeCrossSection compositeXsec, Matrix transToMaster, out ICollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> trimetricCuts, out ICollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> trimetricCutsOther)
        {
            trimetricCuts = EmptyCollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>.Default;
            trimetricCutsOther = EmptyCollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>.Default;

            if (nomBody == null || compositeXsec == null || transToMaster == null)
                return false;

            /* 1) Get the yet-to-be transformed profile plane */
            IPlane compositePlane = compositeXsec.ProfilePlane;

            if (compositePlane == null)
                return false;

            if (!transToMaster.IsIdentity)
            {
                // The profile plane is carried into master space, because the extrusion and
                // intersection below run against the master body.
                compositePlane = compositePlane.CreateTransformedCopy(transToMaster);
            }

            /* 2) Get the cutting box of the composite section (or a unit box if it is empty) */
            Box cuttingBox = compositeXsec.GetBoundingBox(Matrix.Identity);
            if (cuttingBox.IsEmpty)
                cuttingBox = new Box(-0.5, -0.5, -0.5, 0.5, 0.5, 0.5);

            /* calulcate the diameter with an arbitrary buffer such that the extruded profile extends past the cutting box */
            double diameter = cuttingBox.Diameter + 1;

            // 3) Get an array of segments walked from the section plane
            BoxUV[] boxUVs;
            CompositeSegment[] compositeSegments;

            // 4) For each segment, return the trimmed curves along the way. Many will be null 
            if (
                !CompositeSectionHelper.GetCompositeSectionSegmentsAndBoxes(compositeXsec, cuttingBox.Center, cuttingBox,
                                                                            compositeXsec.SectionPlane, compositePlane,
                                                                            out boxUVs, out compositeSegments))
                return false;

            /* 5) Ensure that each of those trimmed curves is transformed to the master */
            ITrimmedCurve[] orderedTrimmedCurves = null;
            List<ITrimmedCurve> trimmedCurvesTemp = new List<ITrimmedCurve>();
            // One entry is kept per segment, null included, so the curve array stays index-aligned
            // with compositeSegments and boxUVs.
            for (int i = 0; i < compositeSegments.Length; ++i)
            {
                ITrimmedCurve trimmedCurve = compositeSegments[i].Curve;
                if (trimmedCurve != null)
                {
                    if ( !transToMaster.IsIdentity )
                        trimmedCurvesTemp.Add(TrimmedCurve.Create(trimmedCurve, transToMaster));
                    else
                        trimmedCurvesTemp.Add(trimmedCurve);
                }
                else
                    trimmedCurvesTemp.Add(null);
            }

            /* 6*) maintain a corresponding array of 'Is this the extra oher section'*/
            orderedTrimmedCurves = trimmedCurvesTemp.ToArray();

            List<bool> intersectionMapTemp = new List<bool>();
            // Only segments of type Other are flagged for intersection with the body.
            for (int i = 0; i < compositeSegments.Length; ++i)
                intersectionMapTemp.Add(compositeSegments[i].Type == CompositeSegmentType.Other);

            // 6) Intersect the extruded profile of the ordered trimmed curves with the body
            MultiValueDictionary<ITrimmedCurve, ITrimmedCurve> trimmedCurveToDerivedExtrusions = new MultiValueDictionary<ITrimmedCurve, ITrimmedCurve>();
            // A failure here abandons the whole computation with both outputs still empty.
            if (!TryComputePartialBody(nomBody, nomBody.Form.Body, orderedTrimmedCurves, intersectionMapTemp.ToArray(),
                                       diameter, compositePlane, ref trimmedCurveToDerivedExtrusions))
                return false;

            /* 7) Initialize the outputs */
            trimetricCuts = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();
            trimetricCutsOther = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();

            // 8) walk each of the segments of the composite section
            for (int i = 0; i < compositeSegments.Length; ++i)
            {
                // The per-segment walk uses the same index for the segment, its transformed curve
                // and its parameter box.
                if (compositeSegments[i].Type != CompositeSegmentType.None)
                {
                    /* Extract the associated data for the object*/
                    ITrimmedCurve modifiedTrimCurve = orderedTrimmedCurves[i];
                    BoxUV boxUV = boxUVs[i];
                    IPlane plane = compositeSegments[i].Plane;

                    if (plane != null && modifiedTrimCurve != null)
                    {
                        // 9) Ensure that the segment plane is transformed to the master
                        if (!transToMaster.IsIdentity)
                        {
                            plane = plane.CreateTransformedCopy(transToMaster);
                        }

                        /* 10) Create a thin clipping body on the segment plane, limited to the segment's box */
                        ISolidBody clipBody = CreateSectionCutClippingBody(plane, boxUV);
                        if (clipBody != null)
                        {
                            /* 11 ) cull for segments that are not lines */
                            if (modifiedTrimCurve.GetCurve<Geo.ILine>() == null)
                            {
                                clipBody.Dispose();
                                clipBody = null;
                            }
                            else
                            {
                                /* 12) Extract a section from the body with the current plane */
                                PlanarSection planarSection = SectionManager.DemandPlanarSection(nomBody, plane, true);
                                if (planarSection == null)
                                {
                                    clipBody.Dispose();
                                    clipBody = null;
                                }
                                else
                                {
                                    /* 13) Initialize a set of curves that will be limited to just those that lie within the clip body */
                                    List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> keyCurves =
                                        new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();

                                    /* 14) Walk the cuts of the section*/
                                    foreach (var cut in planarSection.Cuts)
                                    {
                                        ITrimmedCurve curve = cut.Geometry;
                                        if (curve != null)
                                        {
                                            // 16) Intersect each curve with the clip body
                                            ICollection<Geo.ITrimmedCurve> intersectCurves = ((ISolidBodyInternal)clipBody).IntersectCurve(curve);
                                            if (intersectCurves != null)
                                            {
                                                // 17) keep each intersection curve with the face of its cut
                                                foreach (Geo.ITrimmedCurve intCurve in intersectCurves)
                                                {
                                                    keyCurves.Add(
                                                        new KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>(
                                                            TrimmedCurve.Create(intCurve, Matrix.Identity), cut.FaceId));
                                                }
                                            }
                                        }
                                    }

                                    // 18) add those set curves to the master reference collection
                                    foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> curve in keyCurves)
                                    {
                                        trimetricCuts.Add(curve);
                                    }

                                    // 19) memory cleanup
                                    clipBody.Dispose();
                                    clipBody = null;
                                }
                            }
                        }
                    }
                }
            }

            return trimetricCuts.Count > 0;
        }
        /// <summary>
        /// Pairs a cut curve with the id of the face it lies on; GetFace resolves the id in the
        /// given context and yields null when that evaluation is not an INominalFace.
        /// </summary>
        protected struct SelectableCutResult
        {
            private readonly ITrimmedCurve geometry;
            private readonly ObjectId<INominalFaceDef> faceId;
            public SelectableCutResult(ITrimmedCurve geometry, ObjectId<INominalFaceDef> faceId)
            {
                this.geometry = geometry;
                this.faceId = faceId;
            }
            public INominalFace GetFace(IEvalContext context)
            {
                return context.GetEvaluation(faceId.Id) as INominalFace;
            }
            public ITrimmedCurve Geometry { get { return geometry; } }
            public ObjectId<INominalFaceDef> FaceId { get { return faceId; } }
        }
        /// <summary>
        /// Read-only view that exposes only the curves of a cut-result collection. It enumerates
        /// the wrapped collection on demand, so its Count and contents follow that collection.
        /// </summary>
        protected class SelectableCutResultToCurveCollection : ReadOnlyCollection<ITrimmedCurve>
        {
            private readonly ICollection<SelectableCutResult> cutResults;
            public SelectableCutResultToCurveCollection(ICollection<SelectableCutResult> cutResults) { this.cutResults = cutResults; }
            public override IEnumerator<ITrimmedCurve> GetEnumerator()
            {
                foreach (var cutResult in cutResults)
                    yield return cutResult.Geometry;
            }
            public override int Count { get { return cutResults.Count; } }
        }
        /// <summary>
        /// Rebuilds clippedCutResultsTrimetric when CheckUpdate or an earlier run has left it
        /// stale. It marks the result up to date even when the composite computation fails, leaving
        /// an empty list. Callers on the published path then use that list in place of the plain
        /// section cuts.
        /// </summary>
        private void UpdateBoundary()
        {
            CheckUpdate();
            if (trimCurvesUpToDate) return;

            clippedCutResultsTrimetric = null;
            List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> trimetricCuts = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();

            ICollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> compositeCuts;
            ICollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> compositeCutsOther;
            // Only a composite cross section contributes cuts; for a published non-composite one
            // the list stays empty.
            if (IsComposite &&
                TryComputeCompositeSectionCuts(section.MasterBody, compositeXsec, TransToMaster, out compositeCuts,
                                               out compositeCutsOther))
            {
                trimetricCuts.AddRange(compositeCuts);
            }

            List<SelectableCutResult> clippedCutResultsTrimetric_local = new List<SelectableCutResult>();
            foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> trimetricCut in trimetricCuts)
            {
                clippedCutResultsTrimetric_local.Add(new SelectableCutResult(trimetricCut.Key, trimetricCut.Value));
            }
            clippedCutResultsTrimetric = clippedCutResultsTrimetric_local;

            trimCurvesUpToDate = true;
        }

        /// <summary>
        /// Builds a box in the plane's own frame that covers boxUV and is 0.02 thick across the
        /// plane, together with the world-to-frame transform needed to use it. Returns false with
        /// an empty box and identity transform for a null plane or empty parameter box.
        /// </summary>
        protected static bool TryCreateOrientedBox(IPlane plane, BoxUV boxUV, out Box box, out Matrix transToFrame)
        {
            box = Box.Empty;
            transToFrame = Matrix.Identity;
            if (plane == null || boxUV.IsEmpty) return false;

            // CreateTransformToFrame maps the plane's frame into world space; its inverse maps
            // world points into the frame, where points on the plane have z equal to zero.
            transToFrame = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY).Inverse;

            Point3D corner0 = transToFrame * ((IHasSurface)plane).Evaluate(boxUV[0, 0]).Point;
            Point3D corner1 = transToFrame * ((IHasSurface)plane).Evaluate(boxUV[1, 0]).Point;
            Point3D corner2 = transToFrame * ((IHasSurface)plane).Evaluate(boxUV[0, 1]).Point;
            Point3D corner3 = transToFrame * ((IHasSurface)plane).Evaluate(boxUV[1, 1]).Point;

            // Moving one corner to z = -0.01 and another to z = +0.01 gives the box built from the
            // four corners a thickness of 0.02, while still covering the full u and v extent.
            corner0 -= 0.01 * Geo.Direction.DirZ;
            corner2 += 0.01 * Geo.Direction.DirZ;

            box = new Box(new[] { corner0, corner1, corner2, corner3 });
            return true;
        }

        /// <summary>
        /// Published path of UpdateHatching. It asks the hatch settings for cosmetics, then either
        /// adjusts the existing per-segment hatchings or rebuilds one hatching per segment. The
        /// phase and a reference point are carried from one segment to the next, and every
        /// segment's hatch lines, clipped to its oriented box, are gathered into the cached solid
        /// and surface lists. Returns true only after a full rebuild.
        /// </summary>
        private bool UpdateCompositeHatching()
        {
            CheckUpdate();
            // With an empty section and no hatching yet, there is nothing to hatch and no settings
            // are queried.
            if (IsEmpty && compositeHatching == null) return false;

            double angle, spacing, phase;
            bool ignoreSolidHatchLines;
            bool exclude;
            bool useOtherForHarmonics;
            // The last-but-one out argument writes straight into
            // GenerateHatchCosmetics_shouldWrite_published, which the HatchingCalculated handler
            // later reads to decide whether to record the cosmetics.
            bool shouldWrite = HatchSettings.GenerateHatchCosmetics(Body, section.SectionPlane, out exclude, out ignoreSolidHatchLines, out angle, out spacing, out phase, out GenerateHatchCosmetics_shouldWrite_published, out useOtherForHarmonics);
            GenerateHatchCosmetics_exclude_published = exclude;
            // When the settings forbid writing, the hatching is marked up to date and left as it
            // is, without touching the cached lines.
            if (!shouldWrite)
            {
                hatchLinesUpToDate = true;
                return false;
            }

            Box box = compositeXsec.GetBoundingBox(Matrix.Identity);
            // Same unit-cube fallback as in IsCompositeEmpty, so both query the segments over the
            // same region.
            if (box.IsEmpty) box = new Box(-0.5, -0.5, -0.5, 0.5, 0.5, 0.5);
            Point3D center = box.Center;

            BoxUV[] boxUVs;
            CompositeSegment[] segments;
            bool success = CompositeSectionHelper.GetCompositeSectionSegmentsAndBoxes(compositeXsec,
                                                                                      center,
                                                                                      box,
                                                                                      compositeXsec.SectionPlane,
                                                                                      compositeXsec.ProfilePlane,
                                                                                      out boxUVs, out segments);
            if (compositeHatching != null)
            {
                bool changed = false;
                if (success)
                {
                    changed = TryUpdateExistingCompositeHatching(ignoreSolidHatchLines, angle, spacing, phase, segments);
                }

                // Existing hatchings stay valid only if nothing forced a rebuild and no attribute
                // changed. A count mismatch returns false from TryUpdateExistingCompositeHatching
                // and so does not by itself clear the flag.
                hatchLinesUpToDate = hatchLinesUpToDate && !changed;
                if (hatchLinesUpToDate) return false;
            }
            else hatchLinesUpToDate = false;
            // The cached lines are dropped before the rebuild, so a failed segment query leaves no
            // stale lines behind.
            clippedSolidHatchLinesTrimetric = null;
            clippedSurfaceHatchLinesTrimetric = null;

            if (!success)
                return false;

            if (compositeHatching == null)
            {
                compositeHatching = new List<CrossHatching>();
            }
            else compositeHatching.Clear();

            List<HatchLine> clippedHatLinesSolid = new List<HatchLine>();
            List<HatchLine> clippedHatLinesSurface = new List<HatchLine>();
            // firstPhase, planePoint and lineForNextPlane carry the hatch pattern from segment to
            // segment, so the lines on adjacent segment planes continue one another.
            double? firstPhase = null;
            Point3D? planePoint = null;
            Geo.ILine lineForNextPlane = null;
            Matrix transToMaster = TransToMaster;
            for (int i = 0; i < segments.Length; ++i)
            {
                if (segments[i].Type != CompositeSegmentType.None)
                {
                    BoxUV boxUV = boxUVs[i];
                    IPlane plane = segments[i].Plane;
                    if (plane != null)
                    {
                        if (!transToMaster.IsIdentity)
                        {
                            plane = plane.CreateTransformedCopy(transToMaster);
                        }
                        Box orientedBox;
                        Matrix transToFrame;
                        if (!TryCreateOrientedBox(plane, boxUV, out orientedBox, out transToFrame)) continue;
                        PlanarSection masterSection = SectionManager.DemandPlanarSection(section.MasterBody, plane,
                                                                                         true);
                        if (masterSection != null)
                        {
                            // The first section's plane origin seeds the reference point; later
                            // segments move it along lineForNextPlane.
                            if (!planePoint.HasValue)
                            {
                                planePoint = masterSection.SectionPlane.Origin;
                            }

                            CrossHatching hatching = new CrossHatching(masterSection, CrossHatchingType.Coplanar,
                                                                       TessellationQuality, ignoreSolidHatchLines, spacing);
                            hatching.HatchingCalculated +=
                                new EventHandler(hatching_HatchingCalculated_published);
                            hatching.Angle = angle;
                            // Later segments get the first calculated phase minus the settings'
                            // phase; until a phase has been calculated, the settings' phase is
                            // used directly.
                            hatching.Phase = (firstPhase.HasValue ? firstPhase.Value - phase : phase);
                            hatching.IgnoreSolidHatchLines = ignoreSolidHatchLines;
                            hatching.HatchAlgorithmVersion = HatchSettings.DefaultHatchAlgorithmVersion;
                            hatching.MinimumHatchSpacing = HatchSettings.MinimumHatchSpacing(Body);
                            hatching.MaximumHatchSpacing = HatchSettings.MaximumHatchSpacing(Body);
                            hatching.Scale = HatchSettings.Scale;
                            // Every created hatching is added, even one that later fails to
                            // calculate, so the list order matches the qualifying segments for
                            // TryUpdateExistingCompositeHatching.
                            compositeHatching.Add(hatching);

                            // Propagate the first translation to the other hatch lines
                            if (lineForNextPlane == null)
                                planePoint = ((IHasSurface)masterSection.SectionPlane).ProjectPoint(planePoint.Value).Point;
                            else
                            {
                                // Intersecting the previous segment's hatch direction line with
                                // this section plane gives the reference point that continues the
                                // pattern. Without an intersection, the previous point is
                                // projected onto the plane instead.
                                ICollection<ISurfaceCurveIntPoint> intPoints =
                                    masterSection.SectionPlane.IntersectLineOrCircle(lineForNextPlane);
                                if (intPoints != null && intPoints.Count > 0)
                                {
                                    ISurfaceCurveIntPoint intPoint =
                                        CollectionHelper.ToArray(intPoints)[0];
                                    planePoint = intPoint.First.Point;
                                }
                                else
                                    planePoint = ((IHasSurface)masterSection.SectionPlane).ProjectPoint(planePoint.Value).Point;
                            }

                            double calcedPhase;
                            Geo.Direction xDir;
                            // A failed calculation or a zero direction still sets up
                            // lineForNextPlane when possible: the plane's X direction for an Other
                            // segment, otherwise the direction if it is non-zero. Its lines are
                            // not collected.
                            if (!hatching.CalculateHatchLines(planePoint.Value, true, useOtherForHarmonics && ignoreSolidHatchLines, out calcedPhase, out xDir) || xDir.IsZero)
                            {
                                // for the "other", just use the plane dir
                                if (segments[i].Type == CompositeSegmentType.Other)
                                    lineForNextPlane = new Line(planePoint.Value, plane.DirX);
                                else
                                {
                                    if (!xDir.IsZero)
                                    {
                                        lineForNextPlane = new Geo.Line(planePoint.Value, xDir);
                                    }
                                }
                            }
                            else
                            {
                                // A successful calculation sets the phase that later segments
                                // derive theirs from, and points the direction line along the
                                // hatch direction, or along the plane's X direction for Other
                                // segments.
                                firstPhase = calcedPhase;
                                // Always use the phase for lines.  xDir does not work for the "other" supporting geometry.
                                lineForNextPlane = new Geo.Line(planePoint.Value, (segments[i].Type == CompositeSegmentType.Other ? plane.DirX : xDir));

                                if (!hatching.IsEmpty)
                                {
                                    // Each segment contributes only the lines that fall inside its
                                    // own oriented box, so neighbouring segments' hatchings do not
                                    // overlap.
                                    var solidHatchLines = ClipHatchLinesByOrientedBox(hatching.SolidHatchLines, orientedBox, transToFrame);
                                    foreach (HatchLine line in solidHatchLines)
                                    {
                                        HatchLine transformedLine = new HatchLine(line.Start, line.End);
                                        clippedHatLinesSolid.Add(transformedLine);
                                    }

                                    var surfaceHatchLines = ClipHatchLinesByOrientedBox(hatching.SurfaceHatchLines, orientedBox, transToFrame);
                                    foreach (HatchLine line in surfaceHatchLines)
                                    {
                                        HatchLine transformedLine = new HatchLine(line.Start, line.End);
                                        clippedHatLinesSurface.Add(transformedLine);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            clippedSolidHatchLinesTrimetric = clippedHatLinesSolid;
            clippedSurfaceHatchLinesTrimetric = clippedHatLinesSurface;
            hatchLinesUpToDate = true;
            return true;
        }

        /// <summary>
        /// Records the cosmetics used once a per-segment hatching has calculated, at most once per
        /// write request, because the flag is cleared after recording. Hatchings dropped from
        /// compositeHatching by a rebuild may still raise this event; they are ignored by the
        /// membership test below.
        /// </summary>
        private void hatching_HatchingCalculated_published(object sender, EventArgs e)
        {
            CrossHatching hatching = sender as CrossHatching;

            bool found = false;

            if (compositeHatching != null && hatching != null)
            {
                foreach (var iter in compositeHatching)
                {
                    if (hatching == iter)
                    {
                        found = true;
                        break;
                    }
                }
            }

            if (hatching == null || found == false)
            {
                return;
            }

            // Recording requires a non-zero spacing and a known exclusion result, so cosmetics are
            // stored only after the hatching has settled on an actual spacing.
            if (GenerateHatchCosmetics_shouldWrite_published)
            {
                if (hatching != null && HatchSettings != null && hatching.Spacing != 0 && GenerateHatchCosmetics_exclude_published != null)
                {
                    HatchSettings.RecordHatchCosmeticsUsed(Body, section.SectionPlane,
                                                            GenerateHatchCosmetics_exclude_published.Value,
                                                            hatching.IgnoreSolidHatchLines, hatching.Angle,
                                                            hatching.Spacing, hatching.Phase);
                    GenerateHatchCosmetics_shouldWrite_published = false;
                }
            }
        }

        #endregion

        #region Selection

        /// <summary>
        /// Gets the first <see cref="SelectionHit"/> that the given cursor ray intersects the body
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="ray"></param>
        /// <returns>Returns SelectionHit.Empty if no hit was found</returns>
        public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay ray)
        {
            return SelectionHitList.GetFirstHit(GetHitListOrNull(renderer, ray));
        }

        /// <summary>
        /// Updates this hit with the selection on the body by the given cursor ray. It will either return the same instance
        /// of the selection hit if it is updated or a new hit if the given hit is no longer valid.
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="hit"></param>
        /// <param name="ray"></param>
        public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay ray)
        {
            return SelectionHit.Empty;
        }

        /// <summary>
        /// A published section with clipped cuts offers those for hit testing; otherwise the plain
        /// master cuts are wrapped one by one. Both are in master coordinates.
        /// </summary>
        protected virtual IEnumerable<SelectableCutResult> WalkSelectableCutResults(IGraphics renderer)
        {
            if (IsPublished && clippedCutResultsTrimetric != null)
            {
                foreach (var cutResult in clippedCutResultsTrimetric)
                    yield return cutResult;
            }
            else
            {
                foreach (var cut in section.Cuts)
                    yield return new SelectableCutResult(cut.Geometry, cut.FaceId);
            }
        }

        /// <summary>
        /// Gets a list of selection hits for this body; will never be null, and will be empty if there are no hits
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="ray"></param>
        /// <returns></returns>
        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay ray)
        {
            // Wraps the nullable variant, so callers that want an empty list instead of null can
            // avoid a null check.
            return GetHitListOrNull(renderer, ray) ?? new SelectionHitList();
        }

        /// <summary>
        /// Gets a list of selection hits for this body, or null if there are no hits
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="ray"></param>
        /// <returns></returns>
        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay ray)
        {
            return GetHitListOrNull(renderer, ray, null);
        }

        /// <summary>
        /// Gets a list of selection hits for this body, or null if there are no hits
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="ray"></param>
        /// <param name="bodyDisplay"></param>
        /// <returns></returns>
        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay ray, IBodyDisplay bodyDisplay)
        {
            // Hit tests in master space. The ray is mapped by TransToMaster, quickly rejected
            // against the body display's bounding box, then tested against each cut curve and each
            // edge-cut curve within the ray's hit radius. Returns null when there are no hits;
            // hits are created in occurrence space by CreateSelectionHitOccurrence.
            SelectionHitList hitList = null;
            if (IsEmpty)
            {
                // The cross-section of the body is empty, return the empty hitlist
                return hitList;
            }

            CursorRay modelRay;
            try
            {
                // Only a CursorRay can be transformed here; any other ICursorRay implementation
                // causes the cast to throw, which is reported as no hit.
                modelRay = TransToMaster * (CursorRay)ray;
            }
            catch (InvalidCastException)
            {
                return hitList;
            }

            // Do a quick reject test first, based on ray and body bounding box
            if (bodyDisplay == null) bodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)nomBody);
            if (bodyDisplay == null || modelRay.QuickReject(bodyDisplay.BoundingBox))
                return hitList;

            foreach (SelectableCutResult result in WalkSelectableCutResults(renderer))
            {
                ITrimmedCurve geometry = result.Geometry;
                ObjectId<INominalFaceDef> faceId = result.FaceId;

                Point3D hitPoint;
                // Each cut is tested only within its own parameter interval, so a ray near the
                // curve's unbounded extension does not count as a hit.
                if (geometry.Curve.TryIntersectLine(geometry.Interval, modelRay.Ray, modelRay.HitRadius, out hitPoint))
                {
                    SelectionHit hit = CreateSelectionHitOccurrence(ray, faceId.Id, hitPoint);
                    if (hit != null) SelectionHitList.AddHit(ref hitList, hit);
                }
            }

            // Edge cuts are where body edges cross the section plane; their trimmed curves are hit
            // tested and credited to the edge's id.
            foreach (KeyValuePair<ObjectId<INominalEdgeDef>, EdgeCut> keyValue in section.WalkEdgeCuts())
            {
                bool didIntersectOutOfPlaneFace = keyValue.Value.HasOutOfPlaneFaces;
                bool foundPointCurve = false;
                INominalEdge hitEdge = null;
                foreach (ITrimmedCurve curve in keyValue.Value.TrimmedCurves)
                {
                    bool curveIsPoint = curve.IsGeometry<IPointCurve>();
                    foundPointCurve |= !curveIsPoint;
                    // When the edge cut touches out-of-plane faces, only its point curves are hit
                    // tested.
                    if (didIntersectOutOfPlaneFace && !curveIsPoint) continue;
                    Point3D curveHitPoint;
                    if (!curve.Curve.TryIntersectLine(curve.Interval, modelRay.Ray, modelRay.HitRadius,
                                                      out curveHitPoint))
                        continue;

                    SelectionHit hit = CreateSelectionHitOccurrence(ray, keyValue.Key.Id, curveHitPoint);
                    if (hit != null)
                    {
                        SelectionHitList.AddHit(ref hitList, hit);
                        hitEdge = hit.TargetEvaluation as INominalEdge;
                    }
                }

                // This block runs when at least one trimmed curve of the edge cut is not a point
                // curve. The edge is taken from the last hit, or else resolved in the master
                // context and mapped to this occurrence, and its edge-point hits are added.
                if (foundPointCurve)
                {
                    if (hitEdge == null)
                    {
                        INominalEdge keyNomEdge =
                            Occurrence.GetMaster(nomBody).Context.GetEvaluation(keyValue.Key.Id) as INominalEdge;
                        if (keyNomEdge == null) continue;
                        hitEdge = Occurrence.GetEquivalentOccurrence(nomBody, keyNomEdge);
                    }
                    SelectionHitList.AddHitRange(ref hitList,
                        BodyDisplay.SelectEdgePoints(hitEdge, ((IDesignEdge)hitEdge).ModelerEdge, modelRay, renderer));
                }
            }
            return hitList;
        }

        /// <summary>
        /// Resolves a master-space id and hit point to a hit on this occurrence. The master
        /// evaluation is mapped to its equivalent occurrence, the point is mapped by
        /// TransFromMaster, and the hit's parameter is the point's projection onto the original
        /// ray. Returns null when the id does not evaluate in the master context.
        /// </summary>
        protected SelectionHit CreateSelectionHitOccurrence(ICursorRay occRay, ObjectId masterId, Point3D masterHitPoint)
        {
            var masterEvaluation = Occurrence.GetMaster(nomBody).Context.GetEvaluation(masterId);
            if (masterEvaluation == null) return null;
            var body = Occurrence.GetEquivalentOccurrence(nomBody, masterEvaluation);
            Point3D hitPoint = TransFromMaster * masterHitPoint;
            return new SelectionHit(body, hitPoint, occRay.Ray.ProjectPoint(hitPoint).Param);
        }

        public virtual bool TrySelectEntireIntersection(ICursorRay modelRay, out Point3D hitPoint)
        {
            return TryGetHelper.Failed(out hitPoint);
        }

        /// <summary>
        /// Collects the faces whose cuts form a connected chain with the cuts of startFace. Each
        /// unvisited cut of that face seeds a chain walk, and every face found is mapped back to
        /// this occurrence. The set removes duplicate faces.
        /// </summary>
        public ICollection<INominalFace> GetConnectedFaceLoop(INominalFace startFace)
        {
            startFace = Occurrence.GetMaster(startFace);
            Set<SectionCut> connectedCuts = new Set<SectionCut>();
            foreach (SectionCut cut in section.GetCuts(startFace))
            {
                if (!connectedCuts.Contains(cut))
                    GatherConnectedCuts(cut, connectedCuts);
            }

            IEvalContext context = Occurrence.GetMaster(nomBody).Context;
            Set<INominalFace> nomFaces = new Set<INominalFace>();
            foreach (SectionCut cut in connectedCuts)
            {
                nomFaces.Add(Occurrence.GetEquivalentOccurrence(nomBody, cut.GetFace(context)));
            }
            return nomFaces;
        }

        /// <summary>
        /// Grows a chain of cuts from a seed by matching endpoints exactly. Each pass over all cuts
        /// attaches any cut touching either open end and moves that end to the cut's far point.
        /// Passes repeat until one adds nothing or the two ends meet, closing the loop. A closed
        /// seed curve is a complete loop on its own.
        /// </summary>
        private void GatherConnectedCuts(SectionCut seedCut, Set<SectionCut> connectedCuts)
        {
            connectedCuts.Add(seedCut);

            var seedTrimmedCurve = seedCut.Geometry;
            Point3D startPointLoop = seedTrimmedCurve.StartPoint;
            Point3D endPointLoop = seedTrimmedCurve.EndPoint;

            // ReSharper disable RedundantLoopCondition
            if (startPointLoop == endPointLoop) return;
            int cutCountLast;
            do
            {
                cutCountLast = connectedCuts.Count;
                foreach (SectionCut cut in section.Cuts)
                {
                    if (connectedCuts.Contains(cut)) continue;

                    var trimmedCurve = cut.Geometry;
                    Point3D startPointCut = trimmedCurve.StartPoint;
                    Point3D endPointCut = trimmedCurve.EndPoint;
                    // A match on either endpoint of the cut extends the chain: for example, a cut
                    // starting at the loop's start moves the loop start to that cut's end point.
                    if (startPointCut == startPointLoop)
                        startPointLoop = endPointCut;
                    else if (startPointCut == endPointLoop)
                        endPointLoop = endPointCut;
                    else if (endPointCut == startPointLoop)
                        startPointLoop = startPointCut;
                    else if (endPointCut == endPointLoop)
                        endPointLoop = startPointCut;
                    else
                        continue;

                    connectedCuts.Add(cut);
                    if (startPointLoop == endPointLoop)
                        return;
                }
            } while (cutCountLast != connectedCuts.Count);
            // ReSharper restore RedundantLoopCondition
        }

        #endregion

        #region Accessors

        public int TessellationQuality { get { return tessellationQuality; } }

        public virtual int SurfaceHatchLinesAlpha { get { return 100; } }
        public virtual int SolidHatchLinesAlpha { get { return 200; } }

        /// <summary>
        /// Exposes the <see cref="IHatchSettings"/> used to calculate this hatching (or null if no hatch
        /// settings have been specified)
        /// </summary>
        public IHatchSettings HatchSettings { get { return hatchSettings; } }

        public int DebugId { get { return -1; } }
        public string DebugIdString { get { return string.Empty; } }

        protected CurveRenderingDictionary RenderingCache
        {
            get { return renderingCache; }
        }

        /// <summary>
        /// Asks the settings again only when their exclusion update state has changed since the
        /// last call. If the settings provide no update state, the stored state becomes empty, so
        /// every call asks again.
        /// </summary>
        public virtual bool ExcludeBodyFromHatching
        {
            get
            {
                IHatchSettings settings = HatchSettings;
                if (settings == null) return false;
                ObjectId updateState;
                if (settings.TryGetBodyExclusionFromHatchingUpdateState(out updateState))
                {
                    if (!lastExclusionUpdateState.IsEmpty && lastExclusionUpdateState == updateState) return wasExcluded;
                }
                else updateState = ObjectId.Empty;
                wasExcluded = settings.ExcludeBodyFromHatching(Body);
                lastExclusionUpdateState = updateState;
                return wasExcluded;
            }
        }

        /// <summary>
        /// Computes the inverse of transFromMaster on first use and keeps it, since hit testing and
        /// segment-plane mapping call this repeatedly.
        /// </summary>
        protected Matrix TransToMaster
        {
            get
            {
                if (transToMaster == null)
                {
                    if (transFromMaster != null)
                        transToMaster = transFromMaster.Inverse;
                }
                return transToMaster;
            }
        }

        protected IPlane MasterPlane { get { return section.SectionPlane; } }
        public Matrix TransFromMaster { get { return transFromMaster; } }
        /// <summary>
        /// Lists the points where smooth edges of the master cross the section plane, mapped into
        /// occurrence space; it is empty when the settings do not ask for edge intersections. It is
        /// computed once and kept.
        /// </summary>
        private IList<Point3D> SmoothEdgeIntersectionPoints
        {
            get
            {
                if (smoothEdgeIntersectionPoints == null)
                {
                    if (hatchSettings != null && hatchSettings.ShowEdgeIntersections)
                    {
                        LazyList<Point3D> points = new LazyList<Point3D>();
                        INominalBodyDef nomBodyDefinition = Occurrence.GetMaster(nomBody).Definition;
                        IRawFormTemplate rawFormTemplate = nomBodyDefinition.RawFormTemplate;
                        foreach (KeyValuePair<ObjectId<INominalEdgeDef>, EdgeCut> keyValue in section.WalkEdgeCuts())
                        {
                            Modeler.IEdge modelerEdge = rawFormTemplate.GetModelerEdge(keyValue.Key.Id);
                            // Only smooth modeler edges qualify, and only their point curves are
                            // used, since a point curve is a single crossing point.
                            if (modelerEdge == null || !modelerEdge.IsSmooth) continue;
                            foreach (ITrimmedCurve curve in keyValue.Value.TrimmedCurves)
                            {
                                if (!curve.IsGeometry<IPointCurve>()) continue;
                                points.Add(transFromMaster * curve.StartPoint);
                            }
                        }
                        smoothEdgeIntersectionPoints = points.List;
                    }
                    else
                        smoothEdgeIntersectionPoints = EmptyList<Point3D>.Default;
                }

                return smoothEdgeIntersectionPoints;
            }
        }

        /// <summary>
        /// Checks, in order, for a deleted body, a changed master, a changed plane and a changed
        /// occurrence transform, and finally whether the master's edits amount to more than a
        /// change with an identity transform. Only an unchanged state, or a change whose transform
        /// change is the identity, counts as Alive.
        /// </summary>
        public virtual BodySectionStatus GetStatus(IPlane newSectionPlane)
        {
            if (nomBody.IsDeleted) return BodySectionStatus.DeadDeleted;
            Geo.Matrix newTransFromMaster;
            INominalBodyMaster nomBodyMaster = nomBody.GetMaster(out newTransFromMaster);
            if (nomBodyMaster != section.MasterBody) return BodySectionStatus.DeadDeleted;
            if (Sketch.SectionHelper.PlanesDiffer(section.SectionPlane, TransFromMaster, newSectionPlane))
                return BodySectionStatus.DeadPlaneChanged;
            if (newTransFromMaster != transFromMaster) return BodySectionStatus.DeadModified;
            // An unchanged definition state means the section is still valid without asking for
            // the transform change.
            if (nomBodyMasterChangeState == nomBodyMaster.Definition.ChangeState) return BodySectionStatus.Alive;

            Geo.Matrix transChange;
            // When the master changed, the section survives only if the change can be expressed as
            // a transform and that transform is the identity.
            if (!nomBodyMaster.TryGetTransformChange(nomBodyMasterChangeState, out transChange))
                return BodySectionStatus.DeadModified;
            if (!transChange.IsIdentity) return BodySectionStatus.DeadModified;
            return BodySectionStatus.Alive;
        }

        public bool IsOutOfDate(IPlane newSectionPlane) { return GetStatus(newSectionPlane) != BodySectionStatus.Alive; }

        public INominalBody Body { get { return nomBody; } }

        /// <summary>
        /// Returns the cut curves in occurrence space. On the published path, the clipped cuts are
        /// used when available, transformed by TransFromMaster unless that is the identity.
        /// Otherwise the master section's cuts are transformed the same way. Empty or missing cuts
        /// give an empty collection.
        /// </summary>
        public virtual ICollection<ITrimmedCurve> GetCrossSection()
        {
            if (IsPublished)
            {
                UpdateBoundary();
                ICollection<SelectableCutResult> clippedCutResults_local = clippedCutResultsTrimetric;
                if (clippedCutResults_local != null)
                {
                    // With an identity transform, the master-space curves are already in
                    // occurrence space, so the untransformed master view is returned instead of
                    // copies.
                    if (TransFromMaster.IsIdentity) return GetMasterCrossSection();
                    LazyList<ITrimmedCurve> clippedCurves = new LazyList<ITrimmedCurve>();
                    foreach (SelectableCutResult cutResult in clippedCutResults_local)
                        clippedCurves.Add(TrimmedCurve.Create(cutResult.Geometry, TransFromMaster));
                    return clippedCurves.List;
                }
            }


            if (transFromMaster.IsIdentity) return GetMasterCrossSection();
            ICollection<SectionCut> cuts = section.Cuts;
            if (cuts == null) return EmptyCollection<ITrimmedCurve>.Default;
            int count = cuts.Count;
            if (count == 0) return EmptyCollection<ITrimmedCurve>.Default;
            List<ITrimmedCurve> curves = new List<ITrimmedCurve>(count);
            foreach (SectionCut cut in cuts) curves.Add(TrimmedCurve.Create(cut.Geometry, transFromMaster));
            return curves;
        }

        /// <summary>
        /// Master-space counterpart of GetCrossSection. It returns views over the clipped results
        /// or over the section cuts, rather than a new list.
        /// </summary>
        protected virtual ICollection<ITrimmedCurve> GetMasterCrossSection()
        {
            if (IsPublished)
            {
                UpdateBoundary();
                ICollection<SelectableCutResult> clippedCutResults_local = clippedCutResultsTrimetric;
                if (clippedCutResults_local != null)
                    return new SelectableCutResultToCurveCollection(clippedCutResults_local);
            }

            ICollection<SectionCut> cuts = section.Cuts;
            if (cuts == null) return EmptyCollection<ITrimmedCurve>.Default;
            int count = cuts.Count;
            if (count == 0) return EmptyCollection<ITrimmedCurve>.Default;

            return new SectionCutToTrimmedCurveConvertingCollection(cuts);
        }

        /// <summary>
        /// Only solid hatch lines are turned into curves here; surface hatch lines are left out.
        /// Lines are mapped to occurrence space unless the transform is the identity.
        /// </summary>
        public ICollection<ITrimmedCurve> GetHatching()
        {
            if (transFromMaster.IsIdentity) return GetMasterHatching();
            LazyList<ITrimmedCurve> result = new LazyList<ITrimmedCurve>();
            foreach (HatchLine line in GetSolidHatchLines(false))
            {
                ITrimmedCurve curve = new LineSegment(line.Start, line.End);
                result.Add(TrimmedCurve.Create(curve, transFromMaster));
            }
            return result.List;
        }

        public ICollection<ITrimmedCurve> GetMasterHatching()
        {
            LazyList<ITrimmedCurve> result = new LazyList<ITrimmedCurve>();
            foreach (HatchLine line in GetSolidHatchLines(false))
            {
                ITrimmedCurve curve = new LineSegment(line.Start, line.End);
                result.Add(curve);
            }
            return result.List;
        }

        protected ICollection<SectionCut> Cuts { get { return section.Cuts; } }

        /// <summary>
        /// A composite cross section is judged by its segments' master sections; otherwise by the
        /// single master section.
        /// </summary>
        public virtual bool IsEmpty
        {
            get
            {
                if (IsComposite)
                    return IsCompositeEmpty;
                return section.IsEmpty;
            }
        }

        private Box DoGetMasterBoundingBox(Geo.Matrix trans)
        {
            Box bodyBox = Box.Empty;
            foreach (SectionCut cut in section.Cuts)
            {
                bodyBox += cut.Geometry.GetBoundingBox(trans);
            }
            return bodyBox;
        }

        /// <summary>
        /// For transforms that pass IsAxialPermutationOf, the cached identity box is transformed
        /// directly, since an axial permutation maps an axis-aligned box onto an axis-aligned box.
        /// Any other transform recomputes the box from the transformed curves.
        /// </summary>
        protected Box GetMasterBoundingBox(Geo.Matrix trans)
        {
            if (trans.IsAxialPermutationOf(Geo.Matrix.Identity))
            {
                if (masterBox == null)
                    masterBox = DoGetMasterBoundingBox(Geo.Matrix.Identity);
                return trans * masterBox.Value;
            }
            else return DoGetMasterBoundingBox(trans);
        }

        protected virtual IBodySectionRenderingCurveExplicitProvider DefaultRenderingProvider { get { return null; } }

        #endregion

        #region Drawing

        /// <summary>
        /// On the published path, the clipped cuts are brought up to date first, and nothing is
        /// drawn for an empty section.
        /// </summary>
        public virtual void Draw(GraphicsScene scene, Color color)
        {
            if (IsPublished)
            {
                UpdateBoundary();
                if (IsEmpty) return;
            }

            Draw(scene, color, DefaultRenderingProvider);
        }

        /// <summary>
        /// Draws the section's cut curves, the clipped ones on the published path, with the
        /// graphics device on screen or with a custom-line pen when printing. It then adds sprites
        /// at smooth-edge crossings when enabled. The rendering provider is not used by this
        /// implementation.
        /// </summary>
        public virtual void Draw<TBodySectionRenderingCurveExplicitProvider>(GraphicsScene scene, Color color,
                                                                             TBodySectionRenderingCurveExplicitProvider
                                                                                 renderingProvider)
            where TBodySectionRenderingCurveExplicitProvider : IBodySectionRenderingCurveExplicitProvider
        {
            if (IsPublished)
            {
                UpdateBoundary();
                if (IsEmpty) return;
            }

            ICustomLine customLine = null;
            // A custom line exists only while printing, and its presence selects the printing
            // branch below.
            if (scene.IsPrinting) customLine = scene.CustomLine;

            LazyList<ITrimmedCurve> trimCurves = new LazyList<ITrimmedCurve>();

            if (IsPublished)
            {
                foreach (var cutResult in clippedCutResultsTrimetric)
                    trimCurves.Add(cutResult.Geometry);
            }
            else
            {
                ICollection<SectionCut> cuts = section.Cuts;
                if (cuts != null && cuts.Count > 0)
                {
                    foreach (var cut in cuts)
                        trimCurves.Add(cut.Geometry);
                }
            }

            if (trimCurves.Count > 0 || HasAdditionalEdges)
            {
                double lineWeight = -1;
                if (customLine == null)
                {
                    // On screen the device's thick-line weight is set to -2, and each cut is drawn
                    // with lineWeight -1.
                    Gx.Device.SetThickLineWeight(-2);
                    foreach (ITrimmedCurve trimCurve in trimCurves)
                    {
                        DrawSectionCut(customLine, color, trimCurve, lineWeight);
                    }
                }
                else
                {
                    // When printing, the root part's default thin line weight is used, and the pen
                    // is disposed once all cuts are drawn.
                    lineWeight =
                        DetailSettingsHelper.GetSettings(CurrentPartHelper.GetRootPart(scene.HostWindow)).
                            DefaultThinLineWeight;
                    using (var pen = new CustomLine.Pen(customLine, (float)lineWeight, -1, 1f, false))
                    {
                        foreach (ITrimmedCurve trimCurve in trimCurves)
                        {
                            DrawSectionCut(customLine, color, trimCurve, lineWeight);
                        }
                    }
                }
            }

            // show section points for smooth edge intersections
            if (!IsPublished && UserSettings.Default.ShowSectionPoints && customLine == null)
            {
                // Sprites are drawn only outside the published path, when the user setting is on,
                // and not while printing.
                IList<Point3D> points = SmoothEdgeIntersectionPoints;
                if (points.Count > 0)
                {
                    // A pending thick-line batch is ended before the sprites are rendered and then
                    // restarted, so the sprites are not drawn inside the batch.
                    bool ended = Gx.Device.IsThickLinePending;
                    if (ended)
                    {
                        Gx.Device.EndThickLine();
                    }

                    string path = "OblaLio.Resources.BallSmallColored.png";
                    SnapAnnotation.RenderSprites(scene, path, points, Vector.Zero, color);

                    if (ended)
                        Gx.Device.BeginThickLine(false, scene.IsClipping, false);
                }
            }
        }

        /// <summary>
        /// Overridable hook for drawing one face's cut; this implementation ignores the scene, face
        /// and provider and draws the curve as a plain cut.
        /// </summary>
        protected virtual void DrawSectionCut<TBodySectionRenderingCurveExplicitProvider>(GraphicsScene scene,
                                                                                          INominalFace nomFace,
                                                                                          ICustomLine customLine,
                                                                                          Color color,
                                                                                          ITrimmedCurve cut,
                                                                                          double lineWeight,
                                                                                          TBodySectionRenderingCurveExplicitProvider
                                                                                              renderingProvider)
            where TBodySectionRenderingCurveExplicitProvider : IBodySectionRenderingCurveExplicitProvider
        {
            DrawSectionCut(customLine, color, cut, lineWeight);
        }

        private bool HasAdditionalEdges { get { return false; } }

        public void DrawFaces(GraphicsScene scene, ICustomLine customLine, Color color, params INominalFace[] nomFaces)
        {
            DrawFaces(scene, customLine, color, (ICollection<INominalFace>)nomFaces);
        }

        /// <summary>
        /// On screen the line weight is -1; when printing it is the root part's default thin line
        /// weight. Faces are first mapped to their masters, because cuts are stored per master
        /// face.
        /// </summary>
        public void DrawFaces(GraphicsScene scene, ICustomLine customLine, Color color,
                              ICollection<INominalFace> nomFaces)
        {
            IBodySectionRenderingCurveExplicitProvider renderingProvider = DefaultRenderingProvider;
            double lineWeight = -1;
            if (scene.IsPrinting)
            {
                lineWeight =
                    DetailSettingsHelper.GetSettings(CurrentPartHelper.GetRootPart(scene.HostWindow)).
                        DefaultThinLineWeight;
            }

            foreach (var nomFace in Occurrence.GetMasters(nomFaces))
            {
                foreach (var cut in GetSectionCutsForFace(nomFace))
                    DrawSectionCut(scene, nomFace, customLine, color, cut, lineWeight, renderingProvider);
            }
        }

        /// <summary>
        /// Returns the cut curves of one master face. On the published path with clipped results
        /// available, it filters those by face id; otherwise it takes the master section's cuts for
        /// the face.
        /// </summary>
        protected virtual ICollection<ITrimmedCurve> GetSectionCutsForFace(INominalFace nomFace)
        {
            if (IsPublished && clippedCutResultsTrimetric != null)
            {
                ObjectId<INominalFaceDef> faceId = new ObjectId<INominalFaceDef>(nomFace.Id);
                LazyList<ITrimmedCurve> cuts = new LazyList<ITrimmedCurve>();
                foreach (var cutResult in clippedCutResultsTrimetric)
                {
                    if (cutResult.FaceId == faceId)
                        cuts.Add(cutResult.Geometry);
                }
                return cuts.List;
            }
            else
            {
                ICollection<SectionCut> masterCuts = section.GetCuts(nomFace);
                if (masterCuts.Count == 0) return EmptyCollection<ITrimmedCurve>.Default;
                LazyList<ITrimmedCurve> cuts = new LazyList<ITrimmedCurve>();
                foreach (SectionCut cut in masterCuts)
                    cuts.Add(cut.Geometry);
                return cuts.List;
            }
        }

        public void DrawEdges(GraphicsScene scene, SelectionStyle selectionStyle, Color color,
                              params INominalEdge[] nomEdges)
        {
            DrawEdges(scene, selectionStyle, color, (ICollection<INominalEdge>)nomEdges);
        }

        /// <summary>
        /// Highlights each given edge where it meets the section. Curve crossings redraw the whole
        /// design edge, under TransFromMaster when that is not the identity; point crossings draw a
        /// highlighted sprite at the point mapped into occurrence space.
        /// </summary>
        public void DrawEdges(GraphicsScene scene, SelectionStyle selectionStyle, Color color,
                              ICollection<INominalEdge> nomEdges)
        {
            string path = "OblaLio.Resources.BallSmallColoredHighlit.png";

            foreach (INominalEdge nomEdge in nomEdges)
            {
                INominalEdge masterNomEdge = Occurrence.GetMaster(nomEdge);
                EdgeCut edgeCut = section.GetEdgeCuts(masterNomEdge);
                if (edgeCut != null)
                {
                    foreach (ITrimmedCurve trimmedCurve in edgeCut.TrimmedCurves)
                    {
                        if (trimmedCurve.IsGeometry<IPointCurve>() == false)
                        {
                            if (!transFromMaster.IsIdentity)
                            {
                                // The push and pop are paired in try/finally, so the scene's
                                // transform stack is restored even if drawing the edge throws.
                                scene.PushTransform();
                                scene.AddTransform(transFromMaster);
                                try
                                {
                                    scene.DrawDesignEdge(masterNomEdge, selectionStyle);
                                }
                                finally
                                {
                                    scene.PopTransform();
                                }
                            }
                            else
                            {
                                scene.DrawDesignEdge(masterNomEdge, selectionStyle);
                            }
                        }
                        else
                        {
                            SnapAnnotation.RenderSprite(scene, path, transFromMaster * trimmedCurve.StartPoint, Vector.Zero, color);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The rendering cache returns contours of polylines already placed for the occurrence;
        /// they go to the device as thick polylines on screen, or through the custom line when
        /// printing.
        /// </summary>
        private void DrawSectionCut(ICustomLine customLine, Color color, ITrimmedCurve trimCurve, double lineWeight)
        {
            Vector3[][][] rendering = renderingCache.GetRendering(SystemLineStyleId.SystemSolidId, trimCurve, true,
                                                                  lineWeight);
            if (rendering != null && rendering.Length != 0)
            {
                if (customLine == null)
                {
                    foreach (Vector3[][] contour in rendering)
                    {
                        foreach (Vector3[] explicitPolyline in contour)
                        {
                            Gx.Device.DrawThickPolyLine(explicitPolyline, color);
                        }
                    }
                }
                else
                {
                    foreach (Vector3[][] contour in rendering)
                    {
                        foreach (Vector3[] explicitPolyline in contour)
                        {
                            customLine.Draw(explicitPolyline, color);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Published composite sections return the clipped per-segment lines unless a highlight is
        /// being drawn; a highlight, like the plain path, uses the single hatching, and an empty
        /// collection when there is none.
        /// </summary>
        protected virtual ICollection<HatchLine> GetSolidHatchLines(bool isHighlight)
        {
            if (IsPublished && isComposite && clippedSolidHatchLinesTrimetric != null && !isHighlight)
                return clippedSolidHatchLinesTrimetric;
            else if (hatching == null)
                return EmptyCollection<HatchLine>.Default;
            else
                return hatching.SolidHatchLines;
        }

        /// <summary>
        /// Same choice as for the solid lines, except that the clipped surface lines are used for
        /// any published section, composite or not.
        /// </summary>
        protected virtual ICollection<HatchLine> GetSurfaceHatchLines(bool isHighlight)
        {
            if ( IsPublished && clippedSurfaceHatchLinesTrimetric != null && !isHighlight)
                return clippedSurfaceHatchLinesTrimetric;
            else if (hatching == null)
                return EmptyCollection<HatchLine>.Default;
            else
                return hatching.SurfaceHatchLines;
        }

        protected virtual Geo.Direction? MasterHatchLineDirZPtr { get { return null; } }

        protected void DrawHatchingNoStyleInternal(GraphicsScene scene,
                                                   bool drawSolidHatchLines,
                                                   bool drawSurfaceHatchLines,
                                                   Color color,
                                                   bool enableLineWeight,
                                                   double lineWeight,
                                                   double scale)
        {
            if (drawSolidHatchLines)
            {
                BodySectionDisplayHelper.DrawHatchLines(scene, GetSolidHatchLines(false), color, enableLineWeight,
                                                        lineWeight, scale);
            }
            if (drawSurfaceHatchLines)
            {
                BodySectionDisplayHelper.DrawHatchLines(scene, GetSurfaceHatchLines(false), color, enableLineWeight,
                                                        lineWeight, scale);
            }
        }

        protected void DrawUpdatedHatchingWithStyleInternal(GraphicsScene scene,
                                                    bool drawSolidHatchLines,
                                                    bool drawSurfaceHatchLines,
                                                    Color color,
                                                    SelectionStyle style,
                                                    bool enableLineWeight,
                                                    double lineWeightInViewSpace,
                                                    double modelToViewScale,
                                                    double defaultThinLineWeight,
                                                    double defaultThickLineWeight, LineStyleId id)
        {
            if (drawSolidHatchLines)
            {
                BodySectionDisplayHelper.DrawHatchLines(scene, GetSolidHatchLines(true), MasterHatchLineDirZPtr, (ColorHls)color, style, enableLineWeight, lineWeightInViewSpace,
                                                        modelToViewScale, defaultThinLineWeight, defaultThickLineWeight, id);
            }
            if (drawSurfaceHatchLines)
            {
                BodySectionDisplayHelper.DrawHatchLines(scene, GetSurfaceHatchLines(true), MasterHatchLineDirZPtr, (ColorHls)color, style, enableLineWeight,
                                                        lineWeightInViewSpace, modelToViewScale, defaultThinLineWeight, defaultThickLineWeight, id);
            }
            
        }

        /// <summary>
        /// Plain hatching needs its single hatching object, while the published path draws the
        /// clipped lists. The line weight is 1 on screen and the default thin weight when printing.
        /// </summary>
        protected virtual void DrawUpdatedHatchingWithNoStyle(GraphicsScene scene,
                                                              bool drawSolidHatchLines,
                                                              bool drawSurfaceHatchLines, Color color)
        {
            if (!IsPublished)
            {
                if (hatching == null)
                    return;
            }

            double lineWeight = 1;
            if (scene.IsPrinting)
            {
                lineWeight =
                    DetailSettingsHelper.GetSettings(CurrentPartHelper.GetRootPart(scene.HostWindow)).
                        DefaultThinLineWeight;
            }

            DrawHatchingNoStyleInternal(scene, drawSolidHatchLines, drawSurfaceHatchLines, color, false, lineWeight, 1);
        }

        protected virtual void DrawUpdatedHatchingWithStyle(GraphicsScene scene,
                                                    bool drawSolidHatchLines,
                                                    bool drawSurfaceHatchLines,
                                                    Color color,
                                                    SelectionStyle style)
        {
            // The styled path passes line weight, scale and thin and thick weights of 1 with the
            // solid system line style.
            DrawUpdatedHatchingWithStyleInternal(scene, drawSolidHatchLines, drawSurfaceHatchLines, color, style, false, 1, 1, 1, 1, SystemLineStyleId.SystemSolidId);
            
        }

        /// <summary>
        /// Outside the published path, nothing is drawn without a non-empty hatching.
        /// </summary>
        protected virtual void DrawUpdatedHatching(GraphicsScene scene, bool drawSolidHatchLines, bool drawSurfaceHatchLines, Color color, SelectionStyle style)
        {
            if (!IsPublished)
            {
                if (hatching == null || hatching.IsEmpty)
                    return;
            }

            DrawUpdatedHatchingInternal(scene, drawSolidHatchLines, drawSurfaceHatchLines, color, style);
        }

        protected void DrawUpdatedHatchingInternal(GraphicsScene scene,
                                                    bool drawSolidHatchLines,
                                                    bool drawSurfaceHatchLines,
                                                    Color color, SelectionStyle style)
        {
            // A missing or empty selection style selects the unstyled drawing.
            if (style == null || style.IsEmpty)
            {
                DrawUpdatedHatchingWithNoStyle(scene, drawSolidHatchLines, drawSurfaceHatchLines, color);
            }
            else
            {
                DrawUpdatedHatchingWithStyle(scene, drawSolidHatchLines, drawSurfaceHatchLines, color, style);
            }
        }

        public void DrawHatching(GraphicsScene scene, bool drawSolidHatchLines, bool drawSurfaceHatchLines, Color color,
                                 SelectionStyle style)
        {
            // The hatching is updated only when at least one kind of hatch line is to be drawn,
            // and it is updated before drawing so the cached lines are current.
            if (!drawSolidHatchLines && !drawSurfaceHatchLines) return;

            UpdateHatching();
            DrawUpdatedHatching(scene, drawSolidHatchLines, drawSurfaceHatchLines, color, style);
        }

        public virtual ICollection<RenderingCurveExplicit> GetRendering(Color color)
        {
            LazyList<RenderingCurveExplicit> result = new LazyList<RenderingCurveExplicit>();
            foreach (ITrimmedCurve cut in GetCrossSection())
                result.Add(new RenderingCurveExplicit(cut, color, 0, SystemLineStyleId.SystemSolidId));
            return result.List;
        }

        /// <summary>
        /// Updates the hatching first, then renders the occupied solid hatch lines as curves in
        /// occurrence space; an absent or empty hatching gives an empty collection.
        /// </summary>
        public virtual ICollection<RenderingCurveExplicit> GetHatchRendering(Color color)
        {
            UpdateHatching();

            if (hatching == null || hatching.IsEmpty)
                return EmptyCollection<RenderingCurveExplicit>.Default;

            LazyList<RenderingCurveExplicit> result = new LazyList<RenderingCurveExplicit>();
            foreach (ITrimmedCurve hatchLine in GetHatching())
                result.Add(new RenderingCurveExplicit(hatchLine, color, 0, SystemLineStyleId.SystemSolidId));

            return result.List;
        }

        protected CrossHatching Hatching { get { return hatching; } }

        /// <summary>
        /// Non-published path. It rebuilds nothing while the documents' update state is unchanged.
        /// Otherwise it asks the settings for cosmetics and creates the hatching or adjusts its
        /// attributes. Returns true when the hatching was created or an attribute changed.
        /// Published sections defer to UpdateCompositeHatching.
        /// </summary>
        protected virtual bool UpdateHatching()
        {
            if (IsPublished) return UpdateCompositeHatching();
            ObjectId update_state = Document.UpdateStateOfAllDocuments;
            if (update_state == lastUpdateStateOfAllDocuments) return false;
            lastUpdateStateOfAllDocuments = update_state;

            // The state is recorded before this check, so an empty section without hatching is not
            // queried again until the documents change.
            if (IsEmpty && hatching == null) return false;

            double angle, spacing, phase;
            bool ignoreSolidHatchLines, exclude;
            bool update;
            bool useOtherForHarmonics;
            // The out argument for the write flag lands directly in
            // GenerateHatchCosmetics_shouldWrite, which hatching_HatchingCalculated reads when the
            // hatching reports its result.
            bool shouldWrite = HatchSettings.GenerateHatchCosmetics(nomBody, section.SectionPlane, out exclude,
                                                                    out ignoreSolidHatchLines, out angle, out spacing,
                                                                    out phase, out GenerateHatchCosmetics_shouldWrite, out useOtherForHarmonics);
            GenerateHatchCosmetics_exclude = exclude;
            if (!shouldWrite) return false;

            bool calculateHatchLines = false;
            if (hatching == null)
            {
                // The section is the shared master section, so the hatching is computed in master
                // space like the cuts.
                hatching = new CrossHatching(section, hatchCoincidentFaces ? CrossHatchingType.Coincident : CrossHatchingType.Coplanar,
                                             tessellationQuality, ignoreSolidHatchLines, spacing);
                hatching.HatchingCalculated += new EventHandler(hatching_HatchingCalculated);
                hatching.Angle = angle;
                hatching.Phase = phase;
                hatching.IgnoreSolidHatchLines = ignoreSolidHatchLines;
                hatching.HatchAlgorithmVersion = HatchSettings.DefaultHatchAlgorithmVersion;
                hatching.MinimumHatchSpacing = HatchSettings.MinimumHatchSpacing(nomBody);
                hatching.MaximumHatchSpacing = HatchSettings.MaximumHatchSpacing(nomBody);
                hatching.Scale = HatchSettings.Scale;
                // A new hatching without a spacing calculates its lines at once so that a spacing
                // is settled, which then lets the handler record the cosmetics.
                if (hatching.Spacing == 0)
                    calculateHatchLines = true;
                update = true;
            }
            else
            {
                update = false;
                if (hatching.IgnoreSolidHatchLines != ignoreSolidHatchLines)
                {
                    hatching.IgnoreSolidHatchLines = ignoreSolidHatchLines;
                    update = true;
                }
                if (!Accuracy.EqualAngles(angle, hatching.Angle))
                {
                    hatching.Angle = angle;
                    update = true;
                }
                // A zero spacing from the settings leaves the hatching's current spacing in place.
                if (spacing != 0 && !Accuracy.EqualLengths(spacing, hatching.Spacing))
                {
                    hatching.Spacing = spacing;
                    update = true;
                }
                if (!Accuracy.EqualLengths(phase, hatching.Phase))
                {
                    hatching.Phase = phase;
                    update = true;
                }
            }
            // New hatchings without a spacing calculate their hatch lines eagerly
            if (calculateHatchLines)
                hatching.CalculateHatchLines(useOtherForHarmonics && ignoreSolidHatchLines);
            return update;
        }

        /// <summary>
        /// Records the cosmetics used when this section's own hatching has calculated, but only
        /// after a write request and once a non-zero spacing and the exclusion result are known.
        /// The flag is cleared afterwards, so each request is recorded at most once.
        /// </summary>
        private void hatching_HatchingCalculated(object sender, EventArgs e)
        {
            // Record the settings in each of the document
            CrossHatching hatching = sender as CrossHatching;
            if (hatching == null || hatching != this.hatching)
            {
                return;
            }

            if (GenerateHatchCosmetics_shouldWrite)
            {
                if (hatching != null && HatchSettings != null && hatching.Spacing != 0 &&
                    GenerateHatchCosmetics_exclude != null)
                {
                    HatchSettings.RecordHatchCosmeticsUsed(nomBody, section.SectionPlane,
                                                            GenerateHatchCosmetics_exclude.Value,
                                                            hatching.IgnoreSolidHatchLines, hatching.Angle,
                                                            hatching.Spacing, hatching.Phase);
                    GenerateHatchCosmetics_shouldWrite = false;
                }
            }
        }

        #endregion

        #region Obj

        public override string ToString()
        {
            string baseDescr = base.ToString();
            string value;
            // Formatting reads the body and master plane, which may throw; the exception message
            // is then appended to the base description instead.
            try
            {
                value = string.Format("{0} {1}: {2}, MasterPlane={3}", baseDescr, DebugIdString, nomBody, MasterPlane);
            }
            catch (Exception exception)
            {
                value = baseDescr + " " + exception.Message;
            }
            return value;
        }

        #endregion
    }
}
