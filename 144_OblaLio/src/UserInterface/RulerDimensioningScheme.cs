/*
 * Coordinates the ruler, offset and particular dimensions of a track handle and, for fillet pulls,
 * of its chamfer setback companions. It keeps a main handle, a list of additional handles gathered
 * from the active pull tool, and a map from each handle to the curve it measures along. Create
 * rejects handles that are not TrackTransformHandles or have a zero direction; the constructor
 * sets the handle, caches curves, and may create ruler dimensions and start reanchoring. On drag
 * start, Update either refreshes curves and target points for the same handle, or hands the
 * dimensions over to a new handle, carrying ruler geometry and flip across when the curves are
 * equivalent.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;

    using OblaLio.Geometry;

    internal class RulerDimensioningScheme: DimensioningScheme
    {
        /// <summary>
        /// Main handle; SetHandle changes it together with additionalHandles.
        /// </summary>
        protected TrackTransformHandle handle;
        /// <summary>
        /// Other chamfer setback handles of the active fillet pull; empty for other tools.
        /// </summary>
        List<TrackTransformHandle> additionalHandles = new List<TrackTransformHandle>();
        /// <summary>
        /// Curves cached by SetCurveFromHandle; GetCurve returns null for a handle that has no
        /// entry.
        /// </summary>
        readonly Dictionary<TrackTransformHandle, ICurve> handleToCurve = new Dictionary<TrackTransformHandle, ICurve>();
        /// <summary>
        /// Optional point passed to every ruler dimension; for a TranslateHandle its presence stops
        /// the main offset dimension on drag start.
        /// </summary>
        private readonly Point3D? basePoint;

        /// <summary>
        /// Returns null, not a scheme, when the handler is not a TrackTransformHandle or its
        /// direction is zero.
        /// </summary>
        public static RulerDimensioningScheme Create(IInteractionWindow window, IInteractionHandler handle, bool startWithRulerDimension, bool startInReanchoring, Point3D? basePoint = null)
        {
            var transformHandle = handle as TrackTransformHandle;
            if (transformHandle is null || transformHandle.Direction.IsZero)
                return null;

            return new RulerDimensioningScheme(window.RootUIObject, transformHandle, startWithRulerDimension, startInReanchoring, basePoint);
        }

        protected RulerDimensioningScheme(RootUIObject rootObject, TrackTransformHandle handle, bool startWithRulerDimension, bool startInReanchor, Point3D? basePoint)
            : base(rootObject)
        {
            this.basePoint = basePoint;

            // SetHandle must run first, since SetCurveFromHandle reads both handle and
            // additionalHandles.
            SetHandle(handle);
            SetCurveFromHandle();

            if (startWithRulerDimension)
            {
                // Companion handles get ruler dimensions first; for a chamfer pull the main handle
                // gets neither ruler nor particular dimensions.
                foreach (var h in additionalHandles)
                    h.CreateRulerDimension(false, true, basePoint);
                
                if (!IsPullChamferHandle)
                {
                    handle.CreateRulerDimension(false, true, basePoint);
                    handle.CreateParticularDimensions(true);
                }

                // Reanchoring needs the ruler dimension just created; the gizmo depends on the
                // curve kind: base-point move for lines, reference-angle change for circles, none
                // otherwise.
                if (startInReanchor && handle.RulerDimension is not null)
                {
                    UIDimensionChangingGizmo gizmo = null;

                    if (Curve is ILine)
                        gizmo = MoveBasePointGizmo.StartReanchor(handle.RulerDimension, true);
                    else if (Curve is ICircle)
                        gizmo = ChangeReferenceAngleGizmo.StartReanchor(handle.RulerDimension, true);

                    if (gizmo is not null)
                    {
                        // The gizmo becomes the tool's selected handle and is started as if
                        // clicked at the current cursor line.
                        rootObject.Window.ActiveTool.SelectedHandle = gizmo;
                        gizmo.StartClick(gizmo.CurrentContext.ActiveGraphics.CursorLine);
                    }
                }
            }
        }

        /// <summary>
        /// True only when the main handle is a PullFilletHandle in chamfer mode.
        /// </summary>
        private bool IsPullChamferHandle
        {
            get
            {
                var pullFilletHandle = handle as PullFilletHandle;
                if (pullFilletHandle is not null && pullFilletHandle.IsChamfer)
                    return true;
                else
                    return false;
            }
        }

        public TrackTransformHandle Handle
        {
            get { return handle; }
        }
        public ICurve Curve
        {
            get { return GetCurve(handle); }
        }
        ICurve GetCurve(TrackTransformHandle handle)
        {
            ICurve result = null;
            handleToCurve.TryGetValue(handle, out result);
            return result;
        }
        /// <summary>
        /// Passing the current handle keeps the existing additional handles; a new handle
        /// recomputes them from the active tool.
        /// </summary>
        void SetHandle(TrackTransformHandle newHandle)
        {
            if (newHandle == handle)
                return;
            handle = newHandle;
            additionalHandles = GetAdditionalHandles(newHandle);
        }
        /// <summary>
        /// Rebuilds the cache from scratch, so curves of handles no longer tracked are dropped.
        /// </summary>
        void SetCurveFromHandle()
        {
            handleToCurve.Clear();
            handleToCurve[handle] = handle.GetCurveForRuler();
            foreach (var h in additionalHandles)
                handleToCurve[h] = h.GetCurveForRuler();
        }
        /// <summary>
        /// Only a TrackTransformHandle with a non-zero direction triggers Update; every additional
        /// handle then gets an offset dimension, and the main handle does too unless it is a
        /// TranslateHandle with a base point or the pull is a chamfer.
        /// </summary>
        public void HandleDragStarted(object sender, EventArgs e)
        {
            var transformHandle = sender as TrackTransformHandle;
            if (transformHandle is not null && !transformHandle.Direction.IsZero)
            {
                Update(transformHandle);
            }

            foreach (var h in additionalHandles)
                h.CreateOffsetDimension();

            if (!(handle is TranslateHandle && basePoint.HasValue))
                if (!IsPullChamferHandle)
                {
                    handle.CreateOffsetDimension();
                    handle.CreateParticularDimensions(true);
                }
        }
        public void Update(TrackTransformHandle transformHandle)
        {
            // This is the sender's current ruler curve, compared against the curve cached for the
            // main handle.
            var oldCurve = transformHandle.GetCurveForRuler();
            if (transformHandle == handle)
            {
                // For the same handle, a curve that is no longer equivalent leaves the cache as
                // is, except for MoveFilletPointHandle, whose curve is refreshed regardless.
                if (!CurvesAreEquivalent(Curve, oldCurve) && !(handle is MoveFilletPointHandle))
                    return;
                SetCurveFromHandle();
                SetTargetPoint();
                return;
            }

            // Focus is read from the outgoing handle's dimensions before the switch, so the new
            // dimensions can take it over.
            var offsetDimension = handle.OffsetDimension;
            var rulerDimension = handle.RulerDimension;
            var primeDimension = handle.PrimeDimension;
            var focused = (offsetDimension is not null && offsetDimension.HasFocusedObject)
                || (rulerDimension is not null && rulerDimension.HasFocusedObject)
                || (primeDimension is not null && primeDimension.HasFocusedObject);
            
            bool supplementalOffsetFocused = false;
            // With exactly two setback handles on a fillet pull, the setback offsets count as
            // focused when either offset dimension has focus, or when both exist and the setbacks
            // are equal.
            if (transformHandle is PullFilletHandle && additionalHandles.Count == 2)
            {
                var setback1 = additionalHandles[0] as PullChamferSetbackEdgeHandle;
                var setback2 = additionalHandles[1] as PullChamferSetbackEdgeHandle;

                if (setback1.IsOnRightSetbackEdge)
                {
                    // Let setback1 always be the left setback edge
                    var temp = setback1;
                    setback1 = setback2;
                    setback2 = temp;
                }

                var offsetDimension0 = setback1.OffsetDimension;
                var offsetDimension1 = setback2.OffsetDimension;

                supplementalOffsetFocused = (offsetDimension0 is not null && offsetDimension0.HasFocusedObject)
                    || (offsetDimension1 is not null && offsetDimension1.HasFocusedObject)
                    || (offsetDimension0 is not null && offsetDimension1 is not null
                        && Chamfer3DHelper.EqualSetbacks(setback1.ThisSetback, setback2.ThisSetback));
            }

            // The outgoing curve is saved before SetHandle; after it, IsPullChamferHandle refers
            // to the new handle, and a chamfer pull skips the curve comparison.
            var prevailingCurve = Curve;
            this.SetHandle(transformHandle);
            if (IsPullChamferHandle || CurvesAreEquivalent(prevailingCurve, oldCurve))
            {
                // Order of choice: recreate the ruler dimension on the new handle (not for chamfer
                // pulls or slot-axis handles); otherwise make particular dimensions if there was a
                // prime one; otherwise recreate focused setback offsets.
                if (rulerDimension is not null && !IsPullChamferHandle && !(this.handle is PullSlotAxisHandle))
                {
                    // During redrive in interaction I keep getting flipped redrives on fillet based models
                    // this is to ensure now things will continue to be equivalent despite not creating new dims
                    handle.CreateRulerDimension(rulerDimension.IsBothSides, focused, basePoint);
                    this.handle.RulerDimension.Geometry = rulerDimension.Geometry;
                    this.handle.RulerDimension.IsFlipped = rulerDimension.IsFlipped;

                    // more fillet-relevant stuff...
                    var chamferHandle = this.handle as PullChamferSetbackEdgeHandle;
                    // For a chamfer setback handle its own offset dimension is removed and one is
                    // created on its twin.
                    if (chamferHandle is not null) chamferHandle.RemoveOffsetDimension();
                    if (chamferHandle is not null && chamferHandle.TwinBrother is not null) chamferHandle.TwinBrother.CreateOffsetDimension();
                }
                else if (primeDimension is not null)
                    handle.CreateParticularDimensions(focused);
                else if (supplementalOffsetFocused)
                {
                    foreach (var h in additionalHandles)
                        h.CreateOffsetDimension();
                }

                // Cache, target points and flip tracking are then rebuilt for the new handle and
                // its companions.
                SetCurveFromHandle();
                SetTargetPoint();
                transformHandle.TrackRulerDimensionFlip();
            }
        }
        /// <summary>
        /// Points the dimensions of the main handle and of every additional handle at that handle's
        /// target point.
        /// </summary>
        void SetTargetPoint()
        {
            SetTargetPoint(handle);

            foreach (var h in additionalHandles)
                SetTargetPoint(h);
        }
        void SetTargetPoint(TrackTransformHandle handle)
        {
            // A handle with no cached curve is skipped.
            if (GetCurve(handle) is not null)
            {
                var targetPoint = handle.GetTargetPointForRuller();
                if (handle.RulerDimension is not null)
                    handle.RulerDimension.TargetPoint = targetPoint;
                if (handle.OffsetDimension is not null)
                    handle.OffsetDimension.TargetPoint = targetPoint;
                foreach (HandleUIDimension particularDimension in handle.ParticularDimensions)
                    particularDimension.TargetPoint = targetPoint;
            }
        }

        /// <summary>
        /// Collects the chamfer setback handles other than the given one, and only when the active
        /// tool is a PullTool running a FilletPuller; otherwise the list is empty.
        /// </summary>
        List<TrackTransformHandle> GetAdditionalHandles(TrackTransformHandle handle)
        {
            var handles = new List<TrackTransformHandle>();
            var pullTool = handle.Window.ActiveTool as OblaLio.UserInterface.PullTool;
            if (pullTool is not null && pullTool.ActivePuller is FilletPuller)
            {
                foreach (var h in pullTool.Handles)
                    if (h != handle)
                    {
                        var chamferSetbackHandle = h as PullChamferSetbackEdgeHandle;
                        if (chamferSetbackHandle is not null)
                            handles.Add(chamferSetbackHandle);
                    }
            }
            return handles;
        }

        /// <summary>
        /// Lines match when parallel within 1000 times the angular accuracy; circles match when
        /// their axes are parallel and their origins are equal or offset along the axis, so two
        /// circles of different radius on one axis match; any other pair, including null or mixed
        /// kinds, does not.
        /// </summary>
        public static bool CurvesAreEquivalent(ICurve oldCurve, ICurve newCurve)
        {
            var lineOld = oldCurve as ILine;
            var lineNew = newCurve as ILine;
            if (lineOld is not null && lineNew is not null)
                return lineOld.Direction.IsParallelTo(lineNew.Direction, 1000 * Accuracy.AngleAccuracy);
            var circleOld = oldCurve as ICircle;
            var circleNew = newCurve as ICircle;
            if (circleOld is not null && circleNew is not null)
            {
                if (circleOld.DirZ.IsParallelTo(circleNew.DirZ))
                {
                    if (circleOld.Origin != circleNew.Origin)
                        return (circleOld.Origin - circleNew.Origin).Direction.IsParallelTo(circleOld.DirZ);
                    return true;
                }
                return false;
            }
            return false;
        }
    }
}
