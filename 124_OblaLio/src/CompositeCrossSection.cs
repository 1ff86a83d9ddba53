/*
 * Evaluates a composite cross section. This is a reference plane whose section plane comes from a
 * principal planar geometry and an optional orientation transform, cut by a list of section
 * segments into chunks of clipping profile. The evaluation class builds an immutable
 * CompositeCrossSectionGeometry lazily through the static TryGetSectionData, keeps it in
 * geometryCache until Update drops it, and routes the clip queries GetClosedLoopCurves and
 * GetCompositeSegments to it. A fresh evaluation writes the section plane, orientation matrix,
 * segment points and intersection parameters back to the definition, and later evaluations fall
 * back to those saved values when live inputs are missing or derived geometry fails. The geometry
 * object derives and memoises two base cutting data sets, one for each facing of the section
 * plane, and picks one per query plane.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio {
    public class CompositeCrossSection : CrossSection, ICompositeCrossSection {
        #region Private Methods
        /// <summary>
        /// Static event and flag, shared by every instance in the process.
        /// </summary>
        public static event EventHandler CompositeSectionFirstEncountered;
        private static bool compositeSectionLogged;

        /// <summary>
        /// Because of Conditional("DEBUG"), calls to this method are removed from builds that do
        /// not define DEBUG, so the notification only happens in debug builds.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        internal static void LogCompositeSectionFirstEncountered() {
            if (compositeSectionLogged) {
                // Log the event only once.
                return;
            }
            // The flag is set only after a handler has been invoked, so calls made while nobody is
            // subscribed do not use up the single notification.
            if (CompositeSectionFirstEncountered != null) {
                    CompositeSectionFirstEncountered(null, EventArgs.Empty);
                    compositeSectionLogged = true;
                }
            }
        #endregion

        #region Creation
        /// <summary>
        /// Builds a new definition under the parent's definition and asks it for its evaluation in
        /// the parent's context, so callers get whatever that definition yields rather than a
        /// directly constructed instance. A null parent is rejected by Argument.IsNotNull before
        /// anything is built.
        /// </summary>
        public static ICompositeCrossSection Create(IEvaluation parent, IDerivedPlanarGeometry principalPlanarGeometry, IMoniker<ITransformInstance> orientationMoniker, ISectionSegment[] segments, string name) {
            Argument.IsNotNull("parent", parent);
            ICompositeCrossSectionDef def = new CompositeCrossSectionDef(parent.Definition, principalPlanarGeometry, orientationMoniker, segments, name);
            return def.GetEvaluation(parent.Context);
        }
        #endregion

        #region Constructors
        protected internal CompositeCrossSection(IEvalContext context, ICompositeCrossSectionDef def)
            : base(context, def) {
        }
        #endregion

        public override IOccurrence CreateOccurrence(IInstance instance) {
            // The cast requires the instance to be an ITransformInstance; any other IInstance
            // throws InvalidCastException here.
            return new CompositeCrossSectionOcc((ITransformInstance)instance, this);
        }

        #region Private Structures
        /// <summary>
        /// Immutable bundle returned by CompositeSectionHelper.TryCreateBaseCuttingData for one
        /// facing of the section plane. It holds the cutting planes and profile curves used by
        /// clipping, plus the parameter line direction and principal plane normal that drive side
        /// construction and the facing choice in GetBaseCuttingData.
        /// </summary>
        private struct CachedCuttingData {
            private Direction paramLineDirection;
            private Direction principalPlaneNormal;
            private IPlane[] cuttingPlanes;
            private ITrimmedCurve[] profile;

            internal CachedCuttingData(Direction paramLineDirection, Direction principalPlaneNormal, IPlane[] cuttingPlanes, ITrimmedCurve[] profile) {
                this.profile = profile;
                this.paramLineDirection = paramLineDirection;
                this.principalPlaneNormal = principalPlaneNormal;
                this.cuttingPlanes = cuttingPlanes;
            }

            internal IPlane[] CuttingPlanes { get { return this.cuttingPlanes; } }
            internal ITrimmedCurve[] Profile { get { return this.profile; } }
            internal Direction ParamLineDirection { get { return this.paramLineDirection; } }
            internal Direction PrincipalPlaneNormal { get { return this.principalPlaneNormal; } }
        }
        #endregion

        /// <summary>
        /// Contains Precalculated geometric data.
        /// </summary>
        public class CompositeCrossSectionGeometry {
            /// <summary>
            /// Holds everything TryGetSectionData computed for one evaluation. Fields are readonly
            /// and set once in the constructor; when a step fails, the later ones stay null and
            /// CachedIsValid is false, so the query methods below check for null and return false
            /// or null instead of clipping. Only the two memoised cutting data fields further down
            /// change after construction.
            /// </summary>
            private readonly int?[] cachedPerfectPivotIndices;
            private readonly bool cachedIsValid;
            private readonly bool cachedIsAligned;
            private readonly bool hasSlantedSections;
            private readonly ITrimmedCurve[] cachedRawCuttingProfile;
            private readonly int[] cachedIndices;
            private readonly int[] cachedChunksIndices;
            private readonly bool[] cachedAssoc;
            private readonly Pair<Point3D, Point3D>?[] cachedSegmentPoints;
            private readonly IPlane cachedProfilePlane;
            private readonly ILine cachedParamLine;
            private readonly CompositeSegmentType[] cachedDefiniteSteps;
            private readonly Matrix[] cachedAlignmentTransforms;
            /// <summary>
            /// Keyed by position, with a null position mapped to key 0: the inclusive range of
            /// cutting profile indices that forms that position's chunk.
            /// </summary>
            private readonly IDictionary<int, Pair<int, int>> cachedSectionChunksDict;
            private readonly IDictionary<int, Matrix> cachedCombinedAlignmentTransformsDict;
            private readonly IDictionary<int, Matrix> cachedOrientationAlignmentTransformsDict;
            /// <summary>
            /// Also keyed by position: selects how GetClosedLoopCurves builds the loop's side edges
            /// (true means along the chunk's first cutting plane, false along the principal plane
            /// normal).
            /// </summary>
            private readonly IDictionary<int, bool> cachedChunksTypeDict;
            private readonly ILine[] cachedArcParamLines;
            private readonly IPlane cachedSectionPlane;
            private readonly bool[] cachedFlipInfo;

            /// <summary>
            /// True only when every step of TryGetSectionData, including the final chunk data,
            /// succeeded.
            /// </summary>
            public bool CachedIsValid { get { return this.cachedIsValid; } }
            public bool CachedIsAligned { get { return this.cachedIsAligned; } }
            public bool HasSlantedSections { get { return hasSlantedSections; } }
            public IPlane CachedProfilePlane { get { return this.cachedProfilePlane; } }
            public ILine CachedParamLine { get { return this.cachedParamLine; } }
            public IDictionary<int, Pair<int, int>> CachedSectionChunksDictionary { get { return this.cachedSectionChunksDict; } }
            public IDictionary<int, Matrix> CachedCombinedAlignmentTransforms { get { return this.cachedCombinedAlignmentTransformsDict; } }
            public IDictionary<int, Matrix> CachedOrientationAlignmentTransforms { get { return this.cachedOrientationAlignmentTransformsDict; } }
            public IPlane CachedSectionPlane { get { return this.cachedSectionPlane; } }

            #region Private Methods
            /// <summary>
            /// Returns the clipping profile for the given section chunks.
            /// </summary>
            /// <returns>
            /// Returns true if the clipping profile can be successfully computed otherwise, returns false.
            /// </returns>
            private bool TryGetCuttingProfile(Box box, IPlane sectionPlane, out Direction perpDirection, out ITrimmedCurve leftSide, out ITrimmedCurve rightSide, out ITrimmedCurve[] cuttingProfile, out IPlane[] cuttingPlanes) {
                // Out values are reset first, so every false return leaves them null or zero. The
                // base data depends only on which way the section plane faces; the box only
                // reaches the helper call, which trims the profile and side curves to it. The
                // helper's first two output curves are not used here.
                leftSide = rightSide = null;
                perpDirection = Direction.Zero;
                cuttingProfile = null;
                cuttingPlanes = null;

                CachedCuttingData? cachedDataForPlane = GetBaseCuttingData(sectionPlane);
                if (!cachedDataForPlane.HasValue)
                    return false;

                cuttingPlanes = cachedDataForPlane.Value.CuttingPlanes;
                perpDirection = cachedDataForPlane.Value.PrincipalPlaneNormal;

                ITrimmedCurve tcurve; ITrimmedCurve tcurve2;
                return CompositeSectionHelper.TryGetCuttingProfile(cachedDataForPlane.Value.Profile, cachedDataForPlane.Value.ParamLineDirection, perpDirection, box, out tcurve, out tcurve2, out leftSide, out rightSide, out cuttingProfile);
            }
            #endregion

            #region Public Methods
            /// <summary>
            /// Builds the closed clip loop for one position's chunk. It fails with false when the
            /// chunk tables lack the key or the cutting profile can't be built. It succeeds with
            /// fullClip true and no loop when every profile curve in the chunk is null. Otherwise
            /// loopCurves holds the chunk's profile curves followed by the right side, closing
            /// segment and left side, and that loop must pass IsValidClippingProfile on the profile
            /// plane.
            /// </summary>
            public bool GetClosedLoopCurves(bool generateExclusionClipping, int? position, Box box, IPlane sectionPlane, out ITrimmedCurve[] loopCurves, out ITrimmedCurve[] exclusionCurves, out bool fullClip) {
                loopCurves = null;
                exclusionCurves = null;
                fullClip = false;
                // A null position uses the entries stored under key 0.
                int posKey = (position.HasValue ? position.Value : 0);

                // Get chunk intervals for the given section plane
                Pair<int, int> interval;
                if (this.cachedSectionChunksDict == null || !this.cachedSectionChunksDict.TryGetValue(posKey, out interval))
                    return false;
                bool chunksType;
                if (this.cachedChunksTypeDict == null || !this.cachedChunksTypeDict.TryGetValue(posKey, out chunksType))
                    return false;

                // Get clipping profile for the given section plane
                ITrimmedCurve leftSide, rightSide;
                ITrimmedCurve [] cuttingProfile;
                IPlane [] cuttingPlanes;
                Direction perpDirection;
                if (!this.TryGetCuttingProfile(box, sectionPlane, out perpDirection, out leftSide, out rightSide, out cuttingProfile, out cuttingPlanes))
                    return false;

                List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
                // Find all the non-empty clipping profile curves
                for (int i = interval.First; i <= interval.Second; i++ ) {
                    if (cuttingProfile[i] != null)
                        curves.Add(cuttingProfile[i]);
                }

                // The side edges must reach out of the box, so the box diameter plus a margin of
                // 0.5 is scaled by the helper's elongation factor. For example, a box diameter of
                // 10 gives 10.5 before that scaling.
                double elongation = box.Diameter + 0.5;
                ITrimmedCurve extrapolatedLeftSide, extrapolatedRightSide;

                if (curves.Count > 0) {
                    // Chunk type true: both sides start at the two ends of the first curve only
                    // and run against the Z direction of the chunk's first cutting plane, while
                    // the exclusion sides run the same length along it.
                    if (chunksType) {
                        Direction dir = cuttingPlanes[interval.First].DirZ;
                        leftSide = new LineSegment(curves[0].StartPoint,
                            curves[0].StartPoint - dir * elongation * CompositeSectionHelper.ExtensionSectionElongationFactor);
                        rightSide = new LineSegment(curves[0].EndPoint,
                            curves[0].EndPoint - dir * elongation * CompositeSectionHelper.ExtensionSectionElongationFactor);

                        if (generateExclusionClipping) {
                            extrapolatedLeftSide = new LineSegment(curves[0].StartPoint,
                                curves[0].StartPoint + dir * elongation * CompositeSectionHelper.ExtensionSectionElongationFactor);
                            extrapolatedRightSide = new LineSegment(curves[0].EndPoint,
                                curves[0].EndPoint + dir * elongation * CompositeSectionHelper.ExtensionSectionElongationFactor);
                        } else {
                            extrapolatedLeftSide = null;
                            extrapolatedRightSide = null;
                        }
                    } else {
                        // Chunk type false: the left side starts at the first curve's start and
                        // the right side at the last curve's end. Each is a line along the
                        // principal plane normal trimmed to [0, scaled elongation]; the exclusion
                        // sides use the reversed normal.
                        leftSide = TrimmedCurve.Create(new Line(curves[0].StartPoint, perpDirection),
                            new Interval(0, elongation * CompositeSectionHelper.ExtensionSectionElongationFactor));
                        rightSide = TrimmedCurve.Create(new Line(curves[curves.Count - 1].EndPoint,
                            perpDirection), new Interval(0, elongation * CompositeSectionHelper.ExtensionSectionElongationFactor));
                        if (generateExclusionClipping) {
                            extrapolatedLeftSide = TrimmedCurve.Create(new Line(curves[0].StartPoint, -perpDirection),
                                new Interval(0, elongation * CompositeSectionHelper.ExtensionSectionElongationFactor));
                            extrapolatedRightSide = TrimmedCurve.Create(new Line(
                                curves[curves.Count - 1].EndPoint, -perpDirection), new Interval(0, elongation * CompositeSectionHelper.ExtensionSectionElongationFactor));
                        } else {
                            extrapolatedLeftSide = null;
                            extrapolatedRightSide = null;
                        }
                    }
                } else {
                    // No curve remained in the chunk, so the whole region counts as clipped;
                    // loopCurves and exclusionCurves stay null while the method still reports
                    // success.
                    fullClip = true;
                    return true;
                }

                // Joins the far ends of the two sides. Walk.Over receives right side, this segment
                // and left side in that order, and they are appended after the profile curves to
                // close the loop.
                LineSegment leftRightLs = new LineSegment(leftSide.EndPoint, rightSide.EndPoint);
                curves.AddRange(Walk.Over(rightSide, leftRightLs, leftSide));

                // Exclusion curves are only produced once the main loop validates; a rejected loop
                // returns false with both outputs null.
                if (ClippingHelper.IsValidClippingProfile(this.CachedProfilePlane, curves)) {
                    loopCurves = curves.ToArray();
                    if (generateExclusionClipping) {
                        // The exclusion loop reuses the three outer pieces of the main loop and
                        // closes them with the two opposite-pointing extrapolated sides and the
                        // segment joining their ends. It is built from these six pieces only,
                        // without the profile curves.
                        List<ITrimmedCurve> exclusionCurveList = new List<ITrimmedCurve>();
                        LineSegment ls = new LineSegment(extrapolatedLeftSide.EndPoint, extrapolatedRightSide.EndPoint);
                        exclusionCurveList.AddRange(Walk.Over(rightSide, leftRightLs, leftSide, extrapolatedLeftSide, ls, extrapolatedRightSide));
                        exclusionCurves = exclusionCurveList.ToArray();
                    }

                    return true;
                }

                return false;
            }

            /// <summary>
            /// Splits the clipping profile into closed loops, one per composite segment. It returns
            /// null for an empty box, a null plane, any cached array still null (the case whenever
            /// evaluation stopped early), or a failing helper.
            /// </summary>
            public CompositeSegment[] GetCompositeSegments(Box box, IPlane sectionPlane) {
                if (box.IsEmpty || sectionPlane == null)
                    return null;
                // Each field is read once into a local and checked, then the locals are passed on,
                // so the helper gets the same arrays that were null-checked.
                int[] cachedIndicesLocal = this.cachedIndices;
                if (cachedIndicesLocal == null)
                    return null;
                bool[] cachedAssocLocal = this.cachedAssoc;
                if (cachedAssocLocal == null)
                    return null;
                CompositeSegmentType[] cachedDefiniteStepsLocal = cachedDefiniteSteps;
                if (cachedDefiniteStepsLocal == null)
                    return null;
                Matrix[] cachedAlignmentTransformsLocal = cachedAlignmentTransforms;
                if (cachedAlignmentTransformsLocal == null)
                    return null;
                int[] chunkIndicesLocal = this.cachedChunksIndices;
                if (chunkIndicesLocal == null)
                    return null;
                ILine[] cachedArcParamLinesLocal = cachedArcParamLines;
                if (cachedArcParamLinesLocal == null)
                    return null;
                Pair<Point3D, Point3D>?[] pointsLocal = cachedSegmentPoints;
                if (pointsLocal == null)
                    return null;

                ITrimmedCurve leftSide, rightSide;
                ITrimmedCurve[] cuttingProfile;
                IPlane[] cuttingPlanes;
                Direction perpDirection;

                if (!this.TryGetCuttingProfile(box, sectionPlane, out perpDirection, out leftSide, out rightSide, out cuttingProfile, out cuttingPlanes))
                    return null;

                // Create clipping profile curve and asssociate each with the corresponding composite segment
                IList<CompositeSegment> segments;
                // These arrays were produced together by CompositeSectionHelper.TryGetSectionData
                // and are passed as one set; cachedPerfectPivotIndices goes in without a null
                // check of its own.
                if (!CompositeSectionHelper.TryCreateClosedLoopsPerSegment(cachedPerfectPivotIndices, cuttingProfile, cuttingPlanes, cachedDefiniteStepsLocal,
                    cachedIndicesLocal, cachedAssocLocal, cachedAlignmentTransformsLocal, chunkIndicesLocal, cachedArcParamLinesLocal, pointsLocal, out segments))
                    return null;

                return segments.ToArray();
            }
            #endregion

            #region Private methods and Interface implementation
            /// <summary>
            /// Builds base cutting data for one facing: flip false gives the base set, true the
            /// inverted one. Returns null when the helper fails, for example when the raw cutting
            /// profile is still null after a failed evaluation.
            /// </summary>
            private CachedCuttingData? CalculateBaseCuttingData(bool flip) {
                Direction paramLineDirection;
                Direction principalPlaneNormal;
                IPlane [] cuttingPlanes;
                ITrimmedCurve[] profile;

                if (CompositeSectionHelper.TryCreateBaseCuttingData(this.cachedFlipInfo, this.cachedParamLine, this.cachedSectionPlane, flip, this.cachedProfilePlane, this.cachedRawCuttingProfile,
                    out profile, out paramLineDirection, out principalPlaneNormal, out cuttingPlanes))
                    return new CachedCuttingData(paramLineDirection, principalPlaneNormal, cuttingPlanes, profile);

                return null;
            }

            /// <summary>
            /// Picks the precomputed cutting data matching the facing of the given plane. Both sets
            /// are computed together on first use, and again on any later call while either one is
            /// still missing.
            /// </summary>
            private CachedCuttingData? GetBaseCuttingData(IPlane sectionPlane) {
                if (sectionPlane == null)
                    return null;

                if (!cachedBaseCuttingData.HasValue || !cachedInvertedBaseCuttingData.HasValue) {
                    cachedBaseCuttingData = CalculateBaseCuttingData(false);
                    cachedInvertedBaseCuttingData = CalculateBaseCuttingData(true);
                }

                if (!cachedBaseCuttingData.HasValue)
                    return null;

                // If the query plane's normal is opposite to the base set's principal plane
                // normal, the base set is returned. For any other normal, including a parallel
                // one, the inverted set is returned, which may itself be null.
                Direction dirToNormal = cachedBaseCuttingData.Value.PrincipalPlaneNormal;
                dirToNormal.IsParallelTo(sectionPlane.DirZ);
                if (dirToNormal.IsOppositeTo(sectionPlane.DirZ))
                    return cachedBaseCuttingData;

                return cachedInvertedBaseCuttingData;
            }

            /// <summary>
            /// Lazily filled memo of the two facings, and the only state of the geometry object
            /// that changes after construction.
            /// </summary>
            private CachedCuttingData? cachedBaseCuttingData, cachedInvertedBaseCuttingData;
            #endregion

            /// <summary>
            /// Keeps references to the arrays and dictionaries passed in; the public dictionary
            /// properties hand out those same references.
            /// </summary>
            public CompositeCrossSectionGeometry(bool cachedIsValid, bool cachedIsAligned,
                bool hasSlantedSections, ITrimmedCurve[] cachedRawCuttingProfile, int[] cachedIndices,
                int[] cachedChunksIndices, bool[] cachedAssoc, Pair<Point3D, Point3D>?[] cachedSegmentPoints, IPlane cachedProfilePlane,
                ILine cachedParamLine, CompositeSegmentType[] cachedDefiniteSteps, Matrix[] cachedAlignmentTransforms,
                IDictionary<int, Pair<int, int>> cachedSectionChunksDictionary, IDictionary<int, Matrix> cachedCombinedAlignmentTransforms, IDictionary<int, Matrix> cachedOrientationAlignmentTransforms,
                ILine[] cachedArcParamLines, IDictionary<int, bool> cachedChunksTypeDictionary, IPlane cachedSectionPlane, bool[] cachedFlipInfo, int?[] cachedPerfectPivotIndices) {

                this.cachedPerfectPivotIndices = cachedPerfectPivotIndices;
                this.cachedIsValid = cachedIsValid;
                this.cachedIsAligned = cachedIsAligned;
                this.hasSlantedSections = hasSlantedSections;
                this.cachedRawCuttingProfile = cachedRawCuttingProfile;
                this.cachedIndices = cachedIndices;
                this.cachedChunksIndices = cachedChunksIndices;
                this.cachedAssoc = cachedAssoc;
                this.cachedSegmentPoints = cachedSegmentPoints;
                this.cachedProfilePlane = cachedProfilePlane;
                this.cachedParamLine = cachedParamLine;
                this.cachedDefiniteSteps = cachedDefiniteSteps;
                this.cachedAlignmentTransforms = cachedAlignmentTransforms;
                this.cachedSectionChunksDict = cachedSectionChunksDictionary;
                this.cachedCombinedAlignmentTransformsDict = cachedCombinedAlignmentTransforms;
                this.cachedOrientationAlignmentTransformsDict = cachedOrientationAlignmentTransforms;
                this.cachedChunksTypeDict = cachedChunksTypeDictionary;
                this.cachedArcParamLines = cachedArcParamLines;
                this.cachedSectionPlane = cachedSectionPlane;
                this.cachedFlipInfo = cachedFlipInfo;
            }
        }

        #region ICrossSection Interface implementation
#pragma warning disable 108
        public IMoniker<ICompositeCrossSection> Moniker { get { return this.GetMoniker<ICompositeCrossSection>(this.Context); } }
        public IMoniker<ICompositeCrossSection> GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<ICompositeCrossSection>(sourceContext); }
        public ICompositeCrossSectionDef Definition { get { return (ICompositeCrossSectionDef)base.Definition; } }
        IBasePlanarCrossSectionDef IBasePlanarCrossSection.Definition { get { return (IBasePlanarCrossSectionDef)base.Definition; } }
        /// <summary>
        /// The datum type is fixed to Reference and the setter discards any value; CoverCurves
        /// likewise always reads false.
        /// </summary>
        public DatumType Type { get { return DatumType.Reference; } set { } }
        public bool CoverCurves { get { return false; } set { } }
#pragma warning restore 108

        #region IGeometric Members

        /// <summary>
        /// Explicit moniker implementations: every interface view resolves its moniker the same
        /// way, through GetMoniker typed to that interface, so a caller holding any of these
        /// interfaces gets a moniker of the matching type.
        /// </summary>
        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker {
            get { return this.GetMoniker<IGeometric>(this.Context); }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker {
            get { return this.GetMoniker<IGeometric>(this.Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        /// <summary>
        /// CrossSections are not reversed.
        /// </summary>
        public bool IsReversed {
            // Always false for this class, whatever the section plane's orientation.
            get { return false; }
        }

        /// <summary>
        /// Gets a geometry object defined in this evaluation.
        /// </summary>
        /// <param name="geometry">Output geometry.</param>
        /// <returns>True if successful.</returns>
        public bool TryGetGeometry(out IGeometry geometry) {
            // The geometry is the section plane, so this runs the lazy geometry evaluation and
            // fails only when no section plane could be determined.
            geometry = this.Plane;
            return geometry != null;
        }

        /// <summary>
        /// Gets a geometry object defined in this evaluation.
        /// </summary>
        /// <typeparam name="TGeometry">The type of geometry to get.</typeparam>
        /// <returns>The geometry object, or null if unsuccessful.</returns>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry {
            // Only a TGeometry the section plane can be cast to gets a non-null result; any other
            // type yields null.
            return this.Plane as TGeometry;
        }

        /// <summary>
        /// Determines whether this object defines the specified geometry.
        /// </summary>
        /// <typeparam name="TGeometry">The type of geometry to find.</typeparam>
        /// <returns>True if successful.</returns>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry {
            return (this.Plane is TGeometry);
        }

        #region IBounded Members
        /// <summary>
        /// Gets the bounding box of the geometry.
        /// </summary>
        /// <param name="transf">A transform to apply to the geometry before calculating its bounding box.</param>
        /// <returns>The bounding box.</returns>
        public virtual Box GetBoundingBox(Matrix transf) {
            // Returns the empty box for any transform, so this section adds nothing to bounds.
            return Box.Empty;
        }
        #endregion

        #region ITransformable Members
        /// <summary>
        /// Cross sections are not transformed.
        /// </summary>
        /// <param name="transform">A Matrix object that defines the transform.</param>
        public virtual void Transform(Matrix transform) {
        }
        #endregion

        #region IScalable Members
        /// <summary>
        /// Has no effect; the evaluated planes come from the definition's inputs on the next
        /// evaluation.
        /// </summary>
        public void Scale(NonUniformScale scale) {

        }
        #endregion

        #endregion

        #region IDatumPlanarBase implementation
        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.Moniker { get { return this.GetMoniker<IDatumPlanarBase>(this.Context); } }
        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IDatumPlanarBase>(sourceContext); }
        #endregion

        #region IBasePlanarCrossSection implementation
        IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.Moniker { get { return this.GetMoniker<IBasePlanarCrossSection>(this.Context); } }
        IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IBasePlanarCrossSection>(sourceContext); }
        IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.Moniker { get { return this.GetMoniker<IBasePlanarCrossSection>(this.Context); } }
        IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IBasePlanarCrossSection>(sourceContext); }
        #endregion

        #region IPlanarEvaluation implementation
        /// <summary>
        /// Returns the evaluated plane in which two-dimensional geometry was defined.
        /// </summary>
        public IPlane Plane {
            // Plane and SectionPlane return the same object; reading either runs
            // CheckUpdateGeometry.
            get { return this.SectionPlane; }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker { get { return this.GetMoniker<IPlanarEvaluation>(this.Context); } }
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IPlanarEvaluation>(sourceContext); }
        /// <summary>
        /// Tells if the sweeping planar geometry cannot lie out of SectionPlane.
        /// If false, the sweeping planar geometry can be moved in SectionPlane, by origin movement and rotation.
        /// </summary>
        public bool IsPlaneImmutable {
            get { return true; }
        }

        #region IHasMoniker<IPlanarEvaluation> Implementation
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker { get { return this.GetMoniker<IPlanarEvaluation>(this.Context); } }
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IPlanarEvaluation>(sourceContext); }
        #endregion IHasMoniker<IPlanarEvaluation> Implementation

        #endregion

        #region IFramedEvaluation implementation
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker { get { return this.GetMoniker<IFramedEvaluation>(this.Context); } }
        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IFramedEvaluation>(sourceContext); }
        public IFrame Frame {
            get {
                // Builds a new frame from the section plane's origin and its X and Y directions on
                // every read; null when there is no section plane.
                return Plane == null ? null : new Frame(Plane.Origin, Plane.DirX, Plane.DirY);
            }
        }
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker { get { return this.GetMoniker<IFramedEvaluation>(this.Context); } }
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IFramedEvaluation>(sourceContext); }
        #endregion

        #region IEvaluation implementation
        /// <summary>
        /// Registers the update states this evaluation depends on: the base state first, then every
        /// determinant of the principal planar geometry, every determinant of each segment, and the
        /// orientation instance when it resolves. The principal geometry is cast to
        /// IHasDeterminants, so it has to implement that interface.
        /// </summary>
        public void RecordUpdateState(IUpdateState state) {
            base.RecordUpdateState(state);
            IEnumerable<IEvaluation> pDeters = ((IHasDeterminants)this.PrincipalPlanarGeometry).Determinants(this.Context);
            foreach (IEvaluation eval in pDeters) {
                state.AddState(eval.UpdateState);
            }

            // A null segment list adds nothing; the orientation is read through the cached
            // Orientation property.
            if (this.Segments != null) {
                foreach (ISectionSegment seg in this.Segments) {
                    IEnumerable<IEvaluation> segDeters = seg.Determinants(this.Context);
                    foreach (IEvaluation eval in segDeters) {
                        state.AddState(eval.UpdateState);
                    }
                }
            }
            ITransformInstance instance = Orientation;
            if (instance != null) {
                state.AddState(instance.UpdateState);
            }
        }

        /// <summary>
        /// Drops the geometry so the next accessor rebuilds it, after first keeping its section
        /// plane in previousSectionPlane. TryGetSectionData reuses that instance when the new plane
        /// has an equal form, so the plane object stays the same across updates that do not move
        /// it.
        /// </summary>
        public void Update() {
            if (this.geometryCache != null) {
                if (this.geometryCache.CachedSectionPlane != null) {
                    this.previousSectionPlane = this.geometryCache.CachedSectionPlane;
                }
            }
            this.geometryCache = null;
        }
        #endregion

        #region IDeleteStateProvider implementation
        public bool IsFrozen { get { return false; } }
        #endregion

        #region LastEvaluatedValid<Filed>
        /// <summary>
        /// These two stores live on the definition, not in geometryCache, so they survive Update
        /// and feed the fallback paths of TryGetSectionData.
        /// </summary>
        public Pair<Point3D, Point3D>?[] LastEvaluatedValidSegmentPoints {
            get { return this.Definition.LastEvaluatedValidSegmentPoints; }
            set { this.Definition.LastEvaluatedValidSegmentPoints = value; }
        }

        public double?[] LastEvaluatedValidIntersections {
            get { return this.Definition.LastEvaluatedValidIntersections; }
            set { this.Definition.LastEvaluatedValidIntersections = value; }
        }
        #endregion

        #region Chunk Data

        /// <summary>
        /// Null until first needed and again after Update. Once CheckUpdateGeometry has run it
        /// holds an object, because every path of TryGetSectionData returns a new geometry.
        /// </summary>
        private CompositeCrossSectionGeometry geometryCache;
        /// <summary>
        /// Runs the base class CheckUpdate first, then builds the geometry only if none is cached.
        /// Saved data is not forced here, so a fresh evaluation also writes its results back to the
        /// definition; previousSectionPlane is passed by reference and updated.
        /// </summary>
        private void CheckUpdateGeometry() {
            CheckUpdate();
            if (this.geometryCache == null) {
                this.geometryCache = TryGetSectionData(false, this.Context, this.Definition, this.Orientation, GetRawPrincipalPlane(), 
                    this.Definition.IsAligned, this.Definition.HasSlantedSections, this.Definition.LastEvaluatedPlane, this.Definition.LastEvaluatedArrowViewOrientation,
                    this.Definition.Segments, this.Definition.LastEvaluatedValidSegmentPoints, this.Definition.LastEvaluatedValidIntersections, ref this.previousSectionPlane);
            }
        }

        /// <summary>
        /// Like the properties below, reads from the cached geometry after making sure it exists; a
        /// failed evaluation still yields an object whose flag is false.
        /// </summary>
        public bool IsValid {
            get {
                CheckUpdateGeometry();
                return this.geometryCache.CachedIsValid;
            }
        }

        /// <summary>
        /// The aligned and slanted flags are copied from the definition into the geometry
        /// unchanged, so they do not depend on whether evaluation succeeded.
        /// </summary>
        public bool IsAligned {
            get {
                CheckUpdateGeometry();
                return this.geometryCache.CachedIsAligned;
            }
        }

        public bool HasSlantedSections {
            get {
                CheckUpdateGeometry();
                return this.geometryCache.HasSlantedSections;
            }
        }
        #endregion

        #region Composite Cross Section Properties

        public IDerivedPlanarGeometry PrincipalPlanarGeometry {
            get { return this.Definition.PrincipalPlanarGeometry; }
            set { this.Definition.PrincipalPlanarGeometry = value; }
        }

        /// <summary>
        /// Cache slots passed by reference to EvaluationHelper.GetCachedEvaluation, so it can keep
        /// the resolved orientation instance and the moniker it came from between reads.
        /// </summary>
        private ITransformInstance cachedArrowOrientationElement;
        private IMoniker<ITransformInstance> lastArrowOrientationElementMoniker;
        public ITransformInstance Orientation {
            get { return EvaluationHelper.GetCachedEvaluation(this.Context, this.Definition.OrientationMoniker, ref this.cachedArrowOrientationElement, ref this.lastArrowOrientationElementMoniker); }
        }

        public ISectionSegment[] Segments {
            get { return this.Definition.Segments; }
            set { this.Definition.Segments = value; }
        }

        /// <summary>
        /// Both clip queries make sure the geometry exists, then delegate; results reflect the
        /// section plane and chunk data of the current evaluation.
        /// </summary>
        public bool GetClosedLoopCurves(bool generateExclusionClipping, int? position, Box box, IPlane sectionPlane, out ITrimmedCurve[] loopCurves, out ITrimmedCurve[] exclusionCurves, out bool fullClip) {
            CheckUpdateGeometry();
            return this.geometryCache.GetClosedLoopCurves(generateExclusionClipping, position, box, sectionPlane, out loopCurves, out exclusionCurves, out fullClip);
        }

        public CompositeSegment[] GetCompositeSegments(Box box, IPlane sectionPlane) {
            CheckUpdateGeometry();
            return this.geometryCache.GetCompositeSegments(box, sectionPlane);
        }
        #endregion

        #region Geometry Calculation

        /// <summary>
        /// Returns the evaluated geometry in which the sweeping planar geometry is defined.
        /// </summary>
        private IPlane GetRawPrincipalPlane() {
            // Returns null when no principal planar geometry is set; TryGetSectionData then falls
            // back to the last evaluated plane.
            IDerivedPlanarGeometry drivePlanarGeom = PrincipalPlanarGeometry;
            if (drivePlanarGeom == null)
                return null;
            return drivePlanarGeom.GetDerivedGeometry(this.Context, false);
        }


        /// <summary>
        /// Section plane of the previous evaluation, carried across Update and passed by reference
        /// into TryGetSectionData.
        /// </summary>
        private IPlane previousSectionPlane;

        /// <summary>
        /// Calculates the section data from the principal plane, the orientation and the segments.
        /// </summary>
        public static CompositeCrossSectionGeometry TryGetSectionData(bool forceUseSavedData, IEvalContext context, 
            IHasCompositeSectionLastEvaluatedData definition, ITransformInstance orientation, 
            IPlane rawPrincipalPlane, bool isAligned, bool inhasSlantedSections, 
            IPlane lastEvaluatedPlane, Matrix lastEvaluatedArrowViewOrientation, 
            ISectionSegment[] segments, Pair<Point3D, Point3D>?[] lastEvaluatedValidSegmentPoints, 
            double?[] lastEvaluatedValidIntersections, ref IPlane previousSectionPlane) {

            // Computes the geometry in a fixed order: section plane, orientation and profile
            // plane, parameter line, section lines, then chunk data. A failing step returns a
            // geometry built from the values gathered so far, with the rest null and CachedIsValid
            // false. When forceUseSavedData is true the definition is never written, and segment
            // points come straight from lastEvaluatedValidSegmentPoints.
            ITrimmedCurve[] cachedRawCuttingProfile = null;
            int[] cachedIndices = null, cachedChunksIndices = null;
            bool[] cachedAssoc = null;
            Pair<Point3D, Point3D>?[] cachedSegmentPoints = null;
            IPlane cachedProfilePlane = null;
            ILine cachedParamLine = null;
            CompositeSegmentType[] cachedDefiniteSteps = null;
            Matrix[] cachedAlignmentTransforms = null;
            IDictionary<int, Pair<int, int>> cachedSectionChunksDictionary = null;
            IDictionary<int, Matrix> cachedCombinedAlignmentTransforms = null;
            IDictionary<int, Matrix> cachedOrientationAlignmentTransforms = null;
            ILine[] cachedArcParamLines = null;
            bool cachedIsValid = false;
            IDictionary<int, bool> cachedChunksTypeDictionary = null;
            bool[] cachedFlipInfo = null;
            int?[] cachedPerfectPivotIndices = null;
            // The aligned and slanted flags pass unchanged into every returned geometry.
            bool cachedIsAligned = isAligned;
            bool hasLineCurtains = inhasSlantedSections;
            // The live principal plane wins; the saved plane is used only when the live one is
            // null, and a live plane is saved back unless forced.
            IPlane cachedSectionPlane = rawPrincipalPlane;
            if (cachedSectionPlane == null)
                cachedSectionPlane = lastEvaluatedPlane;
            else if (!forceUseSavedData)
                definition.LastEvaluatedPlane = cachedSectionPlane;
            // With neither a live nor a saved plane nothing can be computed; previousSectionPlane
            // is cleared as well before the invalid geometry is returned.
            if (cachedSectionPlane == null) {
                previousSectionPlane = null;
                return new CompositeCrossSectionGeometry(cachedIsValid, cachedIsAligned,
                    hasLineCurtains, cachedRawCuttingProfile, cachedIndices, cachedChunksIndices, cachedAssoc, cachedSegmentPoints,
                    cachedProfilePlane, cachedParamLine, cachedDefiniteSteps, cachedAlignmentTransforms,
                    cachedSectionChunksDictionary, cachedCombinedAlignmentTransforms, cachedOrientationAlignmentTransforms,
                    cachedArcParamLines, cachedChunksTypeDictionary, cachedSectionPlane, cachedFlipInfo, cachedPerfectPivotIndices);
            }

            // The orientation comes from the live instance when present, otherwise from the saved
            // matrix; whichever is used, including null, is written back unless forced.
            Matrix orientationMatrix = null;
            ITransformInstance orientationInstance = orientation;
            if (orientationInstance != null)
                orientationMatrix = orientationInstance.Transform;
            else {
                orientationMatrix = lastEvaluatedArrowViewOrientation;
            }
            if (!forceUseSavedData) {
                definition.LastEvaluatedArrowViewOrientation = orientationMatrix;
            }
            if(orientationMatrix != null) {
                // With an orientation, the helper may replace the section plane through the ref
                // argument and produces the profile plane; failure ends evaluation.
                if (!CompositeSectionHelper.TryGetBaseSectionData(orientationMatrix, ref cachedSectionPlane, out cachedProfilePlane))
                    return new CompositeCrossSectionGeometry(cachedIsValid, cachedIsAligned,
                        hasLineCurtains, cachedRawCuttingProfile, cachedIndices, cachedChunksIndices, cachedAssoc, cachedSegmentPoints,
                        cachedProfilePlane, cachedParamLine, cachedDefiniteSteps, cachedAlignmentTransforms,
                        cachedSectionChunksDictionary, cachedCombinedAlignmentTransforms, cachedOrientationAlignmentTransforms,
                        cachedArcParamLines, cachedChunksTypeDictionary, cachedSectionPlane, cachedFlipInfo, cachedPerfectPivotIndices);
            } else {
                // Without an orientation, the profile plane is built through the section origin
                // from the section's X direction and its normal, so it stands perpendicular to the
                // section plane.
                cachedProfilePlane = new Plane(cachedSectionPlane.Origin, cachedSectionPlane.DirX, cachedSectionPlane.DirZ);
            }

            // Reuses the previous plane object when the new plane has the same form, so repeated
            // evaluations hand out the same instance; the result then becomes the previous plane
            // for the next run.
            if (Geometry.Plane.EqualForms(cachedSectionPlane, previousSectionPlane))
                cachedSectionPlane = previousSectionPlane;
            previousSectionPlane = cachedSectionPlane;

            // The parameter line is where the section and profile planes meet; when the helper
            // cannot produce it, evaluation ends here.
            if (!CompositeSectionHelper.TryGetIntersectionLine(cachedSectionPlane, cachedProfilePlane, out cachedParamLine))
                return new CompositeCrossSectionGeometry(cachedIsValid, cachedIsAligned,
                    hasLineCurtains, cachedRawCuttingProfile, cachedIndices, cachedChunksIndices, cachedAssoc, cachedSegmentPoints,
                    cachedProfilePlane, cachedParamLine, cachedDefiniteSteps, cachedAlignmentTransforms,
                    cachedSectionChunksDictionary, cachedCombinedAlignmentTransforms, cachedOrientationAlignmentTransforms,
                    cachedArcParamLines, cachedChunksTypeDictionary, cachedSectionPlane, cachedFlipInfo, cachedPerfectPivotIndices);

            ILine[] cachedSectionLines = null;
            Pair<Point3D, Point3D>?[] cachedValidSegmentPoints = null;
            SectionDataStatus status = SectionDataStatus.Success;
            // First attempt: compute section lines from the live segments with no saved points.
            // Failed ends evaluation, while DerivedGeometryFailed falls through to a retry with
            // the saved segment points.
            if (!forceUseSavedData) {
                status = CompositeSectionHelper.TryCalculateSectionLines(context, cachedSectionPlane, cachedProfilePlane, cachedParamLine, segments, null,
                out cachedSectionLines, out cachedValidSegmentPoints);

                if (status == SectionDataStatus.Failed)
                    return new CompositeCrossSectionGeometry(cachedIsValid, cachedIsAligned,
                        hasLineCurtains, cachedRawCuttingProfile, cachedIndices, cachedChunksIndices, cachedAssoc, cachedSegmentPoints,
                        cachedProfilePlane, cachedParamLine, cachedDefiniteSteps, cachedAlignmentTransforms,
                        cachedSectionChunksDictionary, cachedCombinedAlignmentTransforms, cachedOrientationAlignmentTransforms,
                        cachedArcParamLines, cachedChunksTypeDictionary, cachedSectionPlane, cachedFlipInfo, cachedPerfectPivotIndices);
            }
            // Retry, or the only attempt when forced: saved segment points are passed in and
            // anything but Success ends evaluation. Points are written back only after a fresh
            // first attempt succeeds, so points taken from the saved store are not rewritten.
            if (forceUseSavedData || status == SectionDataStatus.DerivedGeometryFailed) {
                status = CompositeSectionHelper.TryCalculateSectionLines(context, cachedSectionPlane, cachedProfilePlane, cachedParamLine, segments, lastEvaluatedValidSegmentPoints,
                out cachedSectionLines, out cachedValidSegmentPoints);

                if (status != SectionDataStatus.Success)
                    return new CompositeCrossSectionGeometry(cachedIsValid, cachedIsAligned,
                        hasLineCurtains, cachedRawCuttingProfile, cachedIndices, cachedChunksIndices, cachedAssoc, cachedSegmentPoints,
                        cachedProfilePlane, cachedParamLine, cachedDefiniteSteps, cachedAlignmentTransforms,
                        cachedSectionChunksDictionary, cachedCombinedAlignmentTransforms, cachedOrientationAlignmentTransforms,
                        cachedArcParamLines, cachedChunksTypeDictionary, cachedSectionPlane, cachedFlipInfo, cachedPerfectPivotIndices);
            } else if(!forceUseSavedData)
                definition.LastEvaluatedValidSegmentPoints = cachedValidSegmentPoints;

            // The final step builds all chunk tables and transforms, with the four dictionaries
            // passed by reference. Only on Success is the geometry marked valid and, unless
            // forced, the intersection parameters saved; on any other status, whatever outputs the
            // helper left are still stored but CachedIsValid stays false.
            double?[] cachedValidIntersectionParams;
            if (CompositeSectionHelper.TryGetSectionData(cachedSectionPlane, cachedProfilePlane, cachedParamLine, cachedSectionLines, segments, cachedValidSegmentPoints, lastEvaluatedValidIntersections,
                out cachedRawCuttingProfile, out cachedIndices, out cachedAssoc, out cachedDefiniteSteps, out cachedAlignmentTransforms,
                out cachedChunksIndices, out cachedArcParamLines, out cachedSegmentPoints, out cachedPerfectPivotIndices, out cachedFlipInfo,
                ref cachedChunksTypeDictionary, ref cachedSectionChunksDictionary, ref cachedCombinedAlignmentTransforms, ref cachedOrientationAlignmentTransforms,
                out cachedValidIntersectionParams) == SectionDataStatus.Success) {

                if (!forceUseSavedData) {
                    definition.LastEvaluatedValidIntersections = cachedValidIntersectionParams;
                }

                cachedIsValid = true;
            }
            return new CompositeCrossSectionGeometry(cachedIsValid, cachedIsAligned,
                hasLineCurtains, cachedRawCuttingProfile, cachedIndices, cachedChunksIndices, cachedAssoc, cachedSegmentPoints, 
                cachedProfilePlane, cachedParamLine, cachedDefiniteSteps, cachedAlignmentTransforms, 
                cachedSectionChunksDictionary, cachedCombinedAlignmentTransforms, cachedOrientationAlignmentTransforms, 
                cachedArcParamLines, cachedChunksTypeDictionary, cachedSectionPlane, cachedFlipInfo, cachedPerfectPivotIndices);
        }

        
        /// <summary>
        /// The dictionary properties expose the cached geometry's references and are null when
        /// evaluation stopped before chunk data was built.
        /// </summary>
        public IDictionary<int, Pair<int, int>> SectionChunksDictionary {
            get {
                CheckUpdateGeometry();
                return this.geometryCache.CachedSectionChunksDictionary;
            }
        }
        public IDictionary<int, Matrix> CombinedAlignmentTransforms {
            get {
                CheckUpdateGeometry();
                return this.geometryCache.CachedCombinedAlignmentTransforms;
            }
        }

        public IDictionary<int, Matrix> OrientationAlignmentTransforms {
            get {
                CheckUpdateGeometry();
                return this.geometryCache.CachedOrientationAlignmentTransforms;
            }
        }

        /// <summary>
        /// Null when evaluation stopped before or at the intersection of the section and profile
        /// planes.
        /// </summary>
        public ILine ParamLine {
            get {
                CheckUpdateGeometry();
                return this.geometryCache.CachedParamLine;
            }
        }

        /// <summary>
        /// Null at least when no section plane was available at all.
        /// </summary>
        public IPlane ProfilePlane {
            get {
                CheckUpdateGeometry();
                return this.geometryCache.CachedProfilePlane;
            }
        }

        /// <summary>
        /// The plane on which curves are evaluated.
        /// </summary>
        public IPlane SectionPlane {
            // Null only when neither a live principal plane nor a saved plane was available.
            get {
                CheckUpdateGeometry();
                return this.geometryCache.CachedSectionPlane;
            }
        }

        #endregion

        /// <summary>
        /// The name is stored on the definition through IHasName, not on this evaluation.
        /// </summary>
        public override string Name {
            get { return ((IHasName)this.Definition).Name; }
            set { ((IHasName)this.Definition).Name = value; }
        }

        #endregion
    }
}
