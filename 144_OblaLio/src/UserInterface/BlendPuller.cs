/*
 * Builds the handles for a blend pull, derives a loft set from the current selection, and turns a
 * finished drag into a loft command or a tangent-surfacing command. SetupHandles clears previews
 * and then either adds a tangent-surfacing handle, or calls MakeBlendHandle, which rebuilds the
 * loft set through CreateLoftSet when the cached selection snapshots differ from the
 * SelectionCache. It then optionally adds take-off vector handles, and last the pull handle. Each
 * take-off handle is registered in handleToVectors. SetTakeOffVectors writes their vectors back
 * into the loft set, both while a theta handle is dragged (from Action) and just before
 * TryGetLoftCommand builds the command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Drawing;
using OblaLio.Sketch;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    partial class BlendPuller : BasePuller
    {
        /// <summary>
        /// Loft set for the current selection; null when the selection is not a blend or building
        /// it failed. MakePullHandle and AddTakeOffVectorHandles dereference it, so they run only
        /// after MakeBlendHandle has succeeded.
        /// </summary>
        private LoftSet loftSet;
        /// <summary>
        /// Section count from the last rebuild, set by UpdatePrimaryCount. IsToCreateLoftSet
        /// compares it with the new section count, and a value of -1 there forces a rebuild.
        /// </summary>
        private int primaryCount;
        private PullHandle pullHandle;
        /// <summary>
        /// Guides found around a new primary selection. The next MakeBlendHandle call that is not
        /// inside selection-change handling pushes them into the secondary selection and clears
        /// this field.
        /// </summary>
        private ICollection<IEvaluation> autoGuidesToAdd;
        /// <summary>
        /// This field and the three below are snapshots of the selection at the last
        /// MakeBlendHandle call, compared against the SelectionCache to detect a change.
        /// </summary>
        private ICollection<ITrimmedCurve> selectedTrimmedCurves;
        private ICollection<INominalFace> selectedFaces;
        private ICollection<IEvaluation> secondarySelectedObjects;
        private IDictionary<IEvaluation, Point3D> selectedPhysicalPoints;
        private bool isBlend;
        /// <summary>
        /// A handle shows a take-off vector at maxScale * initialScale = 0.15 of its length, and a
        /// default vector at 0.3.
        /// </summary>
        private const double maxScale = 0.3;
        private const double initialScale = 0.5;
        /// <summary>
        /// Each take-off handle's spherical vector, mapped to every take-off id it drives; several
        /// ids share one handle when their points coincide.
        /// </summary>
        private MultiValueDictionary<SphericalCoordinatesVector, TakeOffId> handleToVectors;
        /// <summary>
        /// Secondary selection taken as guides when the loft set was built; TryGetLoftCommand may
        /// replace it and passes it to LoftCommand.
        /// </summary>
        private ICollection<IEvaluation> pullerGuideObjects;
        /// <summary>
        /// Edges that were selected or preselected when the loft set was last built; LoftCommand
        /// receives a copy of them.
        /// </summary>
        private ICollection<INominalEdge> selOrPreselEdges;
        /// <summary>
        /// While true, TryGetLoftCommand keeps pullerGuideObjects even when the secondary selection
        /// has changed.
        /// </summary>
        private bool isLoftProfileGuideSwap;

        public BlendPuller(PullTool tool)
            : base(tool)
        {
            this.handleToVectors = new MultiValueDictionary<SphericalCoordinatesVector, TakeOffId>();
        }
        /// <summary>
        /// Guide diagnostics filled by TrySetGuidesFromSecondarySelection and forwarded unchanged
        /// to LoftCommand.
        /// </summary>
        private Set<IEvaluation> selfIntersectingGuides;
        private IList<ITrimmedCurve> multiCurvesGuides;
        private string guideNumsStr;
        /// <summary>
        /// Preview bodies and their displays; ClearPreviews disposes both and empties the map.
        /// </summary>
        private IDictionary<ISolidBody, BodyDisplay> previews;

        internal IDictionary<ISolidBody, BodyDisplay> Previews
        {
            get
            {
                return this.previews;
            }
        }

        /// <summary>
        /// The finally block makes base disposal run even when clearing the previews throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                    this.ClearPreviews();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public LoftSet LoftSet
        {
            get
            {
                return this.loftSet;
            }
        }

        /// <summary>
        /// Zero when no loft set exists, so callers need no null check.
        /// </summary>
        public int SectionCount
        {
            get
            {
                if (this.loftSet == null)
                    return 0;
                return this.loftSet.Sections.Count;
            }
        }

        /// <summary>
        /// Handles are added in a fixed order: tangent-surfacing or blend handle first, then
        /// take-off handles, and the pull handle last.
        /// </summary>
        public override void SetupHandles()
        {
            base.SetupHandles();
            this.ClearPreviews();
            // With an empty selection box there is no point to anchor the pull handle, so only the
            // base handles remain.
            if (this.SelectionCache.SelectedOrPreselectedOrientedBox.Box.IsEmpty)
                return;
            // Tangent surfacing takes precedence: no blend handle or take-off handles are built in
            // that case.
            if (this.Tool.IsPossibleToEnableTangentSurface())
            {
                this.Handles.Add((IInteractionHandler)new TangentSurfacingHandle(this.Window)
                {
                    IsEnabled = true
                });
                this.MakePullHandle();
                return;
            }
            // When the selection is no blend, not even a pull handle is added.
            if (!this.MakeBlendHandle())
                return;
            // Safe only after MakeBlendHandle returned true, since the take-off handles read the
            // first and last sections of loftSet.
            if (this.Tool.Options.ShowBlendTakeOffVectors)
                this.AddTakeOffVectorHandles();
            this.MakePullHandle();
        }

        /// <summary>
        /// A body already marked deleted is not disposed again; displays are disposed whenever they
        /// are present.
        /// </summary>
        private void ClearPreviews()
        {
            foreach (KeyValuePair<ISolidBody, BodyDisplay> keyValuePair in (IEnumerable<KeyValuePair<ISolidBody, BodyDisplay>>)this.previews)
            {
                if (keyValuePair.Key != null && !keyValuePair.Key.IsDeleted)
                    keyValuePair.Key.Dispose();
                if (keyValuePair.Value != null)
                    keyValuePair.Value.Dispose();
            }
            this.previews.Clear();
        }

        /// <summary>
        /// Returns true and adds a BlendHandle only when the selection forms a blend. Changes to
        /// curves, faces or points count as primary changes. A change to the secondary selection
        /// alone only forces a rebuild of the loft set.
        /// </summary>
        private bool MakeBlendHandle()
        {
            bool selectionChanged = false;
            bool primaryChanged = false;
            if (!CollectionHelper.Equals<ITrimmedCurve>(this.selectedTrimmedCurves, this.SelectionCache.SelectedTrimmedCurves))
            {
                selectionChanged = true;
                primaryChanged = true;
                this.selectedTrimmedCurves = this.SelectionCache.SelectedTrimmedCurves;
            }
            if (!CollectionHelper.Equals<INominalFace>(this.selectedFaces, this.SelectionCache.SelectedOrPreselectedFaces))
            {
                selectionChanged = true;
                primaryChanged = true;
                this.selectedFaces = this.SelectionCache.SelectedOrPreselectedFaces;
            }
            // The null check makes the first call always count as a change.
            if (this.selectedPhysicalPoints == null || !CollectionHelper.Equals<IEvaluation>(this.selectedPhysicalPoints.Keys, this.SelectionCache.SelectedPoints.Keys) || !CollectionHelper.Equals<Point3D>(this.selectedPhysicalPoints.Values, this.SelectionCache.SelectedPoints.Values))
            {
                selectionChanged = true;
                primaryChanged = true;
                this.selectedPhysicalPoints = this.SelectionCache.SelectedPoints;
            }
            if (!CollectionHelper.Equals<IEvaluation>(this.secondarySelectedObjects, this.SelectionCache.SecondarySelection))
            {
                selectionChanged = true;
                this.secondarySelectedObjects = this.SelectionCache.SecondarySelection;
            }
            if (selectionChanged || this.loftSet == null)
                this.CreateLoftSet();
            // CreateLoftSet returns early without touching loftSet when the selection is no blend,
            // so an old loft set is cleared here.
            if (!this.isBlend || this.loftSet == null)
            {
                this.loftSet = (LoftSet)null;
                return false;
            }
            BlendHandle blendHandle;
            // Guides are added in two passes. A primary change starts a search for guides. A later
            // call outside selection-change handling appends the guides not yet in the secondary
            // selection, each as a SelectionPoint without selection info.
            if (this.autoGuidesToAdd != null && !this.Tool.HandlingSelectionChanged)
            {
                List<SelectionPoint> selectionPointList = new List<SelectionPoint>((IEnumerable<SelectionPoint>)this.CurrentContext.SecondarySelectionPoints);
                foreach (IEvaluation evaluation in (IEnumerable<IEvaluation>)this.autoGuidesToAdd)
                {
                    if (!this.CurrentContext.SecondarySelection.Contains(evaluation))
                        selectionPointList.Add(new SelectionPoint(evaluation, (ISelectionInfo)null));
                }
                this.CurrentContext.SecondarySelectionPoints = (ICollection<SelectionPoint>)selectionPointList;
                this.autoGuidesToAdd = (ICollection<IEvaluation>)null;
            }
            else if (primaryChanged)
                this.autoGuidesToAdd = LoftCommand.TrySearchAroundForGuides(this.CurrentContext, this.loftSet);
            this.loftSet.UseTakeOffVects = new UseTakeOffs(this.Tool.Options.ShowBlendTakeOffVectors, false, this.Tool.Options.ShowBlendTakeOffVectors);
            blendHandle = new BlendHandle(this.Window, this.loftSet);
            blendHandle.IsEnabled = true;
            this.Handles.Add((IInteractionHandler)blendHandle);
            return true;
        }

        private void MakePullHandle()
        {
            // The pull handle starts at the centre of the selected box, mapped through that box's
            // frame.
            Point3D point3D = OblaLio.Geometry.Matrix.CreateTransformToFrame(this.SelectionCache.SelectedOrPreselectedOrientedBox.Frame) * this.SelectionCache.SelectedOrPreselectedOrientedBox.Box.Center;
            IFrame frame;
            // A non-empty secondary selection box supplies the handle frame; otherwise the primary
            // box frame is used.
            if (!this.SelectionCache.SecondarySelectionOrientedBox.IsEmpty)
                frame = this.SelectionCache.SecondarySelectionOrientedBox.Frame;
            else
                frame = this.SelectionCache.SelectedOrPreselectedOrientedBox.Frame;
            // The direction is tried in order: the tangent-surface section direction, then the
            // direction between picked points, then a common line of the secondary selection. If
            // all of these fail, no direction is passed to CreateFor3D.
            Direction? nullable = new Direction?();
            if (this.Tool.IsPossibleToEnableTangentSurface())
            {
                Direction direction;
                Point3D targetPoint;
                if (TangentSurfaceHelper.GetSectionDirection(this.SelectionCache.SecondarySelection, out direction, out targetPoint))
                {
                    nullable = new Direction?(direction);
                    point3D = targetPoint;
                }
            }
            else if (this.loftSet.GetType().Equals(typeof(LoftSetForCurves)) && this.loftSet.SectionsCount > 1 && this.loftSet.PointsCount > 0)
            {
                Point3D firstPickedPoint = Point3D.UnDefined;
                Point3D secondPickedPoint = Point3D.UnDefined;
                double bestScore = Accuracy.MaxDouble;
                // Finds the pair of consecutive sections closest to the handle origin, scored as
                // sqrt(d1² + d2²). For example, distances 3 and 4 give a score of 5, which beats a
                // pair at 4 and 4 (about 5.66).
                for (int index = 0; index < this.loftSet.SectionsCount - 1; ++index)
                {
                    double firstDistanceSquared = (point3D - this.loftSet[index].Point).MagnitudeSquared;
                    double secondDistanceSquared = (point3D - this.loftSet[index + 1].Point).MagnitudeSquared;
                    double score = Math.Sqrt(firstDistanceSquared + secondDistanceSquared);
                    if (score < bestScore)
                    {
                        bestScore = score;
                        Pair<object, Point3D>? firstSelection = this.loftSet.Sections[index].SelectedPhysicalPoint;
                        firstPickedPoint = firstSelection.HasValue ? firstSelection.Value.Second : Point3D.UnDefined;
                        Pair<object, Point3D>? secondSelection = this.loftSet.Sections[index + 1].SelectedPhysicalPoint;
                        secondPickedPoint = secondSelection.HasValue ? secondSelection.Value.Second : Point3D.UnDefined;
                    }
                }
                // If a pick is missing or both picks coincide, the points give no direction and
                // later fallbacks are tried.
                if (firstPickedPoint.IsSet && secondPickedPoint.IsSet && firstPickedPoint != secondPickedPoint)
                    nullable = new Direction?((secondPickedPoint - firstPickedPoint).Direction);
                // The pick direction is mapped through the first section's transform, but only
                // when that transform is set and is not the identity.
                if (this.loftSet[0].SectionTransform != (OblaLio.Geometry.Matrix)null && !this.loftSet[0].SectionTransform.IsIdentity && nullable.HasValue)
                    nullable = new Direction?(this.loftSet[0].SectionTransform * nullable.Value);
            }
            if (!nullable.HasValue)
            {
                ICollection<IEvaluation> connectPoints;
                ILine line = LineFactory.GetCommonLineOrAxisOrInterpolatedLineFromObjects((IEnumerable<IEvaluation>)this.SelectionCache.SecondarySelectionOrPreselection, out connectPoints, true);
                if (line != null)
                    nullable = new Direction?(line.Direction);
            }
            INominalFace firstNominalFace = CommandHelper.GetFirstNominalFace(this.SelectionCache.SelectionOrPreselection);
            this.pullHandle = PullHandle.CreateFor3D(this.Tool, point3D, firstNominalFace, nullable, frame);
            this.Handles.Add((IInteractionHandler)this.pullHandle);
        }

        /// <summary>
        /// Preselection is ignored as soon as anything is actually selected.
        /// </summary>
        public override bool IgnorePreselection
        {
            get
            {
                return this.Tool.SelectionCache.Selection.Count > 0;
            }
        }

        /// <summary>
        /// Builds or keeps loftSet for the current selection and returns whether a usable loft set
        /// exists. On success, defaults, options and guides are applied again, both to a new loft
        /// set and to a kept one.
        /// </summary>
        private bool CreateLoftSet()
        {
            IList<IUILoftSection> blendSections;
            IList<ITrimmedCurve> primaryStandaloneCurves;
            IList<ITrimmedCurve> secondaryStandaloneCurves;
            IList<IEvaluation> guidesFromUnspecifiedCurves;
            // Splits the selected faces into loft sections, standalone curves and guides; isReady
            // reports whether those sections can be lofted.
            bool isReady = LoftHelper.PrepareFacesLoftSetMembers(this.SelectionCache.SelectedOrPreselectedFaces, out blendSections, out primaryStandaloneCurves, out secondaryStandaloneCurves, out guidesFromUnspecifiedCurves);
            // A blend needs sections plus one of these: at least two faces' sections, two curves,
            // two points, or both standalone curve lists.
            this.isBlend = blendSections != null && (blendSections.Count >= 2 || this.SelectionCache.SelectedTrimmedCurves.Count >= 2 || this.SelectionCache.SelectedPoints.Count >= 2 || primaryStandaloneCurves != null && secondaryStandaloneCurves != null);
            if (!this.isBlend)
                return false;
            this.selOrPreselEdges = this.SelectionCache.SelectedOrPreselectedEdges;
            this.pullerGuideObjects = this.SelectionCache.SecondarySelection;
            if (this.IsToCreateLoftSet(isReady, blendSections, secondaryStandaloneCurves))
            {
                // Runs after the rebuild check, so IsToCreateLoftSet always compares against the
                // count from the previous build.
                this.UpdatePrimaryCount(blendSections.Count);
                // Pure face blend: at least two primaries and no standalone curves.
                if (this.primaryCount >= 2 && blendSections.Count >= 1 && primaryStandaloneCurves == null && secondaryStandaloneCurves == null)
                {
                    if (isReady)
                    {
                        LoftHelper.ArrangeLoftSectionsOrderToFixAcisLack(ref blendSections);
                        bool isOkay;
                        this.loftSet = new LoftSet(blendSections, out isOkay);
                        if (!isOkay || !this.loftSet.SortSectionPoints())
                            isReady = false;
                        // A fresh face loft starts with its first blend point active.
                        BlendHandle.ActiveBlendPointIndex = 0;
                    }
                }
                else
                {
                    // Pairs each picked point with the curve it lies on. A point not on a segment
                    // gets a degenerate curve made from the point itself.
                    Dictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>> picksToCurves = new Dictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>>();
                    foreach (KeyValuePair<IEvaluation, Point3D> selectedPhysicalPoint in (IEnumerable<KeyValuePair<IEvaluation, Point3D>>)this.selectedPhysicalPoints)
                    {
                        ITrimmedCurve trimmedCurve;
                        if (selectedPhysicalPoint.Key is ISegmentPoint)
                            trimmedCurve = ((ISegmentPoint)selectedPhysicalPoint.Key).Evaluation.TrimmedCurveOwner;
                        else
                            trimmedCurve = (ITrimmedCurve)TrimmedCurve.Create((ICurve)new PointGeometryCurve(selectedPhysicalPoint.Value));
                        picksToCurves[selectedPhysicalPoint.Key] = new Pair<Point3D, ITrimmedCurve>(selectedPhysicalPoint.Value, trimmedCurve);
                    }
                    // Curve blend, used when curves are selected and the face preparation gave no
                    // secondary standalone curves.
                    if (this.SelectionCache.SelectedTrimmedCurves.Count >= 1 && (secondaryStandaloneCurves == null || secondaryStandaloneCurves.Count == 0))
                    {
                        // Looks for one transform shared by the selected transformed edges and
                        // sketch curve occurrences. When two of them differ, the search stops, and
                        // in that case, or when none was found, the identity is used.
                        Matrix masterToSelTransform = (Matrix)null;
                        Matrix matrix = (Matrix)null;
                        foreach (IEvaluation evaluation in (IEnumerable<IEvaluation>)this.SelectionCache.Selection)
                        {
                            INominalEdge nominalEdge;
                            ISketchCurveOcc sketchCurveOcc;
                            if ((nominalEdge = evaluation as INominalEdge) != null)
                            {
                                TransformedEdge modelerEdge = nominalEdge.ModelerEdge as TransformedEdge;
                                if (modelerEdge != null)
                                    matrix = modelerEdge.Transform;
                            }
                            else if ((sketchCurveOcc = evaluation as ISketchCurveOcc) != null)
                                matrix = sketchCurveOcc.TransformFromMaster;
                            else
                                continue;
                            if (masterToSelTransform == (OblaLio.Geometry.Matrix)null)
                                masterToSelTransform = matrix;
                            else if (!masterToSelTransform.Equals((object)matrix))
                            {
                                masterToSelTransform = (Matrix)null;
                                break;
                            }
                        }
                        if (masterToSelTransform == (OblaLio.Geometry.Matrix)null)
                            masterToSelTransform = Matrix.Identity;
                        // With two or more picked points the sections come from the picks;
                        // otherwise from the selected edges and sketch curves.
                        if (this.selectedPhysicalPoints.Count >= 2)
                        {
                            this.loftSet = (LoftSet)new LoftSetForCurves(this.SelectionCache.SelectedTrimmedCurves, masterToSelTransform, this.SelectionCache.SelectedOrPreselectedEdges, EmptyCollection<INominalFace>.Default, (IDictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>>)picksToCurves, out isReady);
                        }
                        else
                        {
                            IList<IEvaluation> evaluations = (IList<IEvaluation>)new List<IEvaluation>();
                            // Walks the selection-or-preselection order but keeps only objects
                            // that are really selected, so preselected curves are left out.
                            foreach (IEvaluation evaluation in (IEnumerable<IEvaluation>)this.SelectionCache.SelectionOrPreselection)
                            {
                                INominalEdge nominalEdge;
                                if ((nominalEdge = evaluation as INominalEdge) != null)
                                {
                                    if (this.SelectionCache.SelectedEdges.Contains(nominalEdge))
                                        evaluations.Add(evaluation);
                                }
                                else
                                {
                                    ISketchCurve sketchCurve = evaluation as ISketchCurve;
                                    if (sketchCurve != null && this.SelectionCache.SelectedSketchCurves.Contains(sketchCurve))
                                        evaluations.Add(evaluation);
                                }
                            }
                            this.loftSet = new LoftSet(evaluations, masterToSelTransform, this.selOrPreselEdges, out isReady);
                        }
                        if (!isReady)
                            this.loftSet = (LoftSet)null;
                    }
                    else if (primaryStandaloneCurves != null && secondaryStandaloneCurves != null && isReady)
                    {
                        this.loftSet = new LoftSet((ICollection<ITrimmedCurve>)primaryStandaloneCurves, (ICollection<ITrimmedCurve>)secondaryStandaloneCurves, blendSections, out isReady);
                        if (!isReady)
                            this.loftSet = (LoftSet)null;
                    }
                    else
                    {
                        // BuildLoftSetForCurves writes loftSet directly through its out argument;
                        // a failed build is cleared right after.
                        if (this.selectedPhysicalPoints != null && this.selectedPhysicalPoints.Count > 0 && !LoftHelper.BuildLoftSetForCurves(this.SelectionCache.SecondarySelection, (IDictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>>)picksToCurves, out this.loftSet))
                            this.loftSet = (LoftSet)null;
                    }
                    // Readiness is recomputed from the outcome of whichever branch ran, so earlier
                    // isReady values no longer matter.
                    isReady = this.loftSet != null;
                    // Point-picked curve lofts skip sorting of section points; every other new
                    // loft set must sort them or it is discarded.
                    if (isReady && !this.loftSet.GetType().Equals(typeof(LoftSetForCurves)) && !this.loftSet.SortSectionPoints())
                        isReady = false;
                }
            }
            if (this.loftSet == null || !isReady)
            {
                this.loftSet = (LoftSet)null;
                return false;
            }
            // Take-offs are reset to their defaults on every successful call, including when an
            // existing loft set is kept.
            this.loftSet.SetDefaultTakeOffs();
            this.loftSet.Periodic = this.Tool.Options.PeriodicBlend;
            this.loftSet.IgnoreRotationalGuides = !this.Tool.Options.RotationalBlend;
            this.loftSet.TrySetGuidesFromSecondarySelection(this.pullerGuideObjects, out this.selfIntersectingGuides, out this.guideNumsStr, out this.multiCurvesGuides);
            return true;
        }

        /// <summary>
        /// Returns true when loftSet must be rebuilt. That holds when none exists, a section face
        /// is stale, the section count changed, or the selected curve or point count no longer
        /// matches the previous primary count. Example: primaryCount 3 with two new sections gives
        /// true.
        /// </summary>
        private bool IsToCreateLoftSet(bool isReady, IList<IUILoftSection> blendSections, IList<ITrimmedCurve> internStandaloneCurves)
        {
            if (this.loftSet == null)
                return true;
            bool staleFace = false;
            // Staleness is checked only when the faces are ready and their count equals the
            // section count. A section without a face counts as stale here.
            if (isReady && this.loftSet.Sections.Count == this.SelectionCache.SelectedOrPreselectedFaces.Count)
            {
                foreach (LoftSection loftSection in this.loftSet.Sections)
                {
                    if (loftSection.NominalFace == null || loftSection.NominalFace.IsDeleted || !loftSection.FaceUpdateState.Equals(loftSection.NominalFace.UpdateState) || !this.SelectionCache.SelectedOrPreselectedFaces.Contains(loftSection.NominalFace))
                    {
                        staleFace = true;
                        break;
                    }
                }
            }
            int sectionCount = this.primaryCount;
            // The single | binds tighter than ||, so this reads (sectionCount == -1 | staleFace)
            // || sectionCount != blendSections.Count.
            if (sectionCount == -1 | staleFace || sectionCount != blendSections.Count)
                return true;
            // A change in curve count forces a rebuild unless standalone curves come from the
            // faces.
            if (this.SelectionCache.SelectedTrimmedCurves != null && this.SelectionCache.SelectedTrimmedCurves.Count > 0 && sectionCount != this.SelectionCache.SelectedTrimmedCurves.Count && internStandaloneCurves == null)
                return true;
            if (this.selectedPhysicalPoints != null && this.selectedPhysicalPoints.Count > 0 && sectionCount != this.SelectionCache.SelectedPoints.Count)
                return true;
            return false;
        }

        /// <summary>
        /// Sets primaryCount to the face section count, or to the selected curve count when the
        /// curves are the sections. Example: two faces selected together with edges that all bound
        /// those faces keep the face count; two free curves give 2.
        /// </summary>
        private void UpdatePrimaryCount(int defaultCount)
        {
            this.primaryCount = defaultCount;
            if (this.SelectionCache.SelectedTrimmedCurves == null || this.SelectionCache.SelectedTrimmedCurves.Count == 0)
                return;
            bool curvesAreSections = true;
            if (this.SelectionCache.HasSelectedFaces)
            {
                int faceEdgeCurves = 0;
                foreach (ITrimmedCurve trimmedCurve in (IEnumerable<ITrimmedCurve>)this.SelectionCache.SelectedTrimmedCurves)
                {
                    IEdge edge = trimmedCurve as IEdge;
                    if (edge != null)
                    {
                        foreach (INominalFace nominalFace in (IEnumerable<INominalFace>)this.SelectionCache.SelectedFaces)
                        {
                            if (nominalFace.ModelerFace.Edges.Contains(edge))
                            {
                                ++faceEdgeCurves;
                                break;
                            }
                        }
                    }
                }
                // Only when every selected curve is an edge of a selected face are the curves
                // treated as face boundaries and not as sections.
                if (faceEdgeCurves == this.SelectionCache.SelectedTrimmedCurves.Count)
                    curvesAreSections = false;
            }
            if (curvesAreSections)
                this.primaryCount = this.SelectionCache.SelectedTrimmedCurves.Count;
        }

        /// <summary>
        /// Start take-offs form group 0, placed with the first section's transform; end take-offs
        /// form group 1, with the last section's transform. SetTakeOffVectors reads the group back.
        /// </summary>
        private void AddTakeOffVectorHandles()
        {
            this.handleToVectors.Clear();
            this.AddTakeOffVectorHandles(this.loftSet.StartTakeOffs, this.loftSet[0].SectionTransform, 0, Color.Green);
            this.AddTakeOffVectorHandles(this.loftSet.EndTakeOffs, this.loftSet[this.loftSet.SectionsCount - 1].SectionTransform, 1, Color.Green);
        }

        /// <summary>
        /// Returns true when point is already in points; otherwise adds it and returns false, so a
        /// repeated call with the same point returns true.
        /// </summary>
        private bool TakeoffAtPoint(ICollection<Point3D> points, Point3D point)
        {
            foreach (Point3D point3D in (IEnumerable<Point3D>)points)
            {
                if (point3D == point)
                {
                    return true;
                }
            }
            points.Add(point);
            return false;
        }

        /// <summary>
        /// For each take-off location of each curve, creates or merges a TangentAverager at the
        /// evaluated point. It then adds one theta handle, and possibly one phi handle, per
        /// averager whose default vector is non-zero. The frame and drag behaviour depend on
        /// whether an axis or a single face normal is found at that point.
        /// </summary>
        private void AddTakeOffVectorHandles(IDictionary<ITrimmedCurve, LoftEdgeTakeOffVectors> takeOffs, OblaLio.Geometry.Matrix sectionTransform, int curveIndex, Color color)
        {
            if (takeOffs == null)
                return;
            List<TangentAverager> averagerList = new List<TangentAverager>();
            foreach (ITrimmedCurve trimmedCurve in (IEnumerable<ITrimmedCurve>)takeOffs.Keys)
            {
                foreach (LoftEdgeTakeOffVectors.TakeOffLocation takeOffLocation in Enum.GetValues(typeof(LoftEdgeTakeOffVectors.TakeOffLocation)))
                {
                    TakeOffId takeOffId = new TakeOffId(curveIndex, trimmedCurve, takeOffLocation);
                    ICurveEvaluation curveEvaluation = trimmedCurve.EvalProportion(LoftEdgeTakeOffVectors.GetParam(takeOffLocation));
                    bool merged = false;
                    Point3D point = curveEvaluation.Point;
                    if (sectionTransform != (OblaLio.Geometry.Matrix)null)
                        point = sectionTransform * point;
                    // Take-offs from different curves that evaluate to the same point are merged
                    // into one averager, so a shared corner gets one handle that drives every id
                    // it holds. The match and a new averager both use the point after the
                    // section transform.
                    foreach (TangentAverager tangentAverager in averagerList)
                    {
                        if (!(tangentAverager.point != point))
                        {
                            tangentAverager.tangents.Add(curveEvaluation.Tangent);
                            tangentAverager.ids.Add(takeOffId);
                            merged = true;
                            break;
                        }
                    }
                    if (!merged)
                    {
                        averagerList.Add(new TangentAverager(point, curveEvaluation.Tangent, takeOffId));
                    }
                }
            }
            // Maps modeler edges back to their selected nominal edges, so take-off curves that are
            // edges can reach their faces.
            Dictionary<IEdge, INominalEdge> dictionary = new Dictionary<IEdge, INominalEdge>();
            foreach (INominalEdge nominalEdge in (IEnumerable<INominalEdge>)this.SelectionCache.SelectedEdges)
                dictionary.Add(nominalEdge.ModelerEdge, nominalEdge);
            // Secondary curves that start or end at a handle point give that handle its axis.
            IList<ITrimmedCurve> selectedTrimmedCurves = ToolHelper.GetSelectedTrimmedCurves(this.SelectionCache.SecondarySelection);
            Set<INominalFace> set = new Set<INominalFace>(this.SelectionCache.SecondarySelectedFaces);
            foreach (TangentAverager tangentAverager in averagerList)
            {
                // The first merged id's take-off sets the handle's starting vector and default
                // length for the whole group.
                LoftEdgeTakeOffVectors takeOff = takeOffs[tangentAverager.FirstId.curve];
                Vector vector = takeOff.GetAtLocation(tangentAverager.FirstId.takeOffLocation) * maxScale * initialScale;
                Vector defaultAtLocation = takeOff.GetDefaultAtLocation(tangentAverager.FirstId.takeOffLocation) * maxScale;
                Point3D handlePoint = tangentAverager.point;
                // A zero default vector at this location gets no handle.
                if (!defaultAtLocation.Direction.IsZero)
                {
                    // The theta handle receives every merged tangent plus the default direction.
                    ICollection<Direction> tangentDirections = (ICollection<Direction>)new List<Direction>((IEnumerable<Direction>)tangentAverager.tangents);
                    ICollection<Direction> faceNormals = (ICollection<Direction>)new List<Direction>();
                    Set<INominalFace> touchedFaces = new Set<INominalFace>();
                    tangentDirections.Add(defaultAtLocation.Direction);
                    // Normals of all faces on the selected edges are collected; touchedFaces keeps
                    // only those faces that are also secondary-selected.
                    foreach (TakeOffId tangentAveragerId in tangentAverager.ids)
                    {
                        IEdge curve = tangentAveragerId.curve as IEdge;
                        if (curve != null && dictionary.ContainsKey(curve))
                        {
                            foreach (INominalFace nominalFace in (IEnumerable<INominalFace>)dictionary[curve].Faces)
                            {
                                if (set.Contains(nominalFace))
                                    touchedFaces.Add(nominalFace);
                                faceNormals.Add(FaceGeometry.Normal(nominalFace.ModelerFace, handlePoint));
                            }
                        }
                    }
                    Direction axisDirection = Direction.Zero;
                    Direction faceNormal = Direction.Zero;
                    // An end tangent is negated so the axis points from the point into the curve;
                    // when several curves touch the point, the last one wins.
                    foreach (ITrimmedCurve trimmedCurve in (IEnumerable<ITrimmedCurve>)selectedTrimmedCurves)
                    {
                        if (trimmedCurve.StartPoint == handlePoint)
                            axisDirection = trimmedCurve.EvalProportion(0.0).Tangent;
                        if (trimmedCurve.EndPoint == handlePoint)
                            axisDirection = -trimmedCurve.EvalProportion(1.0).Tangent;
                    }
                    if (touchedFaces.Count == 1)
                        faceNormal = FaceGeometry.Normal(CollectionHelper.GetFirstMember<INominalFace>((IEnumerable<INominalFace>)touchedFaces).ModelerFace, handlePoint);
                    // With no curve axis and exactly two touched faces, the axis is the cross
                    // product of their normals, along the line where the faces meet.
                    if (axisDirection.IsZero && touchedFaces.Count == 2)
                    {
                        INominalFace firstMember = CollectionHelper.GetFirstMember<INominalFace>((IEnumerable<INominalFace>)touchedFaces);
                        INominalFace lastMember = CollectionHelper.GetLastMember<INominalFace>((IEnumerable<INominalFace>)touchedFaces);
                        Vector normalsCross = Vector.Cross(FaceGeometry.Normal(firstMember.ModelerFace, handlePoint), FaceGeometry.Normal(lastMember.ModelerFace, handlePoint));
                        axisDirection = normalsCross.Direction;
                    }
                    // The start and end locations are curve endpoints, where the handle may get
                    // one more degree of freedom.
                    bool isAtEndPoint = tangentAverager.FirstId.takeOffLocation == LoftEdgeTakeOffVectors.TakeOffLocation.start || tangentAverager.FirstId.takeOffLocation == LoftEdgeTakeOffVectors.TakeOffLocation.end;
                    Direction primaryAxis;
                    Direction secondaryAxis;
                    int handleKind;
                    // Without an axis or a face normal the frame is built from the default
                    // direction and the average tangent, and the handle kind is 3 at an endpoint
                    // or 2 elsewhere. With a face normal only, the kind is 2 or 1. With an axis it
                    // is always 1.
                    if (axisDirection.IsZero)
                    {
                        if (faceNormal.IsZero)
                        {
                            primaryAxis = defaultAtLocation.Direction;
                            secondaryAxis = tangentAverager.Average();
                            handleKind = isAtEndPoint ? 3 : 2;
                        }
                        else
                        {
                            primaryAxis = tangentAverager.Average();
                            secondaryAxis = faceNormal;
                            handleKind = isAtEndPoint ? 2 : 1;
                            // (n × v) × n is the part of v lying in the face plane; the length is
                            // kept. A vector along the normal falls back to any perpendicular.
                            Vector perpendicular = Vector.Cross(Vector.Cross(faceNormal, vector.Direction), faceNormal);
                            Direction perpendicularDirection = perpendicular.Direction;
                            vector = !perpendicularDirection.IsZero ? vector.Magnitude * perpendicularDirection : vector.Magnitude * faceNormal.ArbitraryPerpendicular;
                        }
                    }
                    else
                    {
                        // The axis is flipped when it opposes the default direction, and the
                        // vector is snapped onto ±axis with its length kept, so kind 1 drags along
                        // a line.
                        if (Vector.Dot(defaultAtLocation.Direction, axisDirection) < -Accuracy.AngleAccuracy)
                            primaryAxis = -axisDirection;
                        else
                            primaryAxis = axisDirection;
                        secondaryAxis = axisDirection.ArbitraryPerpendicular;
                        vector = Vector.Dot(vector, axisDirection) >= -Accuracy.AngleAccuracy ? vector.Magnitude * axisDirection : -vector.Magnitude * axisDirection;
                        handleKind = 1;
                    }
                    // (p × s) × p makes the secondary axis perpendicular to the primary one,
                    // within the plane the two span.
                    Vector vector1_1 = Vector.Cross(primaryAxis, secondaryAxis);
                    Vector vector1_2 = Vector.Cross(vector1_1.Direction, primaryAxis);
                    secondaryAxis = vector1_2.Direction;
                    // Parallel or zero axes fall back to the default direction and any
                    // perpendicular to it.
                    if (primaryAxis.IsZero || secondaryAxis.IsZero)
                    {
                        primaryAxis = defaultAtLocation.Direction;
                        secondaryAxis = primaryAxis.ArbitraryPerpendicular;
                    }
                    SphericalCoordinatesVector coordinatesVector = new SphericalCoordinatesVector(new Frame(tangentAverager.point, primaryAxis, secondaryAxis), vector);
                    // The last argument is true for kinds 2 and 3; only kind 3 also adds a phi
                    // handle.
                    ThetaHandle thetaHandle = new ThetaHandle(this.Window, coordinatesVector, tangentDirections, faceNormals, defaultAtLocation.Magnitude, color, handleKind >= 2);
                    thetaHandle.IsEnabled = true;
                    this.Handles.Add((IInteractionHandler)thetaHandle);
                    if (handleKind == 3)
                    {
                        PhiHandle phiHandle = new PhiHandle(this.Window, coordinatesVector, tangentDirections, defaultAtLocation.Magnitude);
                        phiHandle.IsEnabled = true;
                        this.Handles.Add((IInteractionHandler)phiHandle);
                    }
                    // Every id in the averager is registered under this handle's vector, so one
                    // drag updates all of them.
                    this.handleToVectors.AddRange<TakeOffId>(coordinatesVector, (IEnumerable<TakeOffId>)tangentAverager.ids);
                }
            }
        }

        public override IInteractionHandler SelectedHandle
        {
            get
            {
                return (IInteractionHandler)this.pullHandle;
            }
        }

        /// <summary>
        /// Hint order: Ctrl held first, then more than one face, point or curve, then a single
        /// point, face or edge, then the generic blend text. The face and curve snapshots must
        /// already be set by MakeBlendHandle; only the point snapshot is null-checked.
        /// </summary>
        public override string Text
        {
            get
            {
                int faceCount = this.selectedFaces.Count;
                int curveCount = this.selectedTrimmedCurves.Count;
                int pointCount = this.selectedPhysicalPoints == null ? 0 : this.selectedPhysicalPoints.Count;
                if (ModifierKeyHelper.IsPressed(Keys.Control))
                    return OblaLio.Properties.HintResources.BlendWithCtrl;
                if (faceCount > 1)
                    return string.Format(OblaLio.Properties.HintResources.BlendFaces, faceCount);
                if (pointCount > 1)
                    return string.Format(OblaLio.Properties.HintResources.BlendPoints, pointCount);
                if (curveCount > 1)
                    return string.Format(OblaLio.Properties.HintResources.BlendEdgesOrCurves, curveCount);
                if (pointCount == 1)
                    return OblaLio.Properties.HintResources.BlendOnePoint;
                if (faceCount == 1)
                    return OblaLio.Properties.HintResources.BlendOneFace;
                if (curveCount == 1)
                    return OblaLio.Properties.HintResources.BlendOneEdge;
                return OblaLio.Properties.Resources.PullActionBlend;
            }
        }

        /// <summary>
        /// Copies each handle's vector into every take-off it drives: group 0 into the start
        /// take-offs, any other group into the end take-offs. The factor 6.666… is 1 / (0.3 × 0.5)
        /// and undoes the display scale. Example: a take-off of length 2 is shown as 0.3 and
        /// written back as 2.
        /// </summary>
        private void SetTakeOffVectors()
        {
            foreach (SphericalCoordinatesVector key in (IEnumerable<SphericalCoordinatesVector>)this.handleToVectors.Keys)
            {
                foreach (TakeOffId takeOffId in this.handleToVectors.GetValues(key))
                {
                    LoftEdgeTakeOffVectors edgeTakeOffVectors;
                    if (takeOffId.curveGroupIndex == 0)
                        edgeTakeOffVectors = this.loftSet.StartTakeOffs[takeOffId.curve];
                    else
                        edgeTakeOffVectors = this.loftSet.EndTakeOffs[takeOffId.curve];
                    edgeTakeOffVectors.SetAtLocation(takeOffId.takeOffLocation, 6.666666666666667 * key.Vector);
                }
            }
        }

        private OblaLio.Modeler.IFace LoftStartFace
        {
            get
            {
                return this.loftSet.StartFace;
            }
        }

        private OblaLio.Modeler.IFace LoftEndFace
        {
            get
            {
                return this.loftSet.EndFace;
            }
        }

        /// <summary>
        /// A pull handle linked to tangent surfacing, or the tangent-surfacing handle itself,
        /// yields tangent surfacing; every other handle yields a loft.
        /// </summary>
        public override ICommand Pull(IInteractionHandler handle, double offset, PullResults pullResults)
        {
            bool useTangentSurfacing = true;
            PullHandle pullHandle = handle as PullHandle;
            TangentSurfacingHandle tangentSurfacingHandle = handle as TangentSurfacingHandle;
            if (pullHandle != null)
            {
                if (!pullHandle.TogetherWithTangentSurfacingHandle)
                    useTangentSurfacing = false;
            }
            else if (tangentSurfacingHandle == null)
                useTangentSurfacing = false;
            if (!useTangentSurfacing)
                return this.TryGetLoftCommand(handle, offset, pullResults);
            return this.TryGetTangentSurfacingCommand(handle, offset, pullResults);
        }

        /// <summary>
        /// Repeats the handle check and also requires that tangent surfacing is still possible;
        /// null otherwise.
        /// </summary>
        private ICommand TryGetTangentSurfacingCommand(IInteractionHandler handle, double offset, PullResults pullResults)
        {
            PullHandle pullHandle = handle as PullHandle;
            TangentSurfacingHandle tangentSurfacingHandle = handle as TangentSurfacingHandle;
            if (pullHandle != null)
            {
                if (!pullHandle.TogetherWithTangentSurfacingHandle)
                    return (ICommand)null;
            }
            else if (tangentSurfacingHandle == null)
                return (ICommand)null;
            if (!this.Tool.IsPossibleToEnableTangentSurface())
                return (ICommand)null;
            return BlendPuller.GetTangentSurfacingCommand(this.Window.RootContext, this.Window.GetActiveContext<IDesignContext>());
        }

        /// <summary>
        /// Returns null unless the secondary selection gives a section direction and the selection
        /// points or preselection give a face or curve target. No cursor ray is used.
        /// </summary>
        public static ICommand GetTangentSurfacingCommand(IRootContext rootContext, IDesignContext designContext)
        {
            Direction direction;
            Point3D targetPoint;
            if (!TangentSurfaceHelper.GetSectionDirection(designContext.SecondarySelection, out direction, out targetPoint))
                return (ICommand)null;
            INominalFace targetFace;
            IBoundedGeometry targetCurve;
            Point3D? faceTargetPoint = new Point3D?();
            Point3D? curveTargetPoint = new Point3D?();
            if (!TangentSurfaceHelper.GetTargets(designContext.SelectionPoints, designContext.PreselectionPoint, (ICursorRay)null, direction, out targetFace, out targetCurve, out faceTargetPoint, out curveTargetPoint))
                return (ICommand)null;
            return (ICommand)new TangentSurfacingCommand(rootContext, targetFace, faceTargetPoint, targetCurve, curveTargetPoint, direction);
        }

        /// <summary>
        /// Returns null for vector-handle drags or when no loft set exists. Dragged take-offs are
        /// written back before the command is built.
        /// </summary>
        private ICommand TryGetLoftCommand(IInteractionHandler handle, double offset, PullResults pullResults)
        {
            if (handle is VectorHandle || this.loftSet == null)
                return (ICommand)null;
            this.SetTakeOffVectors();
            double distance = offset;
            if (this.loftSet != null)
            {
                this.loftSet.CreateRuledSurfaces = this.Tool.Options.CreateRuledSurfaceBlend;
                this.loftSet.CreateGlobalGuideBlend = this.Tool.Options.CreateGlobalGuideBlend;
                this.loftSet.ClockIt = this.Tool.Options.ClockIt;
            }
            ExtrudeType extrudeType = this.Tool.Options.ExtrudeType;
            // A ForceSolid, non-periodic blend between two faces of one body whose normals are
            // nearly opposite switches to ForceCut when the start normal points towards the end
            // face. The test is that its dot product with the vector between the face centres
            // exceeds 0.1. Transformed faces are tested through their masters.
            if (extrudeType == ExtrudeType.ForceSolid && !this.Tool.Options.PeriodicBlend && this.LoftStartFace != null && this.LoftEndFace != null)
            {
                TransformedFace startFace = this.LoftStartFace as TransformedFace;
                TransformedFace endFace = this.LoftEndFace as TransformedFace;
                Modeler.IFace startModelerFace;
                if (startFace != null)
                    startModelerFace = startFace.Master;
                else
                    startModelerFace = this.LoftStartFace;
                if (startModelerFace.IsDeleted)
                    return (ICommand)null;
                Modeler.IFace endModelerFace;
                if (endFace != null)
                    endModelerFace = endFace.Master;
                else
                    endModelerFace = this.LoftEndFace;
                IBody startBody = startModelerFace.Body;
                IBody endBody = endModelerFace.Body;
                if (startBody != null && endBody != null && startBody.Equals((object)endBody))
                {
                    Direction startNormal = FaceGeometry.Normal(startModelerFace);
                    Direction endNormal = FaceGeometry.Normal(endModelerFace);
                    if (Vector.Dot(startNormal, endNormal) <= -Accuracy.AngularPerpendicularityThresholdCos)
                    {
                        Vector vector = new Vector(startModelerFace.EvalProportion(0.5, 0.5).Point, endModelerFace.EvalProportion(0.5, 0.5).Point);
                        if (Vector.Dot(startNormal, vector) > 0.1)
                            extrudeType = ExtrudeType.ForceCut;
                    }
                }
            }
            // A changed secondary selection replaces the guides. In swap mode, a secondary
            // selection made of exactly the profile edges counts as unchanged, and the guides are
            // never replaced.
            bool guidesUnchanged = CollectionHelper.Equals<IEvaluation>(this.pullerGuideObjects, this.SelectionCache.SecondarySelection);
            if (this.isLoftProfileGuideSwap && !guidesUnchanged && this.SelectionCache.SecondarySelection.Count == this.selOrPreselEdges.Count)
            {
                guidesUnchanged = true;
                foreach (INominalEdge other in (IEnumerable<INominalEdge>)this.selOrPreselEdges)
                {
                    if (!this.SelectionCache.SecondarySelection.Contains((IEvaluation)other))
                    {
                        guidesUnchanged = false;
                        break;
                    }
                }
            }
            if (!guidesUnchanged && !this.isLoftProfileGuideSwap)
                this.pullerGuideObjects = this.SelectionCache.SecondarySelection;
            bool isOkay = true;
            // The edges are copied into a new list, so later changes to selOrPreselEdges do not
            // reach the command.
            ICommand loftCommand = (ICommand)new LoftCommand(this.Tool.Window.RootContext, (ICollection<INominalEdge>)new List<INominalEdge>((IEnumerable<INominalEdge>)this.selOrPreselEdges), this.SelectionCache.SelectedSketchCurves, this.pullerGuideObjects, this.selfIntersectingGuides, this.multiCurvesGuides, this.guideNumsStr, distance, extrudeType, this.loftSet, this.Tool.DefaultGeometryCommandOptions, pullResults, out isOkay);
            if (!isOkay)
                return (ICommand)null;
            return loftCommand;
        }

        public override bool IsFullPullEnabled
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Only an unlocked pull handle can pull fully: it jumps to relative value 1.0, and the
        /// tool then cleans up.
        /// </summary>
        public override bool TryFullPull()
        {
            PullHandle selectedHandle = this.SelectedHandle as PullHandle;
            if (selectedHandle == null)
                return false;
            if (selectedHandle.IsEffectivelyLocked)
                return false;
            selectedHandle.GoToRelativeValue(1.0, new bool?());
            this.Tool.CleanupAfterFullPull();
            return true;
        }

        public override PullAction Action
        {
            get
            {
                // A face whose section went stale, changed, or left the selection drops the loft
                // set and reports no action. Sections without a face are skipped here, unlike in
                // IsToCreateLoftSet.
                if (this.loftSet != null && this.isBlend && !this.loftSet.IsOfStandaloneCurves)
                {
                    bool staleFace = false;
                    foreach (LoftSection loftSection in this.loftSet.Sections)
                    {
                        if (loftSection.NominalFace != null && (loftSection.NominalFace.IsDeleted || !loftSection.FaceUpdateState.Equals(loftSection.NominalFace.UpdateState) || !this.SelectionCache.SelectedOrPreselectedFaces.Contains(loftSection.NominalFace)))
                        {
                            staleFace = true;
                            break;
                        }
                    }
                    if (staleFace)
                    {
                        this.isBlend = false;
                        this.loftSet = (LoftSet)null;
                        return PullAction.None;
                    }
                }
                BlendHandle blendHandle = (BlendHandle)null;
                ThetaHandle thetaHandle = (ThetaHandle)null;
                // The loop stops once a blend handle and a dragging theta handle have both been
                // found.
                for (int index = 0; (blendHandle == null || thetaHandle == null) && index < this.Handles.Count; ++index)
                {
                    BlendHandle candidateBlendHandle = this.Handles[index] as BlendHandle;
                    if (candidateBlendHandle != null)
                    {
                        blendHandle = candidateBlendHandle;
                    }
                    else
                    {
                        ThetaHandle candidateThetaHandle = this.Handles[index] as ThetaHandle;
                        if (candidateThetaHandle != null && candidateThetaHandle.IsDragging)
                            thetaHandle = candidateThetaHandle;
                    }
                }
                // Writes the take-offs back live while a theta handle is dragged, so the blend
                // follows the drag.
                if (blendHandle != null && thetaHandle != null)
                    this.SetTakeOffVectors();
                return PullAction.Blend;
            }
        }

        private partial class TangentAverager
        {
            /// <summary>
            /// The shared handle point, already mapped through the section transform.
            /// </summary>
            public Point3D point;
            /// <summary>
            /// One tangent per merged take-off, in the same order as ids.
            /// </summary>
            public List<Direction> tangents;
            public List<TakeOffId> ids;

            public TangentAverager(Point3D point, Direction tangent, TakeOffId id)
            {
                this.point = point;
                this.tangents = new List<Direction> { tangent };
                this.ids = new List<TakeOffId> { id };
            }

            /// <summary>
            /// The id added first; its take-off supplies the handle's starting and default vectors.
            /// </summary>
            public TakeOffId FirstId
            {
                get
                {
                    return CollectionHelper.GetFirstMember<TakeOffId>((IEnumerable<TakeOffId>)this.ids);
                }
            }

            /// <summary>
            /// Normalized sum of the unit tangents. Example: (1,0,0) and (0,1,0) give about (0.707,
            /// 0.707, 0); opposite tangents cancel to a zero direction.
            /// </summary>
            public Direction Average()
            {
                Vector zero = Vector.Zero;
                foreach (Direction direction in this.tangents)
                    zero += 1.0 * direction;
                return zero.Direction;
            }
        }
    }
}
