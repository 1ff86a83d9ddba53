/*
 * Drags a handle along a track curve, a line or a circle, by turning cursor rays into track
 * parameters and reporting the resulting drag values through drag events. MouseDown projects the
 * ray onto the track and resets the drag state. Each MouseMoved maps the ray into the view the
 * drag began in, applies sensitivity and snapping, tracks the drag direction and full turns on
 * circular tracks, then raises a dragged event. EndDrag replays one last move through EndPreview
 * before resetting. Typed values from the edit box or from journal playback go through
 * GoToRelativeValue, which runs a whole start, drag and complete cycle. The handle also owns its
 * ruler, offset and particular dimensions, and hides special results during a drag, showing them
 * again on end or abort.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    abstract class TrackTransformHandle : TransformHandle, ITrackTransformHandle, ILockableHandle, INudgeable, IPreviewRender
    {
        /// <summary>
        /// Parameterization type of the current track, set in SetTrack; the winding logic in
        /// MouseMoved runs only when it is Circular.
        /// </summary>
        ParamType paramType = ParamType.Linear;
        /// <summary>
        /// Track parameter where the current drag began; DragValue, angles and typed values are all
        /// measured from it.
        /// </summary>
        double startValue;
        /// <summary>
        /// Track parameter of the current, possibly snapped, drag position.
        /// </summary>
        double absoluteDragValue;
        /// <summary>
        /// Last raw parameter before snapping, so consecutive moves on a circle are compared
        /// without snapping distorting the direction test.
        /// </summary>
        double unSnappedDragValue;
        Point3D location;
        /// <summary>
        /// Raised only while the edit box is open, through a SetFlag scope in Edit.
        /// </summary>
        readonly Flag editVisible = false;
        /// <summary>
        /// Sign of the first non-zero move, +1 or -1; 0 means the direction is not yet known, and
        /// ResetDragVariables returns it to 0.
        /// </summary>
        int initialDragSign = 0;
        protected bool revolveThrough;
        /// <summary>
        /// Raised while GoToRelativeValue moves the handle by a value rather than by the mouse.
        /// </summary>
        readonly Flag isDriven = false;
        /// <summary>
        /// Raised by EndPreview so that MouseMoved raises a dragged event even when the parameter
        /// has not changed.
        /// </summary>
        readonly Flag forceUpdate = false;
        /// <summary>
        /// +1 or -1 once a circular drag with revolveThrough has passed a full turn in that
        /// direction; MouseMoved then reports ±2π instead of DragValue.
        /// </summary>
        int snappedTwoPI = 0;
        /// <summary>
        /// Records that HideSrResults hid the results, so ReEnableSrResults restores only what this
        /// handle hid.
        /// </summary>
        bool srResultsHiddenByMouseDown;
        protected bool isDragging;
        /// <summary>
        /// Graphics projection captured at the first move of a drag; null outside a drag.
        /// </summary>
        protected Matrix initialDragTransform;
        /// <summary>
        /// Cached identity, built lazily by TrackingId and rebuilt by UpdateTrackingId.
        /// </summary>
        protected IHandleIdentity trackingId;
        protected IList<HandleUIDimension> particularDimensions = new List<HandleUIDimension>();

        protected TrackTransformHandle(string name, IInteractionWindow window, Point3D location) : base(name, window)
        {
            this.location = location;
        }

        protected TrackTransformHandle(IInteractionWindow window, Point3D location) : base(window)
        {
            this.location = location;
        }

        /// <summary>
        /// A handle whose location the derived handle sets from its track once it has one
        /// (<paramref name="locatedOnTrack"/>); until then it stands at the origin.
        /// </summary>
        protected TrackTransformHandle(IInteractionWindow window, bool locatedOnTrack) : base(window)
        {
        }

        /// <summary>
        /// Builds the identity on first read and refreshes its IsJustDragged flag on every read.
        /// While CreateTrackingId returns null, every read tries again.
        /// </summary>
        public virtual IHandleIdentity TrackingId
        {
            get
            {
                if (trackingId == null)
                    this.UpdateTrackingId();

                TrackTransformHandleId id = trackingId as TrackTransformHandleId;
                if (id != null)
                    id.IsJustDragged = this.IsJustDragged;

                return trackingId;
            }
        }

        /// <summary>
        /// Replaces the cached identity; MouseMoved calls this after each accepted move.
        /// </summary>
        public void UpdateTrackingId()
        {
            trackingId = CreateTrackingId();
        }

        /// <summary>
        /// An identity exists only when a derived handle supplies NameForHandleId; with the default
        /// null name this returns null.
        /// </summary>
        protected virtual IHandleIdentity CreateTrackingId()
        {
            Type type = this.GetType();
            string name = this.NameForHandleId;
            if (type != null && this.NameForHandleId != null)
                return new TrackTransformHandleId(type, name, this.IsJustDragged);
            else
                return null;
        }

        protected virtual string NameForHandleId
        {
            get { return null; }
        }

        /// <summary>
        /// When true, holding Ctrl overrides a lock; see IsEffectivelyLocked.
        /// </summary>
        protected virtual bool UnlockOnControlKey
        {
            get { return true; }
        }

        /// <summary>
        /// Holding Ctrl counts as unlocked when UnlockOnControlKey allows it; otherwise the value
        /// set through ILockableHandle.IsLocked decides.
        /// </summary>
        public bool IsEffectivelyLocked
        {
            get
            {
                if (this.UnlockOnControlKey && ModifierKeyHelper.IsPressed(Keys.Control))
                    return false;

                return isLocked;
            }
        }

        /// <summary>
        /// Its value is IsEffectivelyLocked. In Disco mode with the handle locked, it also reports
        /// a status that names the locked nominal bodies found among the live selected or
        /// preselected objects.
        /// </summary>
        public bool IsGeometryEffectivelyLocked
        {
            get
            {
                if (ApplicationHelper.Instance.IsDisco && this.IsEffectivelyLocked)
                {
                    ICollection<IEvaluation> selectedObjects = ToolHelper.GetSelectedOrPreselectedObjects(Window, this.CurrentContext);
                    Collection<IEvaluation> lockedBodies = new Collection<IEvaluation>();
                    // AddUnique keeps each body once, even when several selected items belong to
                    // the same body.
                    foreach (IEvaluation evaluation in selectedObjects)
                    {
                        if (NominalHelper.IsAlive(evaluation))
                        {
                            INominalBody nominalBody = evaluation.GetParentOrSelf<INominalBody>();
                            if (nominalBody != null && NominalHelper.IsLocked(nominalBody))
                                lockedBodies.AddUnique(nominalBody);
                        }
                    }
                    
                    if (lockedBodies.Any())
                    {
                        Session.Current.StatusQueue.ReportStatus(NominalBody.CannotModifyLockedBodyResourceString, lockedBodies);
                        return this.IsEffectivelyLocked;
                    }
                }

                return this.IsEffectivelyLocked;
            }
        }

        /// <summary>
        /// Only isDragging decides; the first MouseMoved sets it and EndDrag clears it.
        /// </summary>
        public override MouseOperation MouseOperation
        {
            get { return isDragging ? MouseOperation.Dragging : MouseOperation.None; }
        }

        public virtual ICollection<SnapType> SnapIgnoreList
        {
            get { return EmptyCollection<SnapType>.Default; }
        }

        /// <summary>
        /// Collapses the start, current and raw positions into one value and clears the direction
        /// and full-turn state, so the next drag starts at offset zero with an unknown direction.
        /// </summary>
        protected void ResetDragVariables(double newValue)
        {
            this.startValue = newValue;
            this.absoluteDragValue = newValue;
            this.unSnappedDragValue = newValue;
            this.initialDragSign = 0;
            this.snappedTwoPI = 0;
        }

        /// <summary>
        /// The getter evaluates the track at absoluteDragValue. The setter projects the point onto
        /// the track and writes the field directly, so it records no drag sign.
        /// </summary>
        public virtual Point3D DragLocation
        {
            get { return Track.Evaluate(this.absoluteDragValue).Point; }
            set { this.absoluteDragValue = ProjectOnTrack(value); }
        }

        protected double UnSnappedDragValue
        {
            get { return this.unSnappedDragValue; }
        }

        public double StartValue
        {
            get { return this.startValue; }
            protected set { this.startValue = value; }
        }

        public double AbsoluteDragValue
        {
            get { return this.absoluteDragValue; }
            // Records the sign of the first non-zero change only. For example, with the value at
            // 2, setting 2.5 fixes the sign at +1, and later changes leave it alone until
            // ResetDragVariables.
            protected set
            {
                if (this.initialDragSign == 0) 
                    this.initialDragSign = Accuracy.CompareDoubles(value - absoluteDragValue, 0);
                this.absoluteDragValue = value;
            }
        }

        public virtual Point3D StartLocation
        {
            get { return this.Track.Evaluate(this.startValue).Point; }
        }

        public int InitialDragSign
        {
            get { return this.initialDragSign; }
        }

        /// <summary>
        /// Inverse of the start projection times the current projection. MouseMoved and EndDrag
        /// transform cursor rays by it, so a view change during a drag does not move the handle. It
        /// is identity outside a drag.
        /// </summary>
        public Matrix TransformToUndoViewTransformationDuringDrag
        {
            get
            {
                if (this.initialDragTransform == null)
                    return Matrix.Identity;
                else
                    return initialDragTransform.Inverse * this.CurrentContext.ActiveGraphics.Projection;
            }
        }

        /// <summary>
        /// The track direction, reversed when the drag first moved against it.
        /// </summary>
        public Direction InitialDragDirection
        {
            get { return (this.Direction * this.initialDragSign).Direction; }
        }

        public Point3D Location
        {
            get { return this.location; }
            protected set { this.location = value; }
        }

        /// <summary>
        /// Copies only the location; the track and the drag state stay as they are.
        /// </summary>
        public void SetLocationFromMoveToolHandle(MoveToolHandle moveToolHandle)
        {
            this.location = moveToolHandle.Location;
        }

        /// <summary>
        /// Returns the line direction for a line track and the circle axis DirZ for a circular
        /// track. It returns zero without a track or for other geometry.
        /// </summary>
        public virtual Direction Direction
        {
            get
            {
                if (Track == null)
                    return Direction.Zero;

                ILine line = Track.GetGeometry<ILine>();
                if (line != null)
                    return line.Direction;

                ICircle circle = Track.GetGeometry<ICircle>();
                if (circle != null)
                    return circle.DirZ;

                return Direction.Zero;
            }
        }

        /// <summary>
        /// Measured along the track for line and circle tracks; otherwise it is the unsigned length
        /// of the current translation.
        /// </summary>
        public virtual double DragValue
        {
            get
            {
                if (Track != null && (Track.IsGeometry<ILine>() || Track.IsGeometry<ICircle>()))
                    return GetDragValueAlongTrack(this.AbsoluteDragValue);

                return this.Transformation.Translation.Magnitude;
            }
        }

        /// <summary>
        /// For lines this returns the signed length of the current Transformation translation:
        /// positive along Direction, negative against it, and 0 when value equals StartValue or
        /// there is no translation. For circles it returns the angle from the start, held on the
        /// side of the current drag direction, then snapped as an angle and passed through
        /// ClampAround. Any other geometry gives 0.
        /// </summary>
        protected double GetDragValueAlongTrack(double value)
        {
            if (this.Track.IsGeometry<ILine>())
            {
                if (value.EqualLengths(this.StartValue))
                    return 0;

                Vector translation = this.Transformation.Translation;
                if (translation == Vector.Zero) 
                    return 0;

                double magnitude = translation.Magnitude;
                if (Vector.Dot(translation.Direction, this.Direction) < 0)
                    magnitude = -magnitude;
                return magnitude;
            }

            if (this.Track.IsGeometry<ICircle>())
            {
                double start = this.StartValue;
                double newValue;
                if (this.IsCurrentlyDraggingForward)
                {
                    // When dragging forward, a value behind the start counts as the start. For
                    // example, with start 1.0 and value 0.8, the angle is 0.
                    newValue = value.ClampMin(start) - start;
                }
                else
                {
                    newValue = value.ClampMax(start) - start;
                }

                newValue = ToolHelper.Snap(this.CurrentContext, newValue, DimensionValueType.Angle);

                return newValue.ClampAround(0, 4 * Math.PI, Accuracy.AngleAccuracy);
            }

            return 0;
        }

        /// <summary>
        /// The value is relative to StartValue: with start 3 and value 0.5, the parameter becomes
        /// 3.5. It goes through AbsoluteDragValue, so the first sign is recorded.
        /// </summary>
        public virtual void SetLocationFromValue(double value)
        {
            this.AbsoluteDragValue = this.StartValue + value;
        }

        /// <summary>
        /// For circles, a rotation about the axis by DragValue. Otherwise, a translation along the
        /// chord from StartLocation to DragLocation, whose length is replaced by the forced snap or
        /// by a snapped length.
        /// </summary>
        public override Matrix DraggingTransformation
        {
            get
            {
                ICircle circle = Track.GetGeometry<ICircle>();
                if (circle != null)
                    return Matrix.CreateRotationAboutAxis(circle.Axis, DragValue);

                Vector translation = this.DragLocation - this.StartLocation;

                double offset;
                // The reference offset is added before snapping and removed after, so the snapped
                // number is the displayed dimension. For example, with offset 1 and chord 2.3, if
                // Snap turns 3.3 into 3.5, the length becomes 2.5.
                if (!this.TrySnapOffset(out offset))
                    offset = ToolHelper.Snap(this.CurrentContext, translation.Magnitude + this.DimensionReferenceOffset,
                        DimensionValueType.Length) - this.DimensionReferenceOffset;
                translation = translation.Direction * offset;

                return Matrix.CreateTranslation(translation);
            }
        }

        /// <summary>
        /// Succeeds only when ForcedDistanceSnap has a value; that value then replaces the snapped
        /// length.
        /// </summary>
        bool TrySnapOffset(out double newOffset)
        {
            newOffset = 0;
            double? snapOffsetOverride = ForcedDistanceSnap;
            if (!snapOffsetOverride.HasValue)
                return false;
            newOffset = snapOffsetOverride.Value;
            return true;
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            // The early return keeps registering and unregistering paired, so the journal action
            // is never added twice or removed when absent.
            set
            {
                if (value == base.IsEnabled)
                    return;

                base.IsEnabled = value;
                RegisterJournalCommand(value);
            }
        }

        /// <summary>
        /// Unregisters only while enabled and registered, so disposal mirrors the IsEnabled setter.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && base.IsEnabled && dimensionEditJournalAction != null)
                RegisterJournalCommand(false);

            base.Dispose(disposing);
        }

        protected virtual string JournalCommandName
        {
            get { return name + "_EDIT_CMD"; }
        }

        JournalExecutableAction dimensionEditJournalAction;
        /// <summary>
        /// Enabling creates and adds a new action each time; disabling uses the stored one, so
        /// calls must alternate, as the IsEnabled setter ensures.
        /// </summary>
        private void RegisterJournalCommand(bool enable)
        {
            if (enable)
            {
                dimensionEditJournalAction = new JournalExecutableAction(this.JournalCommandName, false);
                dimensionEditJournalAction.Execute += dimensionEditJournalAction_Execute;
                JournalManager.Instance.JournalActionManager.Add(dimensionEditJournalAction);
            }
            else
            {
                dimensionEditJournalAction.Execute -= dimensionEditJournalAction_Execute;
                JournalManager.Instance.JournalActionManager.Remove(dimensionEditJournalAction);
            }
        }

        /// <summary>
        /// With symmetric thickening, the reference point is moved back by the inverse of the
        /// current drag, so the dimension spans both sides; Value doubles DragValue to match.
        /// </summary>
        public virtual Point3D DimensionReferenceLocation
        {
            get
            {
                if (this.ThickenSymmetric)
                    return DraggingTransformation.Inverse * Location;

                return Location;
            }
        }

        public virtual ValueInfo<double> DimensionType
        {
            get { return LengthValueInfo.Instance; }
        }

        protected virtual double DimensionReferenceOffset
        {
            get { return 0; }
        }

        /// <summary>
        /// With symmetric thickening, an entered total is split between the two sides: 10 becomes
        /// 5.
        /// </summary>
        public virtual double ProcessEnteredDimension(double value)
        {
            if (this.ThickenSymmetric)
                return value / 2;

            return value;
        }

        /// <summary>
        /// Once a track exists, a new one is ignored during a mouse operation and, unless
        /// needNoMouseDown is false, while any mouse button is held. The first assignment always
        /// applies. On success the drag state resets to the projection of Location, or to 0 for a
        /// null track.
        /// </summary>
        protected void SetTrack(ITrimmedCurve newTrack, bool needNoMouseDown = true)
        {
            if (track != null && this.MouseOperation != MouseOperation.None)
                return;

            if (track != null && needNoMouseDown && ((IHostWindow)this.Window).ActiveView.IsAnyMouseButtonDown)
                return;

            track = newTrack;
            if (track != null)
            {
                paramType = track.Parameterization.Type;
                ResetDragVariables(ProjectOnTrack (Location));
            }
            else
                this.ResetDragVariables(0);
        }

        private ITrimmedCurve track;
        public virtual ITrimmedCurve Track
        {
            get { return track; }
        }

        /// <summary>
        /// False when the ray misses the track; callers then leave the drag state unchanged.
        /// </summary>
        public virtual bool TryGetParamOnTrack(ILine ray, out double param)
        {
            double unused;
            return TrimHelper.TryGetParamOnTrack(Track, ray, out param, out unused, false);
        }

        /// <summary>
        /// Without a track this returns 0 and does not throw.
        /// </summary>
        public virtual double ProjectOnTrack(Point3D point)
        {
            if (Track == null)
                return 0;
            return Track.ProjectPoint(point).Param;
        }

        /// <summary>
        /// A ray that misses the track starts nothing. A hit starts the preview and resets the drag
        /// state to the hit parameter, so DragValue begins at 0.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
            double param;
            if (!TryGetParamOnTrack(cursorRay, out param))
                return;
            
            StartPreview();
            ResetDragVariables(param);
            OnDragStarted(EventArgs.Empty);
        }

        private HandleUIDimension rulerDimension;
        public virtual HandleUIDimension RulerDimension
        {
            get { return this.rulerDimension; }
        }

        HandleUIDimension offsetDimension;
        public HandleUIDimension OffsetDimension
        {
            get { return this.offsetDimension; }
        }

        public IList<HandleUIDimension> ParticularDimensions
        {
            get { return this.particularDimensions; }
        }

        /// <summary>
        /// Prefers the ruler, then the first particular dimension; null when there are neither.
        /// </summary>
        public HandleUIDimension PrimeDimension
        {
            get
            {
                if (this.rulerDimension != null)
                    return this.rulerDimension;

                if (this.particularDimensions.Count != 0)
                    return this.particularDimensions[0];

                return null;
            }
        }

        /// <summary>
        /// A new list on each call, ordered particular, ruler, offset; changing it does not change
        /// the handle.
        /// </summary>
        public IList<HandleUIDimension> HandleUIDimensions
        {
            get
            {
                List<HandleUIDimension> dimensions = new List<HandleUIDimension>(this.particularDimensions);
                if (this.rulerDimension != null)
                    dimensions.Add(this.rulerDimension);
                if (this.OffsetDimension != null)
                    dimensions.Add(this.OffsetDimension);
                return dimensions;
            }
        }

        private readonly Flag disablePreview = false;
        /// <summary>
        /// Returns true only when a dragged event was raised. A locked handle or a ray that misses
        /// the track leaves the drag value as it was.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            if (IsGeometryEffectivelyLocked)
                return false;

            // The projection is captured only at the first move, so
            // TransformToUndoViewTransformationDuringDrag compares against the view at drag start.
            if (!isDragging)
                initialDragTransform = CurrentContext.ActiveGraphics.Projection;

            isDragging = true;

            if (!TransformToUndoViewTransformationDuringDrag.IsIdentity)
                cursorRay = cursorRay.CreateTransformedCopy(TransformToUndoViewTransformationDuringDrag);

            double param;
            if (!TryGetParamOnTrack(cursorRay, out param))
                return false;

            // Listeners get the pre-drag event before results are hidden and before any snapping.
            OnPreDragged(EventArgs.Empty);

            HideSrResults();

            // dragging at a reduced sensitivity
            if (this.DraggingSensitivity != 1)
                param = startValue + (param - startValue) / DraggingSensitivity;

            // The raw value is kept for the circular direction test and for journal snap lookup.
            double unsnappedParam = param;

            SnapInstance snapInstance = Snap(cursorRay, ref param);

            // During journal playback the recorded snap may replace both the snap instance and the
            // parameter.
            if (Session.Current.IsJournalRunning)
                HandleHelper.GetJournalSnap(Window, this, unsnappedParam, ref snapInstance, ref param);

            // Circular tracks need the winding test, because a parameter that wraps past a full
            // turn would otherwise look like a jump backwards.
            if (paramType == ParamType.Circular && initialDragSign != 0)
            {
                // The result of CheckClockwiseChanged gives +1 when true and -1 when false. A sign
                // that differs from the current one is adopted, and the full-turn state is
                // cleared.
                bool dragSignChanged = UIDimensionHelper.CheckClockwiseChanged (initialDragSign > 0, unSnappedDragValue - startValue, param - startValue);
                int newDragSign = dragSignChanged ? 1 : -1;

                if (this.initialDragSign == newDragSign)
                {
                    // Both offsets from the start are passed through ClampAround with π, so the
                    // previous and current angles can be compared on the same turn.
                    double prevEntity = (unSnappedDragValue - startValue).ClampAround(Math.PI);
                    double currentEntity = (param - startValue).ClampAround(Math.PI);

                    if (!revolveThrough)
                    {
                        // because may be "reverse" that cause the double2PI sometimes not be cleared
                        this.snappedTwoPI = 0;
                    }
                    else if (this.initialDragSign > 0 &&
                             ((currentEntity < prevEntity && prevEntity > 1.5 * Math.PI && currentEntity < Math.PI / 2) ||
                             this.snappedTwoPI > 0))
                    {
                        // A forward drag jumping from above 1.5π to below π/2 has passed a full
                        // turn; for example, 6.1 to 0.2 sets this. Once set, it stays set while
                        // the drag continues forward.
                        this.snappedTwoPI = 1;
                    }
                    else if (this.initialDragSign < 0 &&
                             ((currentEntity > prevEntity && prevEntity < Math.PI / 2 && currentEntity > 1.5 * Math.PI) ||
                              this.snappedTwoPI < 0))
                    {
                        // The mirror case for a backward drag, from below π/2 to above 1.5π; once
                        // set, it stays set the same way.
                        this.snappedTwoPI = -1;
                    }
                    else
                    {
                        this.snappedTwoPI = 0;
                    }
                }
                else
                {
                    this.initialDragSign = newDragSign;
                    this.snappedTwoPI = 0;
                }
            }

            // Stored whether or not an event fires, so the next move compares against this one.
            unSnappedDragValue = unsnappedParam;
            // Small moves that do not change the parameter raise nothing, unless EndPreview forces
            // an update.
            if (!param.EqualLengths(absoluteDragValue) || forceUpdate)
            {
                if (this.initialDragSign == 0) 
                    this.initialDragSign = Accuracy.CompareDoubles(Track.Parameterization.ClampAround(param, this.absoluteDragValue) - this.absoluteDragValue, 0);
                this.absoluteDragValue = param;

                DragEventArgs e = new DragEventArgs(snapInstance);
                // Past a full turn the event carries exactly ±2π instead of DragValue.
                if (this.snappedTwoPI > 0)
                    e.Value = 2 * Math.PI;
                else if (this.snappedTwoPI < 0)
                    e.Value = -2 * Math.PI;
                else
                    e.Value = this.DragValue;

                OnDragged(e);

                UpdateTrackingId();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Values above 1 slow the handle relative to the cursor; see MouseMoved.
        /// </summary>
        protected virtual int DraggingSensitivity
        {
            get { return 1; }
        }

        /// <summary>
        /// By default nothing snaps and the parameter is left as it is.
        /// </summary>
        protected virtual SnapInstance Snap(ILine cursorRay, ref double dragValue)
        {
            return null;
        }

        public override void EndDrag(ILine cursorRay)
        {
            // isDragging is cleared here and again after EndPreview, whose final MouseMoved sets
            // it back.
            isDragging = false;

            Matrix viewToUndo = TransformToUndoViewTransformationDuringDrag;
            if (!viewToUndo.IsIdentity)
                cursorRay = cursorRay.CreateTransformedCopy(viewToUndo);

            double param;
            if (!TryGetParamOnTrack(cursorRay, out param))
            {
                // When the ray misses the track, only the view state is dropped and results hidden
                // during the drag are shown again.
                initialDragTransform = null;
                ReEnableSrResults();
                return;
            }

            // Stabilize the preview at the end of the pull
            EndPreview(cursorRay);
            isDragging = false;
            // The ToolTransformation setter rebases the drag state at the current value. After the
            // completion handlers run, the state is reset again to the projection of Location.
            ToolTransformation = Transformation;

            OnMouseOperationCompleted(EventArgs.Empty);
            ResetDragVariables(ProjectOnTrack(Location));

            initialDragTransform = null;

            ReEnableSrResults();
        }

        /// <summary>
        /// Drops the drag state and the preview and restores hidden results before the base abort
        /// runs.
        /// </summary>
        public override bool AbortMouseOperation()
        {
            ResetDragVariables(ProjectOnTrack(Location));
            IsPreview = false;
            ReEnableSrResults();
            return base.AbortMouseOperation();
        }

        /// <summary>
        /// True only when the active tool is a PullTool, its puller is not a SheetMetalEdgePuller,
        /// and both symmetric options are set.
        /// </summary>
        public bool ThickenSymmetric
        {
            get
            {
                PullTool pullTool = ((IHostWindow)this.Window).ActiveTool as PullTool;
                return (pullTool != null && !(pullTool.ActivePuller is SheetMetalEdgePuller) && pullTool.Options.PullSymetric && pullTool.Options.EnablePullSymetric);
            }
        }

        public bool AdvanceFocus()
        {
            if (this.IsGeometryEffectivelyLocked)
                return false;

            return false;
        }

        protected string DimensionText
        {
            get
            {
                // A non-empty short name is placed in front of the formatted value, joined by a
                // colon.
                if (!string.IsNullOrEmpty(this.DimensionType.ShortName))
                    return this.DimensionType.ShortName + ": " + ValueText;

                return ValueText;
            }
        }

        /// <summary>
        /// Returns an empty rectangle when Direction is zero, which makes Edit return without
        /// showing the box.
        /// </summary>
        protected virtual System.Drawing.Rectangle GetTextRectangle(IGraphics renderer, Matrix transformToWindow,
                                                                    string text)
        {
            Point3D location = this.DimensionReferenceLocation;
            Point3D endLocation = Transformation * Location;
            Direction direction = this.Direction;

            if (direction.IsZero)
                return System.Drawing.Rectangle.Empty;

            return LengthDimensionHelper.GetTextBoxLocation(renderer, this.CurrentContext.Units, transformToWindow * location,
                transformToWindow * endLocation, transformToWindow * direction, text, DimensionAppearance.Length);
        }

        private string ValueText
        {
            get { return this.DimensionType.Format(this.Value, this.Units); }
        }

        /// <summary>
        /// Doubled under symmetric thickening, so a DragValue of 5 shows as 10;
        /// ProcessEnteredDimension halves typed values to match.
        /// </summary>
        protected virtual double Value
        {
            get
            {
                if (!ThickenSymmetric)
                    return DragValue;

                return 2 * DragValue;
            }
        }

        /// <summary>
        /// Parses in the current units, then applies ProcessEnteredDimension; false when the text
        /// does not parse.
        /// </summary>
        protected bool ParseValue(string text, out double value)
        {
            if (!this.DimensionType.TryParse(text, this.Units, out value))
                return false;
            value = this.ProcessEnteredDimension(value);
            return true;
        }

        protected virtual bool AllowEdit
        {
            get { return true; }
        }

        /// <summary>
        /// Does nothing when the geometry is locked or editing is not allowed. editVisible stays
        /// raised for the whole time the dialog is open.
        /// </summary>
        public void Edit(string preloadText)
        {
            if (this.IsGeometryEffectivelyLocked)
                return;

            if (!this.AllowEdit)
                return;

            using (new SetFlag(this.editVisible, true, true))
            {
                // With no preload, the box opens with the current value; the form is also told
                // whether the text was preloaded.
                string text = string.IsNullOrEmpty(preloadText) ? this.ValueText : preloadText;

                // The modifier state is saved before the dialog, so the keys held at edit time go
                // with the result.
                ModifierKeyStatus save = ModifierKeyHelper.KeyOverrides;

                System.Drawing.Rectangle location = this.GetTextRectangle(((IHostWindow)this.Window).ActiveView, this.CurrentContext.TransformToWindow, text);

                if (location.IsEmpty)
                    return;

                using (SnapEditForm form = new SnapEditForm(((IHostWindow)this.Window).ActiveView, text, location, String.IsNullOrEmpty(preloadText)))
                {
                    form.TabEnabled = true;

                    // Empty text passes validation; text that fails ParseValue keeps the dialog
                    // open with an error.
                    form.Validating += (sender, e) =>
                    {
                        SnapEditForm snapEditForm = (SnapEditForm)sender;
                        double unused;
                        if (!string.IsNullOrEmpty(snapEditForm.SnapText) &&
                            !ParseValue(snapEditForm.SnapText, out unused))
                        {
                            snapEditForm.ErrorText = Properties.Resources.InvalidLength;
                            e.Cancel = true;
                        }
                    };

                    SnapEditFormResult result = form.ShowDialog(((IHostWindow)this.Window).ActiveView.Host.Control);

                    SwitchResult(form.SnapText, result, save);
                }
            }
        }

        /// <summary>
        /// OK and Next apply the parsed value. Text that does not parse only completes the
        /// operation. Escape writes a journal step and aborts. Other results do nothing.
        /// </summary>
        protected void SwitchResult(string snapText, SnapEditFormResult result, ModifierKeyStatus keyStatus)
        {
            switch (result)
            {
                case SnapEditFormResult.OK:
                case SnapEditFormResult.Next:
                    double value;
                    if (!this.ParseValue(snapText, out value))
                    {
                        // too complicated to revert if the user alters the location
                        this.OnMouseOperationCompleted(EventArgs.Empty);
                        break;
                    }

                    this.OnEdited(keyStatus, value);
                    break;
                case SnapEditFormResult.Escape:
                    JournalManager.Instance.WriteJournalStepLine("", "UI_CMD=Escape");
                    this.AbortMouseOperation();
                    break;
            }
        }


        public bool EditBoxVisible
        {
            get { return this.editVisible; }
        }


        /// <summary>
        /// Uses the modifier overrides in effect now.
        /// </summary>
        public virtual bool OnEdited(params double[] values)
        {
            return OnEdited(ModifierKeyHelper.KeyOverrides, values);
        }

        /// <summary>
        /// Acts only through the registered journal action. Parameters are the values followed by
        /// Alt, Ctrl and Shift; one value 12.5 with only Ctrl gives 12.5, False, True, False. It
        /// returns true even when no action is registered.
        /// </summary>
        protected bool OnEdited(ModifierKeyStatus status, params double[] values)
        {
            if (dimensionEditJournalAction != null)
            {
                int valuesLength = values.Length;
                int parametersLength = valuesLength + 3;
                string[] parameters = new string[parametersLength];
                for (int index = 0; index < values.Length; ++index)
                    parameters[index] = values[index].ToString();
                parameters[parametersLength - 3] = (status.AltPressed).ToString();
                parameters[parametersLength - 2] = (status.CtrlPressed).ToString();
                parameters[parametersLength - 1] = (status.ShiftPressed).ToString();
                dimensionEditJournalAction.OnExecute(parameters);
            }

            return true;
        }


        /// <summary>
        /// Reads the layout written by OnEdited. Fewer than one parameter throws. Exactly four
        /// parameters restore the recorded modifier keys. More than four give all but the last
        /// three as values; otherwise one value is read.
        /// </summary>
        void dimensionEditJournalAction_Execute(object sender, JournalActionEventArgs e)
        {
            ModifierKeyStatus save = ModifierKeyHelper.KeyOverrides;
            int paramsLength = e.Parameters.Length;
            if (paramsLength < 1)
                throw new ArgumentException(string.Format(Properties.Resources.NumberArgumentsException, 1, e.Parameters.Length));
            if (paramsLength == 4)
                ModifierKeyHelper.KeyOverrides = new ModifierKeyStatus(bool.Parse(e.Parameters[1]), bool.Parse(e.Parameters[2]), bool.Parse(e.Parameters[3]));

            int newParamsLength = paramsLength > 4 ? paramsLength - 3 : 1; // because some dimensions have two dimension(BoxDimension)
            double[] values = new double[newParamsLength];
            for (int index = 0; index < newParamsLength; ++index)
            {
                try
                {
                    // A parse failure after the first value stops reading at that index; a failure
                    // on the first value is rethrown.
                    values[index] = Double.Parse(e.Parameters[index]);
                }
                catch (Exception exception)
                {
                    if (index > 0)
                        newParamsLength = index;
                    else
                        throw exception;
                }
            }
            if (newParamsLength == 1)
            {
                bool wasDragging = this.isDragging;
                // Ctrl forces the dragging state for this one call, so the ruler size can be set
                // as well. The earlier state is restored right after.
                if (!this.isDragging && ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    // Holding Ctrl key to force a drag (so we can set the ruler size as well)
                    this.isDragging = true;
                }
                this.GoToValueInDrag(values[0]);
                this.isDragging = wasDragging;
            }
            else
            {
                GoToMultiValuesInDrag(values);
            }
            // The modifier overrides saved at entry are restored after the edit is replayed.
            ModifierKeyHelper.KeyOverrides = save;
        }

        public bool IsDriven
        {
            get { return this.isDriven; }
        }

        /// <summary>
        /// Forward when the direction is still unknown. Otherwise the current value is held on the
        /// initial sign's side of the start, and a non-negative offset counts as forward.
        /// </summary>
        protected virtual bool IsCurrentlyDraggingForward
        {
            get
            {
                if (this.initialDragSign == 0)
                    return true;

                double newValue;

                if (this.initialDragSign > 0)
                    newValue = this.Track.Parameterization.ClampMin(absoluteDragValue, startValue) - startValue;
                else
                    newValue = this.Track.Parameterization.ClampMax(absoluteDragValue, startValue) - startValue;

                return Accuracy.CompareDoubles(newValue, 0) >= 0;
            }
        }

        public virtual void GoToMultiValuesInDrag(params double[] values)
        {
        }

        /// <summary>
        /// Negated when dragging backwards, so a positive typed value extends the handle the way it
        /// was being dragged. The cursor then jumps to the new location.
        /// </summary>
        public virtual void GoToValueInDrag(double value)
        {
            if (!IsCurrentlyDraggingForward)
                value = -value;
            GoToRelativeValue(value);
            CurrentContext.ActiveGraphics.WarpCursor(DragLocation);
        }

        /// <summary>
        /// Raises isDriven unless dragging, or unless tempIsDragging says so. Snapping and preview
        /// are off for the whole cycle. It then runs a full started, dragged and completed cycle at
        /// StartValue plus value, and the event carries the value after ConvertGoToRelativeValue.
        /// </summary>
        public void GoToRelativeValue(double value, bool? tempIsDragging = null)
        {
            using (new SetFlag(this.isDriven, tempIsDragging.HasValue ? !tempIsDragging.Value : !this.IsDragging))
                using (new SetFlag(SnapManager.DisableSnapInHandleDimensionEntry, true))
                    using (new SetFlag(DisablePreview, true))
                    {
                        this.OnDragStarted(EventArgs.Empty);

                        SetLocationFromValue(value);

                        DragEventArgs e = new DragEventArgs();

                        ConvertGoToRelativeValue(ref value);

                        e.Value = value;

                        using (new SetWaitCursor(true))
                            OnDragged(e);

                        this.OnMouseOperationCompleted(EventArgs.Empty);
                    }
        }

        /// <summary>
        /// Lets derived handles change the value reported in the dragged event; by default it is
        /// unchanged.
        /// </summary>
        public virtual void ConvertGoToRelativeValue(ref double value)
        {
        }

        bool isLocked;
        bool ILockableHandle.IsLocked
        {
            get { return isLocked; }
            set { isLocked = value; }
        }

        /// <summary>
        /// Moves by the linear nudge distance for the nudge type.
        /// </summary>
        public virtual void Nudge(NudgeDirection direction, NudgeType type)
        {
            double delta = NudgeHelper.GetNudgeLinearDistance(CurrentContext, type);
            this.DoNudge(direction, type, delta);
        }

        /// <summary>
        /// Up adds delta and Down subtracts it; other directions are ignored.
        /// </summary>
        protected void DoNudge(NudgeDirection direction, NudgeType type, double delta)
        {
            switch (direction)
            {
                case NudgeDirection.Up:
                    GoToRelativeValue(delta);
                    break;
                case NudgeDirection.Down:
                    GoToRelativeValue(-delta);
                    break;
            }
        }

        /// <summary>
        /// The track moved by ToolTransformation; null without a track.
        /// </summary>
        public virtual Geometry.ICurve GetCurveForRuler()
        {
            return this.Track == null ? null : this.Track.CurveCreateTransformedCopy(this.ToolTransformation);
        }

        /// <summary>
        /// Uses DragValue as the parameter on the ruler curve.
        /// </summary>
        public virtual Point3D GetTargetPointForRuller()
        {
            return this.GetCurveForRuler().Evaluate(this.DragValue).Point;
        }

        /// <summary>
        /// A line gives a directed-distance projection, a circle an angle projection, and anything
        /// else null.
        /// </summary>
        public Geometry.Point3D? TryGetProjectedGeometry(OblaLio.IEvaluation eval)
        {
            Geometry.ICurve curve = this.GetCurveForRuler();
            Geometry.ILine line = curve as Geometry.ILine;
            if (line != null)
                return DirectedDistanceUIDimensionGeometry.TryGetProjectedBasePoint(eval, line);

            Geometry.ICircle circle = curve as Geometry.ICircle;
            if (circle != null)
                return AngleUIDimensionGeometry.TryGetProjectedBasePoint(eval, circle);

            return null;
        }

        /// <summary>
        /// Works only when both ruler and offset exist. With equal values and the ruler pointing
        /// along the offset, it flips when the ruler points against Direction. Otherwise it flips
        /// when the offset value exceeds the ruler value and the ruler points along the offset.
        /// </summary>
        internal void TrackRulerDimensionFlip()
        {
            if (this.RulerDimension != null && this.OffsetDimension != null)
            {
                Vector rulerDimVector = (RulerDimension.TargetPoint - RulerDimension.BasePoint);
                Vector offsetDimVector = (OffsetDimension.TargetPoint - OffsetDimension.BasePoint);

                if (Accuracy.LengthIsZero(OffsetDimension.Value - RulerDimension.Value) &&
                   Accuracy.LengthIsPositive(rulerDimVector.GetProjection(offsetDimVector.Direction)))
                {
                    RulerDimension.IsFlipped = Accuracy.LengthIsNegative(rulerDimVector.GetProjection(this.Direction));
                }
                else
                {
                    RulerDimension.IsFlipped = Accuracy.LengthIsPositive(OffsetDimension.Value - RulerDimension.Value)
                        && Accuracy.LengthIsPositive(rulerDimVector.GetProjection(offsetDimVector.Direction));
                }
            }
        }

        /// <summary>
        /// With a selection, an offset dimension but no ruler, the offset becomes the ruler. The
        /// prime dimension then gets focus.
        /// </summary>
        public void UpdateDimensionOnOnOperationCompleted()
        {
            // may change the ruler/offset dims
            if (this.CurrentContext.Selection.Count > 0 &&
                this.RulerDimension == null &&
                this.OffsetDimension != null)
            {
                // flip offset to ruler when nothing using it previous anymore
                this.rulerDimension = this.offsetDimension;
                this.offsetDimension = null;
            }

            if (this.PrimeDimension != null)
                this.RootUIObject.SetFocus(this.PrimeDimension.DimensionText);
        }

        /// <summary>
        /// The flip and the promotion run before the base call, so completion handlers see the
        /// final dimensions.
        /// </summary>
        protected override void OnMouseOperationCompleted(EventArgs e)
        {
            this.TrackRulerDimensionFlip();
            this.UpdateDimensionOnOnOperationCompleted();
            base.OnMouseOperationCompleted(e);
        }

        /// <summary>
        /// Replaces any existing offset dimension. An offset that lies on the ruler with the
        /// ruler's value is not added to the handle. Focus moves to it only when OkToStealFocus
        /// allows.
        /// </summary>
        public virtual void CreateOffsetDimension()
        {
            this.RemoveOffsetDimension();

            offsetDimension = HandleUIDimension.GetDimension(this, false, false);
            if (offsetDimension == null)
                return;

            // offset with zero distance should be removed
            if (rulerDimension != null && offsetDimension.Geometry.CoincidentWith(rulerDimension.Geometry) &&
                offsetDimension.Geometry.EqualValues(offsetDimension.Geometry.Evaluate(rulerDimension.TargetPoint).Value,
                                                         rulerDimension.Geometry.Evaluate(rulerDimension.TargetPoint).Value))
                return;

            this.SetupDimension(offsetDimension);

            if (this.OkToStealFocus())
                this.RootUIObject.SetFocus(offsetDimension.DimensionText);
        }

        /// <summary>
        /// When a dimension field has focus, this returns false if the field belongs to a chamfer
        /// setback handle that is dragging. It returns true if the field is this handle's ruler,
        /// except a cylinder radius, or belongs to another handle. A focused stalker text field
        /// keeps focus. With nothing focused it returns true.
        /// </summary>
        protected virtual bool OkToStealFocus ()
        {
            UIDimensionTextField field = RootUIObject.FocusedObject as UIDimensionTextField;
            if (field != null)
            {
                UIDimension dimension = field.Dimension;
                TrackTransformHandle handle = dimension.Parent as TrackTransformHandle;
                if (handle is PullChamferSetbackEdgeHandle && handle.IsDragging)
                    return false;
                return (dimension == RulerDimension && !(RulerDimension is PullCylinderHandle.RadiusDimension))
                    || (handle != null && handle != this);
            }

            UITextField edit = RootUIObject.FocusedObject as UITextField;
            if (edit != null && edit.Parent is TransformToolDimensionStalker)
                return false;

            return true;
        }

        /// <summary>
        /// The ruler is removed first, so the next check stops only when a derived RulerDimension
        /// still returns one. The base point is applied only for TranslateHandle parents.
        /// </summary>
        public virtual void CreateRulerDimension(bool both, bool focus, Point3D? basePoint)
        {
            RemoveRulerDimension();

            if (RulerDimension != null)
                return;

            rulerDimension = HandleUIDimension.GetDimension(this, true, both);
            if (rulerDimension == null)
                return;

            if (rulerDimension.Parent is TranslateHandle && basePoint.HasValue)
            {
                rulerDimension.TrySetBasePoint(basePoint.Value);
            }

            SetupDimension(rulerDimension);

            if (focus)
                this.RootUIObject.SetFocus(rulerDimension.DimensionText);
        }

        public virtual void CreateParticularDimensions(bool focus)
        {
        }

        /// <summary>
        /// Null is ignored; otherwise the dimension becomes a child of this handle.
        /// </summary>
        protected void SetupDimension(UIDimension dimension)
        {
            if (dimension == null)
                return;

            this.Add(dimension);
        }

        /// <summary>
        /// The dimension flips when the value changes sign; 3 to -2 flips it. The active tool is
        /// notified. Editing any dimension other than the offset removes the offset dimension, and
        /// hidden results are restored.
        /// </summary>
        public virtual void HandleUIDimensionSetValue(HandleUIDimension dimension, UIDimension.DimensionChangedEventArgs e)
        {
            Tool tool = (((IHostWindow)(this.Window)).ActiveTool as Tool);
            dimension.IsFlipped = !(Math.Sign(e.OldValue) == Math.Sign(e.NewValue));
            if (tool != null)
                tool.DimensionChanged(dimension, e);

            if (dimension != offsetDimension)
                if (offsetDimension != null)
                {
                    this.Remove(offsetDimension);
                    offsetDimension = null;
                }

            this.ReEnableSrResults();
        }

        /// <summary>
        /// KillDimension ignores null, so this is safe to call with no offset dimension.
        /// </summary>
        public void RemoveOffsetDimension()
        {
            KillDimension(offsetDimension);
            offsetDimension = null;
        }

        /// <summary>
        /// Same as RemoveOffsetDimension, for the ruler.
        /// </summary>
        public void RemoveRulerDimension()
        {
            KillDimension(rulerDimension);
            rulerDimension = null;
        }

        /// <summary>
        /// Kills each dimension before clearing the list, so none stays attached to the handle.
        /// </summary>
        public void RemoveParticularDimensions()
        {
            foreach (UIDimension dimension in this.particularDimensions)
            {
                this.KillDimension(dimension);
            }
            this.particularDimensions.Clear();
        }

        /// <summary>
        /// Leaves reanchoring before removal and disposes last, after the dimension is detached.
        /// </summary>
        protected void KillDimension(UIDimension dimension)
        {
            if (dimension == null)
                return;

            dimension.ExitReanchor();
            this.Remove(dimension);
            dimension.Dispose();
        }

        public virtual bool DoDimensionChanged(ValueChangedEventArgs<double> e)
        {
            return false;
        }

        public virtual bool DisableWhenOtherHandleIsDragging
        {
            get { return false; }
        }

        public Flag DisablePreview
        {
            get { return this.disablePreview; }
        }

        /// <summary>
        /// Preview is on only when ToolHelper.IsPreview says so at mouse down.
        /// </summary>
        public void StartPreview()
        {
            this.IsPreview = ToolHelper.IsPreview();
        }

        /// <summary>
        /// When a preview or special results are active, this clears the preview and replays
        /// MouseMoved with forceUpdate. That raises one final dragged event at the ray even if the
        /// parameter did not change.
        /// </summary>
        public void EndPreview(ILine cursorRay)
        {
            if (this.IsPreview || GraphicsSceneContext.SpecialResultsActive)
            {
                this.IsPreview = false;
                using (new SetWaitCursor(false))
                {
                    using (new SetFlag(forceUpdate, true))
                    {
                        this.MouseMoved(cursorRay);
                    }
                }
            }
        }

        public bool ForceUpdate
        {
            get { return this.forceUpdate; }
        }

        public virtual void RenderPreview(IGraphics render, double pixelSize)
        {
        }

        bool isPreview;
        /// <summary>
        /// Reads false while DisablePreview is raised, for example during GoToRelativeValue.
        /// </summary>
        public bool IsPreview
        {
            get { return this.isPreview && !this.DisablePreview.Value; }
            protected set { this.isPreview = value; }
        }

        public bool IsHandleSelected
        {
            get { return this.SelectedHandle == this; }
        }

        /// <summary>
        /// The focused handle of the active tool; null when the active tool is not a Tool.
        /// </summary>
        public IInteractionHandler SelectedHandle
        {
            get
            {
                if ((((IHostWindow)(this.Window)).ActiveTool as Tool) != null)
                    return (((IHostWindow)(this.Window)).ActiveTool as Tool).FocusedHandle;
                else
                    return null;
            }
        }

        public virtual IDerivedValue DefaultDerivedValue
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Skipped when special results are inactive, when this is a special results handle, when
        /// the window is not a GraphicsWindow or does not hide results while dragging, or when the
        /// only selection is a sketch datum.
        /// </summary>
        protected void HideSrResults()
        {
            if (!ApplicationHelper.Instance.SpecialResultsActive || this is ISpecialResultsHandle)
                return;

            GraphicsWindow gw = InteractionWindow.ActiveWindow as GraphicsWindow;
            if (gw == null)
                return;

            if (!gw.HideSrResultsWhileDragging)
                return;

            if (InteractionWindow.ActiveWindow.RootContext.Selection.Count == 1)
            {
                IDatum datum = InteractionWindow.ActiveWindow.RootContext.Selection.GetFirstMember() as IDatum;
                if (datum != null && datum.Type == DatumType.Sketch)
                {
                    return;
                }
            }

            // Hide result
            bool resultEnabled = false;
            if (MainForm.Instance.SpecialResults != null) 
            {
                if (MainForm.Instance.SpecialResults.ResultShown)
                {
                    if (MainForm.Instance.SpecialResults.CutPlaneOn)
                    {
                        resultEnabled = MainForm.Instance.SpecialResults.IsClippingPlane;
                    }
                    else
                    {
                        resultEnabled = true;
                    }
                }
            }

            if (resultEnabled)
            {
                TransformTool transformTool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool as TransformTool;
                // Results stay visible in the section-plane mode of a TransformTool.
                if (transformTool == null || transformTool.Mode != TransformToolMode.SectionPlane)
                {
                    gw.TemporarilyDisableResults = true;
                    SpecialResultsModule srModule = MainForm.Instance.SpecialResults;
                    srModule.DisableApolloDisplay(VisualizationTool.VisualizationToolType.Deformation);
                    srModule.DisableApolloDisplay(VisualizationTool.VisualizationToolType.SpecialResults);
                    gw.ForceUpdateSrTransparency();
                    srResultsHiddenByMouseDown = true;
                }
            }        
        }

        /// <summary>
        /// The special results display returns only when deformation is off. Clearing the flag
        /// makes repeated calls do nothing.
        /// </summary>
        protected void ReEnableSrResults()
        {
            if (srResultsHiddenByMouseDown)
            {
                GraphicsWindow gw = InteractionWindow.ActiveWindow as GraphicsWindow;
                if (gw != null)
                {
                    ((IHostWindow)InteractionWindow.ActiveWindow).TemporarilyDisableResults = false;
                    SpecialResultsModule srModule = MainForm.Instance.SpecialResults;
                    srModule.EnableApolloDisplay(VisualizationTool.VisualizationToolType.Deformation);
                    if (!srModule.DeformationOn)
                    {
                        srModule.EnableApolloDisplay(VisualizationTool.VisualizationToolType.SpecialResults);
                        srModule.EnsureSrPlaneLocation();
                    }
                    gw.ForceUpdateSrTransparency();
                    srResultsHiddenByMouseDown = false;
                }        
            }
        }

        /// <summary>
        /// Every assignment rebases the drag state at the current absoluteDragValue, so later
        /// DragValue readings are measured from there.
        /// </summary>
        public sealed override Matrix ToolTransformation
        {
            get { return base.ToolTransformation; }
            set
            {
                base.ToolTransformation = value;
                this.ResetDragVariables(this.absoluteDragValue);
            }
        }
    }
}
