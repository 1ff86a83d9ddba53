/*
 * Carries sketch constraints and dimensions across an edit that replaces old curves with new
 * pieces, then creates any newly requested constraints and dimensions. Callers first record what
 * sits on the old curves (PreprocessConstrainedCurves or CollectCurveConstraints), register the
 * old-to-new curve map with AddModifiedCurves, queue extra creation data, and then call
 * DefineConstraints. That method replays curve constraints, then end-point constraints, then
 * captured dimensions, each mapped onto the replacement curves through the modifiedCurves
 * dictionary. It then creates the queued items and clears every buffer. All constraint creation
 * passes through CreateConstraint, which skips invalid or already existing constraints.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using static OblaLio.Sketch.DCMConstraintHelper;

namespace OblaLio.Commands
{
    /// <summary>
    /// Holds the per-edit state that links collection (before the old curves go away) with
    /// propagation (after the new pieces exist); the buffers below are filled by the public Add and
    /// Collect methods and emptied by Clear.
    /// </summary>
    public class ConstraintPropagationHandler
    {
        /// <summary>
        /// Supplies the active context, the selection buckets and the command target for every
        /// creation and deletion performed here.
        /// </summary>
        public IRootContext RootContext { get; }
        public IDatum Datum { get; private set; }

        /// <summary>
        /// Queued constraint creation data. DefineNewConstraints creates the entries in list order,
        /// so data inserted at index 0 during propagation is created before caller-queued data.
        /// </summary>
        private readonly IList<DCMConstraintCreationData> newConstraintsCreationData;
        /// <summary>
        /// Super-sketch dimensions captured from old curves in CollectCurveConstraints or added by
        /// callers; PropagateDimensions recreates them on the replacement curves.
        /// </summary>
        private readonly IList<DimensionData> propagateDimensionsData;
        /// <summary>
        /// Dimensions that DefineNewDimensions creates as they are, with no remapping onto new
        /// curves.
        /// </summary>
        private readonly IList<DimensionData> newDimsCreationData;
        /// <summary>
        /// Maps each replaced curve to the curves that took its place. Every propagation step looks
        /// old curves up here, and a missing entry, a null list or an empty list means the
        /// constraint or dimension on that curve is not rebuilt.
        /// </summary>
        private readonly IDictionary<ISketchCurve, IList<ISketchCurve>> modifiedCurves;
        /// <summary>
        /// Constraints found on collected curves, keyed by proxy so each one is stored once. The
        /// type and selections are captured at collection time because the proxy may be deleted
        /// before propagation reads them.
        /// </summary>
        private readonly Dictionary<ISketchConstraintProxy, Pair<ConstraintType, IList<SketchSelection>>> sketchCurveConstraints;
        /// <summary>
        /// Constraints on curve end points, each stored with the location of its curve-point
        /// selection and with selections re-created against the datum, so the matching end of a new
        /// piece can be found later.
        /// </summary>
        private readonly Dictionary<ISketchConstraintProxy, Pair<Point3D, Pair<ConstraintType, IList<SketchSelection>>>> endPointConstraints;

        public ConstraintPropagationHandler(IRootContext rootContext, IDatum datum)
        {
            this.RootContext = rootContext;
            this.Datum = datum;
            this.newConstraintsCreationData = new List<DCMConstraintCreationData>();
            this.modifiedCurves = new Dictionary<ISketchCurve, IList<ISketchCurve>>();
            this.sketchCurveConstraints = new Dictionary<ISketchConstraintProxy, Pair<ConstraintType, IList<SketchSelection>>>();
            this.endPointConstraints = new Dictionary<ISketchConstraintProxy, Pair<Point3D, Pair<ConstraintType, IList<SketchSelection>>>>();
            this.newDimsCreationData = new List<DimensionData>();
            this.propagateDimensionsData = new List<DimensionData>();
        }

        /// <summary>
        /// Empties every buffer. DefineConstraints calls it last, so one instance can serve
        /// successive edits without carrying data over.
        /// </summary>
        public void Clear()
        {
            this.newConstraintsCreationData.Clear();
            this.modifiedCurves.Clear();
            this.sketchCurveConstraints.Clear();
            this.endPointConstraints.Clear();
            this.newDimsCreationData.Clear();
            this.propagateDimensionsData.Clear();
        }

        /// <summary>
        /// Queues data for DefineConstraints only when it is non-null and AreConstraintsValid
        /// reports true. Pattern constraints are refused. The return value tells the caller whether
        /// the data was queued.
        /// </summary>
        public bool AddConstraintCreationData(DCMConstraintCreationData constraintCreationData)
        {
            bool creationDataAdded = false;

            if (constraintCreationData != null && constraintCreationData.AreConstraintsValid())
            {
                if (constraintCreationData.ConstraintType != ConstraintType.Pattern)
                {
                    this.newConstraintsCreationData.Add(constraintCreationData);
                    creationDataAdded = true;
                }
            }

            return creationDataAdded;
        }

        /// <summary>
        /// Adds old-to-new curve pairs to the map every propagation step reads. It has to run
        /// before DefineConstraints for any rebuild to find replacement pieces.
        /// </summary>
        public void AddModifiedCurves(IDictionary<ISketchCurve, IList<ISketchCurve>> modifiedPairs)
        {
            if (!modifiedPairs.IsEmpty())
            {
                this.modifiedCurves.AddRange(modifiedPairs);
            }
        }

        /// <summary>
        /// Null data is ignored; DefineNewDimensions later creates the valid entries without
        /// remapping.
        /// </summary>
        public void AddDimensionCreationData(DimensionData dimensionCreationData)
        {
            if (dimensionCreationData != null)
            {
                this.newDimsCreationData.Add(dimensionCreationData);
            }
        }

        /// <summary>
        /// Null data is ignored; entries are remapped onto replacement curves in
        /// PropagateDimensions.
        /// </summary>
        public void AddPropagateDimensionData(DimensionData propagateDimensionData)
        {
            if (propagateDimensionData != null)
            {
                this.propagateDimensionsData.Add(propagateDimensionData);
            }
        }

        /// <summary>
        /// Counts queued creation data, optionally filtered by type. Example: with three Coincident
        /// and two Tangent entries queued, passing Coincident gives 3 and passing null gives 5.
        /// </summary>
        public int GetNumberOfPendingConstraints(ConstraintType? type = null)
        {
            if (type != null)
            {
                return this.newConstraintsCreationData.Count(p => p.ConstraintType == type);
            }
            else
            {
                return this.newConstraintsCreationData.Count;
            }
        }

        /// <summary>
        /// Curve constraints run before end-point constraints because a successful midpoint rebuild
        /// removes its proxy from endPointConstraints, so that proxy is not recreated a second
        /// time. New constraints are created after the propagation steps, so mirrored end data
        /// inserted during PropagateExistingCurveConstraints is included. Clear runs last, and the
        /// result is always true.
        /// </summary>
        public bool DefineConstraints()
        {
            PropagateExistingCurveConstraints();
            PropagateEndPointConstraints();
            PropagateDimensions();
            DefineNewConstraints();
            DefineNewDimensions();
            Clear();

            return true;
        }

        /// <summary>
        /// Records the constraints and super-sketch dimensions on a curve and on each curve
        /// mirrored with it, then removes the dimensions on those curves. It returns false without
        /// doing anything for a null curve, a curve failing IsDCubed or a generated curve, and
        /// otherwise returns true.
        /// </summary>
        public bool CollectCurveConstraints(ISketchCurve sketchCurve, bool collectCurvePointConstraints = false)
        {
            if (sketchCurve == null)
            {
                return false;
            }
            if (!sketchCurve.IsDCubed())
            {
                return false;
            }
            if (sketchCurve.IsGeneratedCurve)
            {
                return false;
            }

            // When GetMirroredPairs reports mirror pairs, each key and each mirror curve is
            // gathered once through AddUnique. Otherwise only the given curve is processed.
            IList<ISketchCurve> allCurves = new List<ISketchCurve>();
            if (DCMMirror.GetMirroredPairs(new List<ISketchCurve>() { sketchCurve }, this.RootContext.ActiveContext, out IMultiValueDictionary<ISketchCurve, ISketchCurve> additionalCurvePairs))
            {
                foreach (KeyValuePair<ISketchCurve, ICollection<ISketchCurve>> curvePair in additionalCurvePairs)
                {
                    allCurves.AddUnique(curvePair.Key);

                    foreach (ISketchCurve mirrorCurve in curvePair.Value)
                    {
                        allCurves.AddUnique(mirrorCurve);
                    }
                }
            }
            else
            {
                allCurves.Add(sketchCurve);
            }

            foreach (ISketchCurve sketchForConstraint in allCurves)
            {
                foreach (ISketchConstraintProxy sketchConstraint in this.Datum.GetSketchConstraints(sketchForConstraint))
                {
                    // Null or deleted proxies are skipped, and a proxy that is already recorded
                    // keeps the type and selections captured the first time.
                    if (sketchConstraint != null && !sketchConstraint.IsDeleted && !this.sketchCurveConstraints.TryGetValue(sketchConstraint, out var pair))
                    {
                        this.sketchCurveConstraints[sketchConstraint] = new Pair<ConstraintType, IList<SketchSelection>>(sketchConstraint.ConstraintType, sketchConstraint.DimensionSelections);
                    }
                }

                // End-point constraints are collected per curve, including mirrored curves, when
                // the caller asks for them.
                if (collectCurvePointConstraints)
                {
                    CollectCurvePointConstraints(sketchForConstraint);
                }

                //  Delete any dimension because the curve is deleted already... dimension validation would fail.
                IList<IDimensionPresentation> dims = DimensionHelper.GetDimensionPresentations(sketchForConstraint, true);
                // Only super-sketch dimensions are captured for propagation below; the whole dims
                // list, captured or not, is still handed to DeleteDCMDimensionCommand afterwards.
                foreach (IDimensionPresentation dimension in dims)
                {
                    if (dimension.Dimension != null && dimension.Dimension.IsSuperSketchDimension)
                    {
                        //These are only intended for dims which came from CS constraints
                        if (dimension.Dimension.SuperSketchDimensionProxy is ISketchDimensionProxy superDimension)
                        {
                            //Expand the notes where the notes point to a curve or point selection, attempt to realign the dim.
                            var expandedProxy = new Dictionary<IEvaluation, Point3D?>();
                            // Each selection's curve eval is mapped to its picked point, or to
                            // null when the selection is not on a curve point. A later selection
                            // on the same eval overwrites the earlier entry.
                            foreach (var selection in superDimension.DimensionSelections)
                            {
                                if (selection != null)
                                {
                                    expandedProxy[selection.CurveEval] = selection?.CurvePoint?.Point;
                                }
                            }

                            // For dimensions other than radius, the line position is the dimension
                            // curve midpoint and the text position is halfway between the
                            // midpoints of attachment curves 0 and 2 of the first note, so that
                            // note needs at least three attachment curves.
                            Point3D textMidPoint = dimension.DimensionCurve.MidPoint;
                            var dimTextPosition = Point3D.GetMidPoint(((IHasAttachmentCurves)dimension.Notes.GetFirstMember()).AttachmentCurves[0].MidPoint, ((IHasAttachmentCurves)dimension.Notes.GetFirstMember()).AttachmentCurves[2].MidPoint);

                            // Radius dimensions instead keep the stored text position and use the
                            // start point of the first attachment curve.
                            if (dimension.Dimension.DimensionConstraintType == DimensionConstraintType.Radius)
                            {
                                textMidPoint = dimension.TextPosition;
                                dimTextPosition = ((IHasAttachmentCurves)dimension.Notes.GetFirstMember()).AttachmentCurves.GetFirstMember().StartPoint;
                            }

                            // The captured data, including the chirality case, is replayed on the
                            // replacement curves by PropagateDimensions during DefineConstraints.
                            var dimensionData = DimensionData.Create(dimension, expandedProxy, dimension.Dimension.DimensionConstraintType, dimTextPosition, textMidPoint, dimension.DimensionCurve.StartPoint, dimension.DimensionCurve.EndPoint, superDimension.ChiralityCase);
                            this.propagateDimensionsData.Add(dimensionData);
                        }
                    }
                }

                // Deletion follows the capture loop, so each dimension's positions are read before
                // it is removed.
                DeleteDCMDimensionCommand.Execute(this.RootContext, dims);
            }

            return true;
        }

        /// <summary>
        /// Records constraints on the curve's end points so they can be rebuilt on whichever new
        /// piece ends at the same place. Null curves and curves failing IsDCubed are ignored.
        /// </summary>
        private void CollectCurvePointConstraints(ISketchCurve sketchCurve)
        {
            if (sketchCurve == null || !sketchCurve.IsDCubed())
            {
                return;
            }

            foreach (var point in sketchCurve.GetEndPoints())
            {   //  Collect constraints on end points of the curve.
                var ptConstraints = this.Datum.GetSketchConstraints(point);
                if (ptConstraints.IsEmpty())
                {
                    continue;
                }
                foreach (var ptConstraint in ptConstraints)
                {//  Filter out the end point constraints which are required to be propagated.
                    if (ptConstraint != null && !ptConstraint.IsDeleted)
                    {
                        if (ptConstraint.ConstraintType.Equals(ConstraintType.Symmetric))
                        {
                            //  Symmetric constraints on end points are not propagated from here.
                            continue;
                        }
                        else if (this.endPointConstraints.TryGetValue(ptConstraint, out var pair))
                        {
                            //  Don't recollect same ptConstraint for propagation.
                            continue;
                        }

                        //  filter out which of the pair of trimmed curves is connected with whom to collect.
                        Point3D? pointLocation = null;
                        // Each selection is re-created against the datum. The last one that lands
                        // on a curve point supplies the location and receives it as its selection
                        // point, which GetUpdatedSelectionAtLocation later uses to find the
                        // matching end.
                        List<SketchSelection> tempSelections = new List<SketchSelection>();
                        foreach (var selection in ptConstraint.DimensionSelections)
                        {
                            var newSelection = SketchSelection.Create(this.Datum, selection.Evaluation);
                            if (newSelection.CurvePoint != null)
                            {
                                pointLocation = newSelection.CurvePoint.Point;
                                newSelection.SelectionPoint = pointLocation;
                            }
                            tempSelections.Add(newSelection);
                        }

                        // Constraints with no curve-point selection are not recorded, because
                        // there would be no location to remap them to.
                        if (pointLocation.HasValue)
                        {
                            //  Constraints on trimmed curve point
                            this.endPointConstraints[ptConstraint] = new Pair<Point3D, Pair<ConstraintType, IList<SketchSelection>>>(pointLocation.Value, new Pair<ConstraintType, IList<SketchSelection>>(ptConstraint.ConstraintType, tempSelections));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the queued data in list order; entries that fail validation or already exist are
        /// skipped inside CreateConstraint.
        /// </summary>
        private void DefineNewConstraints()
        {
            foreach (var pair in this.newConstraintsCreationData)
            {
                CreateConstraint(pair);
            }
        }

        /// <summary>
        /// Walks the recorded curve constraints. Live Symmetric and Pattern constraints are set
        /// aside for the checks further down; deleted ones are rebuilt on the replacement curves by
        /// a routine chosen from their captured type. Live constraints of other types need no work.
        /// </summary>
        private void PropagateExistingCurveConstraints()
        {
            var circlePatternConstraints = new List<ISketchConstraintProxy>();
            var bulkPatternConstraints = new List<ISketchConstraintProxy>();
            foreach (var pair in this.sketchCurveConstraints)
            {
                if (!pair.Key.IsDeleted)
                {
                    if (pair.Value.First == ConstraintType.Symmetric)
                    {
                        circlePatternConstraints.Add(pair.Key);
                        continue;
                    }
                    else if (pair.Value.First == ConstraintType.Pattern)
                    {
                        bulkPatternConstraints.Add(pair.Key);
                        continue;
                    }
                }
                else
                {
                    // The captured type and selections are used because the deleted proxy itself
                    // is no longer reliable.
                    var constraintPair = pair.Value;
                    switch (constraintPair.First)
                    {
                        case ConstraintType.Horizontal:
                        case ConstraintType.Vertical:
                            PropagateVerticalOrHorizontalConstraint(constraintPair.First, constraintPair.Second);
                            break;
                        case ConstraintType.Fixed:
                            PropagateConstraintWithSingleSelection(constraintPair.First, constraintPair.Second);
                            break;
                        case ConstraintType.Concentric:
                        case ConstraintType.Perpendicular:
                        case ConstraintType.Parallel:
                        case ConstraintType.Equal:
                        case ConstraintType.Tangent:
                            PropagateConstraintBetweenTwoCurves(constraintPair.First, constraintPair.Second);
                            break;
                        case ConstraintType.Coincident:
                            PropagateCoincidentConstraint(constraintPair.First, constraintPair.Second);
                            break;
                        case ConstraintType.Symmetric:
                            PropagateSymmetricConstraint(constraintPair.First, constraintPair.Second);
                            break;
                        case ConstraintType.EqualDistance:
                            PropagateEqualDistanceConstraint(constraintPair.First, constraintPair.Second);
                            break;
                        case ConstraintType.Midpoint:
                            // When the midpoint rebuild succeeds, the same proxy is dropped from
                            // endPointConstraints so PropagateEndPointConstraints does not rebuild
                            // it again.
                            if (PropagateMidpointConstraint(constraintPair.First, constraintPair.Second))
                            {
                                this.endPointConstraints.Remove(pair.Key);
                            }
                            break;
                        // Types not listed here, including a deleted Pattern, are not rebuilt.
                        default:
                            break;
                    }
                }
            }

            //  Correctify invalid pattern constraints
            foreach (var constraint in circlePatternConstraints)
            {
                // Symmetric constraints are handled only with three selections whose curve evals
                // all carry curve proxies. Index 2 is passed as the mirror line, index 0 as the
                // source curve and index 1 as the mirrored curve.
                var constraintSelections = constraint.DimensionSelections;
                if (constraintSelections.Count == 3)
                {
                    if (constraintSelections[0].CurveEval is IHasCurveProxy mirrorCurveEval && constraintSelections[1].CurveEval is IHasCurveProxy curveEval1 && constraintSelections[2].CurveEval is IHasCurveProxy curveEval2)
                    {
                        // Stale symmetric constraints on the source ends are removed first, so
                        // they are not rebuilt alongside the fresh mirrored end data produced
                        // next.
                        DeleteInvalidateSymmetricConstraintsOnEnds(this.RootContext, curveEval2 as ISketchCurve, mirrorCurveEval as ISketchCurve, curveEval1 as ISketchCurve);

                        //Mirroring of ends
                        foreach (DCMConstraintCreationData data in DCMMirror.GetMirroredEndsConstraintData(this.RootContext, this.Datum, curveEval2 as ISketchCurve, mirrorCurveEval as ISketchCurve, curveEval1 as ISketchCurve))
                        {
                            // Each item is inserted at the front, so mirrored end data is created
                            // before caller-queued data. Successive inserts also reverse the order
                            // in which GetMirroredEndsConstraintData returned them.
                            this.newConstraintsCreationData.Insert(0, data);
                        }
                    }
                }
            }

            // For each live circular pattern, every member of a group is compared with the group's
            // first member by the count of DCM geometry its owner holds. At the first mismatch the
            // whole pattern constraint is deleted and both loops stop.
            foreach (var constraint in bulkPatternConstraints)
            {
                if (constraint is ISCCircularPatternProxy patternProxy)
                {
                    foreach (var group in patternProxy.GeomGroups)
                    {
                        var mainElement = group[0];
                        for (int i = 1; i < group.Count; i++)
                        {
                            if (mainElement.Owner.GetAllIDCMGeometry().Count != group[i].Owner.GetAllIDCMGeometry().Count)
                            {
                                //delete the constraint really we should try to fix it but it's probably quite difficult
                                constraint.Delete();
                                break;
                            }
                        }
                        if (constraint.IsDeleted)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a single-selection constraint such as Fixed on every new piece of the first
        /// selection's curve. Nothing happens unless that curve was split into two or more pieces.
        /// </summary>
        private void PropagateConstraintWithSingleSelection(ConstraintType constraintType, IList<SketchSelection> constraintSelections)
        {
            IList<ISketchCurve> newCurves = null;
            if (constraintSelections.GetFirstMember().CurveEval is ISketchCurve sketchCurve)
            {
                this.modifiedCurves.TryGetValue(sketchCurve, out newCurves);
            }
            if (newCurves == null || newCurves.Count < 2)
            {
                return;
            }

            foreach (var newCurve in newCurves)
            {
                var constraintCreationData = DCMConstraintCreationData.CreateSingleSinglectionConstraintData(SketchSelection.Create(this.Datum, newCurve), constraintType, null, true, false);
                CreateConstraint(constraintCreationData);
            }
        }

        /// <summary>
        /// Horizontal or vertical constraints are rebuilt between each new piece and a datum line.
        /// The curve comes from the first selection or, failing that, the last, and fewer than two
        /// pieces means no rebuild.
        /// </summary>
        private void PropagateVerticalOrHorizontalConstraint(ConstraintType constraintType, IList<SketchSelection> constraintSelections)
        {
            IList<ISketchCurve> newCurves = null;
            var sketchCurve = constraintSelections.GetFirstMember().CurveEval as ISketchCurve
                ?? constraintSelections.GetLastMember().CurveEval as ISketchCurve;
            if (sketchCurve != null)
            {
                this.modifiedCurves.TryGetValue(sketchCurve, out newCurves);
            }
            if (newCurves == null || newCurves.Count < 2)
            {
                return;
            }

            foreach (var newCurve in newCurves)
            {
                // The datum line is the first child of the sketch parent's master whose axis type
                // value is 0 for Vertical or 1 for Horizontal.
                var datumLine = ((IEvaluation)newCurve.Parent.GetMaster()).GetChildren<IDatumLine>().FirstOrDefault(p => (int)p.Definition.AxisType == (constraintType == ConstraintType.Vertical ? 0 : 1));
                var constraintCreationData = DCMConstraintCreationData.CreateConstraintCreationData(SketchSelection.Create(this.Datum, newCurve),
                                                            new List<SketchSelection>() { SketchSelection.Create(this.Datum, datumLine) }, constraintType, null, true, false);
                CreateConstraint(constraintCreationData);
            }
        }

        /// <summary>
        /// Rebuilds a two-curve constraint after IdentifyToolAndTargetSelections maps each deleted
        /// side to a new piece. Any selection count other than two is ignored.
        /// </summary>
        private void PropagateConstraintBetweenTwoCurves(ConstraintType constraintType, IList<SketchSelection> constraintSelections)
        {
            if (constraintSelections.Count != 2)
            {
                return;
            }

            if (!IdentifyToolAndTargetSelections(constraintSelections, constraintType, out var toolSelection, out var targetSelection))
            {
                return;
            }

            // The line-only check applies when both selections resolve to sketch curves; other
            // evals are not checked.
            if (constraintType == ConstraintType.Perpendicular)
            {
                var firstCurve = toolSelection.CurveEval as ISketchCurve;
                var secondCurve = targetSelection.CurveEval as ISketchCurve;
                if (firstCurve != null && secondCurve != null)
                {
                    if (!firstCurve.IsGeometry<ILine>() || !secondCurve.IsGeometry<ILine>())
                    {
                        // Perpendicular constraints are valid only between lines!
                        return;
                    }
                }
            }

            var constraintData = DCMConstraintCreationData.CreateConstraintCreationData(toolSelection, new List<SketchSelection>() { targetSelection }, constraintType, null, true, false);
            CreateConstraint(constraintData);
        }

        /// <summary>
        /// Rebuilds a coincident constraint between two selections, replacing each deleted side
        /// with a new piece or an end point of one. A deleted side without recorded pieces stops
        /// the rebuild.
        /// </summary>
        private void PropagateCoincidentConstraint(ConstraintType constraintType, IList<SketchSelection> constraintSelections)
        {
            if (constraintSelections.IsEmpty() || constraintSelections.Count != 2)
            {
                return;
            }

            // Check if it is first selection that was modified
            IList<ISketchCurve> newCurvesToPropagateForTool = new List<ISketchCurve>();
            SketchSelection toolSelection = null;
            // The tool stays null when the first selection is deleted; its replacement is chosen
            // below once the target side is known.
            if (constraintSelections.GetFirstMember().Evaluation.IsDeleted)
            {
                if (!(constraintSelections.GetFirstMember().CurveEval is ISketchCurve firstSketchCurve) || (!this.modifiedCurves.TryGetValue(firstSketchCurve, out newCurvesToPropagateForTool) || (newCurvesToPropagateForTool == null || newCurvesToPropagateForTool.IsEmpty())))
                {
                    return;
                }
            }
            else
            {
                toolSelection = constraintSelections.GetFirstMember();
            }

            // Check if it is last selection that was modified
            IList<ISketchCurve> newCurvesToPropagateForTarget = new List<ISketchCurve>();
            SketchSelection targetSelection = null;
            if (constraintSelections.GetLastMember().Evaluation.IsDeleted)
            {
                if (!(constraintSelections.GetLastMember().CurveEval is ISketchCurve lastSketchCurve) || (!this.modifiedCurves.TryGetValue(lastSketchCurve, out newCurvesToPropagateForTarget) || (newCurvesToPropagateForTarget == null || newCurvesToPropagateForTarget.IsEmpty())))
                {
                    return;
                }
            }
            else
            {
                targetSelection = constraintSelections.GetLastMember();
            }

            if (toolSelection == null)
            {
                if (newCurvesToPropagateForTool.IsEmpty())
                {
                    return;
                }

                if (targetSelection != null)
                {
                    if (targetSelection.CurvePoint != null)
                    {
                        // Prefer a new curve ending at the target point, else the curve nearest to it
                        ISketchCurve closestCurve = null;
                        ICurvePoint endPoint = null;
                        Point3D pointLocation = targetSelection.CurvePoint.Point;
                        // Starting at Accuracy.MaxDouble means the first piece that is checked
                        // sets the minimum. Example: for a target point at (5,0) and pieces
                        // (0,0)-(4,0) and (5,0)-(9,0), the second piece ends there, so its curve
                        // point at (5,0) becomes the tool.
                        double minimumDistanceSquared = Accuracy.MaxDouble;
                        foreach (var newCurve in newCurvesToPropagateForTool)
                        {
                            if (newCurve.StartPoint.Equals(pointLocation) || newCurve.EndPoint.Equals(pointLocation))
                            {
                                endPoint = newCurve.GetCurvePoint(pointLocation);
                                break;
                            }

                            double distanceSquared = Point3D.GetDistanceSquaredOfTwoPoints(pointLocation, newCurve.ProjectPoint(pointLocation));
                            if (distanceSquared < minimumDistanceSquared)
                            {
                                closestCurve = newCurve;
                                minimumDistanceSquared = distanceSquared;
                            }
                        }

                        // If no end matched, closestCurve is the piece whose projection of the
                        // point is nearest.
                        toolSelection = endPoint != null ? SketchSelection.Create(this.Datum, endPoint) : SketchSelection.Create(this.Datum, closestCurve);
                    }
                    else
                    {
                        // For a whole-curve target, GetClosestCurveByComparingEnds chooses the
                        // piece whose ends best match the target curve. If it finds none, the tool
                        // stays null and the method returns below.
                        ISketchCurve toolCurve = null;
                        if (targetSelection.CurveEval is ISketchCurve oldCurve)
                        {
                            toolCurve = SketchHelper.GetClosestCurveByComparingEnds(oldCurve, newCurvesToPropagateForTool);
                        }

                        if (toolCurve != null)
                        {
                            toolSelection = SketchSelection.Create(this.Datum, toolCurve);
                        }
                    }
                }
                else
                {
                    // When both sides were deleted, the first piece of the tool curve is used, and
                    // the target is then matched against it.
                    toolSelection = SketchSelection.Create(this.Datum, newCurvesToPropagateForTool.GetFirstMember());
                }
            }

            // The target side mirrors the tool-side logic, matched against the tool selection that
            // was just chosen.
            if (targetSelection == null)
            {
                if (newCurvesToPropagateForTarget.IsEmpty() && toolSelection == null)
                {
                    return;
                }

                if (toolSelection.CurvePoint != null)
                {
                    // Prefer a new curve ending at the tool point, else the curve nearest to it
                    ISketchCurve closestCurve = null;
                    ICurvePoint endPoint = null;
                    Point3D pointLocation = toolSelection.CurvePoint.Point;
                    double minimumDistanceSquared = Accuracy.MaxDouble;
                    foreach (var newCurve in newCurvesToPropagateForTarget)
                    {
                        if (newCurve.StartPoint.Equals(pointLocation) || newCurve.EndPoint.Equals(pointLocation))
                        {
                            endPoint = newCurve.GetCurvePoint(pointLocation);
                            break;
                        }

                        double distanceSquared = Point3D.GetDistanceSquaredOfTwoPoints(pointLocation, newCurve.ProjectPoint(pointLocation));
                        if (distanceSquared < minimumDistanceSquared)
                        {
                            closestCurve = newCurve;
                            minimumDistanceSquared = distanceSquared;
                        }
                    }

                    if (endPoint != null)
                    {
                        targetSelection = SketchSelection.Create(this.Datum, endPoint);
                    }
                    else if (closestCurve != null)
                    {
                        targetSelection = SketchSelection.Create(this.Datum, closestCurve);
                    }
                }
                else
                {
                    ISketchCurve targetCurve = null;
                    if (toolSelection.CurveEval is ISketchCurve oldCurve)
                    {
                        targetCurve = SketchHelper.GetClosestCurveByComparingEnds(oldCurve, newCurvesToPropagateForTarget);
                    }

                    if (targetCurve != null)
                    {
                        targetSelection = SketchSelection.Create(this.Datum, targetCurve);
                    }
                }
            }

            // Either side left unresolved means no constraint is created.
            if (toolSelection == null || targetSelection == null)
            {
                return;
            }

            // Skip creating a coincident constraint between whole curves of different types
            if (toolSelection.CurvePoint == null && targetSelection.CurvePoint == null)
            {
                var tSelection = toolSelection.CurveEval as ISketchCurve;
                var taSelection = targetSelection.CurveEval as ISketchCurve;
                if (tSelection == null || taSelection == null)
                {
                    return;
                }
                // Only the tool's kind is tested. A line, circle or ellipse tool needs a target of
                // the same kind, and other tool kinds pass unchecked.
                if (tSelection.IsGeometry<ILine>() && !taSelection.IsGeometry<ILine>())
                {
                   return;
                }
                if (tSelection.IsGeometry<ICircle>() && !taSelection.IsGeometry<ICircle>())
                {
                    return;
                }
                if (tSelection.IsGeometry<IEllipse>() && !taSelection.IsGeometry<IEllipse>())
                {
                    return;
                }
            }

            var constraintCreationData = DCMConstraintCreationData.CreateConstraintCreationData(toolSelection, new List<SketchSelection>() { targetSelection }, constraintType, null, true, false);
            CreateConstraint(constraintCreationData);            
        }

        /// <summary>
        /// Rebuilds an equal-distance constraint. Deleted selections become the first new piece of
        /// their curve, and live ones are kept. A deleted selection with no recorded pieces ends
        /// the loop early with fewer than four selections, so nothing is created.
        /// </summary>
        private void PropagateEqualDistanceConstraint(ConstraintType constraintType, IList<SketchSelection> inputSelections)
        {
            List<SketchSelection> newSeectionList = new List<SketchSelection>();

            foreach (var constrainSelction in inputSelections)
            {
                if (constrainSelction.Evaluation.IsDeleted)
                {
                    IList<ISketchCurve> newCurvesToPropagateForTool = null;
                    if (!(constrainSelction.CurveEval is ISketchCurve sketchCurve) || (!this.modifiedCurves.TryGetValue(sketchCurve, out newCurvesToPropagateForTool) || (newCurvesToPropagateForTool == null)))
                    {
                        break;
                    }

                    if (newCurvesToPropagateForTool.IsEmpty())
                    {
                        break;
                    }

                    newSeectionList.Add(SketchSelection.Create(this.Datum, newCurvesToPropagateForTool.GetFirstMember()));
                }
                else
                {
                    newSeectionList.Add(constrainSelction);
                }
            }

            // Exactly four selections are needed: the first becomes the seed and the remaining
            // three become the targets.
            if (newSeectionList.Count != 4)
            {
                return;
            }

            var seedSelection = newSeectionList.GetFirstMember();
            newSeectionList.RemoveAt(0);
            var constraintData = DCMConstraintCreationData.CreateConstraintCreationData(seedSelection, newSeectionList, constraintType, null, true, false);
            CreateConstraint(constraintData);
        }

        private void PropagateSymmetricConstraint(ConstraintType constraintType, ICollection<SketchSelection> inputSelections)
        {
            // We only propagate mirror events from this handler. The mirror is done as part of when we see the axis being edited. 
            // See the DCMMirror class for that functionality.
            // If the supplied constraint type is unknown, we cannot propagate 
            if (constraintType.Equals(ConstraintType.Unknown) || inputSelections.IsEmpty())
            {
                return;
            }

            // If there is no modified path for the target curve, we exit
            IList<ISketchCurve> newCurvesToPropagate = null;
            if (!(inputSelections.GetFirstMember().CurveEval is ISketchCurve sketchCurve) || (!this.modifiedCurves.TryGetValue(sketchCurve, out newCurvesToPropagate) || (newCurvesToPropagate == null || newCurvesToPropagate.IsEmpty())))
            {
                return;
            }

            // Each new piece is mirrored through DCMMirror.DefineMirror. A line gives Line, a
            // closed circle Circle and an open one Arc, a closed ellipse Ellipse and an open one
            // Arc, and any other curve type Other.
            foreach (var newCurve in newCurvesToPropagate)
            {
                SketchCommandType operation = SketchCommandType.Other;
                switch (newCurve.ProxyTrimmedCurve.GetCurveType())
                {
                    case CurveType.Line:
                        operation = SketchCommandType.Line;
                        break;
                    case CurveType.Circle:
                        operation = newCurve.ProxyTrimmedCurve.IsClosed() ? SketchCommandType.Circle : SketchCommandType.Arc;
                        break;
                    case CurveType.Ellipse:
                        operation = newCurve.ProxyTrimmedCurve.IsClosed() ? SketchCommandType.Ellipse : SketchCommandType.Arc;
                        break;
                    default:
                        break;
                }
                DCMMirror.DefineMirror(this.RootContext, this.Datum, operation, new Collection<ISketchCurve>() { newCurve });
            }
        }

        /// <summary>
        /// Rebuilds a midpoint constraint and reports whether one was created. The location comes
        /// from the last selection with a live curve point; without one the method returns false.
        /// </summary>
        private bool PropagateMidpointConstraint(ConstraintType constraintType, ICollection<SketchSelection> inputSelections)
        {
            // Step 1: Get the point location on the mid point that got modified
            Point3D? midPointLocation = null;
            foreach (var selection in inputSelections)
            {
                if (selection.CurvePoint != null && !selection.CurvePoint.IsDeleted)
                {
                    midPointLocation = selection.CurvePoint.Point;
                }
            }
            if (midPointLocation == null) { return false; }

            // Step 2: See how many of the selections of other evals were deleted. If none, return nothing (a constraint exists already).
            // At the end of this, we will have two selections - one eval with the new point and the other the eval where it should be created.
            ConstraintType identifiedConstraintType = ConstraintType.Coincident;
            List<SketchSelection> constraintSelections = new List<SketchSelection>();
            foreach (var selection in inputSelections)
            {
                if (selection.Evaluation.IsDeleted)
                {
                    // A deleted selection without recorded pieces ends the loop, which normally
                    // leaves too few selections for the count check.
                    if (!(selection.CurveEval is ISketchCurve sketchCurve) || (!this.modifiedCurves.TryGetValue(sketchCurve, out var newCurvesToPropagate) || (newCurvesToPropagate == null || newCurvesToPropagate.IsEmpty())))
                    {
                        break;
                    }

                    // A deleted segment point is replaced by the curve point at the same location
                    // on the first live piece that has one.
                    if (selection.Evaluation is ISegmentPoint)
                    {
                        foreach (var newCurve in newCurvesToPropagate)
                        {
                            if (newCurve != null && !newCurve.IsDeleted)
                            {
                                var curvePoint = newCurve.GetCurvePoint(midPointLocation.Value);
                                if (curvePoint != null)
                                {
                                    constraintSelections.Add(SketchSelection.Create(this.Datum, curvePoint));
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // For a deleted curve, each live piece whose midpoint is the location is
                        // added as a whole curve with type Midpoint. A piece that only contains
                        // the location adds its curve point there, or the piece itself. Several
                        // pieces may add entries, and the count check below rejects that.
                        foreach (var newCurve in newCurvesToPropagate)
                        {
                            if (newCurve != null && !newCurve.IsDeleted)
                            {
                                if (newCurve.TrimmedCurve.MidPoint.Equals(midPointLocation))
                                {
                                    identifiedConstraintType = ConstraintType.Midpoint;
                                    constraintSelections.Add(SketchSelection.Create(this.Datum, newCurve));
                                }
                                else if (newCurve.TrimmedCurve.ContainsPoint(midPointLocation.Value))
                                {
                                    var curvePoint = newCurve.GetCurvePoint(midPointLocation.Value);
                                    constraintSelections.Add(curvePoint != null ? SketchSelection.Create(this.Datum, curvePoint) : SketchSelection.Create(this.Datum, newCurve));
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (selection.CurvePoint == null) // don't collect the constraint fo the endpoint being modified
                    {
                        // A live whole curve is kept only if its midpoint is the location or the
                        // curve contains it; live point selections are kept without this test.
                        if (selection.TrimmedCurve.MidPoint.Equals(midPointLocation))
                        {
                            identifiedConstraintType = ConstraintType.Midpoint;
                        }
                        else if (!selection.TrimmedCurve.ContainsPoint(midPointLocation.Value))
                        {
                            continue;
                        }
                    }

                    constraintSelections.Add(selection);
                }   
            }

            // Exactly two selections are needed. Example: a new piece whose midpoint is the point,
            // plus the live point selection, gives a Midpoint constraint between them. Other
            // counts return false, which leaves the end-point record in place.
            if (constraintSelections.Count != 2)
            {
                return false;
            }

            // Step 3: Create the new constraint using the selections. When passing the selections, create the selections on the point Eval instead
            // of just the curve Evals so that we get the same results as when the original constraint was added.
            var seedSelection = constraintSelections.GetFirstMember();
            constraintSelections.RemoveAt(0);
            var constraintData = DCMConstraintCreationData.CreateConstraintCreationData(seedSelection, constraintSelections, identifiedConstraintType, null, true, false);
            CreateConstraint(constraintData);

            return true;
        }

        /// <summary>
        /// Rebuilds recorded end-point constraints whose proxy is now deleted; live ones are left
        /// alone. Each deleted selection is remapped through GetUpdatedSelectionAtLocation and
        /// dropped when no replacement is found, so the per-type count checks reject partial
        /// remaps.
        /// </summary>
        private void PropagateEndPointConstraints()
        {
            foreach(var constraintPair in this.endPointConstraints)
            {
                // First, we need to check if the constraint exists on a an endpoint of a curve that was modified
                if (constraintPair.Key.IsDeleted)
                {
                    var pair = constraintPair.Value;
                    var location = pair.First;
                    var constraint = pair.Second;

                    // This case should be handled separately
                    if (constraint.First.Equals(ConstraintType.Symmetric))
                    {
                        DCMProviderManager.Instance.WriteDebugLine("Propagating symmetric constraint on end point is not expected");
                        continue;
                    }

                    var selections = constraint.Second;
                    if (selections.IsEmpty()) {
                        continue;
                    }

                    List<SketchSelection> selectionList = new List<SketchSelection>();
                    foreach (var sketchSelection in selections)
                    {
                        var newSelection = sketchSelection.Evaluation.IsDeleted ? GetUpdatedSelectionAtLocation(location, sketchSelection) : sketchSelection;
                        if (newSelection != null)
                        {
                            selectionList.Add(newSelection);
                        }
                    }

                    // We need to recreate the constraint
                    switch (constraint.First)
                    {
                        case ConstraintType.Fixed:
                            if (selectionList.Count == 1)
                            {
                                var constraintData = DCMConstraintCreationData.CreateSingleSinglectionConstraintData(selectionList.GetFirstMember(), constraint.First, null, true, false);
                                CreateConstraint(constraintData);
                            }
                            else
                            {
                                DCMProviderManager.Instance.WriteDebugLine("Invalid number of selections for Fixed constraint");
                            }
                            break;
                        case ConstraintType.Concentric:
                            if (selectionList.Count == 2)
                            {
                                var constraintData = DCMConstraintCreationData.CreateConstraintCreationData(selectionList.GetFirstMember(), new List<SketchSelection>() { selectionList[1] }, constraint.First, null, true, false);
                                CreateConstraint(constraintData);
                            }
                            else
                            {
                                DCMProviderManager.Instance.WriteDebugLine("Invalid number of selections for Concentric constraint");
                            }
                            break;
                        case ConstraintType.Coincident:
                            if (selectionList.Count == 2)
                            {
                                // When one side is a curve point and the other is a whole curve
                                // that contains that point and has no selection point yet, the
                                // curve side gets the point as its selection point, which ties the
                                // coincidence to that location.
                                if (selectionList[0].CurvePoint != null && selectionList[1].Evaluation is IHasCurveProxy targetCurveEval0 && selectionList[1].SelectionPoint == null && targetCurveEval0.ProxyTrimmedCurve.ContainsPoint(selectionList[0].CurvePoint.Point))
                                {
                                    selectionList[1].SelectionPoint = selectionList[0].CurvePoint.Point;
                                }
                                else if (selectionList[1].CurvePoint != null && selectionList[0].Evaluation is IHasCurveProxy targetCurveEval1 && selectionList[0].SelectionPoint == null && targetCurveEval1.ProxyTrimmedCurve.ContainsPoint(selectionList[1].CurvePoint.Point))
                                {
                                    selectionList[0].SelectionPoint = selectionList[1].CurvePoint.Point;
                                }

                                var constraintData = DCMConstraintCreationData.CreateConstraintCreationData(selectionList.GetFirstMember(), new List<SketchSelection>() { selectionList[1] }, constraint.First, null, true, false);
                                CreateConstraint(constraintData);
                            }
                            else
                            {
                                DCMProviderManager.Instance.WriteDebugLine("Invalid number of selections for Coincident constraint");
                            }
                            break;
                        case ConstraintType.Symmetric:
                            if (selectionList.Count == 3)
                            {
                                this.RootContext.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out var mirrorSelection);
                                if (mirrorSelection == null || !mirrorSelection.Contains(selectionList.GetLastMember().CurveEval))
                                {
                                    continue;
                                }
                                var constraintData = DCMConstraintCreationData.CreateConstraintCreationData(selectionList[0], new List<SketchSelection>() { selectionList[1], selectionList[2] }, constraint.First, null, true, false);
                                CreateConstraint(constraintData);
                            }
                            else
                            {
                                DCMProviderManager.Instance.WriteDebugLine("Invalid number of selections for Symmetric constraint");
                            }
                            break;
                        case ConstraintType.EqualDistance:
                            // Equal distance needs four selections: one seed and three targets.
                            // Unlike the other types, a wrong count writes no debug line.
                            if (selectionList.Count == 4)
                            {
                                var constraintData = DCMConstraintCreationData.CreateConstraintCreationData(selectionList.GetFirstMember(), new List<SketchSelection>() { selectionList[1], selectionList[2], selectionList[3] }, constraint.First, null, true, false);
                                CreateConstraint(constraintData);
                            }
                            break;
                        case ConstraintType.Midpoint:
                            // Midpoint goes to PropagateMidpointConstraint with the remapped list,
                            // and its result is not used here.
                            PropagateMidpointConstraint(constraint.First, selectionList);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the replacement for a deleted selection. On each live new piece it first asks for
        /// a curve point at the selection's own point, or at the recorded location when there is
        /// none, and returns that point; otherwise the first piece that contains the location is
        /// returned as a whole curve. It returns null when no piece qualifies or the curve has no
        /// recorded pieces.
        /// </summary>
        private SketchSelection GetUpdatedSelectionAtLocation(Point3D curvePointLocation, SketchSelection oldSelection)
        {
            if (!(oldSelection.CurveEval is ISketchCurve oldCurve) || !this.modifiedCurves.TryGetValue(oldCurve, out var newCurves) || (newCurves == null))
            {
                return null;
            }

            foreach (var newCurve in newCurves)
            {
                if (newCurve != null && !newCurve.IsDeleted)
                {
                    var curvePoint = newCurve.GetCurvePoint(oldSelection.SelectionPoint ?? curvePointLocation);
                    if (curvePoint != null)
                    {
                        return SketchSelection.Create(this.Datum, curvePoint);
                    }
                    else
                    {
                        if (newCurve.TrimmedCurve.ContainsPoint(curvePointLocation))
                        {
                            return SketchSelection.Create(this.Datum, newCurve);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Every constraint is created here. Invalid data and constraints that DoesConstraintExist
        /// already finds are skipped, and creation runs only when CheckConstraintPossibility
        /// passes. A successful create triggers the superseded-coincidence cleanup.
        /// CommandException reaches the caller; any other exception is swallowed, so the remaining
        /// propagation continues.
        /// </summary>
        private void CreateConstraint(DCMConstraintCreationData constraintCreationData)
        {
            if (constraintCreationData == null || !constraintCreationData.AreConstraintsValid()) { return;  }
            if (DCMConstraintHelper.DoesConstraintExist(constraintCreationData.CombinedList, constraintCreationData.ConstraintType)) { return; }

            try
            {
                if (constraintCreationData.CheckConstraintPossibility() && CreateDCMConstraintsCommand.Execute(this.RootContext, this.RootContext.ActiveContext, constraintCreationData))
                {
                    DetermineIfSuperCedingCoincidentConstraintWasCreated(constraintCreationData);
                }
            }
            catch (CommandException ce)
            {
                throw ce;
            }
            catch
            {
            }
        }

        private void DetermineIfSuperCedingCoincidentConstraintWasCreated(DCMConstraintCreationData constraintCreationData)
        {
            // The case to check for is if we're trying to propagate a new constraint between two curve endpoints and there's already one between curve endpoint and whole curve
            // We need to check if there is one between the seed and the same curve used as one of the constraint selection's curve
            // We also need to check if there is one between a constraint selection curve endpoint and the seed curve
            // If it is either case, then delete the curve-endpoint coincident constraint
            if (constraintCreationData.ConstraintType != ConstraintType.Coincident) { return; }

            // If the seed selection is on a curve itself, then it doesn't meet our criteria
            if (constraintCreationData.SeedSelection.CurvePoint == null) { return; }

            foreach (var selection in constraintCreationData.ConstraintSelections)
            {
                // If any of the selections have a curve point, then we will need to verify that there isn't already a curve-whole curve coincidence constraint
                if (selection.CurvePoint != null)
                {
                    // Only seeds whose parent is a live sketch curve that is not a point curve are
                    // checked.
                    if (constraintCreationData.SeedSelection.Evaluation.Parent is ISketchCurve seedSketchCurve && !seedSketchCurve.IsDeleted && !seedSketchCurve.IsGeometry<IPointCurve>())
                    {
                        DCMProviderManager.Instance.WriteDebugLine("Just created an endpoint-endpoint coincident constraint");

                        if (selection.Evaluation.Parent is ISketchCurve candidateSketchCurve)
                        {
                            IList<ISketchConstraintProxy> duplicateConstraints = new List<ISketchConstraintProxy>(); 

                            // The first lookup pairs the whole seed curve with the selection's end
                            // point; the second, below, pairs the seed's end point with the whole
                            // candidate curve.
                            var curveToCurveConstraintSeed = DCMConstraintHelper.GetConstraint(DCMSketchCurveProxyHelper.CreateSketchSelections(this.Datum, seedSketchCurve, null, candidateSketchCurve, selection.CurvePoint), ConstraintType.Coincident);                        
                            if (curveToCurveConstraintSeed != null)
                            {
                                DCMProviderManager.Instance.WriteDebugLine("Found curve-endpoint constraint between seed curve and endpoint.  Flagging for deletion");
                                var curveToCurveConstraintSeedProxy = curveToCurveConstraintSeed.Owner.GetConstraintProxy as ISketchConstraintProxy;
                                duplicateConstraints.Add(curveToCurveConstraintSeedProxy);
                            }

                            var curveToCurveConstraintCandidate = DCMConstraintHelper.GetConstraint(DCMSketchCurveProxyHelper.CreateSketchSelections(this.Datum, seedSketchCurve, constraintCreationData.SeedSelection.CurvePoint, candidateSketchCurve, null), ConstraintType.Coincident);
                            if (curveToCurveConstraintCandidate != null)
                            {
                                DCMProviderManager.Instance.WriteDebugLine("Found curve-endpoint constraint between seed curve endpoint and current curve.  Flagging for deletion");
                                var curveToCurveConstraintCandidateProxy = curveToCurveConstraintCandidate.Owner.GetConstraintProxy as ISketchConstraintProxy;
                                duplicateConstraints.Add(curveToCurveConstraintCandidateProxy);
                            }

                            // The method returns at the first selection that finds nothing to
                            // delete, so later selections are not examined.
                            if (duplicateConstraints.IsEmpty())
                            {
                                DCMProviderManager.Instance.WriteDebugLine("Found no superceded constraints needing deletion");
                                return;
                            }

                            foreach (var constraint in duplicateConstraints)
                            {
                                // Each removal runs as its own session command, and its result is
                                // only logged.
                                DCMRemoveConstraintCommand constraintRemover = new DCMRemoveConstraintCommand(this.RootContext, constraint);
                                bool result = Session.Current.ExecuteCommand(constraintRemover);
                                DCMProviderManager.Instance.WriteDebugLine("Deleted constraint is " + result);
                            }
                        }
                    }
                }
            }            
        }
        /// <summary>
        /// Resolves tool and target for a two-selection constraint. Live selections are used as
        /// they are, and deleted ones are replaced by a new piece of their curve. It returns false
        /// when a deleted side has no recorded pieces or no piece can be matched.
        /// </summary>
        private bool IdentifyToolAndTargetSelections(IList<SketchSelection> constraintSelections, ConstraintType constraintType, out SketchSelection toolSelection, out SketchSelection targetSelection)
        {
            toolSelection = null;
            targetSelection = null;
            IList<ISketchCurve> newCurvesToPropagateForTool = new List<ISketchCurve>();
            IList<ISketchCurve> newCurvesToPropagateForTarget = new List<ISketchCurve>();

            if (constraintSelections.GetFirstMember().Evaluation.IsDeleted)
            {
                if (!(constraintSelections.GetFirstMember().CurveEval is ISketchCurve firstSketchCurve) || !this.modifiedCurves.TryGetValue(firstSketchCurve, out newCurvesToPropagateForTool) || newCurvesToPropagateForTool == null || newCurvesToPropagateForTool.IsEmpty())
                {
                    return false;
                }
            }
            else
            {
                toolSelection = constraintSelections.GetFirstMember();
            }

            if (constraintSelections.GetLastMember().Evaluation.IsDeleted)
            {
                if (!(constraintSelections.GetLastMember().CurveEval is ISketchCurve lastSketchCurve) || !this.modifiedCurves.TryGetValue(lastSketchCurve, out newCurvesToPropagateForTarget) || newCurvesToPropagateForTarget == null || newCurvesToPropagateForTarget.IsEmpty())
                {
                    return false;
                }
            }
            else
            {
                targetSelection = constraintSelections.GetLastMember();
            }

            if (toolSelection == null)
            {
                if (newCurvesToPropagateForTool.IsEmpty())
                {
                    return false;
                }

                if (targetSelection != null)
                {
                    // Concentric and Tangent keep the first new piece; other types pick the piece
                    // whose ends best match the live target's curve.
                    var toolCurve = newCurvesToPropagateForTool.GetFirstMember();

                    //for dimensional constraints, it is a must that any subset of the selection list continue to satisfy the target constraints
                    //applying coincidence/tangent on end points will match corresponding ends
                    if (constraintType != ConstraintType.Concentric && constraintType != ConstraintType.Tangent) 
                    {
                        if (targetSelection.CurveEval is ISketchCurve oldCurve)
                        {
                            toolCurve = SketchHelper.GetClosestCurveByComparingEnds(oldCurve, newCurvesToPropagateForTool);
                        }
                    }

                    if (toolCurve == null)
                    {
                        return false;
                    }

                    toolSelection = SketchSelection.Create(this.Datum, toolCurve);
                }
                else
                {
                    // When both sides were deleted, the tool is the first piece of its curve, and
                    // the target is then matched against that tool.
                    toolSelection = SketchSelection.Create(this.Datum, newCurvesToPropagateForTool.GetFirstMember());
                }
            }

            if (targetSelection == null)
            {
                if (newCurvesToPropagateForTarget.IsEmpty())
                {
                    return false;
                }
                // The target is resolved the same way, with the selection chosen above as the
                // reference.
                var targetCurve = newCurvesToPropagateForTarget.GetFirstMember();

                //for dimensional constraints, it is a must that any subset of the selection list continue to satisfy the target constraints
                //applying coincidence/tangent on end points will match corresponding ends
                if (constraintType != ConstraintType.Concentric && constraintType != ConstraintType.Tangent) 
                {
                    if (toolSelection.CurveEval is ISketchCurve oldCurve)
                    {
                        targetCurve = SketchHelper.GetClosestCurveByComparingEnds(oldCurve, newCurvesToPropagateForTarget);
                    }
                }

                if (targetCurve == null)
                {
                    return false;
                }

                targetSelection = SketchSelection.Create(this.Datum, targetCurve);
            }

            return (toolSelection != null && targetSelection != null);
        }

        /// <summary>
        /// Checks every table entry that has replacement pieces and returns false at once if any of
        /// those old curves fails IsDCubed, before anything is deleted. Otherwise it can delete
        /// constraints on ends that disappear, then records each old curve's constraints, including
        /// those on its end points. Entries with a null key or a null or empty value are ignored.
        /// </summary>
        public bool PreprocessConstrainedCurves(ModifiedCurveTable curveTable, bool processEndPointConstraints = true)
        {
            ICollection<ISketchCurve> allCurves = new List<ISketchCurve>();
            foreach (var curvePair in curveTable)
            {
                var key = curvePair.Key;
                if (key != null)
                {
                    if(curvePair.Value != null && !curvePair.Value.IsEmpty())
                    {
                        if (!key.IsDCubed())
                        {
                            return false;
                        }
                        allCurves.Add(key);
                    }
                }
            }
            if (processEndPointConstraints)
            {
                DeleteConstraintsOnEndsToPrune(curveTable);
            }

            // Every curve is collected, even after a false result such as for a generated curve.
            var collectedResults = allCurves.Select(candidateCurve => CollectCurveConstraints(candidateCurve, true)).ToList();
            // The result is true only when every curve's collection returned true; a table with no
            // qualifying entries gives true.
            return collectedResults.All(result => result);
        }

        /// <summary>
        /// Finds ends of old curves that no replacement piece starts or ends at, adds their
        /// mirrored ends, and deletes all constraints on them. Example: an old curve from (0,0) to
        /// (10,0) replaced only by (0,0)-(4,0) loses the end at (10,0), while pieces that cover
        /// both ends prune nothing.
        /// </summary>
        private void DeleteConstraintsOnEndsToPrune(ModifiedCurveTable curveTable)
        {
            IDictionary<ISketchCurve, ICollection<ITrimmedCurve>> modifiedTrimmedCurvePairs = new Dictionary<ISketchCurve, ICollection<ITrimmedCurve>>();
            foreach (var curvePair in curveTable)
            {
                if (curvePair.Key != null && curvePair.Value != null && !curvePair.Value.IsEmpty())
                {
                    // Adding to the dictionary would throw if the table yielded the same old curve
                    // twice.
                    modifiedTrimmedCurvePairs.Add(curvePair);
                }
            }

            ICollection<ICurvePoint> pruningCurveEnds = new List<ICurvePoint>();
            foreach (var curvePair in modifiedTrimmedCurvePairs)
            {
                foreach (var candidateEnd in curvePair.Key.GetEndPoints())
                {
                    bool endIsPruned = true;
                    foreach (var newCurve in curvePair.Value)
                    {
                        // An end survives when it equals the start or the end of any new piece of
                        // the same old curve.
                        if (candidateEnd.Point == newCurve.StartPoint || candidateEnd.Point == newCurve.EndPoint)
                        {
                            endIsPruned = false;
                            break;
                        }
                    }
                    if (endIsPruned)
                    {
                        pruningCurveEnds.Add(candidateEnd);
                    }
                }
            }

            IMultiValueDictionary<ICurvePoint, ICurvePoint> mirroredEnds;
            // Mirrored ends are added once each, so constraints on the mirrored side are removed
            // as well.
            if (DCMMirror.GetMirroredEnds(pruningCurveEnds, this.RootContext, out mirroredEnds))
            {
                foreach (KeyValuePair<ICurvePoint, ICollection<ICurvePoint>> candidateMirror in mirroredEnds)
                {
                    pruningCurveEnds.AddUnique(candidateMirror.Value);
                }
            }

            DeleteEndPointConstraints(pruningCurveEnds.ToList());
        }

        /// <summary>
        /// Gathers each constraint once across the given ends, skipping ends that fail IsDCubed. It
        /// drops them from endPointConstraints so they are not rebuilt later, then deletes them,
        /// and it always returns true.
        /// </summary>
        public bool DeleteEndPointConstraints(IList<ICurvePoint> endsToDelete)
        {
            List<ISketchConstraintProxy> endPointConstraints = new List<ISketchConstraintProxy>();
            foreach (var curvePoint in endsToDelete)
            {
                if (curvePoint.IsDCubed())
                {
                    endPointConstraints.AddUnique(this.Datum.GetSketchConstraints(curvePoint));
                }
            }

            foreach (var constraint in endPointConstraints)
            {
                this.endPointConstraints.Remove(constraint);
            }
            foreach (var constraint in endPointConstraints)
            {
                constraint.Delete();
            }

            return true;
        }

        /// <summary>
        /// For each circular pattern constraint on the curve, deletes the pattern's center when
        /// that center is a sketch curve. It returns false only when the curve is null or its
        /// parent is not a DCM sketch curve container; the container's parent is cast to IDatum.
        /// </summary>
        public static bool DeleteCircularPatternConstraints(ISketchCurve sketchCurve)
        {
            if (!(sketchCurve?.Parent is IDCMSketchCurveContainer sketchCurveContainer))
            {
                return false;
            }

            var constraints = ((IDatum)sketchCurveContainer.Parent).GetSketchConstraints(sketchCurve);

            foreach (var constraint in constraints)
            {
                if (constraint is ISCCircularPatternProxy patternProxy)
                {
                    (patternProxy.Center as ISketchCurve)?.Delete();
                }
            }

            return true;
        }

        /// <summary>
        /// Creates each valid queued dimension on its evals, using the datum of the first eval.
        /// Angular passes isFirst as true, AngularOpposite as false and other types as null.
        /// Alignment is requested when an alignment direction is present.
        /// </summary>
        void DefineNewDimensions()
        {
            foreach (var propagateData in this.newDimsCreationData)
            {
                if (propagateData.IsValid)
                {
                    var evalList = propagateData.DimensionEvals.Select(dimensionSelection => dimensionSelection.Key).ToList();
                    if (!evalList.IsEmpty())
                    {
                        var datum = evalList.GetFirstMember().GetParent<IDatum>();
                        if (datum != null)
                        {
                            bool? isFirst = null;
                            switch (propagateData.DimensionType)
                            {
                                case DimensionConstraintType.Angular:
                                    isFirst = true;
                                    break;
                                case DimensionConstraintType.AngularOpposite:
                                    isFirst = false;
                                    break;
                            }
                            CreatePlanarDimensionCommand.Execute(this.RootContext, evalList, datum, propagateData.DimLinePosition, propagateData.DimTextPosition, propagateData.PickedPositionOnFirstEval, propagateData.PickedPositionOnSecondEval, isFirst, propagateData.DimensionType, propagateData.AlignmentDirection.HasValue, ChiralityFlag.Shortest);

                            // A stored value is written to every super-sketch dimension found on
                            // the first eval, including any that existed before this creation.
                            if (propagateData.DimensionValue.HasValue)
                            {
                                foreach (var dimensionPresentation in DimensionHelper.GetDimensionPresentations(evalList.First(), true))
                                {
                                    var dimension = dimensionPresentation.Dimension;
                                    if (dimension != null && dimension.IsSuperSketchDimension)
                                    {
                                        if (dimension.SuperSketchDimensionProxy is ISketchDimensionProxy sketchDimension)
                                        {
                                            sketchDimension.DimensionValue = propagateData.DimensionValue.Value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recreates captured dimensions on replacement curves and returns false only when none
        /// were captured. One-curve types are created on each new piece of the first eval's curve,
        /// Radius only on the first piece; two-pick types remap both evals first and need both to
        /// resolve.
        /// </summary>
        bool PropagateDimensions()
        {
            if (this.propagateDimensionsData.IsEmpty())
            {
                return false;
            }

            foreach (var propagateData in this.propagateDimensionsData)
            {
                DimensionConstraintType dimensionType = propagateData.DimensionType;
                switch (dimensionType)
                {
                    //directed distance dimensions
                    case DimensionConstraintType.AngularY:      //used name for haorizontal distance dimension.
                    case DimensionConstraintType.AngularX:      //used name for vertical distance dimension.
                    case DimensionConstraintType.Radius:
                        // Nothing is created when the first eval is not a replaced sketch curve or
                        // its piece list is empty.
                        if (propagateData.DimensionEvals.GetFirstMember().Key is ISketchCurve sketchCurve && this.modifiedCurves.TryGetValue(sketchCurve, out IList<ISketchCurve> newCurves) && !newCurves.IsEmpty())
                        {
                            if (propagateData.DimensionType == DimensionConstraintType.Radius)
                            {
                                newCurves = new List<ISketchCurve>() { newCurves.GetFirstMember() };
                            }
                            foreach (var newCurve in newCurves)
                            {
                                var datum = newCurve.GetParent<IDatum>();
                                if (datum != null)
                                {
                                    CreatePlanarDimensionCommand.Execute(this.RootContext, new List<IEvaluation>() { newCurve }, datum, propagateData.DimLinePosition, propagateData.DimTextPosition, null, null, null, propagateData.DimensionType, false, ChiralityFlag.Shortest);
                                }
                            }
                        }
                        break;
                    //two-pick dimensions
                    case DimensionConstraintType.Distance:
                    case DimensionConstraintType.Diameter:
                    case DimensionConstraintType.Angular:
                    case DimensionConstraintType.AngularOpposite:
                        {
                            if (propagateData.DimensionEvals.Count == 2 && GetUpdatedEvalsForTwoPickDimension(propagateData, out IList<IEvaluation> evals))
                            {
                                var datum = evals.GetFirstMember().GetParent<IDatum>();

                                if (datum != null)
                                {
                                    bool? isFirst = null;
                                    switch (propagateData.DimensionType)
                                    {
                                        case DimensionConstraintType.Angular:
                                            isFirst = true;
                                            break;
                                        case DimensionConstraintType.AngularOpposite:
                                            isFirst = false;
                                            break;
                                    }
                                    // Two-pick dimensions keep the captured picked positions and
                                    // chirality case, and alignment is requested.
                                    CreatePlanarDimensionCommand.Execute(this.RootContext, evals, datum, propagateData.DimLinePosition, propagateData.DimTextPosition, propagateData.PickedPositionOnFirstEval, propagateData.PickedPositionOnSecondEval, isFirst, propagateData.DimensionType, true, propagateData.ChiralityCase);
                                }
                            }
                        }
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Remaps the first and last evals of the dimension through GetUpdatedSelection, each with
        /// its own picked position. The result is true only when both resolve to live evals.
        /// </summary>
        private bool GetUpdatedEvalsForTwoPickDimension(DimensionData propagateDimensionData, out IList<IEvaluation> dimensionEvaluations)
        {
            dimensionEvaluations = new List<IEvaluation>();

            //update first dimension selection
            var firstSelection = propagateDimensionData.DimensionEvals.GetFirstMember();
            var firstEval = GetUpdatedSelection(firstSelection, propagateDimensionData.PickedPositionOnFirstEval);

            if (firstEval != null && !firstEval.IsDeleted)
            {
                dimensionEvaluations.Add(firstEval);
            }

            //update second dimension selection
            var secondSelection = propagateDimensionData.DimensionEvals.GetLastMember();
            var secondEval = GetUpdatedSelection(secondSelection, propagateDimensionData.PickedPositionOnSecondEval);

            if (secondEval != null && !secondEval.IsDeleted)
            {
                dimensionEvaluations.Add(secondEval);
            }

            return dimensionEvaluations.Count == 2;
        }

        /// <summary>
        /// Maps one captured eval to its current form. With a picked point it returns the curve
        /// point at that location, taken from the first replacement piece that has one when the
        /// curve was deleted; a live curve, or a deleted one with no recorded pieces, answers from
        /// itself. Datum lines pass through unchanged, and whole curves become the piece nearest
        /// the picked position, or the first piece when there is none.
        /// </summary>
        IEvaluation GetUpdatedSelection(KeyValuePair<IEvaluation, Point3D?> sketchSelection, Point3D? pickedPositionOnEval)
        {
            if (sketchSelection.Value.HasValue)
            {
                var pickedLocation = sketchSelection.Value.Value;

                if (!(sketchSelection.Key is ISketchCurve sketchCurveInitial))
                {
                    return null;
                }

                if (sketchCurveInitial.IsDeleted && this.modifiedCurves.TryGetValue(sketchCurveInitial, out IList<ISketchCurve> modifiedSegments))
                {
                    foreach (var sketchCurve in modifiedSegments)
                    {
                        var curvePoint = sketchCurve.GetCurvePoint(pickedLocation);
                        if (curvePoint != null)
                        {
                            return curvePoint;
                        }
                    }
                }
                else
                {
                    return sketchCurveInitial.GetCurvePoint(pickedLocation);
                }
            }
            else if (sketchSelection.Key is IDatumLine datumLine)
            {
                // Nothing to update. 
                return datumLine;
            }
            else
            {
                if (!(sketchSelection.Key is ISketchCurve sketchCurve2))
                {
                    return null;
                }

                if (sketchCurve2.IsDeleted && this.modifiedCurves.TryGetValue(sketchCurve2, out IList<ISketchCurve> modifiedSegments))
                {
                    var curve = pickedPositionOnEval != null ? GetClosestCurveFromThePoint(modifiedSegments, pickedPositionOnEval.Value) : modifiedSegments.GetFirstMember();

                    if (curve != null)
                    {
                        return curve;
                    }
                }
                else
                {
                    return sketchCurve2;
                }
            }

            return null;
        }

        private ICurvePoint GetUpdatedCurvePoint(SketchSelection firstSelection)
        {
            if (!(firstSelection.CurvePoint is ISegmentPoint segmentPoint))
            {
                return null;
            }

            if (!(firstSelection.CurveEval is ISketchCurve sketchCurve))
            {
                return null;
            }

            ICurvePoint newPoint = null;
            if (sketchCurve.IsDeleted && this.modifiedCurves.TryGetValue(sketchCurve, out IList<ISketchCurve> newSegments))
            {
                foreach (var newSegment in newSegments)
                {
                    newPoint = newSegment.GetCurvePoint(segmentPoint.Point);
                    if (newPoint != null)
                    {
                        break;
                    }
                }
            }
            else
            {
                newPoint = sketchCurve.GetCurvePoint(segmentPoint.Point);
            }

            return newPoint;
        }

        /// <summary>
        /// Picks the piece with the end nearest the point, comparing squared distances. Example:
        /// for a point at (0,0), piece A from (3,4) to (10,0) scores min(25,100)=25 and piece B
        /// from (1,1) to (5,5) scores 2, so B is returned. An empty list gives null.
        /// </summary>
        private static ISketchCurve GetClosestCurveFromThePoint(IList<ISketchCurve> newCurves, Point3D pickedPoint)
        {
            //Identify the nearest line associate with the dimension
            ISketchCurve closestCurve = null;
            double minimumDistanceSquared = Accuracy.MaxDouble;

            foreach (var newCurve in newCurves)
            {
                double distanceSquared = Point3D.GetDistanceSquaredOfTwoPoints(pickedPoint, newCurve.StartPoint);
                double distanceSquaredWithAnotherEnd = Point3D.GetDistanceSquaredOfTwoPoints(pickedPoint, newCurve.EndPoint);
                distanceSquared = Math.Min(distanceSquared, distanceSquaredWithAnotherEnd);

                if (distanceSquared < minimumDistanceSquared)
                {
                    minimumDistanceSquared = distanceSquared;
                    closestCurve = newCurve;
                }
            }
            return closestCurve;
        }

        /// <summary>
        /// Removes symmetric constraints on the source curve's ends that no longer hold. Ends whose
        /// mirror point has no curve point on the mirrored curve are skipped. Removing a constraint
        /// from endPointConstraints before deleting it keeps it from being rebuilt.
        /// </summary>
        public void DeleteInvalidateSymmetricConstraintsOnEnds(IRootContext context, ISketchCurve mirrorLine, ISketchCurve sourceCurve, ISketchCurve mirroredSketchCurve)
        {
            // Need to remove the broken/invalidated symmetric constraints on sourceCurve endpoints 
            // i.e. This is to revert that the dangling constraint (which was there before)

            // On the original curve, for any curve ends, remove symmetry constraints that would fail to validate
            // Need to do this before other things since otherwise the symmetry will try to propagate for the existing symmetry, which we are removing.
            foreach (var sourcePoint in sourceCurve.GetEndPoints())
            {
                var mirroredPoint = DCMMirror.GetMirrorPoint(context, mirrorLine, sourcePoint.Point);
                var mirroredCurvePoint = mirroredSketchCurve.GetCurvePoint(mirroredPoint);
                if (mirroredCurvePoint == null)
                {
                    continue;
                }

                // StrayEndpoint case - Need to identify if there are any symmetric constraint which failed to validate
                foreach (var sketchConstraint in this.Datum.GetSketchConstraints(sourcePoint).Where(constraint => constraint.ConstraintType.Equals(ConstraintType.Symmetric)))
                {
                    //Check if it validates
                    if (!DCMMirror.ValidateSymmetricConstraintBetweenCurvePoints(context, sketchConstraint))
                    {
                        // Non-mirroring pair (symmetric constraint failure)
                        // Delete the constraint with the source curve end
                        this.endPointConstraints.Remove(sketchConstraint);
                        sketchConstraint.Delete();
                    }
                    else
                    {
                        var selections = sketchConstraint.DimensionSelections;
                        // Only three-selection constraints whose third selection is this mirror
                        // line are checked. After one such deletion, the remaining constraints on
                        // this end are skipped.
                        if (selections.Count == 3 && selections[2].Evaluation.Equals(mirrorLine))
                        {
                            if ((selections[0].Evaluation.Equals(sourcePoint) && !selections[1].Evaluation.Equals(mirroredCurvePoint)) || (selections[1].Evaluation.Equals(sourcePoint) && !selections[0].Evaluation.Equals(mirroredCurvePoint)))
                            {
                                this.endPointConstraints.Remove(sketchConstraint);
                                sketchConstraint.Delete();
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges queued coincident data whose seeds are curve points lying near one another into
        /// one multi-selection coincidence. Each seed absorbs every later eligible entry that
        /// IsInVicinity reports within tolerance of its point, adding selections once each; other
        /// data passes through unchanged. Example: seeds at (0,0), (0.0005,0) and (5,5) with
        /// tolerance 0.001, if IsInVicinity accepts a 0.0005 gap, give two entries.
        /// </summary>
        public void ConsolidateEndCoincidentConstraintsData(double tolerance)
        {
            IList<DCMConstraintCreationData> updatedConstraintList = new List<DCMConstraintCreationData>();
            while (!this.newConstraintsCreationData.IsEmpty())
            {
                // Seed a new consolidated creation data 
                var firstConstraintData = this.newConstraintsCreationData.GetFirstMember();
                this.newConstraintsCreationData.RemoveAt(0);

                // We either don't have a seed to compare against or this isn't the right type of constraint data. (It's not a point based constraint (e.g., coincidence))
                if (firstConstraintData.ConstraintType != ConstraintType.Coincident || firstConstraintData.SeedSelection.CurvePoint == null)
                {
                    updatedConstraintList.Add(firstConstraintData);
                    continue;
                }

                var firstTolerance = firstConstraintData.SeedSelection.CurvePoint.Point;
                IList<SketchSelection> unifiedConstraintList = new List<SketchSelection>();
                unifiedConstraintList.AddRange(firstConstraintData.CombinedList);

                // Find all constraint creation data that has similar end constraints
                IList<DCMConstraintCreationData> workingConstraintList = new List<DCMConstraintCreationData>();
                foreach (DCMConstraintCreationData constraintCreationData in this.newConstraintsCreationData)
                {
                    // In this case, one of the constraints is not eligible for consolidation. It is taken over once it becomes the seed
                    if (constraintCreationData.ConstraintType != ConstraintType.Coincident || constraintCreationData.SeedSelection.CurvePoint == null)
                    {
                        continue;
                    }

                    // If this is a point-based constraint and the point location is similar
                    if (constraintCreationData.SeedSelection.CurvePoint.Point.IsInVicinity(firstTolerance, tolerance))
                    {
                        workingConstraintList.Add(constraintCreationData);
                        foreach (var combinedConstraint in constraintCreationData.CombinedList)
                        {
                            unifiedConstraintList.AddUnique(combinedConstraint);
                        }
                    }
                }

                // Absorbed entries are removed here so they do not become seeds later.
                foreach (var constraintCreationData in workingConstraintList)
                {
                    this.newConstraintsCreationData.Remove(constraintCreationData);
                }
                updatedConstraintList.Add(DCMConstraintCreationData.Create(unifiedConstraintList, ConstraintType.Coincident, null, true, false));
            }

            // The merged and passed-through entries are appended back in seed order.
            this.newConstraintsCreationData.AddRange(updatedConstraintList);
        }
    }
}
