/*
 * Builds a group of interactive handles around the frame held by the handle data and keeps that
 * frame in step with drags. The group can hold move, options, per-axis translate, aux, rotate,
 * on-plane and scale handles, each switched on by a flag in the config. Drag events from aux and
 * scale handles go to the config's aux callbacks. Drag events from the other handles go to its
 * main callbacks, move the frame relative to the frame recorded at drag start (snapping to the
 * preselection point when one exists) and push the same transform to sibling handles. When a drag
 * completes or aborts, the whole set is torn down and rebuilt at the resulting frame. Visibility
 * follows the cursor's distance from the frame origin, plus a timed full-opacity flash after
 * creation that fades out on timer threads under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Disco.Handles
{
    internal class SpecialResultsHandleGroup : IDisposable
    {
        #region Fields
        /// <summary>
        /// Zone radius and inner opacity limit in screen pixels; it is multiplied by the view's
        /// PixelSize to get model units, e.g. 30 × 0.5 = 15 units.
        /// </summary>
        private const int zoneRadius = 30;
        /// <summary>
        /// Passed as the scale argument to the options, move, translate, aux and scale handles;
        /// rotate and on-plane handles use circles of fixed radius 1 instead.
        /// </summary>
        private static double handleRadius = 1;
        /// <summary>
        /// Forced opacity during the creation flash: 255 right after creation, lowered by the fade
        /// timer, and 0 meaning no override, so HandleOpacity falls back to cursor distance.
        /// </summary>
        private int opacityOverride;

        /// <summary>
        /// Captured once at construction; all view queries and handle registration use this window
        /// even if another window becomes active later.
        /// </summary>
        private IInteractionWindow window;
        private SpecialResultsMoveHandleGroupConfig handleInfo;
        /// <summary>
        /// Frame the current drag is measured from; it is set at drag start, used as the base of
        /// every drag transform and restored on abort.
        /// </summary>
        private IFrame startHandleFrame;
        private ICollection<TransformHandle> handles;

        /// <summary>
        /// Set once the flash has run out or been cancelled and never cleared here, so later calls
        /// to CreateHandles skip the flash.
        /// </summary>
        private bool faded;
        /// <summary>
        /// One-shot 1 s delay that holds full opacity before the fade starts.
        /// </summary>
        private Timer handleOpaqueTimer;
        /// <summary>
        /// Repeating 100 ms tick that lowers opacityOverride; it stops itself when the value
        /// reaches 0.
        /// </summary>
        private Timer handleFadeTimer;
        /// <summary>
        /// Guards opacityOverride and faded, since System.Timers.Timer raises Elapsed on
        /// thread-pool threads while the rendering properties read these values.
        /// </summary>
        private readonly object fadeLock = new object();
        #endregion

        /// <summary>
        /// The group of handles handleInfo asks for, at the frame of handleData, in the active
        /// window; the handles are shown at once.
        /// </summary>
        public SpecialResultsHandleGroup(IFrame startFrame, SpecialResultsMoveHandleGroupConfig handleInfo, IHandleData handleData)
        {
            // Later view queries and handle registration go through this captured window, not
            // whichever window is active at that time.
            this.window = InteractionWindow.ActiveWindow;
            this.handleInfo = handleInfo;
            // HandleData must be set before CreateHandles, because Frame reads HandleData.Frame
            // for the origin and axes.
            this.HandleData = handleData;
            this.startHandleFrame = startFrame;
            CreateHandles();
        }

        #region Properties
        /// <summary>
        /// Frame reads and writes through this object, so it must stay non-null while the group is
        /// in use.
        /// </summary>
        public IHandleData HandleData { get; set; }

        /// <summary>
        /// HandleDragStarted overwrites this with Frame at every drag start.
        /// </summary>
        public IFrame StartFrame
        {
            get { return startHandleFrame; }
            set
            {
                if (startHandleFrame != value)
                    startHandleFrame = value;
            }
        }

        /// <summary>
        /// Setting Frame updates only HandleData.Frame; the handles keep the positions they were
        /// built with until UpdateOtherHandles, a drag transform or a rebuild moves them.
        /// </summary>
        public IFrame Frame
        {
            get { return HandleData.Frame; }
            set
            {
                if (HandleData.Frame != value)
                    HandleData.Frame = value;
            }
        }

        public ICollection<TransformHandle> ChildrenHandles
        {
            get { return handles; }
        }

        public SpecialResultsHandleType Type
        {
            get { return handleInfo.Type; }
        }

        public bool IsDragging
        {
            get { return handles.Any(h => h.IsDragging); }
        }

        /// <summary>
        /// While set, ExpandHandles and RenderHoverHandles return true and HandleOpacity gives 255;
        /// UpdatePinned clears it once the mouse leaves every handle.
        /// </summary>
        public bool Pinned { get; set; }
        /// <summary>
        /// Set when a main drag starts with Ctrl held; cleared by mouse up on move or scale handles
        /// and by every ClearHandles, so it lasts for one drag at most.
        /// </summary>
        public bool IsCopy { get; private set; }

        /// <summary>
        /// The checks run in a fixed order. View manipulation always wins, then hover or drag on
        /// any non-scale handle, then Pinned, and only then the vetoes: a mouse button down with no
        /// handle hit, or a drag by a UI object outside this group. If none applies, the handles
        /// expand.
        /// </summary>
        public bool ExpandHandles
        {
            get
            {
                if (window.ViewManipulation != ViewManipulation.None)
                    return false;

                foreach (TransformHandle handle in handles)
                {
                    // The scale handle is skipped; every other handle must implement
                    // ISpecialResultsHandle or the cast below throws.
                    if ((handle is SpecialResultsScaleHandle))
                        continue;

                    if (((ISpecialResultsHandle)handle).MouseInHandle || handle.IsDragging)
                        return true;
                }

                if (Pinned)
                    return true;

                // A button pressed on empty space, with no handle under the cursor, keeps the
                // handles collapsed.
                if (window.ActiveView.IsAnyMouseButtonDown && window.HandleHit == null)
                    return false;

                // A drag owned by some other UI object in either root collapses this group so it
                // does not compete with that drag.
                if (window.RootUIObject.UIObjects.Any(o => !handles.Contains(o) && o.IsDragging))
                    return false;

                if (window.PersistentRootUIObject.UIObjects.Any(o => !handles.Contains(o) && o.IsDragging))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// All is true when no ISpecialResultsHandle is hovered, and also when none is present, so
        /// Pinned becomes false in both cases; this method never sets Pinned to true.
        /// </summary>
        public void UpdatePinned()
        {
            if (handles.OfType<ISpecialResultsHandle>().All(h => !h.MouseInHandle))
            {
                Pinned = false;
            }
        }

        /// <summary>
        /// Persistent handles are always rendered; only hover handles depend on the cursor.
        /// </summary>
        public bool RenderPersistentHandles
        {
            get { return true; }
        }

        /// <summary>
        /// Unlike ExpandHandles, the final answer is IsInZone, so when no earlier check decides,
        /// hover handles show only while the cursor ray passes near the frame origin.
        /// </summary>
        public bool RenderHoverHandles
        {
            get
            {
                if (window.ViewManipulation != ViewManipulation.None)
                    return false;

                // During the creation flash, hover handles show even outside the zone. IsInZone is
                // read only while an override is active, and if the cursor is in the zone that
                // read cancels the flash, after which the later checks decide.
                if (opacityOverride > 0 && !IsInZone)
                    return true;

                if (IsDragging || Pinned)
                    return true;

                if (window.ActiveView.IsAnyMouseButtonDown && window.HandleHit == null)
                    return false;

                if (window.RootUIObject.UIObjects.Any(o => !handles.Contains(o) && o.IsDragging))
                    return false;

                if (window.PersistentRootUIObject.UIObjects.Any(o => !handles.Contains(o) && o.IsDragging))
                    return false;

                return IsInZone;
            }
        }

        /// <summary>
        /// Returns 0 to 255: the flash override first, then full opacity while pinned or dragging,
        /// otherwise a linear falloff by the distance from the frame origin to the cursor ray.
        /// </summary>
        public int HandleOpacity
        {
            get
            {
                // Only the override read is locked; the remaining inputs are not written by the
                // timers.
                lock (fadeLock)
                {
                    if (opacityOverride > 0)
                        return opacityOverride;
                }

                if (Pinned || handles.Any(h => h.IsDragging))
                    return 255;

                // The pixel limits become model units, so the falloff looks the same on screen at
                // any zoom.
                double pixelSize = window.ActiveView.PixelSize;
                double zoneIn = zoneRadius * pixelSize;
                double zoneOut = 102 * pixelSize;

                double pctDist = DistanceToCursorRay;
                if (pctDist < zoneIn)
                    pctDist = zoneIn;

                if (pctDist > zoneOut)
                    pctDist = zoneOut;

                // The distance is clamped to the range from zoneIn (30 px) to zoneOut (102 px),
                // and the ratio runs from 1 at zoneIn to 0 at zoneOut.
                double ratio = (zoneOut - pctDist) / (zoneOut - zoneIn);

                // For example, with PixelSize 1 and a distance of 66, ratio is (102 - 66) / 72 =
                // 0.5 and the cast truncates 127.5 to 127; distances of 30 or less give 255, and
                // 102 or more give 0.
                return (int)(255 * ratio);
            }
        }

        /// <summary>
        /// Tests whether the cursor line hits a sphere around the frame origin. When it does, it
        /// also cancels the creation flash, so reading this property can change HandleOpacity.
        /// </summary>
        public bool IsInZone
        {
            get
            {
                double zone;
                // While a rotate handle reports a track radius, the zone is 10% larger than that
                // radius, e.g. 40 gives 44, so the ring lies inside it; otherwise the zone is 30
                // pixels in model units.
                if (SpecialResultsRotateHandle.TrackRadius != null)
                    zone = SpecialResultsRotateHandle.TrackRadius.Value * 1.1;
                else
                    zone = zoneRadius * window.ActiveView.PixelSize;

                bool result = window.ActiveView.GetSphereIntersection(Frame.Origin, zone, window.ActiveView.CursorLine, out _);
                if(result)
                    CancelFadeTimers();

                return result;
            }
        }

        /// <summary>
        /// Perpendicular distance from the frame origin to the cursor line, found by projecting the
        /// origin onto the line and measuring from the origin to that projected point.
        /// </summary>
        public double DistanceToCursorRay
        {
            get
            {
                Point3D anchorPos = Frame.Origin;
                Point3D closestPoint = window.ActiveView.CursorLine.ProjectPoint(anchorPos).Point;
                return Point3D.GetDistanceOfTwoPoints(anchorPos, closestPoint);
            }
        }
        #endregion


        #region Event Handlers For Anchor
        /// <summary>
        /// Starts the creation flash: full opacity now, held for 1 s by the one-shot timer, then
        /// handed to the fade timer; nothing happens once faded is set.
        /// </summary>
        private void OnHandlesCreated()
        {
            if (!faded)
            {
                opacityOverride = 255;

                if (handleOpaqueTimer == null)
                {
                    handleOpaqueTimer = new Timer(1000);
                    // The handler is added once, when the timer is created. Dispose removes it.
                    handleOpaqueTimer.Elapsed += handleOpaqueTimer_Elapsed;
                }

                // With AutoReset false the delay fires once per start, so a rebuild before fading
                // restarts the 1 s hold.
                handleOpaqueTimer.AutoReset = false;
                handleOpaqueTimer.Start();
            }
        }

        /// <summary>
        /// Runs on a timer thread after the hold; it creates the fade timer on first use and starts
        /// it repeating.
        /// </summary>
        private void handleOpaqueTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (handleFadeTimer == null)
            {
                handleFadeTimer = new Timer(100);
                handleFadeTimer.Elapsed += handleFadeTimer_Elapsed;
            }

            handleFadeTimer.AutoReset = true;
            handleFadeTimer.Start();
        }

        private void handleFadeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (fadeLock)
            {
                if (faded)
                    return;

                // Each 100 ms tick removes 12, so from 255 it takes 22 ticks, about 2.2 s: 255 -
                // 12 × 21 = 3, and the 22nd tick clamps to 0.
                opacityOverride -= 12;

                if (opacityOverride <= 0)
                    opacityOverride = 0;

                if (opacityOverride == 0)
                {
                    ((Timer)sender).Stop();
                    faded = true;
                }
            }
        }

        /// <summary>
        /// Ends the flash at once and marks it done: both timers stop and the override drops to 0,
        /// so cursor distance decides opacity from then on.
        /// </summary>
        private void CancelFadeTimers()
        {
            lock (fadeLock)
            {
                if (faded)
                    return;

                if (handleOpaqueTimer != null)
                    handleOpaqueTimer.Stop();

                if (handleFadeTimer != null)
                    handleFadeTimer.Stop();

                opacityOverride = 0;
                faded = true;
            }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Removes and disposes every handle; the group and its frame remain, and Show builds a
        /// fresh set.
        /// </summary>
        public void Hide()
        {
            ClearHandles();
        }

        /// <summary>
        /// CreateHandles replaces the list without clearing it, so Show should follow Hide;
        /// otherwise the earlier handles stay in the persistent root.
        /// </summary>
        public void Show()
        {
            CreateHandles();
        }

        /// <summary>
        /// ClearHandles runs first, while window is still set, so the handles leave the persistent
        /// root before the references are dropped.
        /// </summary>
        public void Dispose()
        {
            ClearHandles();

            window = null;
            handleInfo = null;
            handles = null;
            // This clears the frame inside HandleData through the Frame setter, not a field of
            // this class.
            Frame = null;
            startHandleFrame = null;

            if (handleOpaqueTimer != null)
            {
                handleOpaqueTimer.Elapsed -= handleOpaqueTimer_Elapsed;
                handleOpaqueTimer.Dispose();
                handleOpaqueTimer = null;
            }

            if (handleFadeTimer != null)
            {
                handleFadeTimer.Elapsed -= handleFadeTimer_Elapsed;
                handleFadeTimer.Dispose();
                handleFadeTimer = null;
            }

            Pinned = false;
        }

        /// <summary>
        /// Builds a new handle list from the current Frame and the config flags in a fixed order:
        /// options, move, then translate and aux for each axis, then rotations, on-plane handles
        /// and scale. Only a flag equal to true adds its handle.
        /// </summary>
        private void CreateHandles()
        {
            double scale = handleRadius;
            Point3D origin = Frame.Origin;
            Direction dirX = Frame.DirX;
            Direction dirY = Frame.DirY;
            Direction dirZ = Frame.DirZ;

            handles = new List<TransformHandle>();
            TransformHandle handle;
            
            if (handleInfo.OptionOn == true)
            {
                // The options handle also receives the Frame; drags and UpdateOtherHandles later
                // replace it through HandleFrame.
                var optionHandle = new SpecialResultsOptionsHandle(this, window, origin, scale, Frame);

                if (handleInfo.OptionsHint != null)
                    optionHandle.Hint = handleInfo.OptionsHint;

                handles.Add(optionHandle);
            }

            #region Move Handle
            // The move handle is added whatever the config says.
            handle = new SpecialResultsMoveHandle(this, window, origin, scale);
            handles.Add(handle);
            #endregion


            // The plane normal to X and the line along X are shared by the X translate and aux
            // handles; Y and Z below follow the same pattern.
            Plane plnX = new Plane(origin, dirX);
            Line lineX = new Line(origin, dirX);

            #region X Translation
            if (handleInfo.DirXOn == true)
            {
                handle = new SpecialResultsTranslateHandle(this, window, plnX, origin, lineX, scale, HandleAxis.X);
                handles.Add(handle);
            }
            #endregion

            #region X Aux
            if (handleInfo.AuxXOn == true)
            {
                handle = new SpecialResultsAuxHandle(this, window, plnX, origin, lineX, scale, HandleAxis.X);
                if (handleInfo.AuxXHint != null)
                    ((SpecialResultsAuxHandle)handle).Hint = handleInfo.AuxXHint;
                handles.Add(handle);
            }
            #endregion

            Plane plnY = new Plane(origin, dirY);
            Line lineY = new Line(origin, dirY);

            #region Y Translation
            if (handleInfo.DirYOn == true)
            {
                handle = new SpecialResultsTranslateHandle(this, window, plnY, origin, lineY, scale, HandleAxis.Y);
                handles.Add(handle);
            }
            #endregion

            #region Y Aux
            if (handleInfo.AuxYOn == true)
            {
                handle = new SpecialResultsAuxHandle(this, window, plnY, origin, lineY, scale, HandleAxis.Y);
                if (handleInfo.AuxYHint != null)
                    ((SpecialResultsAuxHandle)handle).Hint = handleInfo.AuxYHint;
                handles.Add(handle);
            }
            #endregion

            Plane plnZ = new Plane(origin, dirZ);
            Line lineZ = new Line(origin, dirZ);

            #region Z Translation
            if (handleInfo.DirZOn == true)
            {
                handle = new SpecialResultsTranslateHandle(this, window, plnZ, origin, lineZ, scale, HandleAxis.Z);
                handles.Add(handle);
            }
            #endregion

            #region Z Aux
            if (handleInfo.AuxZOn == true)
            {
                handle = new SpecialResultsAuxHandle(this, window, plnZ, origin, lineZ, scale, HandleAxis.Z);
                if (handleInfo.AuxZHint != null)
                    ((SpecialResultsAuxHandle)handle).Hint = handleInfo.AuxZHint;
                handles.Add(handle);
            }
            #endregion

            #region X Rotation
            if (handleInfo.RotXOn == true)
            {
                // The X rotation ring has radius 1 and lies in the plane spanned by Y and Z,
                // paired with the X-normal plane; the Y and Z rings follow the same pattern.
                handle = new SpecialResultsRotateHandle(this, window, new Circle(origin, dirY, dirZ, 1), plnX, HandleAxis.X);
                handles.Add(handle);
            }
            #endregion

            #region Y Rotation
            if (handleInfo.RotYOn == true)
            {
                handle = new SpecialResultsRotateHandle(this, window, new Circle(origin, dirX, dirZ, 1), plnY, HandleAxis.Y);
                handles.Add(handle);
            }
            #endregion

            #region Z Rotation
            if (handleInfo.RotZOn == true)
            {
                handle = new SpecialResultsRotateHandle(this, window, new Circle(origin, dirX, dirY, 1), plnZ, HandleAxis.Z);
                handles.Add(handle);
            }
            #endregion

            #region X Plane
            if (handleInfo.PlaneYZOn == true)
            {
                // On-plane handles are named by their normal axis: PlaneYZOn gives the handle with
                // axis X, whose circle spans Y and Z.
                handle = new SpecialResultsOnPlaneHandle(this, window, new Circle(origin, dirY, dirZ, 1), HandleAxis.X);
                handles.Add(handle);
            }
            #endregion

            #region Y Plane
            if (handleInfo.PlaneZXOn == true)
            {
                handle = new SpecialResultsOnPlaneHandle(this, window, new Circle(origin, dirX, dirZ, 1), HandleAxis.Y);
                handles.Add(handle);
            }
            #endregion

            #region Z Plane
            if (handleInfo.PlaneXYOn == true)
            {
                handle = new SpecialResultsOnPlaneHandle(this, window, new Circle(origin, dirX, dirY, 1), HandleAxis.Z);
                handles.Add(handle);
            }
            #endregion

            #region Scale Sphere
            if (handleInfo.ScaleOn == true)
            {
                handle = new SpecialResultsScaleHandle(this, window, origin, scale);
                handles.Add(handle);
            }
            #endregion


            // Every handle is enabled and registered with the persistent root. The options handle
            // is wired through config actions rather than events, and only scale and move handles
            // also forward MouseUp.
            foreach (TransformHandle h in handles)
            {
                h.IsEnabled = true;

                if (h is SpecialResultsOptionsHandle)
                {
                    SpecialResultsOptionsHandle oHandle = (SpecialResultsOptionsHandle)h;

                    oHandle.MouseEnterAction = handleInfo.OptionsMouseEnterAction;
                    oHandle.MouseDownAction = handleInfo.OptionsMouseDownAction;
                    oHandle.MouseUpAction = handleInfo.OptionsMouseUpAction;
                }
                else
                {

                    if (h is SpecialResultsScaleHandle)
                        ((SpecialResultsScaleHandle)h).MouseUp += HandleMouseUp;

                    if (h is SpecialResultsMoveHandle)
                        ((SpecialResultsMoveHandle)h).MouseUp += HandleMouseUp;

                    // These subscriptions must mirror the unsubscriptions in ClearHandles exactly.
                    h.DragStarted += HandleDragStarted;
                    h.Dragged += HandleDragged;
                    h.MouseOperationCompleted += HandleMouseOperationCompleted;
                    h.MouseOperationAborted += HandleMouseOperationAborted;
                }

                window.PersistentRootUIObject.UIObjects.Add(h);
            }

            // The flash starts only after all handles are registered.
            OnHandlesCreated();
        }

        /// <summary>
        /// Undoes CreateHandles handle by handle: it drops the options actions, detaches events,
        /// removes each handle from the persistent root and disposes it, then empties the list. It
        /// also clears IsCopy.
        /// </summary>
        private void ClearHandles()
        {
            IsCopy = false;

            foreach (TransformHandle h in handles)
            {
                if (h is SpecialResultsOptionsHandle)
                {
                    SpecialResultsOptionsHandle oHandle = (SpecialResultsOptionsHandle)h;

                    oHandle.MouseEnterAction = null;
                    oHandle.MouseDownAction = null;
                    oHandle.MouseUpAction = null;
                }
                else
                {
                    if (h is SpecialResultsScaleHandle)
                        ((SpecialResultsScaleHandle)h).MouseUp -= HandleMouseUp;

                    if (h is SpecialResultsMoveHandle)
                        ((SpecialResultsMoveHandle)h).MouseUp -= HandleMouseUp;

                    h.DragStarted -= HandleDragStarted;
                    h.Dragged -= HandleDragged;
                    h.MouseOperationCompleted -= HandleMouseOperationCompleted;
                    h.MouseOperationAborted -= HandleMouseOperationAborted;
                }

                // Removal from the root is skipped when no window is held.
                if (window != null)
                    window.PersistentRootUIObject.UIObjects.Remove(h);

                if (!h.IsDisposed)
                    h.Dispose();
            }

            handles.Clear();
        }

        /// <summary>
        /// Rebuilds the set at the current Frame; this is how drag completion and abort move the
        /// handles to the final frame.
        /// </summary>
        private void ResetHandles()
        {
            ClearHandles();
            CreateHandles();
        }

        /// <summary>
        /// Gives every non-anchor handle the transform and points the options handle at the current
        /// Frame. Unlike the drag loop, it skips no handle, and a null transform only refreshes the
        /// options frame.
        /// </summary>
        public void UpdateOtherHandles(Matrix transform)
        {
            foreach (TransformHandle h in handles)
            {
                if (h == null)
                    continue;

                if (h is SpecialResultsOptionsHandle)
                    ((SpecialResultsOptionsHandle)h).HandleFrame = Frame;

                if (!h.IsAnchorHandle && transform != null)
                    h.ToolTransformation = transform;
            }
        }

        /// <summary>
        /// Re-anchors the frame to a preselected face after a drag. This happens only when the
        /// preselection is a physics condition display whose first location evaluates to a nominal
        /// face; the new frame then sits at the face midpoint, with Z from its selection box frame.
        /// Any missing link, or an empty box, leaves the frame unchanged.
        /// </summary>
        private void SetNewFrameForPhysicsObject()
        {
            IRootContext rootContext = window?.RootContext;
            if (window == null || rootContext == null)
                return;

            IInteractionContext ic = window.GetActiveContext<IInteractionContext>();
            if (ic == null)
                return;

            IPhysicsConditionDisplay display = rootContext.Preselection as IPhysicsConditionDisplay;
            if (display != null && display.Locations.Any())
            {
                INominalFace newNf = display.Locations.First().Eval as INominalFace;
                if (newNf != null)
                {
                    var proj = FaceGeometry.MidPoint(newNf.ModelerFace);
                    OrientedBox box = OrientedBox.GetSelectionBox(ic, newNf, startHandleFrame, false);
                    if (box.IsEmpty)
                        return;

                    Frame newFrame = new Frame(proj, box.Frame.DirZ);
                    // The transform runs from the drag start frame, and Frame is rebuilt from
                    // startHandleFrame, so the result replaces the drag result rather than adding
                    // to it.
                    Matrix transform = Matrix.CreateTransformFromFrameToFrame(startHandleFrame, newFrame);

                    Frame = startHandleFrame.CreateTransformedCopy(transform);
                    UpdateOtherHandles(transform);
                }
            }
        }
        #endregion


        #region Event Handlers For Handles
        /// <summary>
        /// Only move and scale handles reach this; it ends copy mode and forwards to the config
        /// callback.
        /// </summary>
        private void HandleMouseUp(Object sender, EventArgs e)
        {
            IsCopy = false;

            if (handleInfo.MouseUp != null)
                handleInfo.MouseUp(sender, e);
        }

        /// <summary>
        /// Aux and scale handles go to the aux callback; all other handles can turn on copy mode
        /// with Ctrl and go to the main callback.
        /// </summary>
        private void HandleDragStarted(Object sender, EventArgs e)
        {
            if (!(sender is TransformHandle))
                return;

            SpecialResultsScaleHandle scale_handle = sender as SpecialResultsScaleHandle;

            if (sender is SpecialResultsAuxHandle || scale_handle != null)
            {
                if (handleInfo.AuxHandleDragStarted != null)
                    handleInfo.AuxHandleDragStarted((TransformHandle)sender, e);
            }
            else
            {
                if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
                    IsCopy = true;

                if (handleInfo.HandleDragStarted != null)
                    handleInfo.HandleDragStarted((TransformHandle)sender, e);
            }

            // Recorded after the callbacks, so they still see the previous start frame; every drag
            // transform and abort uses this value.
            startHandleFrame = Frame;
        }

        /// <summary>
        /// Aux and scale drags only forward to the aux callback and leave Frame alone. Other drags
        /// compute a transform relative to startHandleFrame and apply it to Frame and to the
        /// sibling handles.
        /// </summary>
        private void HandleDragged(Object sender, OblaLio.UserInterface.DragEventArgs e)
        {
            TransformHandle handle = sender as TransformHandle;
            if (handle == null)
                return;

            SpecialResultsScaleHandle scale_handle = sender as SpecialResultsScaleHandle;
            SpecialResultsAuxHandle aux_handle = sender as SpecialResultsAuxHandle;
            SpecialResultsMoveHandle move_handle = sender as SpecialResultsMoveHandle;

            // Dragging the move handle lets preselection run, which feeds the snap below.
            if (move_handle != null)
                move_handle.AllowPreselection = true;

            if (aux_handle != null || scale_handle != null)
            {
                if (handleInfo.AuxHandleDragged != null)
                    handleInfo.AuxHandleDragged(sender, e);
            }
            else
            {
                if (handleInfo.HandleBeforeDragged != null)
                    handleInfo.HandleBeforeDragged((TransformHandle)sender, e);

                // The handle's own transformation is the default. A preselection point replaces it
                // with a move from the start frame to a frame at that point that keeps the current
                // X and Y axes; for example, a point at (5, 0, 0) puts the origin there with the
                // current orientation.
                Matrix transform = handle.Transformation;
                if (window?.RootContext != null)
                {
                    SelectionPoint selectionPoint = window.RootContext.PreselectionPoint;
                    Point3D? point = selectionPoint.ApproximatePoint;
                    if (point.HasValue)
                    {
                        var preselection = window.RootContext.PreselectionPoint.ApproximatePoint;
                        if (preselection != null)
                        {
                            Frame newFrame = new Frame(preselection.Value, Frame.DirX, Frame.DirY);
                            transform = Matrix.CreateTransformFromFrameToFrame(startHandleFrame, newFrame);
                        }
                    }
                }

                // Frame is always rebuilt from startHandleFrame, so the transform must be the
                // total change since drag start, not a step.
                Frame = startHandleFrame.CreateTransformedCopy(transform);

                // The dragged callback runs after Frame is updated and before the sibling handles
                // move.
                if (handleInfo.HandleDragged != null)
                    handleInfo.HandleDragged((TransformHandle)sender, e);

                foreach (TransformHandle h in handles)
                {
                    if (h == null || h == handle)
                        continue;

                    if (h is SpecialResultsOptionsHandle)
                        ((SpecialResultsOptionsHandle)h).HandleFrame = Frame;

                    // Sibling handles get the same transform as the frame, snapped when a
                    // preselection point exists, and the dragged handle itself is skipped.
                    if (!h.IsAnchorHandle)
                        h.ToolTransformation = transform;
                }
            }
        }

        /// <summary>
        /// Forwards to the matching callback, snaps the frame to a preselected face if there is
        /// one, then rebuilds the handles; this order places the rebuilt handles at the snapped
        /// frame.
        /// </summary>
        private void HandleMouseOperationCompleted(Object sender, EventArgs e)
        {
            if (!(sender is TransformHandle))
                return;

            SpecialResultsScaleHandle scale_handle = sender as SpecialResultsScaleHandle;

            if (sender is SpecialResultsAuxHandle || scale_handle != null)
            {
                if (handleInfo.AuxHandleMouseOperationCompleted != null)
                    handleInfo.AuxHandleMouseOperationCompleted((TransformHandle)sender, e);
            }
            else
            {
                if (handleInfo.HandleMouseOperationCompleted != null)
                    handleInfo.HandleMouseOperationCompleted((TransformHandle)sender, e);
            }

            SetNewFrameForPhysicsObject();
            ResetHandles();
        }

        private void HandleMouseOperationAborted(Object sender, EventArgs e)
        {
            if (!(sender is TransformHandle))
                return;

            // Frame is restored before the callbacks, so they see the start frame, and
            // ResetHandles then rebuilds the handles there.
            Frame = startHandleFrame;

            SpecialResultsScaleHandle scale_handle = sender as SpecialResultsScaleHandle;

            if (sender is SpecialResultsAuxHandle || scale_handle != null)
            {
                if (handleInfo.AuxHandleMouseOperationAborted != null)
                    handleInfo.AuxHandleMouseOperationAborted((TransformHandle)sender, e);
            }
            else
            {
                if (handleInfo.HandleMouseOperationAborted != null)
                    handleInfo.HandleMouseOperationAborted((TransformHandle)sender, e);
            }

            ResetHandles();
        }
        #endregion
    }
}
