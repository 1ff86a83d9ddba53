/*
 * Holds a graphics window's view and display state and pushes every change out to the window's
 * scenes: grid size and style, display toggles, the mouse-drag manipulation mode, home
 * projections, zoom, thumbnails, rendering mode and the graphics settings for beams, bolts and
 * shells. Most setters return early when the value is unchanged, store the field, and then call
 * UpdateScenes or each scene's UpdateScene with an UpdateSceneType (Overlay, Project or Draw). The
 * ViewManipulation setter is the one place that replaces viewHandler and clears
 * viewManipulationStack. The key-down handler releases the current handler, pushes its mode onto
 * the stack, switches mode and presses the new handler at the cursor ray. The key-up handler pops
 * that mode back, or works out a new mode from the navigation styles and the mouse buttons held.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using Image=System.Drawing.Image;
using OblaLio.Geometry;
using OblaLio.Journal;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsWindow : AbstractControl, IAnalysisFaceCurvatureOptions, IAnalysisGridOptions, IAnalysisEdgeCurvatureOptions,
                                           IInteractionWindow, IHasSectionSite, IHasSectionSiteReadOnly, IEditBlend, IInternalRound, IHasBeamProfileManager, IHasBlockManager,
                                           IHasSheetMetalManager, IHostWindow, IImplicitCustomObjectContainer, INotifyDisposed, IHasSelectionPostFilters, IHasVisualOverrideProvider, IHasRootContext,
                                           IDocHolder, ICustomRender, IPersistComponentSettings, ICloneable<GraphicsWindow>
    {
        /// <summary>
        /// Sets the grid values without recording an undo action and then refreshes each scene. A
        /// scene is re-zoomed to its extents only when legacy behavior 1.149 applies, when its
        /// scene box is empty, or when both its scene-box and graphics-box diameters are zero.
        /// </summary>
        public void LegacySetGridSize(double minorGridSize, int minorsInMajor)
        {
            this.minorGridSize = minorGridSize;
            this.minorsInMajor = minorsInMajor;
            foreach (var graphicsScene in scenes)
            {
                graphicsScene.UpdateDueToGridSettingsChange();
                // When legacy behavior 1.149 does not apply, a scene that already has non-empty
                // extents keeps its current view. In that case the continue skips the ZoomExtents
                // call below.
                if (!LegacyBehavior.IsLegacy(1.149))
                {
                    if (!graphicsScene.SceneBox.IsEmpty && (!Accuracy.EqualDoubles(
                                                                                 graphicsScene.SceneBox.Diameter, 0)
                        || !Accuracy.EqualDoubles(graphicsScene.GraphicsBox.Diameter, 0)))
                    {
                        continue;
                    }
                }
                graphicsScene.ZoomExtents(false, false, true);
            }
        }

        /// <summary>
        /// Same refresh as LegacySetGridSize, except that it first records an undo action when the
        /// current behavior level allows it. No undo action is added while
        /// UndoManagerBase.Instance.IsRolling is true, so a call made in that state does not record
        /// another entry.
        /// </summary>
        public void SetGridSize(double minorGridSize, int minorsInMajor)
        {
            //URN-78661: change minor grid size, Ctrl-Z / Ctrl-Y cannot undo or redo minor grid size change.
            if (LegacyBehavior.IsCurrent(1.186) &&
                !UndoManagerBase.Instance.IsRolling)
            {
                // This must run before the fields are overwritten below, because the undo action
                // takes the old values from the fields and the new ones from the parameters.
                Session.AddUndoAction(new UndoSetGridSize(this.Id, this.minorGridSize, this.minorsInMajor, minorGridSize, minorsInMajor), UndoActionType.Transactional);
            }

            this.minorGridSize = minorGridSize;
            this.minorsInMajor = minorsInMajor;
            foreach (var graphicsScene in scenes)
            {
                graphicsScene.UpdateDueToGridSettingsChange();
                if (!LegacyBehavior.IsLegacy(1.149))
                {
                    if (!graphicsScene.SceneBox.IsEmpty && (!Accuracy.EqualDoubles(
                                                                                 graphicsScene.SceneBox.Diameter, 0)
                        || !Accuracy.EqualDoubles(graphicsScene.GraphicsBox.Diameter, 0)))
                    {
                        continue;
                    }
                }
                graphicsScene.ZoomExtents(false, false, true);
            }
        }

        /// <summary>
        /// The getter can report a value other than the one stored. With new section modes and
        /// hatching both on, a stored Off is reported as Blocks.
        /// </summary>
        public GridStyle GridStyle
        {
            get
            {
                if (LegacyHelper.NewSectionModes && ShowHatching&&gridStyle == GridStyle.Off)
                    return GridStyle.Blocks;
                else
                    return gridStyle;
            }
            set 
            { 
                // The setter compares against the stored field, not the getter. If Off is stored
                // but Blocks is reported, assigning Blocks still stores it and triggers a redraw.
                if (value == gridStyle)
                    return;
                gridStyle = value;

                //make the change happen immediately
                UpdateScenes(UpdateSceneType.Overlay, false, false);
            }
        }

        public virtual bool ShowOrigin
        {
            get => showWorldOrigin;
            // A change triggers a Project update of all visible scenes and also clears the render
            // list (second argument true).
            set 
            {
                if (showWorldOrigin == value) return;
                showWorldOrigin = value;
                UpdateScenes(UpdateSceneType.Project, true, false);
            }
        }

        public bool ShowSpinCenter
        {
            get { return showSpinCenter; }
            // Only scenes that already have a spin center set are told about the new value. No
            // general scene update is made here.
            set
            {
                if (showSpinCenter != value)
                {
                    showSpinCenter = value;
                    foreach (var graphicsScene in scenes)
                    {
                        if (graphicsScene.IsSpinCenterSet)
                        {
                            graphicsScene.ShowSpinCenter(value, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Redraws only when the frame is currently shown; calling it while hidden does nothing.
        /// </summary>
        public void HideMassPrincipalFrame()
        {
            if (showMassPrincipalFrame)
            {
                showMassPrincipalFrame = false;
                UpdateScenes(UpdateSceneType.Project, false, false);
            }
        }

        /// <summary>
        /// Always replaces the stored frame and redraws, even when a frame is already shown.
        /// </summary>
        public void ShowMassPrincipalFrame(IFrame frame)
        {
            massPrincipalFrame = frame;
            showMassPrincipalFrame = true;
            UpdateScenes(UpdateSceneType.Project, false, false);
        }

        public IFrame MassPrincipalFrame => massPrincipalFrame;

        public bool IsShowMassPrincipalFrame => showMassPrincipalFrame;

        public IViewHandler ViewHandler => viewHandler;

        /// <summary>
        /// When true, pressing Shift always switches to Pan and pressing Ctrl always switches to
        /// Zoom, whatever the configured navigation styles are.
        /// </summary>
        public bool OverrideNavigation
        {
            get => overrideNavigation;
            set => overrideNavigation = value;
        }

        public event EventHandler<ValueChangedEventArgs<ViewManipulation>> ViewManipulationChanged;

        /// <summary>
        ///     Gets or sets the drag behavior of the mouse.
        /// </summary>
        public ViewManipulation ViewManipulation
        {
            get => viewManipulation;
            set
            {
                // Assigning the current mode does nothing: the handler is not recreated, the
                // cursor is not reset and no event is raised.
                if (viewManipulation == value) return;
                var old = viewManipulation;
                viewManipulation = value;

                switch (value)
                {
                    // None is the only case that drops the handler and clears the stack of modes
                    // saved by modifier keys.
                    case ViewManipulation.None:
                        viewHandler = null;
                        viewManipulationStack.Clear();
                        break;
                    case ViewManipulation.Spin:
                        // The && binds tighter than ||, so Spin gets a pan handler if the spin
                        // lock setting is on and this is a drawing window, or if the active tool
                        // is a markup tool, or if the license flag is set. For example, a markup
                        // tool in a model window gets a ViewPanHandler.
                        if (UserSettings.Default.LockSpinInDrawings && this is IDrawingWindow ||
                            (ActiveTool is IMarkupTool || License.Instance.IsReducedELMEVIK))
                        {
                            viewHandler = new ViewPanHandler(this);
                        }
                        else
                        {
                            viewHandler = new ViewRotationHandler(this);
                        }
                        break;
                    case ViewManipulation.Pan:
                        viewHandler = new ViewPanHandler(this);
                        break;
                    case ViewManipulation.Zoom:
                        viewHandler = new ViewZoomHandler(this);
                        break;
                    case ViewManipulation.ZoomBox:
                        viewHandler = new ViewZoomBoxHandler(this);
                        break;
                    case ViewManipulation.Snap:
                        viewHandler = new ViewSnapHandler(this);
                        break;
                }
                // Runs after the switch, so the cursor is taken from the new handler. A value with
                // no case leaves viewHandler as it was.
                SetViewHandlerCursor();

                // Subscribers get both the previous mode and the new one.
                ViewManipulationChanged?.Invoke(this, new ValueChangedEventArgs<ViewManipulation>(old,
                                                                                                 viewManipulation));
            }
        }

        /// <summary>
        /// Every branch follows the same sequence. It releases the running handler with MouseUp at
        /// the cursor ray and saves its mode on the stack, then switches mode and calls MouseDown
        /// on the new handler so an ongoing drag carries on in the new mode. If no handler was
        /// running, nothing is pushed, so the matching key-up finds an empty stack and works out
        /// the mode from the styles instead. The new handler is never null here, because Pan, Zoom
        /// and Spin always create one.
        /// </summary>
        private void UpdateViewManipulationOnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                if (OverrideNavigation)
                {
                    if (viewHandler != null)
                    {
                        viewHandler.MouseUp(ActiveView.CursorRay);
                        viewManipulationStack.Push(this.ViewManipulation);
                    }
                    this.ViewManipulation = ViewManipulation.Pan;
                    viewHandler.MouseDown(ActiveView.CursorRay, EventArgs.Empty);
                    return;
                }

                // Shift pan styles are checked before the Shift zoom style, so when both are
                // configured, Shift gives Pan.
                if (
                    PanStyle == NavigationStyle.ShiftAndLeft || PanStyle == NavigationStyle.ShiftAndMiddle
                    )
                {
                    // The check against the target mode stops key auto-repeat from pushing the
                    // same mode onto the stack again.
                    if (this.ViewManipulation != ViewManipulation.Pan)
                    {
                        if (viewHandler != null)
                        {
                            viewHandler.MouseUp(ActiveView.CursorRay);
                            viewManipulationStack.Push(this.ViewManipulation);
                        }
                        this.ViewManipulation = ViewManipulation.Pan;
                        viewHandler.MouseDown(ActiveView.CursorRay, EventArgs.Empty);
                        return;
                    }
                }
                else if (ZoomStyle == NavigationStyle.ShiftAndLeft)
                {
                    if (this.ViewManipulation != ViewManipulation.Zoom)
                    {
                        if (viewHandler != null)
                        {
                            viewHandler.MouseUp(ActiveView.CursorRay);
                            viewManipulationStack.Push(this.ViewManipulation);
                        }
                        this.ViewManipulation = ViewManipulation.Zoom;
                        viewHandler.MouseDown(ActiveView.CursorRay, EventArgs.Empty);
                        return;
                    }
                }
            }
            else if (e.KeyCode == Keys.ControlKey)
            {
                // The held button is read once. Pan with ControlAndLeft does not look at it, while
                // the spin and zoom branches need the matching button to be down.
                var downMouseButton = ActiveView.DownMouseButtons;
               
                if (OverrideNavigation)
                {
                    if (viewHandler != null)
                    {
                        viewHandler.MouseUp(ActiveView.CursorRay);
                        viewManipulationStack.Push(this.ViewManipulation);
                    }
                    this.ViewManipulation = ViewManipulation.Zoom;
                    viewHandler.MouseDown(ActiveView.CursorRay, EventArgs.Empty);
                    return;
                }

                if (PanStyle == NavigationStyle.ControlAndLeft)
                {
                    if (this.ViewManipulation != ViewManipulation.Pan)
                    {
                        if (viewHandler != null)
                        {
                            viewHandler.MouseUp(ActiveView.CursorRay);
                            viewManipulationStack.Push(this.ViewManipulation);
                        }
                        this.ViewManipulation = ViewManipulation.Pan;
                        viewHandler.MouseDown(ActiveView.CursorRay, EventArgs.Empty);
                        return;
                    }
                }
                else if (SpinStyle == NavigationStyle.ControlAndMiddle &&
                         downMouseButton == MouseButtons.Middle)
                {
                    if (this.ViewManipulation != ViewManipulation.Spin)
                    {
                        if (viewHandler != null)
                        {
                            viewHandler.MouseUp(ActiveView.CursorRay);
                            viewManipulationStack.Push(this.ViewManipulation);
                        }
                        this.ViewManipulation = ViewManipulation.Spin;
                        viewHandler.MouseDown(ActiveView.CursorRay, EventArgs.Empty);
                        return;
                    }
                }
                else if ((ZoomStyle == NavigationStyle.ControlAndLeft &&
                          downMouseButton == MouseButtons.Left)
                         || (ZoomStyle == NavigationStyle.ControlAndRight && downMouseButton == MouseButtons.Right))
                {
                    if (this.ViewManipulation != ViewManipulation.Zoom)
                    {
                        if (viewHandler != null)
                        {
                            viewHandler.MouseUp(ActiveView.CursorRay);
                            viewManipulationStack.Push(this.ViewManipulation);
                        }
                        this.ViewManipulation = ViewManipulation.Zoom;
                        viewHandler.MouseDown(ActiveView.CursorRay, EventArgs.Empty);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Reverses the key-down switch. The handler is released only when the other modifier is
        /// not still held, so with Ctrl still down the Ctrl-driven mode keeps running. A mode saved
        /// on the stack is restored and pressed right away, and the method returns.
        /// </summary>
        private void UpdateViewManipulationOnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                if (viewManipulation != ViewManipulation.None)
                {
                    if (!e.Control)
                    {
                        viewHandler.MouseUp(ActiveView.CursorRay);
                    }
                }
                if (viewManipulationStack.Count > 0)
                {
                    var toPop = viewManipulationStack.Pop();
                    // If Ctrl is still held, the popped mode is discarded rather than restored,
                    // and control falls through to the press below.
                    if (!e.Control)
                    {
                        this.ViewManipulation = toPop;
                        viewHandler.MouseDown(ActiveView.CursorRay, EventArgs.Empty);
                        return;
                    }
                }
                else
                {
                    // With an empty stack and Ctrl still held, the mode is chosen from the Ctrl
                    // styles. PanStyle ControlAndLeft gives Pan, a Ctrl zoom style gives Zoom, and
                    // anything else gives None.
                    if (e.Control)
                    {
                        if (ZoomStyle == NavigationStyle.ControlAndLeft || ZoomStyle==NavigationStyle.ControlAndRight||
                            PanStyle == NavigationStyle.ControlAndLeft)
                        {
                            if (PanStyle == NavigationStyle.ControlAndLeft)
                                this.ViewManipulation = ViewManipulation.Pan;
                            else
                                this.ViewManipulation = ViewManipulation.Zoom;
                        }
                        else
                        {
                            this.ViewManipulation = ViewManipulation.None;
                        }
                    }
                    else
                    {
                        // With no modifier left, the mode comes from the held button alone. For
                        // example, with the middle button held and SpinStyle Middle the result is
                        // Spin. With PanStyle Middle instead it is Pan. With no matching button it
                        // is None.
                        var shiftmanip = ViewManipulation.None;
                        var downbutton = ActiveView.DownMouseButtons;
                        switch (downbutton)
                        {
                            case MouseButtons.Right:
                                if (SpinStyle == NavigationStyle.Right)
                                    shiftmanip = ViewManipulation.Spin;
                                break;
                            case MouseButtons.Middle:
                                if (SpinStyle == NavigationStyle.Middle)
                                    shiftmanip = ViewManipulation.Spin;
                                else if (PanStyle == NavigationStyle.Middle)
                                    shiftmanip = ViewManipulation.Pan;
                                break;
                        }
                        this.ViewManipulation = shiftmanip;
                    }
                }
                // Presses the handler of the restored mode when no popped mode was pressed above.
                if (viewHandler != null)
                {
                    viewHandler.MouseDown(ActiveView.CursorRay, EventArgs.Empty);
                }
            }
            else if (e.KeyCode == Keys.ControlKey)
            {
                // The Ctrl release mirrors the Shift branch above, with the roles of e.Shift and
                // e.Control swapped.
                if (viewManipulation != ViewManipulation.None)
                {
                    if (!e.Shift)
                    {
                        viewHandler.MouseUp(ActiveView.CursorRay);
                    }
                }
                if (viewManipulationStack.Count > 0)
                {
                    var toPop = viewManipulationStack.Pop();
                    if (!e.Shift)
                    {
                        this.ViewManipulation = toPop;
                        viewHandler.MouseDown(ActiveView.CursorRay, EventArgs.Empty);
                        return;
                    }
                }
                else
                {
                    if (e.Shift)
                    {
                        // Here ZoomStyle ShiftAndLeft is checked before the Shift pan styles. This
                        // is the reverse of the key-down order, so when both are configured,
                        // releasing Ctrl with Shift held gives Zoom.
                        if (PanStyle == NavigationStyle.ShiftAndLeft || PanStyle == NavigationStyle.ShiftAndMiddle ||
                            ZoomStyle == NavigationStyle.ShiftAndLeft)
                        {
                            if (ZoomStyle == NavigationStyle.ShiftAndLeft)
                                this.ViewManipulation = ViewManipulation.Zoom;
                            else
                                this.ViewManipulation = ViewManipulation.Pan;
                        }
                        else
                            this.ViewManipulation = ViewManipulation.None;
                    }
                    else
                    {
                        var ctrlmanip = ViewManipulation.None;
                        var downbutton = ActiveView.DownMouseButtons;
                        switch (downbutton)
                        {
                            case MouseButtons.Right:
                                if (SpinStyle == NavigationStyle.Right)
                                    ctrlmanip = ViewManipulation.Spin;
                                break;
                            case MouseButtons.Middle:
                                if (SpinStyle == NavigationStyle.Middle)
                                    ctrlmanip = ViewManipulation.Spin;
                                else if (PanStyle == NavigationStyle.Middle)
                                    ctrlmanip = ViewManipulation.Pan;
                                break;
                        }
                        this.ViewManipulation = ctrlmanip;
                    }
                }
                if (viewHandler != null)
                {
                    viewHandler.MouseDown(ActiveView.CursorRay, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// When a handler is active, the window's cursor is saved in lastCursor once, only if
        /// nothing is saved yet, so that switching between handlers keeps the first cursor. The
        /// handler's cursor is used unless the view projection is locked, in which case Default is
        /// used. With no handler, the saved cursor is restored and cleared, or Default is used if
        /// none was saved. The chosen cursor is applied to every scene, each followed by a Draw
        /// update.
        /// </summary>
        private void SetViewHandlerCursor()
        {
            var newCursor = Cursors.Default;
            if (this.ViewHandler == null)
            {
                if (lastCursor != null)
                {
                    newCursor = lastCursor;
                    lastCursor = null;
                }
            }
            else
            {
                if (!IsViewProjectionLocked)
                    newCursor = this.ViewHandler.Cursor;
                if (lastCursor == null)
                    lastCursor = this.Cursor;
            }
            foreach (GraphicsScene scene in scenes)
            {
                scene.Cursor = newCursor;
                scene.UpdateScene(UpdateSceneType.Draw, false, false);
            }
        }

        /// <summary>
        ///     The default projection for the graphics window.
        /// </summary>
        /// <value>
        ///     The default projection for the graphics window.
        /// </value>
        public Matrix HomeProjection
        {
            get
            {
                // The autoScale value from the overload is discarded.
                bool autoScale;
                return GetHomeProjection(SelectedView, out autoScale);
            }
            set => SetHomeProjection(SelectedView, value);
        }

        public Matrix GetHomeProjection(out bool autoScale)
        {
            return GetHomeProjection(SelectedView, out autoScale);
        }

        /// <summary>
        ///     Saves the current view as the home view.
        /// </summary>
        public void CaptureHomeProjection()
        {
            // Stores the selected scene's current projection as its home projection.
            GraphicsScene scene = SelectedView;
            SetHomeProjection(scene, scene.Projection);
        }

        /// <summary>
        ///     Resets the home view to use the default projection for the graphics window.
        /// </summary>
        public void ResetHomeProjection()
        {
            ResetHomeProjection(SelectedView);
        }

        /// <summary>
        ///     Tests whether or not the current view projection is the same as a given standard view
        /// </summary>
        /// <returns>
        ///     True if the current view is equal to the one queried for
        /// </returns>
        public bool IsHomeProjection(HomeViewType homeViewType)
        {
            return IsHomeProjection(SelectedView, homeViewType);
        }


        /// <summary>
        ///     Zooms the view to show the defined extents.
        /// </summary>
        public virtual void ZoomExtents(bool animate = false, bool useSelection = false, bool record = false)
        {
            // Each scene is zoomed first, and then its resulting projection is added to that
            // scene's projection history. Swapping the two calls would record the view from before
            // the zoom.
            foreach (var scene in scenes)
            {
                scene.ZoomExtents(animate, useSelection, record);
                scene.UpdateProjectionHistory(scene.Projection);
            }
        }

        public void KeepZoomExtents(bool keepAutoscale)
        {
            // Only sets the flag on each scene; no redraw is started here.
            foreach (GraphicsScene scene in scenes)
            {
                scene.KeepZoomExtents = keepAutoscale;
            }
        }

        /// <summary>
        ///     Manually initiates the redisplay of this GraphicsWindow's GraphicsScenes.
        /// </summary>
        public void UpdateDisplays()
        {
            // Body sections are updated before the scenes redraw, and the render list is cleared
            // only after every scene has been updated.
            UpdateBodySections();
            foreach (GraphicsScene scene in scenes)
                scene.UpdateDisplays();
            ClearRenderList();
        }

        /// <summary>
        ///     Scene needs to be refreshed when views rotate or colors/appearances change. 
        /// </summary>
        public void UpdateScenes()
        {
            UpdateScenes(UpdateSceneType.Project, false, false);
        }

        public void UpdateScenes(UpdateSceneType updateSceneType, bool clearRenderList = false, bool updateUI = false)
        {
            // The render list is cleared before any scene updates. Scenes that are not visible are
            // skipped entirely.
            if (clearRenderList)
                ClearRenderList();

            foreach (GraphicsScene scene in scenes)
            {
                if (scene.Visible)
                    scene.UpdateScene(updateSceneType, false, updateUI);
            }
        }

        public void InvalidateSceneBox()
        {
            // Unlike UpdateScenes, this reaches hidden scenes as well.
            foreach (GraphicsScene scene in scenes)
                scene.InvalidateSceneBox();
        }

        /// <summary>
        ///     Captures the appearance of to the GraphicsWindow as an Image object.
        /// </summary>
        /// <param name="size">The size of the thumbnail Image that will be created.</param>
        /// <param name="viewProjection">The view to capture.</param>
        /// <returns>The captured Image.</returns>
        public Image GetThumbNail(Size size, Matrix viewProjection, bool keepScale)
        {
            // The capture comes from activeScene, not SelectedView, and always uses a transparent
            // background. Datums are shown unless ApplicationHelper.Instance.IsDisco is true.
            var opts = new CreateThumbNailOptions { KeepScale = keepScale, TransparentBack = true };
            if (!ApplicationHelper.Instance.IsDisco)
            {
                opts.ShowDatums = true;
            }
            return activeScene.GetThumbNail(size, viewProjection, ref opts);
        }

        /// <summary>
        ///     Captures the appearance of to the GraphicsWindow as an Image object.
        /// </summary>
        /// <param name="size">The size of the thumbnail Image that will be created.</param>
        /// <param name="viewProjection">The view to capture.</param>
        /// <param name="opts">Options for thumbnail creation.</param>
        /// <returns>The captured Image.</returns>
        public Image GetThumbNail(Size size, Matrix viewProjection, ref CreateThumbNailOptions opts)
        {
            // The options are passed by ref, so any change the scene makes to opts is seen by the
            // caller.
            return activeScene.GetThumbNail(size, viewProjection, ref opts);
        }

        /// <summary>
        ///     Resets all graphics window to default appearance
        /// </summary>
        public void Reset()
        {
            // Multi-view is turned off and the current hit is cleared before the scenes are reset.
            // The snap manager is cleared only if one exists.
            SetMultiViewProjection(MultiViewProjection.None, true);
            CurrentHit = SelectionHit.Empty;
            if (snapManager != null)
                snapManager.Clear();
            ResetScenes();
        }

        public void ResetScenes()
        {
            // Projections are taken by scene position, so the returned array must have at least as
            // many entries as there are scenes.
            Matrix[] projections = GetDefaultProjections();

            SelectedHandle = null;
            int index = 0;
            foreach (var scene in scenes)
            {
                scene.Reset(projections[index]);
                ResetSectionPlaneToDefault();
                SetSectionSite(null);
                // Zooms without animation, without using the selection, and without recording, so
                // the reset view does not enter projection history through this call.
                scene.ZoomExtents(false, false, false);
                ++index;
            }
        }

        /// <summary>
        ///     A flag that controls whether or not Edges are displayed with their variable line-weight settings.
        /// </summary>
        public bool IsLineWeightEnabled => isLineWeightEnabled;

        /// <summary>
        ///     Enables/disables line-weight display.
        /// </summary>
        public void EnableLineWeight(bool enable, bool updateScenes)
        {
            // Passing updateScenes false lets a caller change several flags and redraw once
            // afterwards.
            if (isLineWeightEnabled != enable)
            {
                isLineWeightEnabled = enable;
                if (updateScenes)
                    UpdateScenes(UpdateSceneType.Overlay, false, false);
            }
        }

        /// <summary>
        ///     A flag that controls whether Body interferences are displayed.
        /// </summary>
        public bool IsShowBodyInterference => isShowBodyInterference;

        /// <summary>
        ///     Enables/disables showing body interferences.
        /// </summary>
        public void ShowBodyInterference(bool enable, bool updateScenes)
        {
            // In a drawing window the request is ignored and the flag keeps its value.
            if (!(this is IDrawingWindow))
            {
                if (isShowBodyInterference != enable)
                {
                    isShowBodyInterference = enable;
                    if (updateScenes)
                        UpdateScenes(UpdateSceneType.Overlay, false, false);
                }
            }
        }

        /// <summary>
        /// Suppression needs all three conditions at once: special results active, the selection
        /// tool active, and its graphics shown.
        /// </summary>
        private bool SrDisableFaceHighlight => GraphicsSceneContext.SpecialResultsActive
                                       && SrSelectionToolActive && SrGraphicsShown;

        /// <summary>
        ///     A flag that controls whether or not GraphicsWindow displays highlighted Faces.
        /// </summary>
        public bool IsShowFaceHighlightEnabled => isShowFaceHighlightEnabled && !SrDisableFaceHighlight;

        /// <summary>
        ///     Enables/disables highlighting Faces that the cursor passes over.
        /// </summary>
        public void EnableShowFaceHighlight(bool enable, bool updateScenes)
        {
            // Compares against the stored flag, not the suppressed result, and does not write
            // UserSettings.
            if (isShowFaceHighlightEnabled != enable)
            {
                isShowFaceHighlightEnabled = enable;
                if (updateScenes)
                    UpdateScenes(UpdateSceneType.Project, false, false);
            }
        }

        /// <summary>
        ///     Sets showFaceHighlight to the corresponding value in UserSettings.
        /// </summary>
        public void RestoreShowFaceHighlight(bool updateScenes)
        {
            // Reloads the stored flag from UserSettings.Default.ShowFaceHighlight, which drops any
            // value set earlier through EnableShowFaceHighlight.
            var value = UserSettings.Default.ShowFaceHighlight;
            if (isShowFaceHighlightEnabled != value)
            {
                isShowFaceHighlightEnabled = value;
                if (updateScenes)
                    UpdateScenes(UpdateSceneType.Project, false, false);
            }
        }

        /// <summary>
        ///     A flag that controls whether or not GraphicsWindow displays translucent Faces in selection and preselection.
        /// </summary>
        public bool IsShowFaceSpotlightEnabled => isShowFaceSpotlightEnabled;

        /// <summary>
        ///     Enables/disables displaying translucent Faces in selection and preselection.
        /// </summary>
        public void EnableShowFaceSpotlight(bool enable, bool updateScenes)
        {
            if (isShowFaceSpotlightEnabled != enable)
            {
                // The chained assignment writes the same value to the user setting and the field,
                // so unlike face highlight, this choice is saved in UserSettings.Default.
                UserSettings.Default.ShowFaceSpotlight = isShowFaceSpotlightEnabled = enable;
                if (updateScenes)
                    UpdateScenes(UpdateSceneType.Project, false, false);
            }
        }

        public bool IsGlowBodyEnabled => isGlowBodyEnabled;

        public void EnableGlowBody(bool enable, bool updateScenes)
        {
            if (isGlowBodyEnabled != enable)
            {
                isGlowBodyEnabled = enable;
                if (updateScenes)
                    UpdateScenes(UpdateSceneType.Project, false, false);
            }
        }

        public void Print(PrintAction printAction)
        {
            GraphicsSceneContext.Print(printAction, activeScene);
        }

        public bool IsRenderingModeShaded
        {
            get
            {
                var mode = RenderingMode;
                // Perspective counts as shaded here, which is why SetRenderingMode treats Shaded
                // as already covered by Perspective.
                return mode == OblaLio.RenderingMode.Shaded
                       || mode == OblaLio.RenderingMode.Perspective;
            }
        }

        public bool EnableShallowRenderingMode
        {
            get { return enableShallowRenderingMode; }
            set { enableShallowRenderingMode = value; }
        }

        /// <summary>
        ///     A flag that controls whether or not Shaded Bodies are drawn by white ambient-only
        ///     lighting (to show how much skylight is being blocked).
        /// </summary>
        public bool IsShowAmbientOcclusionOnly => showAmbientOcclusionOnly;

        /// <summary>
        ///     Enables/disables AmbientOcclusionOnly display.
        /// </summary>
        public void ShowAmbientOcclusionOnly(bool show, bool updateScenes)
        {
            if (showAmbientOcclusionOnly != show)
            {
                showAmbientOcclusionOnly = show;
                if (updateScenes)
                {
                    foreach (GraphicsScene scene in scenes)
                        scene.UpdateScene(UpdateSceneType.Overlay, false, false);
                }
            }
        }

        public bool PreferShadedEnhanced => preferShadedEnhanced;

        public bool IsShadedEnhanced => isShadedEnhanced;

        public void SetShadedEnhanced(bool enhanced, bool update)
        {
            if (isShadedEnhanced != enhanced)
            {
                isShadedEnhanced = enhanced;
            }
        }

        /// <summary>
        /// Unlike SetRenderingMode, there is no tryUpdate shortcut and no guard against Shaded
        /// while in Perspective. Scene cameras change only when the perspective flag flips. For
        /// example, going from Shaded to Perspective calls SetCamera(true, …) on every scene and
        /// broadcasts with cameraOption true. Going between two non-perspective modes only stores
        /// the mode and broadcasts with cameraOption false.
        /// </summary>
        public void SetCamera(RenderingMode value, bool tryBroadcast = true)
        {
            if (renderingMode == value)
                return;
            var wasPerspective = renderingMode == OblaLio.RenderingMode.Perspective;
            var isPerspective = value == OblaLio.RenderingMode.Perspective;
            renderingMode = value;
            var cameraOption = false;
            if (wasPerspective != isPerspective)
            {
                cameraOption = true;
                foreach (var scene in this.scenes)
                    scene.SetCamera(isPerspective, true, true);
            }
            if (tryBroadcast)
            {
                TryBroadcastRenderingMode((OblaLio.RenderingMode)renderingMode, cameraOption);
            }
        }

        /// <summary>
        ///     Sets the value controlling Bodies' shading and display style.
        ///     NOTE: not undo-able yet
        ///     NOTE: no RenderingMode==PreApiRenderingMode test since some modes include others
        ///     and below we separately handle changes of the perspective/orthogrpahic flag.
        /// </summary>
        public virtual void SetRenderingMode(RenderingMode value, bool tryUpdate, bool tryBroadcast = true)
        {
            // With tryUpdate false, the mode is stored without touching the cameras and without
            // broadcasting, even when tryBroadcast is true.
            if (!tryUpdate)
            {
                renderingMode = value;
                return;
            }
            if (renderingMode == value)
                return;
            // A request for Shaded while in Perspective is dropped, so the window stays in
            // Perspective.
            if (value == OblaLio.RenderingMode.Shaded
                && renderingMode == OblaLio.RenderingMode.Perspective)
                return;
            var wasPerspective = renderingMode == OblaLio.RenderingMode.Perspective;
            var isPerspective = value == OblaLio.RenderingMode.Perspective;
            renderingMode = value;
            var cameraOption = false;
            // cameraOption tells the broadcast whether the perspective/orthographic switch
            // happened in this call.
            if (wasPerspective != isPerspective)
            {
                cameraOption = true;
                foreach (var scene in this.scenes)
                    scene.SetCamera(isPerspective, true, true);
            }
            if (tryBroadcast)
            {
                TryBroadcastRenderingMode((OblaLio.RenderingMode)renderingMode, cameraOption);
            }
        }

        /// <summary>
        ///     Gets the value controlling Bodies' shading and display style.
        /// </summary>
        public virtual ExtensibleEnum<RenderingMode> RenderingMode => renderingMode;

        /// <summary>
        ///     Gets the value controlling Beam drawing
        /// </summary>
        public BeamGraphics BeamGraphics => beamGraphics;

        /// <summary>
        ///     Sets the value controlling Beam drawing.
        /// </summary>
        public void SetBeamGraphics(BeamGraphics beamGraphics, bool updateScenes)
        {
            // Only the first scene is updated with the second argument true; every later scene
            // gets false. Each scene's box is invalidated right after its update.
            if (this.beamGraphics != beamGraphics)
            {
                this.beamGraphics = beamGraphics;
                if (updateScenes)
                {
                    var syncLight = true;
                    foreach (GraphicsScene scene in scenes)
                    {
                        scene.UpdateScene(UpdateSceneType.Overlay, syncLight, false);
                        scene.InvalidateSceneBox();
                        syncLight = false;
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the value controlling Bolt drawing.
        /// </summary>
        public BoltGraphics BoltGraphics => boltGraphics;

        /// <summary>
        ///     Sets the value controlling Bolt drawing.
        /// </summary>
        public void SetBoltGraphics(BoltGraphics boltGraphics, bool updateScenes)
        {
            // Same update pattern as SetBeamGraphics: true for the first scene only, then box
            // invalidation per scene.
            if (this.boltGraphics != boltGraphics)
            {
                this.boltGraphics = boltGraphics;
                if (updateScenes)
                {
                    var syncLight = true;
                    foreach (GraphicsScene scene in scenes)
                    {
                        scene.UpdateScene(UpdateSceneType.Overlay, syncLight, false);
                        scene.InvalidateSceneBox();
                        syncLight = false;
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the value controlling Shell drawing.
        /// </summary>
        public ShellGraphics ShellGraphics => shellGraphics;

        /// <summary>
        ///     Sets the value controlling Shell drawing.
        /// </summary>
        public void SetShellGraphics(ShellGraphics shellGraphics, bool updateScenes)
        {
            // Same update pattern as SetBeamGraphics and SetBoltGraphics.
            if (this.shellGraphics != shellGraphics)
            {
                this.shellGraphics = shellGraphics;
                if (updateScenes)
                {
                    var syncLight = true;
                    foreach (GraphicsScene scene in scenes)
                    {
                        scene.UpdateScene(UpdateSceneType.Overlay, syncLight, false);
                        scene.InvalidateSceneBox();
                        syncLight = false;
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the options controlling how Edges are drawn.
        /// </summary>
        public EdgeDisplayOptions EdgeDisplayOptions
        {
            get => edgeDisplayOptions;
            // There is no equality check, so assigning even the same options always redraws every
            // visible scene.
            set
            {
                edgeDisplayOptions = value;
                UpdateScenes(UpdateSceneType.Overlay, false, false);
            }
        }

        public bool ShowLayoutCurves
        {
            get { return showLayoutCurves; }
            set
            {
                // Scene boxes are invalidated before the Overlay update, and the update also
                // clears the render list.
                if (showLayoutCurves != value)
                {
                    showLayoutCurves = value;
                    InvalidateSceneBox();
                    UpdateScenes(UpdateSceneType.Overlay, true, false);
                }
            }
        }

        /// <summary>
        /// 窗口中的各个场景
        /// </summary>
        public IList<GraphicsScene> Scenes => scenes;

        /// <summary>
        /// An index outside the scene list is ignored silently, leaving the active view unchanged.
        /// </summary>
        protected void ActivateSceneNumber(int index)
        {
            if (index < 0 || index >= scenes.Count) return;
            ActiveView = scenes[index];
        }

        public void SetSnapManagerVisitedDepth(int depth)
        {
            // Unlike Reset, this does not check snapManager for null.
            snapManager.CandidateListDepth = depth;
        }

        public void OnApplyToLayerCommand(Color? color, FillStyle? fillStyle)
        {
            foreach (var scene in scenes)
            {
                scene.OnApplyToLayerCommand(color, fillStyle);
            }
        }

        /// <summary>
        /// These six methods forward view-drag events to the active tool, but only if it implements
        /// the matching handler interface. The move and up calls return true when there is no such
        /// tool.
        /// </summary>
        public void ZoomViewMouseDown(Point3D downScreenPoint, Point3D downModelPoint)
        {
            var handler = ActiveTool as IZoomViewHandler;
            handler?.ZoomViewMouseDown(downScreenPoint, downModelPoint);
        }

        public bool ZoomViewMouseMove(Point3D currentScreenPoint, Point3D currentModelPoint, double scale) =>
            (ActiveTool as IZoomViewHandler)?.ZoomViewMouseMove(currentScreenPoint, currentModelPoint, scale) ?? true;

        public bool ZoomViewMouseUp() => (ActiveTool as IZoomViewHandler)?.ZoomViewMouseUp() ?? true;

        public void RotateViewMouseDown(Point3D downScreenPoint)
        {
            var handler = ActiveTool as IRotateViewHandler;
            handler?.RotateViewMouseDown(downScreenPoint);
        }

        public bool RotateViewMouseMove(Point3D currentScreenPoint) =>
            (ActiveTool as IRotateViewHandler)?.RotateViewMouseMove(currentScreenPoint) ?? true;

        public bool RotateViewMouseUp() => (ActiveTool as IRotateViewHandler)?.RotateViewMouseUp() ?? true;

        /// <summary>
        /// Forwards with a null point.
        /// </summary>
        public bool AddTransientGeometry(IEvaluation eval)
        {
            return AddTransientGeometry(eval, default(Point3D?));
        }

        public void RemoveTransientGeometry()
        {
            // Preselection is cleared first if it points at transient geometry, so it does not
            // keep referring to geometry deleted on the next line. A Project update then follows.
            if (((IHasSelection)RootContext).Preselection is TransientGeometryBase)
                ((IHasSelection)RootContext).Preselection = null;
            transientGeometryManager.DeleteTransientGeometry();
            UpdateScenes();
        }

        public bool ShowErrorGeometry
        {
            get { return showErrorGeometry; }
            // Stores the flag only; no redraw is started here.
            set
            {
                showErrorGeometry = value;
            }
        }

        /// <summary>
        /// Gets whether Melmedex-mesh controls are displayed.
        /// </summary>
        public MelmedexMeshControlVisibility MelmedexMeshControlVisibility => meshControlVisibility;

        public void SetMelmedexMeshControlVisibility(MelmedexMeshControlVisibility options, bool updateScenes)
        {
            // Compares references, not contents. A new object with equal settings still counts as
            // a change and redraws, while changing the stored instance in place does not pass
            // through here.
            if (!ReferenceEquals(meshControlVisibility, options))
            {
                meshControlVisibility = options;
                if (updateScenes)
                    UpdateScenes(UpdateSceneType.Overlay, false, false);
            }
        }

        public void DoOnResize(EventArgs e)
        {
            // Does nothing before initialization is done or while the window is being deleted or
            // disposed.
            if (!Deleting && !IsDisposed && initDone)
            {
                if (!ignoreJournalResize)
                {
                    // The journal records the child view size computed from the window's width and
                    // height, unless journal writing for resizes is switched off by
                    // ignoreJournalResize.
                    Size sz = GetChildViewSize(Width, Height);
                    JournalManager.Instance.WriteJournalWindowSize(sz.Width, sz.Height, false);
                }

                UpdateLayout(false);
                Invalidate();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected Snap.ISnapManager SnapManager => snapManager;

        /// <summary>
        /// Under legacy behavior 1.167, an active tool whose runtime type name is "BendTool" gives
        /// true. Otherwise the result is true, except when new section modes are on and SectionMode
        /// is Sketch; for example, new section modes with Sketch gives false.
        /// </summary>
        private bool Modify3D
        {
            get
            {
                if (LegacyBehavior.IsLegacy(1.167))
                {
                    if (ActiveTool != null && ActiveTool.GetType().Name == "BendTool")
                        return true;
                }
                return LegacyHelper.NewSectionModes ? SectionMode != SectionMode.Sketch : true;
            }
        }
    }
}
