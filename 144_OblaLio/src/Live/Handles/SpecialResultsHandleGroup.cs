/*
 * Builds a set of interactive transform handles (move, translate, auxiliary, rotate, on-plane,
 * scale and options) around the frame of a visualization tool proxy, and registers each one in the
 * active interaction window's persistent UI objects. Flags and hints in the config object decide
 * which handles exist, and its callbacks receive the handle events that the group forwards. While
 * a non-auxiliary handle is dragged, the group recomputes the proxy Frame from the frame captured
 * at drag start and passes the result to the other handles. When a mouse operation completes or is
 * aborted, all handles are torn down and rebuilt at the current Frame. Opacity and expansion state
 * come from the cursor ray's distance to the frame origin and from the window's mouse and drag
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.VisualizationTool;

using OblaLio.UserInterface;
using HandleAxis = OblaLio.UserInterface.HandleAxis;

namespace OblaLio.Live.Handles
{
    /// <summary>
    /// Owns the handles it creates: clearing removes them from the window, unhooks the group's
    /// handlers and disposes every handle not already disposed.
    /// </summary>
    internal class SpecialResultsHandleGroup : ISpecialResultsHandleGroup, IDisposable
    {
        /// <summary>
        /// Raised at the end of Dispose, after the handles are cleared and isDisposed is set, so
        /// subscribers already see IsDisposed as true.
        /// </summary>
        public event EventHandler Disposed;

        /// <summary>
        /// Supplies the creation flags, hint texts and every callback the event handlers forward
        /// to; Dispose sets it to null.
        /// </summary>
        private SpecialResultsMoveHandleGroupConfig handleInfo = null;
        /// <summary>
        /// Captured from InteractionWindow.ActiveWindow at construction; every handle is built with
        /// it and added to its PersistentRootUIObject, and the distance and zone queries use its
        /// ActiveView.
        /// </summary>
        private IInteractionWindow window = null;
        /// <summary>
        /// Stays null when the first CreateHandles finds no Frame; after a ResetHandles it is the
        /// cleared list or a freshly built one.
        /// </summary>
        private ICollection<TransformHandle> handles = null;
        private IVisualizationToolProxy handleProxy = null;
        private bool isDisposed;
        /// <summary>
        /// Frame, StartFrame, IsSelected and IsActive are all read or written through this proxy.
        /// Existing handles keep the origin and axes they were built with until the next
        /// ResetHandles.
        /// </summary>
        public IVisualizationToolProxy Proxy { get => handleProxy; set => handleProxy = value; }

        /// <summary>
        /// The group of handles handleInfo asks for, at the frame of the visualization tool's
        /// proxy, in the active window; the handles are built at once.
        /// </summary>
        public SpecialResultsHandleGroup(IVisualizationToolProxy proxy, SpecialResultsMoveHandleGroupConfig handleInfo)
        {
            this.handleProxy = proxy;
            this.handleInfo = handleInfo;
            // The window must be set before CreateHandles, because every handle receives it and is
            // registered in it.
            this.window = InteractionWindow.ActiveWindow;
            this.Visible = true;
            // Runs last because it reads Frame through handleProxy and the config flags through
            // handleInfo.
            CreateHandles();
        }

        /// <summary>
        /// Holds the frame captured when a drag starts. HandleDragged derives Frame from it on
        /// every step, and an abort restores Frame to it.
        /// </summary>
        public IFrame StartFrame
        {
            get => handleProxy.StartFrame;
            set
            {
                // IFrame is an interface, so != compares references and the proxy is written only
                // when a different instance is assigned.
                if (handleProxy.StartFrame != value)
                {
                    handleProxy.StartFrame = value;
                }
            }
        }
        /// <summary>
        /// The visualization tool frame.
        /// </summary>
        public IFrame Frame
        {
            get { return handleProxy.Frame; }
            set
            {
                // The same reference check as StartFrame: assigning the instance already held does
                // not write to the proxy.
                if (handleProxy.Frame != value)
                {
                    handleProxy.Frame = value;
                }
            }
        }

        /// <summary>
        /// Gets the children handles.
        /// </summary>
        public ICollection<TransformHandle> ChildrenHandles { get { return handles; } }

        /// <summary>
        /// Gets the type of the special result tool rendered by the handle group.
        /// </summary>
        public VisualizationToolType ToolType => handleInfo.Type;

        /// <summary>
        /// Gets a boolean that represents whether the handle group is disposed.
        /// </summary>
        public bool IsDisposed => isDisposed;

        /// <summary>
        /// Gets a boolean that represents whether the handles are being dragged.
        /// </summary>
        public bool IsDragging => handles.Any(h => h.IsDragging);

        /// <summary>
        /// Gets or sets a boolean that represents whether the handle group is pinned. Pinned means the
        /// handles are always displayed with a full opacity.
        /// </summary>
        public bool Pinned { get; set; } = false;

        /// <summary>
        /// Gets a boolean that shows whether features are to be copied during a move operation. A copy is
        /// defined by the Ctrl key being pressed during a move.
        /// </summary>
        public bool IsCopy { get; private set; } = false;

        /// <summary>
        /// Checks run in this order: any view manipulation gives false; a hovered or dragged
        /// non-scale handle gives true; Pinned gives true; a mouse button down with no handle hit
        /// gives false; another UI object being dragged gives false; otherwise the proxy's
        /// selection decides. For example, while the user orbits the view the result is false even
        /// when Pinned is set.
        /// </summary>
        public bool ExpandHandles
        {
            get
            {
                if (window.ViewManipulation != ViewManipulation.None)
                {
                    return false;
                }

                foreach (TransformHandle handle in handles)
                {
                    // Hovering over or dragging the scale handle by itself never expands the
                    // group.
                    if (handle is SpecialResultsScaleHandle)
                    {
                        continue;
                    }

                    // Every handle other than the scale handle must implement
                    // ISpecialResultsHandle, or this cast throws.
                    if (((ISpecialResultsHandle)handle).MouseInHandle || handle.IsDragging)
                    {
                        return true;
                    }
                }

                if (Pinned)
                {
                    return true;
                }

                // Checked after the hover and pin tests, so a press on empty space collapses the
                // handles only when none of them is hovered and the group is not pinned.
                if (window.ActiveView.IsAnyMouseButtonDown && window.HandleHit == null)
                {
                    // Mouse is down without hitting a handle.
                    return false;
                }

                // A drag by any UI object outside this group, in either root, blocks expansion.
                if (window.RootUIObject.UIObjects.Any(o => !handles.Contains(o) && o.IsDragging) ||
                    window.PersistentRootUIObject.UIObjects.Any(o => !handles.Contains(o) && o.IsDragging))
                {
                    // Handle keyboard transform.
                    return false;
                }

                return Proxy.IsSelected;
            }

        }

        /// <summary>
        /// Returns full opacity when pinned or dragging. Otherwise it fades linearly with the
        /// cursor ray's distance between 102 and 130 pixels (zoneRadius minus 28), converted to
        /// world units by the pixel size at the frame origin. Example: a pixel size of 0.5 gives a
        /// band from 51 to 65; a distance of 58 gives t = (65 - 58) / 14 = 0.5, so 127. Distances
        /// of 65 or more give 0, and 51 or less give 255.
        /// </summary>
        public int HandleOpacity
        {
            get
            {
                if (Pinned || handles.Any(h => h.IsDragging))
                {
                    return 255;
                }

                double pixelSize = window.ActiveView.GetPixelSize(Frame.Origin);
                double zoneDistance = zoneRadius * pixelSize;
                double fadeDistanceMax = zoneDistance;

                const int zoneRadiusOffset = 28;
                double fadeDistanceMin = (zoneRadius - zoneRadiusOffset) * pixelSize;
                double cursorDistance = DistanceToCursorRay;
                // Clamping into the band keeps t within 0 to 1, so the result stays within 0 to
                // 255.
                if (cursorDistance > fadeDistanceMax)
                {
                    cursorDistance = fadeDistanceMax;
                }

                if (cursorDistance < fadeDistanceMin)
                {
                    cursorDistance = fadeDistanceMin;
                }

                double t = (fadeDistanceMax - cursorDistance) / (fadeDistanceMax - fadeDistanceMin);
                int dist = (int)(255 * t);
                return dist;
            }
        }

        /// <summary>
        /// True when the cursor line meets a sphere around the frame origin whose radius is 130
        /// pixels in world units; the intersection distance is discarded.
        /// </summary>
        public bool IsInZone
        {
            get
            {
                double pixelSize = window.ActiveView.GetPixelSize(Frame.Origin);
                double fadeDistance = zoneRadius * pixelSize;
                double distance;
                return window.ActiveView.GetSphereIntersection(Frame.Origin, fadeDistance, window.ActiveView.CursorLine, out distance);
            }
        }

        /// <summary>
        /// Distance in world units from the frame origin to its projection onto the cursor line.
        /// These are the same units as the pixel-scaled radii in HandleOpacity.
        /// </summary>
        public double DistanceToCursorRay
        {
            get
            {
                Point3D center = Frame.Origin;
                GraphicsScene activeView = window.ActiveView;
                Point3D closestPoint = activeView.CursorLine.ProjectPoint(center).Point;
                double distance = Point3D.GetDistanceOfTwoPoints(center, closestPoint);
                return distance;
            }
        }
        public bool Visible {
            get;
            set;
        }

        /// <summary>
        /// Called at the end of every CreateHandles that gets past the null-frame check, after all
        /// handles are registered.
        /// </summary>
        void OnHandlesCreated()
        {
        }

        /// <summary>
        /// Radius given to the move, translate, auxiliary, scale and options handles; the rotate
        /// and on-plane circles use a fixed 1.0 instead.
        /// </summary>
        static double handleRadius = 1.0;
        /// <summary>
        /// Measured in screen pixels and converted to world units through GetPixelSize wherever it
        /// is used.
        /// </summary>
        const int zoneRadius = 130;

        /// <summary>
        /// ClearHandles runs before window is set to null, so the handles can still be removed from
        /// the window. A second call finds handles null, so it only resets the flags and raises
        /// Disposed again.
        /// </summary>
        public void Dispose()
        {
            ClearHandles();
            window = null;
            handleInfo = null;
            handles = null;
            isDisposed = true;
            Pinned = false;
            if (Disposed != null)
            {
                Disposed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds the handles at the current Frame's origin and axes in a fixed order: the move
        /// handle, then translate and auxiliary handles for X, Y and Z, then rotations, on-plane
        /// handles, scale and options. With a null Frame it returns without building anything and
        /// leaves handles as it was.
        /// </summary>
        private void CreateHandles()
        {
            if (Frame == null)
            {
                return;
            }

            double newHandleRadius = handleRadius;
            Point3D origin = Frame.Origin;
            Direction dirX = Frame.DirX;
            Direction dirY = Frame.DirY;
            Direction dirZ = Frame.DirZ;
            handles = new List<TransformHandle>();
            {
                // Only the move handle is built without a config flag.
                TransformHandle handle = new SpecialResultsMoveHandle(this, window, origin, newHandleRadius);
                handles.Add(handle);
            }

            // This plane, with normal X through the origin, and this line along X are shared by
            // the X translate handle and the X auxiliary handle; Y and Z follow the same pattern.
            Plane planeX = new Plane(origin, dirX);
            Line lineX = new Line(origin, dirX);
            if (handleInfo.DirXOn)
            {
                var handle = new SpecialResultsTranslateHandle(this, window, planeX, origin, lineX, newHandleRadius, HandleAxis.X);
                handles.Add(handle);
            }
            if (handleInfo.AuxXOn)
            {
                var handle = new SpecialResultsAuxHandle(this, window, planeX, origin, lineX, newHandleRadius, HandleAxis.X);
                if (handleInfo.AuxXHint != null)
                {
                    ((SpecialResultsAuxHandle)handle).Hint = handleInfo.AuxXHint;
                }
                handles.Add(handle);
            }

            Plane planeY = new Plane(origin, dirY);
            Line lineY = new Line(origin, dirY);
            if (handleInfo.DirYOn)
            {
                var handle = new SpecialResultsTranslateHandle(this, window, planeY, origin, lineY, newHandleRadius, HandleAxis.Y);
                handles.Add(handle);
            }
            if (handleInfo.AuxYOn)
            {
                var handle = new SpecialResultsAuxHandle(this, window, planeY, origin, lineY, newHandleRadius, HandleAxis.Y);
                if (handleInfo.AuxYHint != null)
                {
                    ((SpecialResultsAuxHandle)handle).Hint = handleInfo.AuxYHint;
                }
                handles.Add(handle);
            }

            Plane planeZ = new Plane(origin, dirZ);
            Line lineZ = new Line(origin, dirZ);
            if (handleInfo.DirZOn)
            {
                var handle = new SpecialResultsTranslateHandle(this, window, planeZ, origin, lineZ, newHandleRadius, HandleAxis.Z);
                handles.Add(handle);
            }
            if (handleInfo.AuxZOn)
            {
                var handle = new SpecialResultsAuxHandle(this, window, planeZ, origin, lineZ, newHandleRadius, HandleAxis.Z);
                if (handleInfo.AuxZHint != null)
                {
                    ((SpecialResultsAuxHandle)handle).Hint = handleInfo.AuxZHint;
                }
                handles.Add(handle);
            }

            if (handleInfo.RotXOn)
            {
                // The X rotation ring is the unit circle spanned by Y and Z, which lies in the
                // plane normal to X.
                Circle cX = new Circle(origin, dirY, dirZ, 1.0);
                var handle = new SpecialResultsRotateHandle(this, window, cX, planeX, HandleAxis.X);
                handles.Add(handle);
            }

            if (handleInfo.RotYOn)
            {
                Circle cY = new Circle(origin, dirX, dirZ, 1.0);
                var handle = new SpecialResultsRotateHandle(this, window, cY, planeY, HandleAxis.Y);
                handles.Add(handle);
            }

            if (handleInfo.RotZOn)
            {
                Circle cZ = new Circle(origin, dirX, dirY, 1.0);
                var handle = new SpecialResultsRotateHandle(this, window, cZ, planeZ, HandleAxis.Z);
                handles.Add(handle);
            }

            if (handleInfo.PlaneYZOn)
            {
                // The on-plane handles reuse the rotation circles; the YZ plane handle is tagged
                // with its normal axis, X.
                Circle cX = new Circle(origin, dirY, dirZ, 1.0);
                var handle = new SpecialResultsOnPlaneHandle(this, window, cX, HandleAxis.X);
                handles.Add(handle);
            }

            if (handleInfo.PlaneZXOn)
            {
                Circle cY = new Circle(origin, dirX, dirZ, 1.0);
                var handle = new SpecialResultsOnPlaneHandle(this, window, cY, HandleAxis.Y);
                handles.Add(handle);
            }

            if (handleInfo.PlaneXYOn)
            {
                Circle cZ = new Circle(origin, dirX, dirY, 1.0);
                var handle = new SpecialResultsOnPlaneHandle(this, window, cZ, HandleAxis.Z);
                handles.Add(handle);
            }

            if (handleInfo.ScaleOn)
            {
                TransformHandle handle = new SpecialResultsScaleHandle(this, window, origin, newHandleRadius);
                handles.Add(handle);
            }

            if (handleInfo.OptionOn)
            {
                // Also receives Frame itself, which HandleDragged keeps current through
                // HandleFrame.
                SpecialResultsOptionsHandle handle = new SpecialResultsOptionsHandle(this, window, origin, newHandleRadius, Frame);
                if (handleInfo.OptionsHint != null)
                {
                    handle.Hint = handleInfo.OptionsHint;
                }
                handles.Add(handle);
            }

            // Every handle is enabled and added to the window. The options handle takes its mouse
            // actions from the config and gets no drag subscriptions, so its events never reach
            // this group's drag handlers.
            foreach (TransformHandle handle in handles)
            {
                handle.IsEnabled = true;
                SpecialResultsOptionsHandle handleOpt = handle as SpecialResultsOptionsHandle;
                if (handleOpt != null)
                {
                    // Special treatment to be able to override the one set in the SpecialResultsOptionsHandle
                    handleOpt.MouseEnterAction = handleInfo.OptionsMouseEnterAction;
                    handleOpt.MouseDownAction = handleInfo.OptionsMouseDownAction;
                    handleOpt.MouseUpAction = handleInfo.OptionsMouseUpAction;
                }
                else
                {
                    SpecialResultsScaleHandle handleScale = handle as SpecialResultsScaleHandle;
                    if (handleScale != null)
                    {
                        // Only the scale and move handles route MouseUp to HandleMouseUp, which
                        // ends IsCopy.
                        handleScale.MouseUp += HandleMouseUp;
                    }

                    SpecialResultsMoveHandle handleMove = handle as SpecialResultsMoveHandle;
                    if (handleMove != null)
                    {
                        handleMove.MouseUp += HandleMouseUp;
                    }
                    handle.DragStarted += HandleDragStarted;
                    handle.Dragged += HandleDragged;
                    handle.MouseOperationCompleted += HandleMouseOperationCompleted;
                    handle.MouseOperationAborted += HandleMouseOperationAborted;
                }
                window.PersistentRootUIObject.UIObjects.Add(handle);
            }

            OnHandlesCreated();
        }

        /// <summary>
        /// Must undo exactly the subscriptions CreateHandles made, or cleared handles would keep
        /// calling into this group. The list is emptied but kept, and IsCopy is reset even when
        /// there are no handles.
        /// </summary>
        private void ClearHandles()
        {
            IsCopy = false;

            if (handles == null)
            {
                return;
            }

            foreach (TransformHandle handle in handles)
            {
                SpecialResultsOptionsHandle handlOpt = handle as SpecialResultsOptionsHandle;
                if (handlOpt != null)
                {
                    // Special treatment to be able to override the one set in the SpecialResultsOptionsHandle
                    handlOpt.MouseEnterAction = null;
                    handlOpt.MouseDownAction = null;
                    handlOpt.MouseUpAction = null;
                }
                else
                {
                    SpecialResultsScaleHandle handleScale = handle as SpecialResultsScaleHandle;
                    if (handleScale != null)
                    {
                        handleScale.MouseUp -= HandleMouseUp;
                    }

                    SpecialResultsMoveHandle handleMove = handle as SpecialResultsMoveHandle;
                    if (handleMove != null)
                    {
                        handleMove.MouseUp -= HandleMouseUp;
                    }

                    handle.DragStarted -= HandleDragStarted;
                    handle.Dragged -= HandleDragged;
                    handle.MouseOperationCompleted -= HandleMouseOperationCompleted;
                    handle.MouseOperationAborted -= HandleMouseOperationAborted;
                }

                if (window != null)
                {
                    window.PersistentRootUIObject.UIObjects.Remove(handle);
                }
                // Skipping handles that are already disposed avoids disposing a handle twice.
                if (!handle.IsDisposed)
                {
                    handle.Dispose();
                }
            }
            handles.Clear();
        }

        /// <summary>
        /// Does nothing after Dispose. Otherwise it rebuilds every handle at the current Frame, so
        /// after a drag the handles take the transformed origin and axes.
        /// </summary>
        public void ResetHandles()
        {
            if (isDisposed)
            {
                return;
            }

            ClearHandles();
            CreateHandles();
        }

        /// <summary>
        /// IsCopy ends on a mouse-up from the move or scale handle; the config callback is then
        /// invoked if set.
        /// </summary>
        private void HandleMouseUp(object sender, EventArgs e)
        {
            IsCopy = false;

            if (handleInfo.MouseUp != null)
            {
                handleInfo.MouseUp(sender, e);
            }
        }

        /// <summary>
        /// Marks the proxy active. Auxiliary and scale handles go to AuxHandleDragStarted. Other
        /// handles first set IsCopy when Ctrl is held, then go to HandleDragStarted. StartFrame is
        /// captured after the callbacks, so a change a callback makes to Frame becomes the base of
        /// the drag.
        /// </summary>
        private void HandleDragStarted(object sender, EventArgs e)
        {
            if (!(sender is TransformHandle))
            {
                return;
            }

            Proxy.IsActive = true;
            SpecialResultsScaleHandle handleScale = sender as SpecialResultsScaleHandle;
            if (sender is SpecialResultsAuxHandle || handleScale != null)
            {
                if (handleInfo.AuxHandleDragStarted != null)
                {
                    handleInfo.AuxHandleDragStarted(sender, e);
                }
            }
            else
            {
                if (UserInterface.ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    IsCopy = true;
                }

                if (handleInfo.HandleDragStarted != null)
                {
                    handleInfo.HandleDragStarted(sender, e);
                }
            }
            StartFrame = Frame;
        }

        /// <summary>
        /// For auxiliary and scale handles, the event goes only to AuxHandleDragged, and Frame does
        /// not change even when that callback is null. For other handles, HandleBeforeDragged runs,
        /// then Frame is set to StartFrame transformed by the handle's Transformation, then
        /// HandleDragged runs.
        /// </summary>
        private void HandleDragged(object sender, UserInterface.DragEventArgs e)
        {
            TransformHandle handle = sender as TransformHandle;
            if (handle == null)
            {
                return;
            }

            Proxy.IsActive = true;
            SpecialResultsScaleHandle handleScale = sender as SpecialResultsScaleHandle;
            if (sender is SpecialResultsAuxHandle || handleScale != null)
            {
                if (handleInfo.AuxHandleDragged != null)
                {
                    handleInfo.AuxHandleDragged(sender, e);
                    return;
                }
            }
            else
            {

                if (handleInfo.HandleBeforeDragged != null)
                {
                    handleInfo.HandleBeforeDragged(sender, e);
                }

                // The transformation is applied to the frame captured at drag start, not to the
                // previous step's frame, so it must describe the whole motion since the drag
                // began.
                Frame = StartFrame.CreateTransformedCopy(handle.Transformation);

                if (handleInfo.HandleDragged != null)
                {
                    handleInfo.HandleDragged(sender, e);
                }

                // propagates the transformation to the coordinates of the other handles
                foreach (TransformHandle h in handles)
                {
                    if (h != null && h != handle)
                    {
                        SpecialResultsOptionsHandle rho = h as SpecialResultsOptionsHandle;
                        if (rho != null)
                        {
                            rho.HandleFrame = Frame;
                        }
                        if (!h.IsAnchorHandle)
                            h.ToolTransformation = handle.Transformation;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to the auxiliary or general completion callback, then rebuilds the handles at
        /// the final Frame; the rebuild also clears IsCopy.
        /// </summary>
        private void HandleMouseOperationCompleted(object sender, EventArgs e)
        {
            if (!(sender is TransformHandle))
            {
                return;
            }

            SpecialResultsScaleHandle handleScale = sender as SpecialResultsScaleHandle;
            if (sender is SpecialResultsAuxHandle || handleScale != null)
            {
                if (handleInfo.AuxHandleMouseOperationCompleted != null)
                {
                    handleInfo.AuxHandleMouseOperationCompleted(sender, e);
                }
            }
            else if (handleInfo.HandleMouseOperationCompleted != null)
            {
                handleInfo.HandleMouseOperationCompleted(sender, e);
            }

            ResetHandles();
        }

        private void HandleMouseOperationAborted(object sender, EventArgs e)
        {
            if (!(sender is TransformHandle))
            {
                return;
            }

            // Frame is restored to StartFrame before the callbacks run, so they see the frame from
            // before the drag.
            Frame = StartFrame;

            SpecialResultsScaleHandle handleScale = sender as SpecialResultsScaleHandle;
            if (sender is SpecialResultsAuxHandle || handleScale != null)
            {
                if (handleInfo.AuxHandleMouseOperationAborted != null)
                {
                    handleInfo.AuxHandleMouseOperationAborted(sender, e);
                }
            }
            else if (handleInfo.HandleMouseOperationAborted != null)
            {
                handleInfo.HandleMouseOperationAborted(sender, e);
            }

            // Rebuilds the handles at the restored frame, which discards the transformations that
            // dragging passed to the other handles.
            ResetHandles();
        }
    }
}
