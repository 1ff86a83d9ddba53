/*
 * Places one Z-axis translate handle for a single datum in the active window and turns drags of
 * that handle into a transform command applied to the datum. SetupCutPlaneHandles builds the
 * handle at the hit point, or at the datum's frame origin, along that frame's Z direction,
 * subscribes to its four events and gives it focus and selection. DragStarted creates the command,
 * each Dragged event updates and applies it and reports the recomputed frame to PlaneSetter, and
 * completion finalizes the command, tears the handle down and rebuilds it on whatever datum is now
 * preselected. Abort cancels the session command and tears down without rebuilding.
 * GetFrameForObjects picks the frame origin from the selection-box centre and nearby selection
 * points, preferring one that is visible on screen.
 */
namespace OblaLio.Disco.Handles
{
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using OblaLio.Collections;
    using OblaLio.Geometry;

    /// <summary>
    /// The datum, frames and command persist across one drag and are cleared by
    /// ClearCutPlaneHandles or the abort and completion handlers.
    /// </summary>
    internal class CutPlaneTranslateHandler
    {



        public CutPlaneTranslateHandle CutPlaneHandle { get; set; }

        /// <summary>
        /// Optional callback; when null, drags still transform the datum but no frame is reported.
        /// </summary>
        public ResultPlaneSetter PlaneSetter { private get; set; }

        /// <summary>
        /// Created in cutPlaneHandle_DragStarted; the Dragged and completion handlers use it
        /// without a null check, so they rely on a drag having started first.
        /// </summary>
        private OblaLio.Commands.TransformCommand cutPlaneTransformCommand;
        private IDatum analysisDatum;
        /// <summary>
        /// Copied from cutPlaneFrame when a drag begins, so it holds the frame as it was before the
        /// drag.
        /// </summary>
        private OblaLio.Geometry.IFrame cutPlaneStartFrame;
        private OblaLio.Geometry.IFrame cutPlaneFrame;

        public CutPlaneTranslateHandler(ResultPlaneSetter planeSetter = null)
        {
            this.PlaneSetter = planeSetter;
        }

        /// <summary>
        /// Looked up again on every access and null when there is no active window.
        /// </summary>
        private IInteractionContext Context
        {

            get
            {
                IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                return ((activeWindow == null) ? null : activeWindow.GetActiveContext<IInteractionContext>());
            }
        }



        /// <summary>
        /// Unsubscribes before removing so the discarded handle can no longer call back into this
        /// instance; it can be called when no handle exists, and the frames and handle are reset
        /// either way.
        /// </summary>
        public void ClearCutPlaneHandles()
        {
            if (this.CutPlaneHandle != null)
            {
                this.CutPlaneHandle.DragStarted -= new EventHandler(this.cutPlaneHandle_DragStarted);
                this.CutPlaneHandle.Dragged -= new DragEventHandler(this.cutPlaneHandle_Dragged);
                this.CutPlaneHandle.MouseOperationAborted -= new EventHandler(this.cutPlaneHandle_MouseOperationAborted);
                this.CutPlaneHandle.MouseOperationCompleted -= new EventHandler(this.cutPlaneHandle_MouseOperationCompleted);
            }
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if ((activeWindow != null) && (this.CutPlaneHandle != null))
            {
                // Clears the tool's focus so it does not keep pointing at the handle being
                // removed.
                InteractionWindow.ActiveWindow.ActiveTool.FocusedHandle = null;
                if (this.CutPlaneHandle != null)
                {
                    activeWindow.PersistentRootUIObject.Remove(this.CutPlaneHandle);
                }
            }
            this.cutPlaneStartFrame = null;
            this.cutPlaneFrame = null;
            this.CutPlaneHandle = null;
            // Redraws so the removed handle disappears at once.
            if (activeWindow != null)
            {
                activeWindow.UpdateScenes();
            }
        }

        /// <summary>
        /// Does nothing unless there is an active window whose SectionMode equals exactly the
        /// Dynamic plus OutdatedCameraLight combination and which has an active context; the datum
        /// is stored before its null check, so passing null only clears the stored datum.
        /// </summary>
        public void SetupCutPlaneHandles(IDatum datum, Point3D? hitPoint)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if ((activeWindow != null) && (activeWindow.SectionMode == (SectionMode.Dynamic | SectionMode.OutdatedCameraLight)))
            {
                IInteractionContext interactionContext = activeWindow.GetActiveContext<IInteractionContext>();
                if (interactionContext != null)
                {
                    analysisDatum = datum;
                    if (this.analysisDatum != null)
                    {
                        this.cutPlaneFrame = GetFrameForObjects(new IDatum[] { this.analysisDatum });
                        // A null hit point falls back to the origin of the datum's frame.
                        Point3D point3D = (hitPoint != null) ? hitPoint.GetValueOrDefault() : cutPlaneFrame.Origin;
                        Geometry.Direction dirZ = this.cutPlaneFrame.DirZ;
                        double length = 1;
                        Plane plane = new Plane(point3D, dirZ);
                        Line lockedLine = new Line(point3D, dirZ);

                        this.CutPlaneHandle = new CutPlaneTranslateHandle(InteractionWindow.ActiveWindow, plane, point3D, lockedLine, length, HandleAxis.Z);
                        this.CutPlaneHandle.SpecificHitRadius = 10000;

                        this.CutPlaneHandle.IsEnabled = true;

                        this.CutPlaneHandle.DragStarted += new EventHandler(this.cutPlaneHandle_DragStarted);
                        this.CutPlaneHandle.Dragged += new DragEventHandler(this.cutPlaneHandle_Dragged);
                        this.CutPlaneHandle.MouseOperationAborted += new EventHandler(this.cutPlaneHandle_MouseOperationAborted);
                        this.CutPlaneHandle.MouseOperationCompleted += new EventHandler(this.cutPlaneHandle_MouseOperationCompleted);
                        // Adding, focusing and setting the handle as both focused and selected on
                        // the active tool lets the next mouse drag go to this handle.
                        InteractionWindow.ActiveWindow.PersistentRootUIObject.UIObjects.Add(this.CutPlaneHandle);
                        InteractionWindow.ActiveWindow.PersistentRootUIObject.SetFocus(this.CutPlaneHandle);
                        InteractionWindow.ActiveWindow.ActiveTool.FocusedHandle = this.CutPlaneHandle;
                        InteractionWindow.ActiveWindow.ActiveTool.SelectedHandle = this.CutPlaneHandle;
                    }
                }
            }
        }

        private void cutPlaneHandle_DragStarted(object sender, EventArgs e)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow != null)
            {
                // A fresh command is bound to the root context for every drag.
                this.cutPlaneTransformCommand = new OblaLio.Commands.TransformCommand(activeWindow.RootContext, activeWindow);
                cutPlaneStartFrame = cutPlaneFrame;
            }
        }

        private void cutPlaneHandle_Dragged(object sender, DragEventArgs e)
        {
            // Events from senders that are not a TransformHandle are ignored.
            TransformHandle handle = sender as TransformHandle;
            if (handle != null)
            {
                IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                IInteractionContext context = this.Context;
                Matrix transformation = handle.Transformation;

                if ((this.analysisDatum != null) && (context != null))
                {
                    // The first two flags are off, dragged-fillet display follows the debug
                    // option, and modification options come from the current context.
                    TransformCommandOptions options = new TransformCommandOptions(false, false, Options.Default.DebugShowDraggedFillets, context.ModificationOptions);
                    // The handle's current transformation is applied to the single stored datum on
                    // every drag event, with an empty second evaluation list.
                    this.cutPlaneTransformCommand.Update(activeWindow.RootContext, CollectionHelper.Create<IEvaluation>(new IEvaluation[] { analysisDatum }),
                            handle.Transformation, new List<IEvaluation>(), options);

                    Session.Current.ApplyCommand(this.cutPlaneTransformCommand);
                }
                // The frame is recomputed from the datum's new position even when no context was
                // available to apply the command.
                if (PlaneSetter != null)
                {
                    cutPlaneFrame = GetFrameForObjects(new IEvaluation[] { this.analysisDatum });
                    PlaneSetter(cutPlaneFrame); 
                }
            }
        }

        private void cutPlaneHandle_MouseOperationAborted(object sender, EventArgs e)
        {
            // The datum is cleared before teardown so nothing is rebuilt after an abort.
            Session.Current.AbortCommand(false, false);
            this.cutPlaneTransformCommand = null;
            this.analysisDatum = null;
            ClearCutPlaneHandles();
        }

        private void cutPlaneHandle_MouseOperationCompleted(object sender, EventArgs e)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow != null)
            {
                activeWindow.DeferSection = false;
                // The flag stays set while the command is finished and is reset when the using
                // block ends.
                using (new SetFlag(BodyManagerBase.IgnoreSessionCommandCompleted, true, true))
                {
                    // If dragged fillets were hidden during the drag, they are switched on and the
                    // command is applied once more so the final result is computed with them
                    // before FinalApply.
                    if ((this.cutPlaneTransformCommand.Options != null) && !this.cutPlaneTransformCommand.Options.ShowDraggedFillets)
                    {
                        this.cutPlaneTransformCommand.Options.ShowDraggedFillets = true;
                        Session.Current.ApplyCommand(this.cutPlaneTransformCommand);
                    }
                    this.cutPlaneTransformCommand.FinalApply();
                    Session.Current.CompleteCommand(true, false);
                    if (PlaneSetter != null)
                    {
                        cutPlaneFrame = GetFrameForObjects(new IEvaluation[] { this.analysisDatum });
                        PlaneSetter(cutPlaneFrame);
                    }
                }
                this.cutPlaneTransformCommand = null;
                ClearCutPlaneHandles();
                // After teardown the handle moves to the preselected object, but only if it is an
                // IDatum.
                this.analysisDatum = Context.Preselection as IDatum;
                if (this.analysisDatum != null)
                {
                    IDatum datum = this.analysisDatum;
                    Point3D? hitPoint;
                    // Without a preselection hit the rebuilt handle is placed at the frame origin.
                    if (Context.PreselectionHit == null)
                    {
                        hitPoint = null;
                    }
                    else
                    {
                        hitPoint = new Point3D?(Context.PreselectionHit.RefinedPoint);
                    }
                    SetupCutPlaneHandles(datum, hitPoint);
                }
            }
        }

        /// <summary>
        /// Returns null when there is no context and the world frame when the selection box is
        /// empty; otherwise the origin is a chosen point and the axes are the box frame's X and Y
        /// directions.
        /// </summary>
        internal Geometry.IFrame GetFrameForObjects(IEnumerable<IEvaluation> selections)
        {
            IInteractionContext currentContext = Context;
            if (currentContext == null)
            {
                return null;
            }
            Geometry.Frame world = Geometry.Frame.World;
            OrientedBox selectionBox = OrientedBox.GetSelectionBox(currentContext, selections, (Geometry.IFrame)world, true);
            if (selectionBox.IsEmpty)
            {
                return world;
            }
            // Only selection points that target one of the given selections and have a refined
            // point become candidates.
            List<SelectionPoint> list = new List<SelectionPoint>(InteractionWindow.ActiveWindow.RootContext.SelectionPoints);
            List<Point3D> points = new List<Point3D>();
            foreach (SelectionPoint point in list)
            {
                if (selections.Contains<IEvaluation>(point.Target))
                {
                    Point3D? refinedPoint = point.RefinedPoint;
                    if (refinedPoint.HasValue)
                    {
                        points.Add(refinedPoint.Value);
                    }
                }
            }
            // The centre is inserted and the list is sorted by distance to it, so the centre
            // (distance 0) or a point coinciding with it comes first; for points 5 and 2 away the
            // order is centre, 2, 5.
            points.Insert(0, selectionBox.Center);
            points.Sort(delegate (Point3D a, Point3D b)
            {
                double magnitude = (a - selectionBox.Center).Magnitude;
                return magnitude.CompareTo((b - selectionBox.Center).Magnitude);
            });
            return new Geometry.Frame(GetBestOnScreenPoint(currentContext, points), selectionBox.Frame.DirX, selectionBox.Frame.DirY);
        }

        /// <summary>
        /// Returns the first candidate in order that lies on screen, or else the first candidate;
        /// the list is never empty because the centre is always inserted.
        /// </summary>
        private static Point3D GetBestOnScreenPoint(IInteractionContext currentContext, IEnumerable<Point3D> points)
        {
            foreach (Point3D point in points)
            {
                if (IsPointOnScreen(currentContext, point))
                {
                    return point;
                }
            }
            return points.First<Point3D>();
        }

        private static bool IsPointOnScreen(IInteractionContext currentContext, Point3D point)
        {
            IGraphics graphics = currentContext.ActiveGraphics;
            Point3D screenPoint = graphics.GetScreenPoint(point);
            int width = graphics.Width;
            int height = graphics.Height;
            // Strict comparisons leave a one-pixel margin: with width 800, X must lie strictly
            // between 1 and 799.
            return (((screenPoint.X > 1.0) && (screenPoint.Y > 1.0)) && ((screenPoint.X < (width - 1)) && (screenPoint.Y < (height - 1))));
        }

        /// <summary>
        /// Receives the frame recomputed from the datum after each drag step and on completion.
        /// </summary>
        public delegate void ResultPlaneSetter(Geometry.IFrame frame);
    }
}
