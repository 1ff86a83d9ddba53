/*
 * Drags or copies sketch curves and curve points, interactively or in one step, by a geometry
 * mapping held in the transform field. The constructor fixes the selection and may widen it to
 * rigid curve groups. Update stores a new transform, snap requests and drag predicate before each
 * Apply. Apply builds the drag operations once for each (connectivity, copy) pair and snaps the
 * translation. TransformEvaluator reads the transform field at evaluation time, so the snap search
 * can swap in trial translations without rebuilding operations. Complete may copy constraints onto
 * copied curves and then clears the drag context and every operation list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.Sketch.DraggingOperations;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Snap;

namespace OblaLio.Commands
{
    /// <summary>
    /// Dynamic drag command over a fixed selection of sketch curves and curve points. The transform
    /// is stored and applied, not baked into prebuilt geometry. One instance keeps up to three
    /// operation lists (connectivity, no connectivity, copy), and the flags read at Apply pick one
    /// of them.
    /// </summary>
    [Command(IsDynamic = true)]
    public sealed class DragCurvesCommand : ContextCommand, ICommand, ICommandReplayable, IIgnoreFeatureTrackRecord, IHasCreatedOrModifiedCurves
    {
        /// <summary>
        /// Made by StartExecutableCommand; Update pushes each new transform into it, but only once
        /// it exists.
        /// </summary>
        DragCurvesCommandInitializer _initializer;

        /// <summary>
        /// Creates the initializer from the current selection, copy flag and transform, and keeps
        /// it for GetExecutableCommand. The transform goes in as a Matrix, so a mapping that is not
        /// a Matrix reaches the initializer as null.
        /// </summary>
        public IHasExecutableCommand StartExecutableCommand()
        {
            return _initializer = new DragCurvesCommandInitializer(Context, sketchCurves, points, doCopy, transform as Matrix, guidePlane, scaleFactor, rescale);
        }

        /// <summary>
        /// Returns the initializer built by StartExecutableCommand, or null if that has not been
        /// called yet.
        /// </summary>
        public IHasExecutableCommand GetExecutableCommand()
        {
            return _initializer;
        }

        /// <summary>
        /// Source of the selection points, snap manager, bucket selections and modification options
        /// that the drag reads.
        /// </summary>
        private readonly IInteractionContext context;
        /// <summary>
        /// Connectivity and relationship state for the dragged sketch; operations are built against
        /// it and it is cleared in Complete.
        /// </summary>
        private readonly SketchDragContext dragContext;

        /// <summary>
        /// Static, so the handler created by the last propagation that had something to create
        /// stays visible through this property across command instances until it is replaced.
        /// </summary>
        public static ConstraintPropagationHandler ConstraintHandler { get; private set; }

        /// <summary>
        /// Modification command made by Apply; it stays null when no drag operation could be built,
        /// and ChangedOrCreatedCurves then reports an empty collection.
        /// </summary>
        private SketchCurveModificationCommand command;
        /// <summary>
        /// Handed to the initializer; it starts at 1.
        /// </summary>
        private double scaleFactor = 1;

        /// <summary>
        /// Curves to drag; the constructor may swap in a List so rigid-group partners can be added.
        /// </summary>
        private readonly ICollection<ISketchCurve> sketchCurves;
        /// <summary>
        /// Points to drag; with Ctrl held the constructor filters out points whose curve belongs to
        /// a group.
        /// </summary>
        private readonly ICollection<ICurvePoint> points;
        /// <summary>
        /// Entity the user grabbed: a curve, a curve point or null. It steers the initial offset,
        /// the snap search and dynamic constraint creation.
        /// </summary>
        private readonly IEvaluation preselected;
        /// <summary>
        /// Starts empty and is handed to the post-drag DCM clean-up in Complete.
        /// </summary>
        private readonly IList<IEvaluation> curvesToClean;
        /// <summary>
        /// Pick ray at the start of the drag; where it meets the guide plane is the pointer's start
        /// location in the plane.
        /// </summary>
        private readonly ILine startRay;
        private readonly bool rescale;
        /// <summary>
        /// Plane the drag works in: the sketching plane if there is one, else the drag context's
        /// plane.
        /// </summary>
        private readonly IPlane guidePlane;
        /// <summary>
        /// When true, Complete does not copy constraints to the copies.
        /// </summary>
        private readonly bool isMirror;

        /// <summary>
        /// When true, Complete skips copying constraints onto copied curves.
        /// </summary>
        private readonly bool noConstraintPropagation;
        /// <summary>
        /// Copy mode; when set, the copy list is used and connectivity is never kept.
        /// </summary>
        private bool doCopy;
        /// <summary>
        /// Current mapping for the dragged geometry. TransformEvaluator reads it when operations
        /// are applied, and TryGetInputVector replaces it briefly.
        /// </summary>
        private IGeometryMapping transform;
        /// <summary>
        /// Points on dragged curves that may snap; GetSnap reads them only when snapToMouse is
        /// false.
        /// </summary>
        private IList<SketchCurveSnapRequestData> snapPoints;
        /// <summary>
        /// Optional limit on translations. TryGetInputVector applies it to each trial vector, and
        /// GetSnap rejects any hit whose translation it would change.
        /// </summary>
        private Converter<Vector, Vector> dragPredicate;
        /// <summary>
        /// When true, GetSnap snaps the raw pointer position instead of the requested snap points.
        /// </summary>
        private bool snapToMouse;
        /// <summary>
        /// When false, Apply uses the given transform as is, with no snap search.
        /// </summary>
        private bool doSketchSnap;
        private bool curveGroupCopy;
        private bool inFirstDrag;

        /// <summary>
        /// Stores the selection and flags, and picks the guide plane. Under the ValdanoMark option
        /// it also works out the two flags that override MaintainConnectivity. Under the
        /// CurveGroups option it then widens or narrows the selection for groups, based on whether
        /// Ctrl is held at construction time.
        /// </summary>
        public DragCurvesCommand(IRootContext rootContext, IInteractionContext context, SketchDragContext dragContext, ICollection<ISketchCurve> sketchCurves, ICollection<ICurvePoint> points,
                                 IEvaluation preselected, ILine startRay, bool rescale, Matrix transToMaster, bool doSketchSnap = true, bool isMirror = false, bool noConstraintPropagation = false)
            : base(rootContext)
        {
            this.context = context;
            this.dragContext = dragContext;
            this.sketchCurves = sketchCurves;
            this.points = points;
            this.preselected = preselected;
            this.startRay = startRay;
            this.rescale = rescale;
            this.transToMaster = transToMaster;
            this.doSketchSnap = doSketchSnap;
            // The sketching plane wins; the drag context's plane is used only when the context has
            // none.
            this.guidePlane = context.SketchingPlane ?? dragContext.Plane;
            this.curvesToClean = new List<IEvaluation>();
            this.inFirstDrag = true;
            this.isMirror = isMirror;
            this.noConstraintPropagation = noConstraintPropagation;

            // The two flags set here are read only by MaintainConnectivity, and only while this
            // option is on.
            if (IncubatorOptions.ValdanoMark)
            {
                ISketchCurveContainer parent;
                // Equal counts plus ContainsAll means the selection covers exactly the common
                // parent's curves. For example, a parent with 3 curves and a 3-curve selection
                // drawn from it gives true; 2 of its 3 curves does not.
                if (NominalHelper.TryGetCommonParent(sketchCurves, out parent) && parent.SketchCurves.Count == sketchCurves.Count &&
                    CollectionHelper.ContainsAll(parent.SketchCurves, sketchCurves))
                {
                    this.allCurvesSelected = true;
                }
                // One point whose parent curve is in any group is enough, so the loop stops at the
                // first.
                foreach (ICurvePoint point in points)
                {
                    ISketchCurveGroup group = SketchCurveGroup.GetSketchCurveGroup(point.Parent);
                    if (group != null)
                    {
                        this.anyCurvePointsSelectedAreInGroups = true;
                        break;
                    }
                }
            }

            if (IncubatorOptions.CurveGroups)
            {
                // An array passed in as an ICollection is fixed-size and throws on Add, so it is
                // copied into a List before group partners are added below.
                if (sketchCurves is Array)
                    this.sketchCurves = new List<ISketchCurve>(sketchCurves);

                // Without Ctrl, each selected point on a curve in a rigid group pulls in every
                // group curve that also has a curve point at the same location. Curves that share
                // the dragged point then move with it. Curves already selected are not added
                // twice.
                if (!ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
                {
                    foreach (ICurvePoint point in this.points)
                    {
                        ISketchCurveGroup group = SketchCurveGroup.GetSketchCurveGroup(point.Parent);
                        if (group != null && group.Type == SketchCurveGroupType.SketchCurveGroupRigid)
                        {
                            foreach (ISketchCurve groupCurve in group.SketchCurves)
                            {
                                if (!this.sketchCurves.Contains(groupCurve))
                                {
                                    // A null result means this group curve has no point at the
                                    // dragged location, so it is left out.
                                    ICurvePoint partnerPoint = groupCurve.GetCurvePoint(point.Point);
                                    if (partnerPoint != null)
                                        this.sketchCurves.Add(groupCurve);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With Ctrl held, grouped points are dropped from the drag, and only points on
                    // ungrouped curves remain.
                    this.points = this.points.Where(p => SketchCurveGroup.GetSketchCurveGroup(p.Parent) == null).ToList();
                    curveGroupCopy = true;
                }
            }
        }

        /// <summary>
        /// Runs a whole drag in one call: a pure translation, no snap requests, no predicate and no
        /// transform to master. The command then goes through the session, which drives Prepare,
        /// Apply and Complete.
        /// </summary>
        public static void Execute(IRootContext rootContext, IInteractionContext context, bool doCopy, SketchDragContext dragContext, ICollection<ISketchCurve> sketchCurves, ICollection<ICurvePoint> points, IEvaluation preselected, ILine startRay, Vector translation, bool rescale, bool sketchSnap = true)
        {
            DragCurvesCommand command = new DragCurvesCommand(rootContext, context, dragContext, sketchCurves, points, preselected, startRay, rescale, null, sketchSnap);
            command.Update(doCopy, Matrix.CreateTranslation(translation), EmptyList<SketchCurveSnapRequestData>.Default, null, false);
            Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// Shorthand for the full Update with no drag predicate and no snapping to the mouse.
        /// </summary>
        public void Update(bool newDoCopy, IGeometryMapping newTransform, IList<SketchCurveSnapRequestData> newSnapPoints)
        {
            Update(newDoCopy, newTransform, newSnapPoints, null, false);
        }

        /// <summary>
        /// Shorthand for the full Update with snapping to the mouse turned off.
        /// </summary>
        public void Update(bool newDoCopy, IGeometryMapping newTransform, IList<SketchCurveSnapRequestData> newSnapPoints, Converter<Vector, Vector> newDragPredicate)
        {
            Update(newDoCopy, newTransform, newSnapPoints, newDragPredicate, false);
        }

        /// <summary>
        /// Replaces all per-move input at once; nothing is rebuilt here, and the values take effect
        /// on the next Apply. The initializer, if created, receives the transform as a Matrix, or
        /// null when the mapping is not one.
        /// </summary>
        public void Update(bool newDoCopy, IGeometryMapping newTransform, IList<SketchCurveSnapRequestData> newSnapPoints, Converter<Vector, Vector> newDragPredicate, bool newSnapToMouse)
        {
            doCopy = newDoCopy;
            Transform = newTransform;
            snapPoints = newSnapPoints;
            dragPredicate = newDragPredicate;
            snapToMouse = newSnapToMouse;
            if (_initializer != null)
            {
                _initializer.Transform = transform as Matrix;
            }
        }

        /// <summary>
        /// Command name shown to the user; it is also passed to the modification command created in
        /// Apply.
        /// </summary>
        public string Name
        {
            get { return Resources.DragCurveCommandName; }
        }

        /// <summary>
        /// Operations are cached separately for each mode, so switching copy or connectivity during
        /// a drag reuses the lists already built instead of rebuilding them.
        /// </summary>
        private readonly CurveDraggingOperationList draggingWithConnectivity = new CurveDraggingOperationList();
        private readonly CurveDraggingOperationList draggingWithNoConnectivity = new CurveDraggingOperationList();
        private readonly CurveDraggingOperationList draggingCopy = new CurveDraggingOperationList();

        /// <summary>
        /// Copy wins over connectivity. For example, copy = true with maintainConnectivity = true
        /// still returns draggingCopy, and only copy = false looks at connectivity.
        /// </summary>
        private CurveDraggingOperationList GetCurrentOperationList(bool maintainConnectivity, bool copy)
        {
            if (copy) return draggingCopy;
            if (maintainConnectivity) return draggingWithConnectivity;
            return draggingWithNoConnectivity;
        }

        /// <summary>
        /// Builds operations into currentList once per (maintainConnectivity, copy) pair; a pair
        /// already recorded in initialized returns true at once. It returns false when the rescale
        /// frame origin cannot be found, without recording the pair, so a later call tries again.
        /// It also returns false when building produced no operations.
        /// </summary>
        private bool BuildDragOperations(CurveDraggingOperationList currentList, bool maintainConnectivity, bool copy, bool doMirror, IEnumerable<IEvaluation> mirrors)
        {
            if (initialized.Contains(new Pair<bool, bool>(maintainConnectivity, copy)))
                return true;

            // When a point was grabbed, the offset is from that point to where the start ray meets
            // the guide plane. For example, point (0,0,0) and hit (2,1,0) give (2,1,0). With no
            // point, no ray or no hit it stays zero.
            ICurvePoint preselectedPoint = preselected as ICurvePoint;
            Vector initialOffset = Vector.Zero;
            if (preselectedPoint != null)
            {
                Point3D p;
                if (startRay != null && guidePlane.TryGetPointInPlane(startRay, out p))
                {
                    initialOffset = p - preselectedPoint.Point;
                }
                else
                {
                    initialOffset = Vector.Zero;
                }
            }

            SketchDragHelper.DragHelperEntryPoint dragHelperEntryPoint;
            // Rescale needs a fixed frame origin from the start ray. The target point is that
            // origin mapped by the current transform, so a translation of (3,0,0) from origin
            // (1,1,0) targets (4,1,0).
            if (rescale)
            {
                Point3D frameOrigin;
                if (startRay == null || !guidePlane.TryGetPointInPlane(startRay, out frameOrigin))
                    return false;
                var getter = new SketchDragHelper.OperationGetter<IDraggedCurveEvaluator<Point3D>>(SketchDragHelper.GetRescaleOperation);
                // TransformEvaluator defers reading the transform, so this destination follows
                // later Update calls without being rebuilt.
                IDraggedCurveEvaluator<Point3D> destination = new MapPointEvaluator(new ConstantEvaluator<Point3D>(frameOrigin), new TransformEvaluator(this));
                dragHelperEntryPoint = () => SketchDragHelper.DragMultipleCurvesAndPoints(sketchCurves, points, maintainConnectivity, doMirror,
                                                                                          getter, destination, initialOffset, dragContext);
            }
            else
            {
                // Without rescale, the operations receive the current transform itself as their
                // destination.
                var getter = new SketchDragHelper.OperationGetter<IDraggedCurveEvaluator<IGeometryMapping>>(SketchDragHelper.GetDragOperation);
                IDraggedCurveEvaluator<IGeometryMapping> destination = new TransformEvaluator(this);
                dragHelperEntryPoint = () => SketchDragHelper.DragMultipleCurvesAndPoints(sketchCurves, points, maintainConnectivity, doMirror,
                                                                                          getter, destination, initialOffset, dragContext);
            }
            // The entry point is passed as a delegate; BuildOperations decides when to call it,
            // with the mirror selections and every dragged curve and point.
            currentList.BuildOperations(dragHelperEntryPoint, dragContext, mirrors, Walk.Over<IEvaluation>(sketchCurves, points));

            // Only a Matrix drag that keeps connectivity and is not a rescale sets translation
            // boundaries for each dragged curve in the drag context.
            if (!rescale && maintainConnectivity && transform is Matrix)
            {
                foreach (ISketchCurve sketchCurve in sketchCurves)
                {
                    dragContext.SetCurveTranslationBoundaries(sketchCurve);
                }
            }
            // Recorded after building even when the list came out empty, so an empty result is not
            // rebuilt for this pair.
            initialized.Add(new Pair<bool, bool>(maintainConnectivity, copy));
            return !currentList.IsEmpty;
        }

        public IInteractionContext CurrentContext
        {
            get { return context; }
        }

        /// <summary>
        /// Decides whether connected curves follow the drag. Checks run in order: copy turns it
        /// off; under ValdanoMark, all curves selected turns it off and grouped points turn it on;
        /// a DCM container turns it off. Otherwise the user option or any generated curve or point
        /// parent turns it on.
        /// </summary>
        private bool MaintainConnectivity
        {
            get
            {
                if (doCopy) return false;
                if (IncubatorOptions.ValdanoMark)
                {
                    if (allCurvesSelected) return false;
                    if (anyCurvePointsSelectedAreInGroups) return true;
                }
                // Curves in a DCM container, or points on curves in one, switch connectivity off
                // even when the user option is on.
                if (sketchCurves.Any(curve => curve.Parent is IDCMSketchCurveContainer) ||
                    points.Any(point => point.Parent.Parent is IDCMSketchCurveContainer))
                {
                    return false;
                }
                return CurrentContext.ModificationOptions.MaintainConnectivity ||
                    sketchCurves.Any(curve => curve.IsGeneratedCurve) || points.Any(point => point.Parent.IsGeneratedCurve);
            }
        }

        /// <summary>
        /// Applies the operation list for the current mode with the transform as it is right now.
        /// TryGetInputVector depends on this, calling it with temporary translations. Every call,
        /// trial ones included, ends by clearing the drag context's relationship-table changes.
        /// </summary>
        private ModifiedCurveTable GetModifications()
        {
            var list = GetCurrentOperationList(MaintainConnectivity, doCopy);
            var mirrors = CurrentContext.BucketSelections[SelectionBucket.SketchMirror];
            ModifiedCurveTable result = list.ApplyCurrentOperations(preselected, mirrors, transToMaster, doCopy, MaintainConnectivity, CurrentContext.ModificationOptions.SplineProfileOptions, dragContext);
            dragContext.ClearRelationshipTableChanges();
            return result;
        }

        /// <summary>
        /// Empty until Apply has created the modification command.
        /// </summary>
        public ICollection<ISketchCurve> ChangedOrCreatedCurves
        {
            get
            {
                return command != null ? command.ChangedOrCreatedCurves : EmptyCollection<ISketchCurve>.Default;
            }
        }

        /// <summary>
        /// Plain accessor over the transform field; GetSnap and TryGetInputVector assign it, and
        /// TransformEvaluator reads the field directly.
        /// </summary>
        public IGeometryMapping Transform
        {
            get { return transform; }
            set { transform = value; }
        }

        /// <summary>
        /// Finds the DCM provider for the first entry of the selection-point targets followed by
        /// the preselected entity, deduplicated. If a solve is pending it pre-solves, then syncs
        /// the provider's temporary help points before any drag step.
        /// </summary>
        public void Prepare()
        {
            IList<IEvaluation> selections = new List<IEvaluation>();
            foreach (SelectionPoint point in CurrentContext.SelectionPoints)
            {
                selections.AddUnique(point.Target);
            }
            selections.AddUnique(preselected);
            // With no selection points, the first entry is the preselected entity.
            dcmProviderProxy = DCMProviderManager.Instance.GetDcmProvider(selections[0]);
            if (dcmProviderProxy != null)
            {
                if (dcmProviderProxy.NeedsSolve)
                {
                    dcmProviderProxy.PreSolve();
                }
                DCMDragHelper.SyncAllTempHelpPoints(dcmProviderProxy);
            }
        }

        /// <summary>
        /// Builds the drag operations for the current connectivity and copy settings, snaps the
        /// translation when sketch snapping is on, and applies the resulting curve changes as a
        /// sketch curve modification, whose copy results Complete reads.
        /// </summary>
        public void Apply()
        {
            // Read once so the list choice and the build use the same mode.
            bool maintainConnectivity = MaintainConnectivity;
            ICollection<IEvaluation> mirrors = CurrentContext.BucketSelections[SelectionBucket.SketchMirror];
            // With no operations to apply, Apply returns early and does not create or replace the
            // modification command.
            if (!BuildDragOperations(GetCurrentOperationList(maintainConnectivity, doCopy), maintainConnectivity, doCopy, mirrors.Count > 0, mirrors))
                return;
            // GetSnap may return the transform unchanged, a snapped translation, or null for a
            // missing transform; only a non-null result replaces the transform.
            if (doSketchSnap)
            {
                Matrix snapped = GetSnap(out SnapHit? _);
                if (snapped != null)
                    Transform = snapped;
            }
            // GetModifications runs with the transform after snapping, so the modification command
            // commits the snapped position.
            command = new SketchCurveModificationCommand(Context, Name, SketchCommandType.Other, doCopy, GetModifications());
            command.Prepare();
            command.Apply();
            // Kept for Complete, which pairs each original curve with its copies to move
            // constraints onto them.
            _curveOriginWithCopyResults = command.CurveCopyResults;
        }

        /// <summary>
        /// Completes the modification command, then may copy constraints to the copies. After that
        /// it cleans up DCM state when a datum is set and clears all temporary drag data and all
        /// three operation lists.
        /// </summary>
        public void Complete()
        {
            if (command != null)
            {
                command.Complete();
            }

            IDictionary<ISketchCurve, ISketchCurve> curveDictionary = new Dictionary<ISketchCurve, ISketchCurve>();

            // SuperSketcher
            if (License.Instance.IsSuperSketcherEnabled)
            {
                // Constraints move to copies only for a non-mirrored copy that produced copies,
                // with propagation allowed.
                if (!noConstraintPropagation && !isMirror && doCopy && _curveOriginWithCopyResults != null &&
                    _curveOriginWithCopyResults.Any())
                {
                    foreach (KeyValuePair<ISketchCurve, ICollection<ISketchCurve>> ccr in _curveOriginWithCopyResults)
                    {
                        // Only originals with exactly one copy are mapped; an original copied into
                        // several curves is left out, so its constraints are not carried over.
                        if (ccr.Value.Count == 1)
                            curveDictionary[ccr.Key] = ccr.Value.GetFirstMember();
                    }
                    // The map is changed by this call: center copies for circular patterns are
                    // added to it. A null ssDatum lets the first DCM curve's datum be used.
                    ProcessSuperSketchConstraints(Context, ssDatum, curveDictionary, transform as Matrix, null);
                    // Fire any events that will define constraints
                    ConstraintHandler?.DefineConstraints();
                }
            }

            // The post-drag clean-up and dynamic constraint creation run only when a datum is set.
            if (ssDatum != null)
            {
                DCMDragHelper.CleanUpAfterDrag(curvesToClean);
                CreateDynamicDCMConstraints(ssDatum);
            }

            // Clears temporary drag information and all cached operations; the copy list is
            // cleared along with the others.
            dragContext.ClearAllTemporaryInformation();
            draggingCopy.Clear();
            draggingWithConnectivity.Clear();
            draggingWithNoConnectivity.Clear();
        }

        public void Finally(bool succeeded) { }

        /// <summary>
        /// The grabbed entity if there is one. Otherwise it is the one master shared by every
        /// selection point, or null when they belong to several masters. For example, two points on
        /// the same master return that master.
        /// </summary>
        private IEvaluation GetSnapSelection()
        {
            if (preselected != null)
            {
                return preselected;
            }
            var masters = new HashSet<IEvaluation>();
            foreach (SelectionPoint point in CurrentContext.SelectionPoints)
            {
                masters.Add(point.Target.GetMaster());
            }
            return masters.Count == 1 ? masters.FirstOrDefault() : null;
        }

        /// <summary>
        /// Builds a command that replaces each given curve with the replacement geometry, keeping
        /// connectivity when the user option asks for it. The drag context spans every curve of
        /// every container holding a replaced curve, so neighbours can be adjusted. It returns null
        /// when no operation results.
        /// </summary>
        public static SketchCurveModificationCommand GetReplaceSketchCurvesCommand(IRootContext rootContext, IInteractionContext context, string commandName, ICollection<ISketchCurve> curves, ITrimmedCurve replacement)
        {
            var containers = new Set<ISketchCurveContainer>();
            foreach (var curve in curves)
            {
                containers.Add(curve.Parent);
            }

            // The Set already drops repeated containers, so each container's curve list appears
            // once in the compound list.
            var sequences = new IList<ISketchCurve>[containers.Count];
            int index = 0;
            foreach (var container in containers)
            {
                sequences[index++] = container.SketchCurves;
            }
            var dragContext = new SketchDragContext(CompoundList<ISketchCurve>.Create(sequences), context.SketchingPlane);
            // Flip the replacement curve if it goes the wrong way.
            var replacements = new List<KeyValuePair<ISketchCurve, ITrimmedCurve>>();
            // Each curve gets its own orientation of the replacement, since the originals may run
            // in different directions.
            foreach (var curve in curves)
            {
                var original = curve.TrimmedCurve;
                // d00 + d11 compares the tangents at matching ends, and d01 + d10 compares them at
                // opposite ends. For an original running +X and a replacement running -X, d00 =
                // d11 = -1 (sum -2) and d01 = d10 = 1 (sum 2), so the replacement is reversed.
                double d00 = Vector.Dot(original.EvalProportion(0).Tangent, replacement.EvalProportion(0).Tangent);
                double d11 = Vector.Dot(original.EvalProportion(1).Tangent, replacement.EvalProportion(1).Tangent);
                double d01 = Vector.Dot(original.EvalProportion(0).Tangent, -replacement.EvalProportion(1).Tangent);
                double d10 = Vector.Dot(original.EvalProportion(1).Tangent, -replacement.EvalProportion(0).Tangent);
                if (Accuracy.LengthIsNegative(d00 + d11) && Accuracy.LengthIsPositive(d01 + d10))
                {
                    replacements.Add(new KeyValuePair<ISketchCurve, ITrimmedCurve>(curve, TrimmedCurve.ReverseTrimmedCurve(replacement)));
                }
                else
                {
                    replacements.Add(new KeyValuePair<ISketchCurve, ITrimmedCurve>(curve, replacement));
                }
            }

            // The entry point runs replacement instead of dragging; it is handed to
            // BuildOperations like the drag entry points.
            var getter = new SketchDragHelper.DragHelperEntryPoint(() => SketchDragHelper.ReplaceCurves(replacements, context.ModificationOptions.MaintainConnectivity, dragContext));
            var list = new CurveDraggingOperationList();
            list.BuildOperations(getter, dragContext, context.BucketSelections[SelectionBucket.SketchMirror], curves);
            if (!list.IsEmpty)
            {
                // There is no grabbed entity and no copy, and the identity transform leaves the
                // replacement geometry where it is.
                var result = list.ApplyCurrentOperations(null, context.BucketSelections[SelectionBucket.SketchMirror], Matrix.Identity, false, context.ModificationOptions.MaintainConnectivity, context.ModificationOptions.SplineProfileOptions, dragContext);
                return SketchCurveModificationCommand.GetModificationCommand(context, result, rootContext, commandName, SketchCommandType.Other, null);
            }
            return null;
        }

        /// <summary>
        /// Handles a dragged member of a curved pattern. The dragged member's move along the
        /// pattern curve becomes a retrimmed generator: the first member shifts the start, the last
        /// shifts the end, and a middle member shifts both by the same signed arc length. Every
        /// member's sketch curves are then moved from their old slot to their new one, and the
        /// generator is replaced. It returns without change when the member is not found, the
        /// target is off the curve, or nothing moves.
        /// </summary>
        private static void TransformCurvedPattern(IPatternBase patternBase, CurvedPatternGenerator curvedPatternGenerator, IEvaluationPatternMember evalPatternMember, IEvaluation evaluation, Matrix transMasterToMaster)
        {
            // Retrieve pattern members in list
            var otherMembers = patternBase.GetChildren<IEvaluationPatternMember>();

            // Retrieve index of pattern member that's being dragged
            int i = 0;
            // After the search, i == n means the member is not among the base's children.
            int n = otherMembers.Count;
            for (i = 0; i < n; i++)
            {
                if (evalPatternMember == otherMembers[i])
                    break;
            }
            if (i == n) return;

            ITrimmedCurve trimmedCurve = curvedPatternGenerator.TrimmedCurve;
            ITrimmedCurve fullCurve = curvedPatternGenerator.FullCurve;

            // Compute point on trimmed curve and determine new position for dragged member
            Point3D point = curvedPatternGenerator.GetPoint(i);
            // The dragged member's current pattern point, mapped by the drag transform, is where
            // the user wants it.
            Point3D intent = transMasterToMaster * point;

            // Bail out if new position is off curve
            if (!fullCurve.ContainsPoint(intent))
                return;

            // Determine parameter difference
            double p0 = trimmedCurve.Curve.ProjectPoint(point).Param;
            // Both points are projected onto the same underlying curve so that their parameters
            // can be compared.
            double p1 = trimmedCurve.Curve.ProjectPoint(intent).Param;
            // If the member doesn't move along the curve, don't adjust
            if (Accuracy.EqualLengths(p0, p1))
                return;

            // create trimmed curve from start and end positions, and determine curve length delta
            var i12 = new Interval(Math.Min(p0,p1), Math.Max(p0,p1));
            // Trimming between the smaller and larger parameter gives a positive length, and the
            // sign comes from the direction of travel. For example, p0 = 0.2 and p1 = 0.5 give
            // +length, and the reverse gives -length.
            var trimmedbetween = new TrimmedCurve(curvedPatternGenerator.FullCurve.Curve, i12);
            var lenBetween = p0 < p1 ? trimmedbetween.Length : -trimmedbetween.Length;

            // Make new pattern generator
            CurvedPatternGenerator newGenerator = null;
            // Only the start moves: the new start lies lenBetween of arc length from the current
            // start, and the end proportion is kept.
            if (i == 0)
            {
                // Find new start position and retrim pattern generator
                trimmedCurve.Curve.TryGetLengthParam(trimmedCurve.Interval.Start, lenBetween, out var param);
                var startpoint = trimmedCurve.Curve.Evaluate(param).Point;

                // Don't apply curved pattern modification if adjusting start of pattern causes the new start to be off the curve
                if (!fullCurve.ContainsPoint(startpoint))
                {
                    return;
                }

                double proportion = fullCurve.Interval.GetProportion(fullCurve.ProjectPoint(startpoint).Param);
                // The proportion must stay within [0, 1] of the full curve, up to the double
                // tolerance; otherwise the retrim would leave the curve.
                if (proportion > 1 + Accuracy.DoubleAccuracy || proportion < -Accuracy.DoubleAccuracy)
                {
                    return;
                }

                newGenerator = curvedPatternGenerator.Retrim(proportion, curvedPatternGenerator.End);
            }
            else if (i == n - 1)
            {
                // Find new end position and retrim pattern generator
                trimmedCurve.Curve.TryGetLengthParam(trimmedCurve.Interval.Start, trimmedCurve.Length + lenBetween, out var param);
                var endpoint = trimmedCurve.Curve.Evaluate(param).Point;

                // Don't apply curved pattern modification if adjusting end of pattern causes the new end to be off the curve
                if (!fullCurve.ContainsPoint(endpoint))
                {
                    return;
                }

                double proportion = fullCurve.Interval.GetProportion(fullCurve.ProjectPoint(endpoint).Param);
                if (proportion > 1 + Accuracy.DoubleAccuracy || proportion < -Accuracy.DoubleAccuracy)
                {
                    return;
                }

                newGenerator = curvedPatternGenerator.Retrim(curvedPatternGenerator.Start, proportion);
            }
            else
            {
                // Find new start and end position and retrim pattern generator
                trimmedCurve.Curve.TryGetLengthParam(trimmedCurve.Interval.Start, lenBetween, out var p12);
                var startPoint = trimmedCurve.Curve.Evaluate(p12).Point;

                // Don't apply curved pattern modification if adjusting start of pattern causes the new start to be off the curve
                if (!fullCurve.ContainsPoint(startPoint))
                {
                    return;
                }

                double start = fullCurve.Interval.GetProportion(fullCurve.ProjectPoint(startPoint).Param);
                if (start > 1 + Accuracy.DoubleAccuracy || start < -Accuracy.DoubleAccuracy)
                {
                    return;
                }

                trimmedCurve.Curve.TryGetLengthParam(trimmedCurve.Interval.Start, trimmedCurve.Length + lenBetween, out var p34);
                var endPoint = trimmedCurve.Curve.Evaluate(p34).Point;

                // Don't apply curved pattern modification if adjusting end of pattern causes the new end to be off the curve
                if (!fullCurve.ContainsPoint(endPoint))
                {
                    return;
                }

                double end = fullCurve.Interval.GetProportion(fullCurve.ProjectPoint(endPoint).Param);
                if (end > 1 + Accuracy.DoubleAccuracy || end < -Accuracy.DoubleAccuracy)
                {
                    return;
                }

                newGenerator = curvedPatternGenerator.Retrim(start, end);
            }

            // No change or null? Don't act on pattern.
            if (newGenerator == null)
            {
                return;
            }

            // Compute member transformations between old and new pattern position, and transform members
            for (int iMemberTransform = 0; iMemberTransform < n; iMemberTransform++)
            {
                Matrix transform = ComputeCurvedPatternTransformation(curvedPatternGenerator, newGenerator, iMemberTransform);
                foreach (IEvaluation evaluationToTransform in otherMembers[iMemberTransform].Evaluations)
                {
                    if (evaluationToTransform is ISketchCurve sketchCurveToTransform)
                        sketchCurveToTransform.Transform(transform);
                }
            }

            // After all operations, set new pattern base
            PatternBase.SetPatternBase(patternBase, newGenerator);
        }

        /// <summary>
        /// Maps the point at the given index under the old generator to the point at that index
        /// under the new one. The transform follows the old generator's full curve, as built by
        /// CompositeCurve.
        /// </summary>
        private static Matrix ComputeCurvedPatternTransformation(CurvedPatternGenerator oldGenerator, CurvedPatternGenerator newGenerator, int index)
        {
            // Find old and new points for this index
            Point3D oldPoint = oldGenerator.GetPoint(index);
            Point3D newPoint = newGenerator.GetPoint(index);
            Matrix transform = CompositeCurve.GetTransformAlongCurve(oldGenerator.FullCurve, oldPoint, newPoint, true);
            return transform;
        }

        /// <summary>
        /// Copies DCM constraints and dimensions from original curves to their copies in a single
        /// datum. It collects those on the originals and their characteristic points, keeps ones
        /// whose every referenced curve was copied, retries constraints on pattern centers after
        /// copying the center, and maps each selection onto its copy. Positions are moved by
        /// dragTransform. With a mirror plane every item is kept, and lines lying in the plane may
        /// be reused. Results go into a new static ConstraintHandler.
        /// </summary>
        private static void ProcessSuperSketchConstraints(IRootContext rootContext, IDatum datum, IDictionary<ISketchCurve, ISketchCurve> copyAndPasteCurvesMap, Matrix dragTransform, IPlane mirrorPlane)
        {
            if (!License.Instance.IsSuperSketcherEnabled)
                return;

            bool mirroring = mirrorPlane != null;
            IList<ISketchConstraintProxy> constraints = new List<ISketchConstraintProxy>();
            IList<ISketchDimensionProxy> dimensions = new List<ISketchDimensionProxy>();

            // Collect the constraints and dimensions of the original curves
            foreach (KeyValuePair<ISketchCurve, ISketchCurve> pair in copyAndPasteCurvesMap)
            {
                ISketchCurve curve = pair.Key;
                if (!DCMSketchCurveProxyHelper.IsDCubedEntity(curve))
                    continue;
                // Only curves whose grandparent is a datum take part; the first such datum (or the
                // passed one) fixes the datum, and curves from other datums are skipped.
                IDatum curveDatum = curve.Parent.Parent as IDatum;
                if (curveDatum == null)
                    continue;
                if (datum == null)
                    datum = curveDatum;
                else if (!datum.Equals(curveDatum))
                    continue;

                CollectionHelper.AddUnique(constraints, DCMConstraintHelper.GetSketchConstraints(datum, curve, DCMPointType.Undefined));
                CollectionHelper.AddUnique(constraints, GetCurvePointConstraintsToPropagate(datum, curve, false));
                CollectionHelper.AddUnique(dimensions, DCMDimensionHelper.GetDimensionProxies(datum, curve));
                // Dimension proxies collected through the point helper are cast here; the helper
                // already returned only dimension proxies for this flag.
                CollectionHelper.AddUnique(dimensions, GetCurvePointConstraintsToPropagate(datum, curve, true).Select(p => p as ISketchDimensionProxy));
            }

            // No curve with a datum and no datum passed in means there is nothing to propagate.
            if (datum == null)
                return;

            IList<ISketchConstraintProxy> constraintsToCreate = new List<ISketchConstraintProxy>();
            IList<ICircularPatternConstraintProxy> circularPatterns = new List<ICircularPatternConstraintProxy>();
            IList<ISketchConstraintProxy> deferredConstraints = new List<ISketchConstraintProxy>();

            // Keeps a constraint when every curve it references was copied. A horizontal or
            // vertical constraint on a datum line passes that reference, since the line stays
            // where it is.
            foreach (ISketchConstraintProxy constraint in constraints)
            {
                bool allCopied = true;
                foreach (SketchSelection selection in constraint.DimensionSelections)
                {
                    if ((constraint.ConstraintType == ConstraintType.Horizontal || constraint.ConstraintType == ConstraintType.Vertical) && selection.Evaluation is IDatumLine)
                        continue;

                    ISketchCurve selectedCurve = selection.CurveEval as ISketchCurve;
                    if (selectedCurve != null && copyAndPasteCurvesMap.ContainsKey(selectedCurve))
                        continue;

                    // Constraints on a pattern center are retried once the center has been copied
                    ICenterSketchCurve centerCurve = selectedCurve as ICenterSketchCurve;
                    // The constraint is deferred whether or not the center has a circular pattern
                    // proxy; the proxy, when present, is collected so that its center can be
                    // copied next.
                    if (centerCurve != null)
                    {
                        ICircularPatternConstraintProxy circularConstraint = centerCurve.GetCircularConstraintProxy();
                        if (circularConstraint != null)
                            circularPatterns.Add(circularConstraint);
                        deferredConstraints.Add(constraint);
                    }
                    allCopied = false;
                    break;
                }
                // With mirroring, even constraints whose curves were not all copied are kept; the
                // mapping step later marks unusable ones invalid.
                if (allCopied || mirroring)
                    constraintsToCreate.Add(constraint);
            }

            // Only pattern constraints that were themselves accepted get a center copy. It is made
            // at the dragged center position, in the container and on the layer of the
            // constraint's first selection, and added to the map so the deferred pass can resolve
            // it.
            foreach (ICircularPatternConstraintProxy circularConstraint in circularPatterns)
            {
                if (!constraintsToCreate.Contains(circularConstraint))
                    continue;
                ICenterSketchCurve center = (ICenterSketchCurve)circularConstraint.Center;
                Point3D centerPoint = dragTransform * center.ProxyTrimmedCurve.StartPoint;
                ICenterSketchCurve centerCopy = CenterSketchCurve.CreateCenter(
                    new SketchCurveCreationInfo(circularConstraint.DimensionSelections[0].CurveContainer, ((IHasLayer)circularConstraint.DimensionSelections[0].CurveEval).Layer),
                    TrimmedCurve.Create(new PointGeometryCurve(centerPoint)));
                copyAndPasteCurvesMap.Add(center, centerCopy);
            }

            // Second pass over deferred constraints; a selection without a curve now fails the
            // check, where the first pass let it through.
            foreach (ISketchConstraintProxy constraint in deferredConstraints)
            {
                bool allCopied = true;
                foreach (SketchSelection selection in constraint.DimensionSelections)
                {
                    if ((constraint.ConstraintType == ConstraintType.Horizontal || constraint.ConstraintType == ConstraintType.Vertical) && selection.Evaluation is IDatumLine)
                        continue;

                    ISketchCurve selectedCurve = selection.CurveEval as ISketchCurve;
                    if (selectedCurve == null || !copyAndPasteCurvesMap.ContainsKey(selectedCurve))
                    {
                        allCopied = false;
                        break;
                    }
                }
                if (allCopied || mirroring)
                    constraintsToCreate.Add(constraint);
            }

            // A dimension is kept only when every selection refers to a copied curve.
            IList<ISketchDimensionProxy> dimensionsToCreate = new List<ISketchDimensionProxy>();
            foreach (ISketchDimensionProxy dimension in dimensions)
            {
                bool allCopied = true;
                foreach (SketchSelection selection in dimension.DimensionSelections)
                {
                    ISketchCurve selectedCurve = selection.CurveEval as ISketchCurve;
                    if (selectedCurve == null || !copyAndPasteCurvesMap.ContainsKey(selectedCurve))
                    {
                        allCopied = false;
                        break;
                    }
                }
                if (allCopied || mirroring)
                    dimensionsToCreate.Add(dimension);
            }

            // When nothing is to be created, the previous ConstraintHandler is left in place.
            if (constraintsToCreate.Count == 0 && dimensionsToCreate.Count == 0)
                return;

            ConstraintHandler = new ConstraintPropagationHandler(rootContext, datum);

            foreach (ISketchConstraintProxy constraint in constraintsToCreate)
            {
                IList<SketchSelection> selections = new List<SketchSelection>();
                bool invalid = false;
                bool isAxisConstraint = constraint.ConstraintType == ConstraintType.Horizontal || constraint.ConstraintType == ConstraintType.Vertical;

                // Each original selection becomes one on the copy. Curves map to their copies.
                // Points map to the copy's point at the transformed location and are dropped if it
                // has none. Datum lines are kept or rejected depending on mirroring and the
                // constraint type.
                foreach (SketchSelection selection in constraint.DimensionSelections)
                {
                    ISketchCurve selectedCurve = selection.Evaluation as ISketchCurve;
                    Point3D? selectionPoint = null;
                    if (selection.SelectionPoint.HasValue)
                        selectionPoint = dragTransform * selection.SelectionPoint.Value;

                    if (selectedCurve != null)
                    {
                        ISketchCurve copiedCurve;
                        copyAndPasteCurvesMap.TryGetValue(selectedCurve, out copiedCurve);
                        if (copiedCurve != null)
                            selections.Add(SketchSelection.Create(datum, copiedCurve, selectionPoint));
                        else if (mirroring && selectedCurve.IsGeometry<ILine>() && mirrorPlane.ContainsCurve(selectedCurve.TrimmedCurve))
                            selections.Add(SketchSelection.Create(datum, selectedCurve, selectionPoint));
                        else
                            invalid = true;
                    }

                    ICurvePoint selectedPoint = selection.Evaluation as ICurvePoint;
                    if (selectedPoint != null)
                    {
                        ISketchCurve copiedCurve;
                        copyAndPasteCurvesMap.TryGetValue(selectedPoint.Parent, out copiedCurve);
                        if (copiedCurve != null)
                        {
                            ICurvePoint copiedPoint = copiedCurve.GetCurvePoint(dragTransform * selectedPoint.Point);
                            if (copiedPoint != null)
                                selections.Add(SketchSelection.Create(datum, copiedPoint, selectionPoint));
                        }
                    }

                    IDatumLine datumLine = selection.Evaluation as IDatumLine;
                    if (datumLine != null)
                    {
                        if (mirroring)
                        {
                            // When mirroring, a datum line is kept if it lies in the mirror plane
                            // or runs along its normal. One perpendicular to the normal is kept
                            // only for horizontal, vertical or parallel constraints.
                            if (mirrorPlane.ContainsCurve(datumLine.ProxyTrimmedCurve) ||
                                mirrorPlane.DirZ.IsParallelTo(datumLine.Line.Direction) ||
                                (mirrorPlane.DirZ.IsPerpendicularTo(datumLine.Line.Direction) && (isAxisConstraint || constraint.ConstraintType == ConstraintType.Parallel)))
                            {
                                selections.Add(SketchSelection.Create(datum, datumLine, selectionPoint));
                            }
                        }
                        else if (isAxisConstraint)
                        {
                            selections.Add(SketchSelection.Create(datum, datumLine, selectionPoint));
                        }
                        else
                        {
                            invalid = true;
                        }
                    }
                }

                // A copied horizontal or vertical constraint only holds if the copied line keeps its axis alignment
                if (!mirroring && isAxisConstraint)
                {
                    // The first two datum lines of the container define the axes; with fewer than
                    // two the check is skipped. For example, a horizontal constraint with
                    // datumLines[0] marked Horizontal along X passes for a copied line along X,
                    // but a copy rotated 90° is marked invalid.
                    IDCMSketchCurveContainer container = CollectionHelper.GetFirstMember(selections).CurveContainer as IDCMSketchCurveContainer;
                    if (container != null)
                    {
                        IList<IDatumLine> datumLines = container.GetChildren<IDatumLine>();
                        foreach (SketchSelection selection in selections)
                        {
                            if (selection.Evaluation is IDatumLine)
                                continue;
                            ILine line = selection.TrimmedCurve.Geometry as ILine;
                            if (line == null || datumLines.Count < 2)
                                continue;
                            AxisType firstAxis = datumLines[0].Definition.AxisType;
                            AxisType secondAxis = datumLines[1].Definition.AxisType;
                            ILine firstLine = datumLines[0].GetGeometry<ILine>();
                            ILine secondLine = datumLines[1].GetGeometry<ILine>();
                            if (firstLine == null || secondLine == null)
                                continue;

                            AxisType axis = constraint.ConstraintType == ConstraintType.Horizontal ? AxisType.Horizontal : AxisType.Vertical;
                            bool aligned = firstAxis == axis
                                ? line.Direction.IsParallelTo(firstLine.Direction)
                                : secondAxis == axis && line.Direction.IsParallelTo(secondLine.Direction);
                            if (!aligned)
                            {
                                invalid = true;
                                break;
                            }
                        }
                    }
                }

                // An invalid constraint is skipped with a status warning; the rest are still
                // created.
                if (invalid)
                {
                    Session.Current.StatusQueue.ReportStatus(Resources.AdvSkConstraintGenerationWarning);
                    continue;
                }

                // The creation data is queued on the handler; Complete's DefineConstraints call
                // creates it.
                DCMConstraintCreationData creationData = DCMConstraintCreationData.Create(selections, constraint.ConstraintType, (Matrix)null, true, false);
                ConstraintHandler.AddConstraintCreationData(creationData);

                // A circular pattern constraint also needs polygon constraints around a center.
                // The copied center is used if there is one; otherwise a new center is made at the
                // dragged center position.
                ICircularPatternConstraintProxy patternConstraint = constraint as ICircularPatternConstraintProxy;
                if (patternConstraint == null)
                    continue;
                ICenterSketchCurve patternCenter = patternConstraint.Center as ICenterSketchCurve;
                if (patternCenter == null)
                    continue;

                ISketchCurve centerCopy;
                if (!copyAndPasteCurvesMap.TryGetValue(patternCenter, out centerCopy))
                {
                    Point3D centerPoint = dragTransform * patternCenter.TrimmedCurve.StartPoint;
                    centerCopy = CenterSketchCurve.CreateCenter(
                        new SketchCurveCreationInfo(selections[0].CurveContainer, ((IHasLayer)selections[0].CurveEval).Layer),
                        TrimmedCurve.Create(new PointGeometryCurve(centerPoint)));
                }
                List<ISketchCurve> patternCurves = selections.Select(sketchSelection => sketchSelection.CurveEval as ISketchCurve).ToList();
                // Polygon constraints are defined only when no selection was dropped while
                // mapping, so the pattern curves match the original selections one for one.
                if (constraint.DimensionSelections.Count.Equals(patternCurves.Count))
                    DCMGeometryCreationConstraintsHelper.DefinePolygonConstraints(rootContext, rootContext.ActiveContext, patternCurves, centerCopy, false, false);
            }

            // Dimension selections are keyed by the copied entity with no pick location, so an
            // entity that appears twice gives a single key.
            foreach (ISketchDimensionProxy dimension in dimensionsToCreate)
            {
                IDictionary<IEvaluation, Point3D?> dimensionSelections = new Dictionary<IEvaluation, Point3D?>();
                foreach (SketchSelection selection in dimension.DimensionSelections)
                {
                    ISketchCurve selectedCurve = selection.Evaluation as ISketchCurve;
                    if (selectedCurve != null)
                    {
                        ISketchCurve copiedCurve;
                        copyAndPasteCurvesMap.TryGetValue(selectedCurve, out copiedCurve);
                        if (copiedCurve != null)
                            dimensionSelections[copiedCurve] = null;
                        else if (mirroring && selectedCurve.IsGeometry<ILine>() && mirrorPlane.ContainsCurve(selectedCurve.TrimmedCurve))
                            dimensionSelections[selectedCurve] = null;
                    }

                    ICurvePoint selectedPoint = selection.Evaluation as ICurvePoint;
                    if (selectedPoint != null)
                    {
                        ISketchCurve copiedCurve;
                        copyAndPasteCurvesMap.TryGetValue(selectedPoint.Parent, out copiedCurve);
                        if (copiedCurve == null)
                            continue;
                        // The point is skipped if the copied curve has no point at the
                        // transformed location.
                        ICurvePoint copiedPoint = copiedCurve.GetCurvePoint(dragTransform * selectedPoint.Point);
                        if (copiedPoint != null)
                            dimensionSelections[copiedPoint] = null;
                    }

                    IDatumLine datumLine = selection.Evaluation as IDatumLine;
                    if (datumLine != null && mirroring)
                    {
                        if (mirrorPlane.ContainsCurve(datumLine.ProxyTrimmedCurve) || mirrorPlane.DirZ.IsParallelTo(datumLine.Line.Direction))
                            dimensionSelections[datumLine] = null;
                    }
                }

                Point3D? notePosition = null;
                Point3D? textPosition = null;
                Point3D? dimensionStart = null;
                Point3D? dimensionEnd = null;
                AlignmentDirection? alignment = null;
                DimensionConstraintType dimensionType = DimensionConstraintType.None;
                IDimensionPresentation presentation = null;
                // Finds the presentation that shows this dimension proxy so its layout can be
                // copied; without one, only the type is derived.
                foreach (IDimensionPresentation candidate in datum.GetChildren<IDimensionPresentation>())
                {
                    if (candidate.Dimension.SuperSketchDimensionProxy.Equals(dimension))
                    {
                        presentation = candidate;
                        break;
                    }
                }

                if (presentation != null)
                {
                    // A diameter presentation sets the type directly; the proxy's constraint type
                    // is only the fallback below.
                    if (presentation.Dimension is DiameterDimension)
                        dimensionType = DimensionConstraintType.Diameter;

                    TwoPickLinearDimension linearDimension = presentation.Dimension as TwoPickLinearDimension;
                    if (linearDimension != null)
                    {
                        // Linear and angular dimensions keep their dimension-line end points, and
                        // only linear ones keep an alignment direction.
                        alignment = linearDimension.AlignmentDirection;
                        dimensionStart = presentation.DimensionCurve.StartPoint;
                        dimensionEnd = presentation.DimensionCurve.EndPoint;
                    }
                    else if (presentation.Dimension is AngularDimension)
                    {
                        dimensionStart = presentation.DimensionCurve.StartPoint;
                        dimensionEnd = presentation.DimensionCurve.EndPoint;
                    }

                    INote note = CollectionHelper.GetFirstMember(presentation.Notes);
                    if (note != null)
                        notePosition = note.Frame.Origin;
                    textPosition = presentation.TextPosition;
                }

                if (dimensionType == DimensionConstraintType.None)
                    dimensionType = DCMDimensionCommandHelper.GetDimensionConstraintType(dimension.ConstraintType);

                // Every layout position moves with the drag; an identity transform leaves them as
                // they are.
                if (!dragTransform.IsIdentity)
                {
                    if (notePosition.HasValue)
                        notePosition = dragTransform * notePosition.Value;
                    if (textPosition.HasValue)
                        textPosition = dragTransform * textPosition.Value;
                    if (dimensionStart.HasValue)
                        dimensionStart = dragTransform * dimensionStart.Value;
                    if (dimensionEnd.HasValue)
                        dimensionEnd = dragTransform * dimensionEnd.Value;
                }

                // DimensionData.Create may decline the inputs, and then no dimension is queued.
                DimensionData dimensionData = DimensionData.Create(presentation, dimensionSelections, dimensionType, notePosition, textPosition, dimensionStart, dimensionEnd, dimension.ChiralityCase, alignment, null);
                if (dimensionData != null)
                    ConstraintHandler.AddDimensionCreationData(dimensionData);
            }
        }

        private static bool ValidateConstraint(IList<SketchSelection> selections, ConstraintType constraintType)
        {
            return false;
        }

        /// <summary>
        /// Gathers constraints or dimensions on a curve's characteristic points. Lines and splines
        /// use start and end; circles and ellipses use the center, plus start and end only when
        /// they are open arcs (start ≠ end). With returnDimensions it returns only dimension
        /// proxies, otherwise only non-dimension constraints. Anything that is not a sketch curve
        /// gives an empty list.
        /// </summary>
        private static IList<ISketchConstraintProxy> GetCurvePointConstraintsToPropagate(IDatum datum, IEvaluation curveWithPotentialPointConstraintsToPropagate, bool returnDimensions)
        {
            var constraints = new List<ISketchConstraintProxy>();
            ISketchCurve curve = curveWithPotentialPointConstraintsToPropagate as ISketchCurve;
            if (curve == null)
                return constraints;

            if (curve.IsGeometry<ILine>())
            {
                CollectionHelper.AddUnique(constraints, DCMConstraintHelper.GetSketchConstraintsAndDimensions(datum, curve.GetCurvePoint(curve.StartPoint), DCMPointType.LineStart));
                CollectionHelper.AddUnique(constraints, DCMConstraintHelper.GetSketchConstraintsAndDimensions(datum, curve.GetCurvePoint(curve.EndPoint), DCMPointType.LineEnd));
            }
            else if (curve.IsGeometry<ICircle>())
            {
                if (curve.StartPoint != curve.EndPoint)
                {
                    CollectionHelper.AddUnique(constraints, DCMConstraintHelper.GetSketchConstraintsAndDimensions(datum, curve.GetCurvePoint(curve.StartPoint), DCMPointType.ArcStart));
                    CollectionHelper.AddUnique(constraints, DCMConstraintHelper.GetSketchConstraintsAndDimensions(datum, curve.GetCurvePoint(curve.EndPoint), DCMPointType.ArcEnd));
                }
                Point3D center = curve.GetGeometry<ICircle>().Origin;
                CollectionHelper.AddUnique(constraints, DCMConstraintHelper.GetSketchConstraintsAndDimensions(datum, curve.GetCurvePoint(center), DCMPointType.CircleCenter));
            }
            else if (curve.IsGeometry<IEllipse>())
            {
                if (curve.StartPoint != curve.EndPoint)
                {
                    CollectionHelper.AddUnique(constraints, DCMConstraintHelper.GetSketchConstraintsAndDimensions(datum, curve.GetCurvePoint(curve.StartPoint), DCMPointType.EllipseStart));
                    CollectionHelper.AddUnique(constraints, DCMConstraintHelper.GetSketchConstraintsAndDimensions(datum, curve.GetCurvePoint(curve.EndPoint), DCMPointType.EllipseEnd));
                }
                Point3D center = curve.GetGeometry<IEllipse>().Origin;
                CollectionHelper.AddUnique(constraints, DCMConstraintHelper.GetSketchConstraintsAndDimensions(datum, curve.GetCurvePoint(center), DCMPointType.EllipseCenter));
            }
            else if (curve.IsGeometry<ISpline>())
            {
                CollectionHelper.AddUnique(constraints, DCMConstraintHelper.GetSketchConstraintsAndDimensions(datum, curve.GetCurvePoint(curve.StartPoint), DCMPointType.SplineStart));
                CollectionHelper.AddUnique(constraints, DCMConstraintHelper.GetSketchConstraintsAndDimensions(datum, curve.GetCurvePoint(curve.EndPoint), DCMPointType.SplineEnd));
            }

            if (returnDimensions)
                return constraints.Where(p => p is ISketchDimensionProxy).ToList();
            return constraints.Where(p => !(p is ISketchDimensionProxy)).ToList();
        }

        /// <summary>
        /// Uses the preselected curve, or the grabbed point with its parent curve, as the dragged
        /// entity. It generates DCM snaps from the snap manager's current snap instances, then
        /// creates the dynamic constraints in the datum.
        /// </summary>
        private void CreateDynamicDCMConstraints(IDatum datum)
        {
            if (!License.Instance.IsSuperSketcherEnabled || datum == null)
                return;

            var draggedEntities = new List<Pair<ISketchCurve, ICurvePoint>>();
            ISketchCurve draggedCurve = preselected as ISketchCurve;
            if (draggedCurve != null)
            {
                draggedEntities.Add(new Pair<ISketchCurve, ICurvePoint>(draggedCurve, null));
            }
            else
            {
                ICurvePoint draggedPoint = preselected as ICurvePoint;
                if (draggedPoint != null)
                    draggedEntities.Add(new Pair<ISketchCurve, ICurvePoint>(draggedPoint.Parent, draggedPoint));
            }

            DCMDynamicConstraintHelper.GenerateDCMSnaps(draggedEntities, CollectionHelper.ToList(CurrentContext.SnapManager.SnapInstances), CurrentContext.SnapManager);
            DCMDynamicConstraintHelper.CreateDynamicDCMConstraints(Context, CurrentContext, datum);
        }

        /// <summary>
        /// One snap candidate: where the snap lands, the drag translation that reaches it, and the
        /// guide curve and other end point to show when it wins, plus a relationship the snap would
        /// create.
        /// </summary>
        private struct SnapHit
        {
            public readonly Point3D SnapPoint;
            public readonly Vector Translation;
            public readonly ICurve GuideCurve;
            public readonly Point3D? OtherEndPoint;
            public readonly ICurveRelationship NewRelationship;

            public SnapHit(Point3D snapPoint, Vector translation, ICurve guideCurve, Point3D? otherEndPoint, ICurveRelationship newRelationship)
            {
                this.SnapPoint = snapPoint;
                this.Translation = translation;
                this.GuideCurve = guideCurve;
                this.OtherEndPoint = otherEndPoint;
                this.NewRelationship = newRelationship;
            }
        }

        /// <summary>
        /// Gives drag operations the command's transform field at evaluation time. Swapping the
        /// transform and calling GetModifications therefore yields new results without rebuilding
        /// operations. It depends on no curves and always succeeds.
        /// </summary>
        private class TransformEvaluator : IDraggedCurveEvaluator<IGeometryMapping>
        {
            private readonly DragCurvesCommand command;

            public TransformEvaluator(DragCurvesCommand command)
            {
                this.command = command;
            }

            public ISketchCurve[] DependsOnCurves
            {
                get { return EmptyArray<ISketchCurve>.Default; }
            }

            public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IGeometryMapping result)
            {
                result = command.transform;
                return true;
            }
        }

        /// <summary>
        /// Measures how a tracked point on a curve moved between the curve's current geometry and
        /// its modified geometry in a ModifiedCurveTable, and returns the move as a translation.
        /// </summary>
        private class TranslationTracker
        {
            private readonly ISketchCurve _curve;
            private Point3D? _startPoint;
            private readonly PointEvaluator _evaluator;

            public TranslationTracker(IEvaluation eval)
            {
                _evaluator = GetEvaluator(eval, out _curve);
                // Discard assignment of the curve field.
                _ = _curve;
            }

            /// <summary>
            /// Null when the entity kind has no evaluator or either point cannot be found. For
            /// example, a start at (0,0,0) that becomes (3,0,0) in the table gives a translation of
            /// (3,0,0).
            /// </summary>
            public Matrix GetTranslation(ModifiedCurveTable table)
            {
                if (_evaluator == null) return null;
                _startPoint = _evaluator?.GetPoint(_curve.TrimmedCurve);
                if (!_startPoint.HasValue) return null;
                ITrimmedCurve curve = table.GetModifiedTrimmedCurve(_curve);
                var point = _evaluator.GetPoint(curve);
                if (point.HasValue) return Matrix.CreateTranslation(point.Value - _startPoint.Value);
                return null;
            }

            /// <summary>
            /// End, mid and parameter points are tracked by their proportion along the curve,
            /// origin points by the geometry's origin, and whole curves by their start point.
            /// Cardinal, polygon and spline points give no evaluator but still set the parent
            /// curve; unknown kinds set neither.
            /// </summary>
            private PointEvaluator GetEvaluator(IEvaluation eval, out ISketchCurve curve)
            {
                switch (eval)
                {
                    case ISegmentPoint segmentPoint:
                        curve = segmentPoint.Parent as ISketchCurve;
                        ITrimmedCurveEvaluation evaluation = segmentPoint.Evaluation;
                        switch (evaluation)
                        {
                            case CardinalPoint _:
                                return null;

                            case EndPoint _:
                            case MidPoint _:
                            case ParamPoint _:
                                return new PointParamEvaluator(segmentPoint);
                            case OriginPoint _:
                                return new OriginPointEvaluator();
                            case PolygonPoint _:
                            case SplinePoint _:
                                return null;
                            default:
                                curve = null;
                                return null;
                        }
                    case ISketchCurve sketchCurve:
                        curve = sketchCurve;
                        return new CurveEvaluator();
                    default:
                        curve = null;
                        return null;
                }
            }

            /// <summary>
            /// Finds the tracked point on a given curve, or null when it has no such point.
            /// </summary>
            private abstract class PointEvaluator
            {
                public abstract Point3D? GetPoint(ITrimmedCurve curve);
            }

            /// <summary>
            /// Fixes the proportion once from the original curve, so the same relative spot is
            /// found after a retrim. For example, parameter 5 on interval [0, 10] gives 0.5, so the
            /// modified curve is evaluated at its middle.
            /// </summary>
            private class PointParamEvaluator : PointEvaluator
            {
                private readonly double? _prop;

                public PointParamEvaluator(ISegmentPoint point)
                {
                    var param = point.Evaluation.Param;
                    var parent = point.Parent;
                    _prop = (parent as ISketchCurve)?.TrimmedCurve?.Interval.GetProportion(param);
                }

                public override Point3D? GetPoint(ITrimmedCurve curve)
                {
                    // With no proportion (the parent was not a sketch curve with a trimmed curve),
                    // the start point is used.
                    if (!_prop.HasValue)
                        return curve.StartPoint;
                    return curve?.EvalProportion(_prop.Value)?.Point;
                }
            }

            /// <summary>
            /// Gives the origin for geometry that has one and null otherwise.
            /// </summary>
            private class OriginPointEvaluator : PointEvaluator
            {
                public override Point3D? GetPoint(ITrimmedCurve curve)
                {
                    if (curve.Geometry is IHasOrigin circle)
                        return circle.Origin;
                    return null;
                }
            }

            /// <summary>
            /// Finds the cardinal point with the stored direction among the curve's cardinal
            /// points.
            /// </summary>
            private class CardinalPointEvaluator : PointEvaluator
            {
                private readonly CardinalDirection _direction;

                public CardinalPointEvaluator(CardinalDirection direction)
                {
                    _direction = direction;
                }

                public override Point3D? GetPoint(ITrimmedCurve curve)
                {
                    foreach (var evaluation in CardinalPoint.GetCurvePoints(curve))
                    {
                        if (evaluation is CardinalPoint cardinalPoint && cardinalPoint.CardinalDirection == _direction)
                            return cardinalPoint.Point;
                    }
                    return null;
                }
            }

            /// <summary>
            /// Tracks a whole curve by its start point.
            /// </summary>
            private class CurveEvaluator : PointEvaluator
            {
                public override Point3D? GetPoint(ITrimmedCurve curve)
                {
                    return curve.StartPoint;
                }
            }
        }

        /// <summary>
        /// Checks one trial result in the snap search: finished means the target is reached, skip
        /// means the result is not usable, and otherwise newPoint is where the tracked point
        /// landed.
        /// </summary>
        private delegate void SnapResultChecker(OblaLio.Sketch.ModifiedCurveTable table, out bool finished, out bool skip, out Point3D newPoint);

        /// <summary>
        /// Snaps a dragged straight curve. A parallel line gets the dragged midpoint placed on it.
        /// A point or a tangent extreme of another curve that falls within the dragged segment is
        /// placed on the dragged line. Each target is turned into a translation by
        /// TryGetInputVector. It yields nothing unless the grabbed entity is a curve whose modified
        /// shape simplifies to a line.
        /// </summary>
        private IEnumerable<SnapHit> GetLineSnaps(Vector inTranslation, ModifiedCurveTable baseResult)
        {
            if (preselected is ISketchCurve draggedCurve)
            {
                ITrimmedCurve trimmedCurve = baseResult.GetModifiedTrimmedCurve(draggedCurve);
                ILine rayLine = CurveSimplifyHelper.SimplifyCurveToLine(trimmedCurve);
                if (rayLine == null) yield break;
                var draggedRelationships = dragContext.GetRelationships(draggedCurve);
                // Declared outside the candidate loop, so points collected for earlier candidates
                // stay in the list when later candidates are processed.
                var snapHits = new List<Tuple<Point3D,ICurveRelationship>>();
                foreach (SnapCandidate snapCandidate in context.SnapManager.SnapCandidates)
                {
                    // Ignore any objects which are already snapped
                    if (snapCandidate.Eval == draggedCurve || draggedRelationships.Any(r => r.SecondCurve == snapCandidate.Eval))
                        continue;
                    foreach (ITrimmedCurve snapCurve in GetSnapCurvesFromObject(snapCandidate.Eval))
                    {
                        if (snapCurve.Curve is ILine line)
                        {
                            Direction direction = line.Direction;
                            // Only parallel lines count, and only with curve snapping on; the
                            // dragged midpoint's foot on that line is the target.
                            if (direction.IsParallelTo(rayLine.Direction) && this.context.SnapManager.SnapSettings.SnapCurve)
                            {
                                Point3D targetPoint = line.ProjectPoint(trimmedCurve.MidPoint).Point;
                                SnapResultChecker lineChecker = (ModifiedCurveTable table, out bool finished, out bool skip, out Point3D newPoint) =>
                                {
                                    ITrimmedCurve curve = table.GetModifiedTrimmedCurve(draggedCurve);
                                    if (curve.Curve.ContainsPoint(targetPoint))
                                    {
                                        finished = true;
                                        skip = false;
                                        newPoint = Point3D.Origin;
                                    }
                                    else
                                    {
                                        finished = false;
                                        skip = false;
                                        newPoint = curve.MidPoint;
                                    }
                                };
                                if (TryGetInputVector(lineChecker, trimmedCurve.MidPoint, inTranslation, targetPoint, out var translation))
                                {
                                    yield return new SnapHit(targetPoint, translation, null, null, null);
                                }
                            }
                        }
                        // Figure out where to snap on the line
                        if (snapCurve.Curve is IPointCurve point)
                        {
                            // Point snaps need sketch and endpoint snapping on; when either is
                            // off, this snap curve is skipped, including its tangent extremes.
                            if (!this.context.SnapManager.SnapSettings.SnapSketchEnabled || !this.context.SnapManager.SnapSettings.SnapEndpoint)
                                continue;
                            snapHits.Add(new Tuple<Point3D, ICurveRelationship>(point.Origin, null));
                        }

                        if (this.context.SnapManager.SnapSettings.SnapEndpointTangent)
                        {
                            // Try and figure out where to snap on the line
                            var snapDirection = Vector.Cross(guidePlane.DirZ, rayLine.Direction);
                            var direction = snapDirection.Direction;

                            var extremePoints = new List<Point3D>();
                            if (snapCurve.TryGetExtremePoint(direction, rayLine.Direction, guidePlane.DirZ, out var startCurvePoint))
                                extremePoints.Add(startCurvePoint);
                            if (snapCurve.TryGetExtremePoint(-direction, rayLine.Direction, guidePlane.DirZ, out var endCurvePoint))
                                extremePoints.Add(endCurvePoint);

                            foreach (Point3D p in extremePoints)
                            {
                                var onTrimCurve = snapCurve.ProjectPoint(p);
                                var onMovingCurve = rayLine.ProjectPoint(p);

                                direction = onTrimCurve.Tangent;

                                // An extreme counts only when the other curve runs parallel to the
                                // dragged line there and the touch point falls on the dragged
                                // segment. For sketch curves, the would-be tangency relationship
                                // is recorded.
                                if (direction.IsParallelTo(rayLine.Direction))
                                {
                                    if (trimmedCurve.ContainsPoint(onMovingCurve.Point))
                                    {
                                        var otherCurve = snapCandidate.Eval as ISketchCurve;
                                        var newCurveRelationship = otherCurve != null
                                            ? new CurveRelationship(draggedCurve, otherCurve,
                                                TrimmedCurveEvaluationHelper.GetBestEvaluation(trimmedCurve,
                                                    onMovingCurve.Point), TrimmedCurveEvaluationHelper.GetBestEvaluation(snapCurve, p)) as ICurveRelationship
                                            : null;
                                        snapHits.Add(new Tuple<Point3D, ICurveRelationship>(p, newCurveRelationship));
                                    }
                                }
                            }
                        }
                    }

                    foreach (var entity in snapHits)
                    {
                        // Points already on the dragged line need no translation and are skipped.
                        if (rayLine.ContainsPoint(entity.Item1))
                            continue;
                        SnapResultChecker lineChecker = (ModifiedCurveTable table, out bool finished, out bool skip, out Point3D newPoint) =>
                        {
                            ITrimmedCurve curve = table.GetModifiedTrimmedCurve(draggedCurve);
                            if (curve.Curve.ContainsPoint(entity.Item1))
                            {
                                finished = true;
                                skip = false;
                                newPoint = Point3D.Origin;
                            }
                            else
                            {
                                finished = false;
                                skip = false;
                                newPoint = curve.Curve.ProjectPoint(entity.Item1).Point;
                            }
                        };
                        // The search starts from the target's foot on the line, so the line moves
                        // sideways until it passes through the target.
                        if (TryGetInputVector(lineChecker, rayLine.ProjectPoint(entity.Item1).Point, inTranslation, entity.Item1, out var translation))
                        {
                            // The other end of the line moves along with the translation
                            var otherEnd = trimmedCurve.StartPoint + translation;
                            yield return new SnapHit(entity.Item1, translation, null, otherEnd, entity.Item2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Snaps a dragged circle, or the circle whose origin point was grabbed. A move places the
        /// center so the circle passes through a point or touches a curve. A rescale changes the
        /// radius with the center fixed. Each hit comes with the translation that reaches it.
        /// </summary>
        private IEnumerable<SnapHit> GetCircleSnaps(Vector inTranslation, ModifiedCurveTable baseResult, Point3D startPoint)
        {
            ISketchCurve draggedCurve = preselected as ISketchCurve;
            if (draggedCurve == null && preselected is ICurvePoint curvePoint && curvePoint.Evaluation is OriginPoint)
                draggedCurve = curvePoint.Parent;
            if (draggedCurve == null)
                yield break;

            var trimmedCurve = baseResult.GetModifiedTrimmedCurve(draggedCurve);
            var circle = trimmedCurve.GetCurve<ICircle>();
            if (circle == null)
                yield break;
            var draggedRelationships = dragContext.GetRelationships(draggedCurve);
            // Rescale snaps only apply while the modified circle keeps its original center.
            if (rescale && circle.Origin != ((ICircle)draggedCurve.TrimmedCurve.Curve).Origin)
                yield break;

            var snapHits = new List<Tuple<Point3D, ICurve, ICurveRelationship>>();
            foreach (SnapCandidate snapCandidate in context.SnapManager.SnapCandidates)
            {
                // Ignore any objects which are already snapped
                if (snapCandidate.Eval == draggedCurve || draggedRelationships.Any(r => r.SecondCurve == snapCandidate.Eval))
                    continue;
                foreach (ITrimmedCurve snapCurve in GetSnapCurvesFromObject(snapCandidate.Eval))
                {
                    // Figure out where to snap on the curve
                    var result = rescale
                        ? GetSnapsForRescaledCircle(draggedCurve, trimmedCurve, circle, snapCurve, snapCandidate.Eval)
                        : GetSnapsForMovingCircle(draggedCurve, trimmedCurve, circle, snapCurve, snapCandidate.Eval);
                    if (result != null)
                        snapHits.Add(result);
                }
            }

            foreach (var hit in snapHits)
            {
                if (rescale)
                {
                    // Hits already on the circle or at its center give no new radius and are
                    // skipped.
                    if (circle.ContainsPoint(hit.Item1) || circle.Origin == hit.Item1)
                        continue;
                    // The radius reaches the hit point. The guide runs from the drag start along
                    // the drag direction for ten radii, and the nearest crossing along it gives
                    // the translation. For center (0,0,0), hit distance 7 and start (5,0,0) moving
                    // +X, the crossing is (7,0,0), so the translation is (2,0,0).
                    var newCircle = new Circle(circle.Origin, circle.DirZ, (hit.Item1 - circle.Origin).Magnitude);
                    var guideLine = new LineSegment(startPoint, startPoint + inTranslation.Direction * newCircle.Radius * 10);
                    var correctSolution = DefaultModeler.Modeler.Intersect(newCircle, guideLine).OfType<ICurveCurveIntPoint>().OrderBy(p => p.Second.Param).FirstOrDefault();
                    if (correctSolution == null)
                        continue;
                    yield return new SnapHit(correctSolution.Point, correctSolution.Point - startPoint, null, null, hit.Item3);
                    continue;
                }
                if (circle.Origin == hit.Item1)
                    continue;
                // Iterates until the modified circle's origin equals the target center returned by
                // GetSnapsForMovingCircle.
                SnapResultChecker circleChecker = (ModifiedCurveTable table, out bool finished, out bool skip, out Point3D newPoint) =>
                {
                    var newCircle = table.GetModifiedTrimmedCurve(draggedCurve).GetCurve<ICircle>();
                    if (newCircle.Origin == hit.Item1)
                    {
                        finished = true;
                        skip = false;
                        newPoint = Point3D.Origin;
                    }
                    else
                    {
                        finished = false;
                        skip = false;
                        newPoint = newCircle.Origin;
                    }
                };
                if (!TryGetInputVector(circleChecker, circle.Origin, inTranslation, hit.Item1, out var translation))
                    continue;
                // The reported snap point is where the circle's current origin projects onto the
                // snap curve.
                yield return new SnapHit(hit.Item2.ProjectPoint(circle.Origin).Point, translation, null, null, hit.Item3);
            }
        }

        /// <summary>
        /// Projects the center onto the snap curve. The circle point facing that foot must lie on
        /// the dragged arc, and the tangents there must be parallel unless the snap tangent is
        /// zero, as for a point. The foot is returned, and a radius equal to its distance from the
        /// center makes the circle touch the curve there.
        /// </summary>
        private Tuple<Point3D, ICurve, ICurveRelationship> GetSnapsForRescaledCircle(ISketchCurve draggedCurve, ITrimmedCurve trimmedCurve, ICircle circle, ITrimmedCurve snapCurve, IEvaluation snapEval)
        {
            // Find out where the origin of the circle projects onto the curve
            var circleOrigin = circle.Origin;
            var circleProjection = snapCurve.ProjectPoint(circleOrigin);
            // If, in the same projection, the circle's origin is projected onto the moving curve, the solution is point blank wrong
            var circleProjectionIntercept = circle.ProjectPoint(circleProjection.Point);

            if (!trimmedCurve.ContainsPoint(circleProjectionIntercept.Point))
            {
                return null;
            }

            var curveTangentProj = TrimmedCurveEvaluationHelper.GetBestEvaluation(snapCurve, circleProjection);
            var tangentProj = TrimmedCurveEvaluationHelper.GetBestEvaluation(trimmedCurve, circleProjectionIntercept);
            if (!curveTangentProj.Tangent.IsZero)
            {
                if (!curveTangentProj.Tangent.IsParallelTo(tangentProj.Tangent))
                {
                    return null;
                }
            }

            var snapSketchCurve = snapEval as ISketchCurve;
            ICurveRelationship curveRelationship = snapSketchCurve != null ? new CurveRelationship(draggedCurve, snapSketchCurve, tangentProj, curveTangentProj) : null;

            return new Tuple<Point3D, ICurve, ICurveRelationship>(circleProjection.Point, snapCurve.Curve, curveRelationship);
        }

        /// <summary>
        /// Builds the places the center could move to: a circle of the same radius around a snapped
        /// point, or the curve offset by ±radius within the guide plane. It takes the one nearest
        /// the current center and returns the center's foot on it, if the resulting contact lies on
        /// the arc. For a line y = 0, radius 2 and center (1,3), the offsets are y = 2 and y = -2
        /// at distances 1 and 5, so (1,2) is returned.
        /// </summary>
        private Tuple<Point3D, ICurve, ICurveRelationship> GetSnapsForMovingCircle(ISketchCurve draggedCurve, ITrimmedCurve trimmedCurve, ICircle circle, ITrimmedCurve snapCurve, IEvaluation snapEval)
        {
            IEnumerable<ITrimmedCurve> curves;
            switch (snapCurve.Curve)
            {
                case IPointCurve point:
                    if (!context.SnapManager.SnapSettings.SnapEndpoint) return null;
                    curves = new[] { TrimmedCurve.Create(new Circle(point.Origin, circle.DirZ, circle.Radius)) };
                    break;
                default:
                    if (!context.SnapManager.SnapSettings.SnapEndpointTangent) return null;
                    curves = snapCurve.Offset(circle.Radius, guidePlane).Concat(snapCurve.Offset(-circle.Radius, guidePlane)).ToArray();
                    break;
            }

            ITrimmedCurve closestCurve = null;
            double? distanceToClosestCurve = null;
            foreach (var curve in curves)
            {
                var distanceToBallCentre = (curve.ProjectPoint(circle.Origin).Point - circle.Origin).Magnitude;
                // The first curve always wins; after that a curve replaces it only when strictly
                // closer within length tolerance.
                if (closestCurve == null || Accuracy.CompareLength(distanceToBallCentre, distanceToClosestCurve.Value) == -1)
                {
                    closestCurve = curve;
                    distanceToClosestCurve = distanceToBallCentre;
                }
            }

            if (closestCurve != null)
            {
                var projectionOntoSnapCurve = closestCurve.ProjectPoint(circle.Origin).Point;
                var projectionOntoCircle = circle.ProjectPoint(projectionOntoSnapCurve).Point;
                if (!trimmedCurve.ContainsPoint(projectionOntoCircle))
                {
                    return null;
                }
                var tangentProjectionOnSnap =
                    TrimmedCurveEvaluationHelper.GetBestEvaluation(snapCurve,
                        snapCurve.ProjectPoint(projectionOntoSnapCurve).Point);
                var tangentProjectionOnCircle =
                    TrimmedCurveEvaluationHelper.GetBestEvaluation(trimmedCurve, projectionOntoCircle);

                // A zero tangent on the snap side, as at a point, skips the tangency check.
                if (!tangentProjectionOnSnap.Tangent.IsZero)
                {
                    if (!tangentProjectionOnSnap.Tangent.IsParallelTo(tangentProjectionOnCircle.Tangent))
                    {
                        return null;
                    }
                }
                var snapSketchCurve = snapEval as ISketchCurve;
                ICurveRelationship curveRelationship = snapSketchCurve != null ? new CurveRelationship(draggedCurve, snapSketchCurve, tangentProjectionOnCircle, tangentProjectionOnSnap) : null;

                return new Tuple<Point3D, ICurve, ICurveRelationship>(
                    projectionOntoSnapCurve,
                    snapCurve.Curve, curveRelationship);
            }

            return null;
        }

        /// <summary>
        /// Yields nothing for a deleted object. Point geometry is re-wrapped. Other curves are
        /// yielded first, followed by a point curve at each of their fixed evaluations, so those
        /// spots can be snapped to as points.
        /// </summary>
        private IEnumerable<ITrimmedCurve> GetSnapCurvesFromObject(IEvaluation evaluation)
        {
            if (evaluation.IsDeleted)
                yield break;
            foreach (ITrimmedCurve trimmedCurve in ToolPlaneFactory.GetCurvesFromObjectRespectingSectioning(context, evaluation))
            {
                IPointCurve point = trimmedCurve.GetGeometry<IPointCurve>();
                if (point != null)
                {
                    yield return TrimmedCurve.Create(point);
                }
                else
                {
                    yield return trimmedCurve;
                    foreach (var evaluation2 in TrimmedCurveEvaluationHelper.GetFixedEvaluations(trimmedCurve))
                    {
                        yield return TrimmedCurve.Create(new PointGeometryCurve(evaluation2.Point));
                    }
                }
            }
        }

        /// <summary>
        /// Snaps one requested point on a dragged curve. The point must still exist on the modified
        /// curve and lie in the guide plane. At a connected end whose neighbour is unchanged, that
        /// neighbour becomes the guide curve and is added to the snap manager's ignore list. It
        /// returns null when the snap manager leaves the point where it is, or when no translation
        /// reaches the snap.
        /// </summary>
        private System.Nullable<SnapHit> GetSnapForSnapPoint(Vector inTranslation, ModifiedCurveTable baseResult, SketchCurveSnapRequestData snapRequest)
        {
            if (!guidePlane.ContainsPoint(snapRequest.EndPoint.Point))
                return null;
            var testCurve = baseResult.GetModifiedTrimmedCurve(snapRequest.Parent);
            if (testCurve == null || !snapRequest.EndPoint.IsValidFor(testCurve))
                return null;
            var endPoint = snapRequest.EndPoint.Clone(testCurve).Point;
            ICurve guideCurve = null;
            if (snapRequest.EndPoint is EndPoint connectedEndpoint)
            {
                // A start end point uses the curves connected at the start in the base result,
                // otherwise those at the end; only the first is used.
                var result = connectedEndpoint.IsStart ? baseResult.StartCurves.GetValues(snapRequest.Parent) : baseResult.EndCurves.GetValues(snapRequest.Parent);
                if (result.Count > 0)
                {
                    var sketchCurve = result.First();
                    var updatedCurve = baseResult.GetModifiedTrimmedCurve(sketchCurve);
                    if (ReferenceEquals(updatedCurve, sketchCurve.TrimmedCurve) || sketchCurve.TrimmedCurve.CoincidentForms(updatedCurve))
                    {
                        guideCurve = TrimmedCurve.Create(sketchCurve.TrimmedCurve.Curve).Curve;
                        this.context.SnapManager.IgnoreObjects.Add(sketchCurve);
                    }
                }
            }

            var snapPoint = context.SnapManager.SnapSketch(endPoint, snapRequest.OtherEndpoint, guideCurve, null);
            if (snapPoint == endPoint)
                return null;
            // A trial where the curve is missing or the point is no longer valid is skipped. The
            // one exception is a periodic curve whose other end sits on the snap point, which
            // counts as reached.
            SnapResultChecker rc = (ModifiedCurveTable table, out bool finished, out bool skip, out Point3D newPoint) =>
            {
                ITrimmedCurve modifiedCurve = table.GetModifiedTrimmedCurve(snapRequest.Parent);
                if (modifiedCurve == null)
                {
                    finished = false;
                    newPoint = Point3D.Origin;
                    skip = true;
                    return;
                }
                else if (!snapRequest.EndPoint.IsValidFor(modifiedCurve))
                {
                    // A little fudgy, since a periodic curve in a group can cause the check above to fail.. but the translate may be valid.
                    // This could occur if we snap to our own curve.
                    if (snapRequest.EndPoint is EndPoint ep && ep.OtherEndPoint.Point == snapPoint && modifiedCurve.IsPeriodic())
                    {
                        finished = true;
                        skip = false;
                        newPoint = Point3D.Origin;
                        return;
                    }
                    else
                    {
                        finished = false;
                        skip = true;
                        newPoint = Point3D.Origin;
                        return;
                    }
                }
                finished = false;
                skip = false;
                newPoint = snapRequest.EndPoint.Clone(modifiedCurve).Point;
            };
            if (TryGetInputVector(rc, endPoint, inTranslation, snapPoint, out var newVector))
            {
                return new SnapHit(snapPoint, newVector, guideCurve, snapRequest.OtherEndpoint, null);
            }
            return null;
        }

        /// <summary>
        /// Moves a tracked point onto snapLocation by correcting the translation over at most 10
        /// rounds. Each round adds the remaining gap, applies the drag predicate, evaluates with
        /// that translation (the old transform is put back at once) and asks the checker. For
        /// example, starting at (1,0,0) with the point at (1,0,0) and the snap at (1.3,0.2,0),
        /// round one tries (1.3,0.2,0).
        /// </summary>
        private bool TryGetInputVector(SnapResultChecker snapResultChecker, Point3D newPointLocation, Vector inTranslation, Point3D snapLocation, out Vector newVector)
        {
            Point3D point = newPointLocation;
            newVector = inTranslation;
            int i = 0;
            while (point != snapLocation && i++ < 10)
            {
                newVector += snapLocation - point;
                if (dragPredicate != null)
                {
                    newVector = dragPredicate(newVector);
                }
                IGeometryMapping oldMatrix = this.Transform;
                this.Transform = Matrix.CreateTranslation(newVector);
                ModifiedCurveTable result = this.GetModifications();
                this.Transform = oldMatrix;
                snapResultChecker(result, out bool finished, out bool skip, out var checkPoint);
                if (finished)
                    return true;
                // A skipped round keeps the old point, so the next round adds the same gap again.
                if (!skip)
                {
                    point = checkPoint;
                }
            }
            // With the rounds used up, success depends on whether the last measured point reached
            // the snap.
            return point == snapLocation;
        }

        /// <summary>
        /// Only pure translations are snapped; any other mapping, or none, is returned as is. It
        /// gathers hits from the mouse or the snap requests, then from lines and circles. It keeps
        /// those the drag predicate leaves unchanged and that lie within the snap manager's hit
        /// distance of their snap point. Of those, the one whose translation is nearest the
        /// requested one wins. A new translation is returned even without a hit, so the predicate
        /// still applies.
        /// </summary>
        private Matrix GetSnap(out SnapHit? hit)
        {
            hit = null;
            Matrix matrix = this.Transform as Matrix;
            if (matrix == null || !matrix.IsTranslation(false))
            {
                // if we are not doing a translation we don't want to do any checking on the snap
                return matrix;
            }
            var inTranslation = matrix.Translation;
            var newTranslation = inTranslation;
            var hits = new List<SnapHit>();
            var baseResult = this.GetModifications();
            Point3D startPoint = Point3D.Origin;
            if (snapToMouse)
            {
                // Snapping to the mouse needs the pointer's start on the plane; without it the
                // matrix is returned unsnapped.
                if (!guidePlane.TryGetPointInPlane(startRay, out startPoint))
                {
                    return matrix;
                }
                var result = context.SnapManager.SnapSketch(startPoint + inTranslation, null, null, null);
                // A changed result means the snap manager moved the pointer, which gives a hit
                // whose translation reaches the snapped spot.
                if (result != startPoint + inTranslation)
                {
                    hits.Add(new SnapHit(result, result - startPoint, null, null, null));
                }
            }
            else
            {
                // Without a ray, startPoint stays at the origin, and the rescaled circle snaps use
                // that as the guide start.
                if (startRay != null)
                    guidePlane.TryGetPointInPlane(startRay, out startPoint);
                for (var i = 0; i < snapPoints.Count; i++)
                {
                    var testValue = GetSnapForSnapPoint(newTranslation, baseResult, snapPoints[i]);
                    if (testValue != null)
                        hits.Add(testValue.Value);
                }
            }

            hits.AddRange(GetLineSnaps(newTranslation, baseResult));
            hits.AddRange(GetCircleSnaps(newTranslation, baseResult, startPoint));

            if (dragPredicate != null)
            {
                newTranslation = dragPredicate(newTranslation);
            }
            SnapHit? bestSolution = null;
            double? bestDistance = null;
            foreach (var hit2 in hits)
            {
                if ((dragPredicate != null) && (dragPredicate(hit2.Translation) != hit2.Translation))
                    continue;
                double testDistance = (hit2.Translation - newTranslation).Magnitude;
                // The hit distance must be at least the distance from the requested translation.
                // For example, with a requested (5,0,0) and hit distance 0.5, a hit at (5.2,0,0)
                // is kept and one at (4,0,0) is dropped.
                if (Accuracy.CompareLength(context.SnapManager.HitDistance(hit2.SnapPoint), testDistance) != -1)
                {
                    if (!bestDistance.HasValue || testDistance < bestDistance.Value)
                    {
                        bestDistance = testDistance;
                        bestSolution = hit2;
                    }
                }
            }
            if (bestDistance != null)
            {
                hit = bestSolution.Value;
                // The manager is unsnapped first, then snapped again to the winner so that its
                // feedback matches the chosen hit.
                context.SnapManager.UnSnap();
                context.SnapManager.SnapSketch(bestSolution.Value.SnapPoint, bestSolution.Value.OtherEndPoint, bestSolution.Value.GuideCurve, null);
                newTranslation = bestSolution.Value.Translation;
            }
            else
            {
                context.SnapManager.UnSnap();
            }

            return Matrix.CreateTranslation(newTranslation);
        }

        /// <summary>
        /// Leaves the drag out of the feature track when any dragged curve, or any dragged point's
        /// curve, is in a DCM container, the same test that turns connectivity off.
        /// </summary>
        public bool Ignore
        {
            get
            {
                // If any of the dragged curves belongs to a DCM sketch curve container,
                // then the drag shouldn't cause a feature track addition
                return sketchCurves.Any(p => p.Parent is IDCMSketchCurveContainer) ||
                       // Or if any dragged point lies on a curve in such a container
                       // it should also be ignored
                       points.Any(p => p.Parent.Parent is IDCMSketchCurveContainer);
            }
        }
        private IDCMProviderProxy dcmProviderProxy;

        private ICollection<ISketchCurve> _createdOrModifiedCurves;
        public ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get { return _createdOrModifiedCurves; }
        }

        /// <summary>
        /// When set, Complete runs the DCM clean-up and dynamic constraint creation, and passes it
        /// as the starting datum for constraint propagation.
        /// </summary>
        private IDatum ssDatum;

        /// <summary>
        /// Set by the constructor under ValdanoMark when the selection equals all curves of their
        /// common parent.
        /// </summary>
        private bool allCurvesSelected;
        /// <summary>
        /// Set by the constructor under ValdanoMark when any selected point's curve belongs to a
        /// group.
        /// </summary>
        private bool anyCurvePointsSelectedAreInGroups;

        /// <summary>
        /// (maintainConnectivity, copy) pairs whose operation list has been built;
        /// BuildDragOperations reads and adds to it.
        /// </summary>
        private readonly Set<Pair<bool, bool>> initialized = new Set<Pair<bool, bool>>();

        /// <summary>
        /// Originals mapped to their copies, taken from the modification command at the end of
        /// Apply.
        /// </summary>
        private Collections.IMultiValueDictionary<ISketchCurve, ISketchCurve> _curveOriginWithCopyResults;
        public Collections.IMultiValueDictionary<ISketchCurve, ISketchCurve> CurveOriginWithCopyResults
        {
            get { return _curveOriginWithCopyResults; }
        }

        /// <summary>
        /// Groups the non-deleted keys by their TParent, looked up through the mapped occurrence
        /// when there is one and through the key itself otherwise. Keys with no such parent are
        /// left out. For example, two masters under the same part give one entry with both.
        /// </summary>
        public static Dictionary<TParent, List<IEvaluation>> GetGroupedByParent<TParent>(
            IDictionary<IEvaluation, IOccurrence> masterToOcc) where TParent : class, IEvaluation
        {
            Dictionary<TParent, List<IEvaluation>> result = new Dictionary<TParent, List<IEvaluation>>();
            foreach (var master in masterToOcc)
            {
                if (master.Key.IsDeleted)
                    continue;

                TParent parent = master.Value != null ? master.Value.GetParent<TParent>() :  master.Key.GetParent<TParent>();
                if (parent != null)
                {
                    if (!result.ContainsKey(parent))
                        result.Add(parent, new List<IEvaluation>());
                    result[parent].Add(master.Key);
                }
            }

            return result;
        }

        /// <summary>
        /// Copies each point's parent curve and every curve connected at that point, once each. It
        /// returns the original-to-copy map and, in input order, the point on each parent's copy at
        /// the original location.
        /// </summary>
        private static Dictionary<ISketchCurve, ISketchCurve> CopyCurvesConnectedToCurvePoints(SketchDragContext dragContext,
            ICollection<ICurvePoint> curvePoints, out ICollection<ICurvePoint> copiedCurvePoints)
        {
            Set<ISketchCurve> curveCopies = new Set<ISketchCurve>();
            foreach (ICurvePoint curvePoint in curvePoints)
            {
                curveCopies.Add(curvePoint.Parent);
                foreach (ISketchCurve connectedCurve in dragContext.GetSketchCurveConnections(curvePoint))
                {
                    curveCopies.Add(connectedCurve);
                }
            }

            Dictionary<ISketchCurve, ISketchCurve> dictionary = new Dictionary<ISketchCurve, ISketchCurve>();
            foreach (ISketchCurve curve in curveCopies)
            {
                var curveCopy = SketchCurve.CreateComplete(new SketchCurveCreationInfo(curve), curve.TrimmedCurve);
                dictionary[curve] = curveCopy;
            }

            copiedCurvePoints = new List<ICurvePoint>(curvePoints.Count);
            foreach (var curvePoint in curvePoints)
            {
                var copyCurve = dictionary[curvePoint.Parent];
                var copyCurvePoint = copyCurve.GetCurvePoint(curvePoint.Point);
                copiedCurvePoints.Add(copyCurvePoint);
            }
            return dictionary;
        }

        /// <summary>
        /// Gives new or changed beams the section frame of their source. Copies take their
        /// original's frame, and curves listed in originalFrames take the recorded frame. With a
        /// mirror plane the frame is mirrored, rebuilt and the path reversed. Otherwise it is
        /// transformed, and its axes are rebuilt when its Z does not match the beam's current Z. It
        /// does nothing when either the copy map or the matrix is null.
        /// </summary>
        private static void AdjustBeamOrientation(OblaLio.Collections.IMultiValueDictionary<ISketchCurve, ISketchCurve> curveOriginWithCopyResults, ICollection<ISketchCurve> createdOrModifiedCurves, Dictionary<ISketchCurve, IFrame> originalFrames, OblaLio.Geometry.Matrix transformMatrix, IPlane mirrorPlane)
        {
            if (curveOriginWithCopyResults == null)
                return;
            
            if (transformMatrix == null)
                return;
            // We have the original beam and the copied section (that will result in a new beam)
            Dictionary<IBeam, IFrame> newFrames = new Dictionary<IBeam, IFrame>();
            foreach (var pair in curveOriginWithCopyResults)
            {
                if (pair.Key.IsDeleted) continue;
                var originalBeam = BeamReferenceHelper.GetBeam(pair.Key.GetParent<IPart>(), pair.Key);
                if (originalBeam == null)
                    continue;
                var originalFrame = originalBeam.SectionFrame;
                foreach (var derivedCurve in pair.Value)
                {
                    var newBeam = BeamReferenceHelper.GetBeam(derivedCurve.GetParent<IPart>(), derivedCurve);
                    newFrames[newBeam] = originalFrame;
                }
            }

            foreach (var keyValuePair in createdOrModifiedCurves)
            {
                if (!originalFrames.ContainsKey(keyValuePair))
                    continue;
                var beam = BeamReferenceHelper.GetBeam(keyValuePair.GetParent<IPart>(), keyValuePair);
                if (beam == null)
                    continue;
                var originalSectionFrame = originalFrames[keyValuePair];
                newFrames[beam] = originalSectionFrame;

            }

            foreach (var kvp in newFrames)
            {
                var beam = kvp.Key;
                var original = kvp.Value;
                var newFrame = beam.SectionFrame;
                IFrame deriativeFrame = null;
                if (mirrorPlane != null)
                {
                    deriativeFrame = original.Mirror(mirrorPlane) as Frame;
                    // the frame becomes reversed on the z when reflected... reverse it before reflecting.
                    deriativeFrame = new Frame(deriativeFrame.Origin, deriativeFrame.DirX, deriativeFrame.DirY);
                    // Need to reverse the path as well or the beams will become malformed
                    beam.IsPathReversed = true;
                }
                else
                {
                    deriativeFrame = original.CreateTransformedCopy(transformMatrix);
                    // The framing orientations might be different if the beams are at a strange angle....
                    if (!deriativeFrame.DirZ.IsParallelTo(newFrame.DirZ) || deriativeFrame.DirZ.IsOppositeTo(newFrame.DirZ))
                    {
                        var derivedDirY = Direction.Cross(newFrame.DirZ, deriativeFrame.DirY);
                        var autoDirY = Direction.Cross(newFrame.DirZ, derivedDirY);
                        deriativeFrame = new Frame(deriativeFrame.Origin, derivedDirY, autoDirY);
                    }
                }
                Beam.AdjustOrientationTo(beam, deriativeFrame);
            }
        }

        /// <summary>
        /// Passed to every ApplyCurrentOperations call from GetModifications; Execute sets it to
        /// null.
        /// </summary>
        private readonly Matrix transToMaster;
    }
}
