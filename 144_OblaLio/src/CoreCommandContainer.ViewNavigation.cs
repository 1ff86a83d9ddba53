/*
 * Runs the view and navigation commands of the container against the active interaction window and
 * the graphics scene it has selected. Most commands pair an Execute handler, which changes that
 * window or scene, with an Update handler, which sets the command's Enabled, Checked and large
 * image from the window's current state. Display toggles flip user settings, and navigation modes
 * switch the window's ViewManipulation between one mode and None. Named projections and the home
 * view go through the shared animateViewChange flag, so only the first change runs without
 * animation. Update handlers for named views pick one of three cached images from the document's
 * top view direction.
 */
namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    using OblaLio.Commands;
    using OblaLio.Drawing;
    using OblaLio.Geometry;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    public partial class CoreCommandContainer : Component
    {
        /// <summary>
        /// Passed as the animate flag by ExecuteHome and ChangeViewProj, then set to true after
        /// each call. It starts false, so the first home or named-view change in this container is
        /// applied without animation and every later one animates. Nothing shown sets it back to
        /// false.
        /// </summary>
        /// <summary>
        /// The 48-pixel images are read from resources once per type and shared by every instance.
        /// Update handlers compare against these same references, so reusing them lets
        /// "u.LargeImage != ..." skip reassigning an image that is already shown.
        /// </summary>
        private static readonly Image CachedImageViewIsometric48;
        private static readonly Image CachedImageViewIsometricY48;
        private static readonly Image CachedImageViewIsometricX48;
        private static readonly Image CachedImageViewTrimetric48;
        private static readonly Image CachedImageViewTrimetricY48;
        private static readonly Image CachedImageViewTrimetricX48;
        private static readonly Image CachedImageViewTop48;
        private static readonly Image CachedImageViewTopY48;
        private static readonly Image CachedImageViewTopX48;
        private static readonly Image CachedImageViewBottom48;
        private static readonly Image CachedImageViewBottomY48;
        private static readonly Image CachedImageViewBottomX48;
        private static readonly Image CachedImageViewFront48;
        private static readonly Image CachedImageViewFrontY48;
        private static readonly Image CachedImageViewFrontX48;
        private static readonly Image CachedImageViewBack48;
        private static readonly Image CachedImageViewBackY48;
        private static readonly Image CachedImageViewBackX48;
        private static readonly Image CachedImageViewRight48;
        private static readonly Image CachedImageViewRightY48;
        private static readonly Image CachedImageViewRightX48;
        private static readonly Image CachedImageViewLeft48;
        private static readonly Image CachedImageViewLeftY48;
        private static readonly Image CachedImageViewLeftX48;
        /// <summary>
        /// Backing field for CheckEnableViewOntoSection. The property reads and writes it directly
        /// with no other logic, and no handler here reads it.
        /// </summary>
        private bool checkEnableViewOntoSection;

        /// <summary>
        /// Only the stored setting changes here. No window is notified by this handler, and no
        /// shown Update handler reflects this toggle.
        /// </summary>
        private void showGestureTrailCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.ShowGestureTrail = !UserSettings.Default.ShowGestureTrail;
        }
        
        private void showEnvironmentCommand_Execute(object sender, UICommandEventArgs e)
        {
            // The new value is computed once, so the stored setting and every design window it is
            // pushed to get the same value.
            bool show = !UserSettings.Default.ShowDesignEnvironment;
            UserSettings.Default.ShowDesignEnvironment = show;
            // Only windows that are DesignWindow instances are told to show or hide the
            // environment. Other interaction windows are skipped, but the global setting still
            // changes for them.
            foreach (IInteractionWindow w in this.InteractionWindows)
            {
                if (w is DesignWindow)
                {
                    ((IHostWindow)w).ShowEnvironment(show, true);
                }
            }
        }
        
        private void showEnvironmentCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.ShowDesignEnvironment;
            // Checked comes from the global setting even when no design window is active. Enabled
            // is true only when the active window is a DesignWindow, and a null window fails the
            // "is" test, so it is disabled.
            UICommand u = (UICommand)sender;
            IInteractionWindow w = ActiveWindow;
            u.Enabled = (w is DesignWindow); 
        }
        

        private void showAdjacentEntitiesCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Adjacent-entity display is per-window state read from the window itself, unlike the
            // global settings above. With no active window the handler does nothing.
            IInteractionWindow w = ActiveWindow;
            if (w != null)
            {
                ((IHostWindow)w).EnableShowAdjacent(!((IHostWindow)w).IsShowAdjacentEnabled, false);
            }
        }

        private void showAdjacentEntitiesCommand_Update(object sender, EventArgs e)
        {
            // With no active window, Checked is left at whatever it was last set to, and only
            // Enabled is cleared.
            UICommand u = (UICommand)sender;
            IInteractionWindow w = ActiveWindow;
            if (w != null)
            {
                u.Checked = ((IHostWindow)w).IsShowAdjacentEnabled;
                u.Enabled = true;
            }
            else
            {
                u.Enabled = false;
            }
        }

        private void showStandardHolesCommand_Execute(object sender, UICommandEventArgs e)
        {
            // The setting is global. Its Update handler only mirrors Checked and never disables
            // the command.
            UserSettings.Default.ShowStandardHoles = !UserSettings.Default.ShowStandardHoles;
        }

        private void showStandardHolesCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.ShowStandardHoles;
        }

        /// <summary>
        /// ActiveWindow is cast without a null check. nextViewCommand_Update disables the command
        /// when there is no window, the projection is locked, or the scene reports no next
        /// projection.
        /// </summary>
        private void nextViewCommand_Execute(object sender, UICommandEventArgs e)
        {
            ((IHostWindow)ActiveWindow).SelectedView.SetNextProjection(true);
        }

        /// <summary>
        /// The null check comes first, so the short-circuiting &amp;&amp; stops before either cast
        /// runs on a missing window.
        /// </summary>
        private void nextViewCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = (
                ActiveWindow != null &&
                !((IHostWindow)ActiveWindow).IsViewProjectionLocked &&
                ((IHostWindow)ActiveWindow).SelectedView.CanSetNextProjection);
        }

        /// <summary>
        /// Mirrors nextViewCommand_Execute and relies on the same kind of Update gating, this time
        /// against CanSetPreviousProjection.
        /// </summary>
        private void previousViewCommand_Execute(object sender, UICommandEventArgs e)
        {
            ((IHostWindow)ActiveWindow).SelectedView.SetPreviousProjection(true);
        }

        /// <summary>
        /// Same guard order as nextViewCommand_Update: the null check comes first, then the
        /// projection lock, then the scene's own ability to step back.
        /// </summary>
        private void previousViewCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = (
                ActiveWindow != null &&
                !((IHostWindow)ActiveWindow).IsViewProjectionLocked &&
                ((IHostWindow)ActiveWindow).SelectedView.CanSetPreviousProjection);
        }

        private void dimSceneCommand_Execute(object sender, UICommandEventArgs e)
        {
            // The current value is read first and written back inverted, so each execution
            // toggles. The Refresh update follows so the scene is redrawn with the new dim state.
            bool dimmed = ((IHostWindow)ActiveWindow).SelectedView.DimView;
            ((IHostWindow)ActiveWindow).SelectedView.DimView = !dimmed;
            ((IHostWindow)ActiveWindow).SelectedView.UpdateScene(UpdateSceneType.Refresh, false, false);
        }

        private void dimSceneCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            // Both flags default to false, so with no active window the command is disabled and
            // unchecked rather than keeping stale values.
            bool hasWindow = false;
            bool dimmed = false;
            if (ActiveWindow != null)
            {
                hasWindow = true;
                dimmed = ((IHostWindow)ActiveWindow).SelectedView.DimView;
            }
            uiCommand.Enabled = hasWindow;
            uiCommand.Checked = dimmed;
        }

        public void ExecuteShowAll(object sender, UICommandEventArgs e)
        {
            // ShowHideViewCommand receives the window and true to show everything. ExecuteHideAll
            // passes false to the same call.
            ShowHideViewCommand.Execute(ActiveWindow, true);
        }

        public void ExecuteHideAll(object sender, UICommandEventArgs e)
        {
            ShowHideViewCommand.Execute(ActiveWindow, false);
        }

        public void ExecuteHome(object sender, UICommandEventArgs e)
        {
            // The current animate flag is passed before it is set to true, so this call and
            // ChangeViewProj share one first-change-without-animation rule. Locked projections are
            // screened out by UpdateHome, not here.
            ActiveWindow.SetMultiViewProjection(MultiViewProjection.Default, animateViewChange);
            animateViewChange = true;
        }

        public void UpdateHome(object sender, EventArgs e)
        {
            //Disable the command if there isn't a view or if the view has locked projection
            UICommand u = ((UICommand)sender);
            // The || short-circuits on a null window before the cast, so a missing window and a
            // locked projection both disable the command.
            if (ActiveWindow == null || ((IHostWindow)ActiveWindow).IsViewProjectionLocked)
            {
                u.Enabled = false;
            }
            else
            {
                u.Enabled = true;
            }
        }

        public void OnSetHome(object sender, UICommandEventArgs e)
        {
            // Stores the window's current projection as its home. UpdateSetHome then disables this
            // command while the window reports it is at HomeView.
            ActiveWindow.CaptureHomeProjection();
        }

        private void UpdateSetHome(object sender, EventArgs e)
        {
            UICommand uiCommand = ((UICommand)sender);
            bool enabled = false;
            if (ActiveWindow != null)
            {
                // Enabled only when a window exists and IsHomeProjection says it is not at
                // HomeView, so capturing the same home twice in a row is not offered.
                enabled = !ActiveWindow.IsHomeProjection(HomeViewType.HomeView);
            }
            uiCommand.Enabled = enabled;
        }

        public void OnResetHome(object sender, UICommandEventArgs e)
        {
            // Resets the window's home projection. UpdateResetHome compares against DefaultView
            // rather than HomeView.
            ActiveWindow.ResetHomeProjection();
        }

        private void UpdateResetHome(object sender, EventArgs e)
        {
            UICommand uiCommand = ((UICommand)sender);
            bool enabled = false;
            if (ActiveWindow != null)
            {
                // Enabled only when a window exists and IsHomeProjection reports it is not at
                // DefaultView.
                enabled = !ActiveWindow.IsHomeProjection(HomeViewType.DefaultView);
            }
            uiCommand.Enabled = enabled;
        }

        /// <summary>
        /// SnapView goes to None, and any other mode, Rotate or Pan included, is replaced by
        /// SnapView. Unlike OnRotate, OnPan and OnZoom, this handler leaves OverrideNavigation
        /// untouched.
        /// </summary>
        public void ExecuteSnapView(object sender, UICommandEventArgs e)
        {
            ((IHostWindow)ActiveWindow).ViewManipulation = ((IHostWindow)ActiveWindow).ViewManipulation == ViewManipulation.SnapView ? ViewManipulation.None : ViewManipulation.SnapView;
        }

        private void UpdateSnapView(object sender, EventArgs e)
        {
            UICommand uiCommand = ((UICommand)sender);
            // True only for the SketchOnPlane section mode, so snap view is offered only while
            // sketching on a plane.
            bool sketchingOnPlane = ActiveWindow != null && ((IHostWindow)ActiveWindow).SectionMode == SectionMode.SketchOnPlane;
            // When the window is null, sketchingOnPlane is false and the && short-circuits before the lock
            // check casts ActiveWindow. If geometry is empty, sketchingOnPlane is still evaluated and the lock
            // check is skipped.
            uiCommand.Enabled = (!UpdateInfo.IsGeometryEmpty && sketchingOnPlane) && !((IHostWindow)ActiveWindow).IsViewProjectionLocked;
            // Checked is computed separately from Enabled, so the command can show as checked
            // while disabled, for example when geometry is empty.
            uiCommand.Checked = ActiveWindow != null && ((IHostWindow)ActiveWindow).ViewManipulation == ViewManipulation.SnapView;
        }

        public void OnRotate(object sender, UICommandEventArgs e)
        {
            // Acts as a toggle. If Rotate is already active, both the mode and OverrideNavigation
            // are cleared and the method returns. Otherwise, for example from Pan,
            // OverrideNavigation is set and Rotate replaces the current mode.
            if (((IHostWindow)ActiveWindow).ViewManipulation == ViewManipulation.Rotate)
            {
                ((IHostWindow)ActiveWindow).ViewManipulation = ViewManipulation.None;
                ((IHostWindow)ActiveWindow).OverrideNavigation = false;
                return;
            }
            ((IHostWindow)ActiveWindow).OverrideNavigation = true;
            ((IHostWindow)ActiveWindow).ViewManipulation = ViewManipulation.Rotate;
        }

        private void UpdateRotate(object sender, EventArgs e)
        {
            UICommand uiCommand = ((UICommand)sender);
            // Rotate is disabled under a locked projection. UpdatePan and UpdateZoom check only
            // for a window, so pan and zoom stay enabled when the projection is locked.
            uiCommand.Enabled = (ActiveWindow != null && !((IHostWindow)ActiveWindow).IsViewProjectionLocked);
            uiCommand.Checked = (ActiveWindow != null && ((IHostWindow)ActiveWindow).ViewManipulation == ViewManipulation.Rotate);
        }

        public void OnPan(object sender, UICommandEventArgs e)
        {
            // Same toggle as OnRotate for Pan, but when switching off it clears OverrideNavigation
            // before resetting the mode.
            if (((IHostWindow)ActiveWindow).ViewManipulation == ViewManipulation.Pan)
            {
                ((IHostWindow)ActiveWindow).OverrideNavigation = false;
                ((IHostWindow)ActiveWindow).ViewManipulation = ViewManipulation.None;
                return;
            }
            ((IHostWindow)ActiveWindow).OverrideNavigation = true;
            ((IHostWindow)ActiveWindow).ViewManipulation = ViewManipulation.Pan;
        }

        private void UpdatePan(object sender, EventArgs e)
        {
            UICommand uiCommand = ((UICommand)sender);
            uiCommand.Enabled = (ActiveWindow != null);
            uiCommand.Checked = (ActiveWindow != null && ((IHostWindow)ActiveWindow).ViewManipulation == ViewManipulation.Pan);
        }

        /// <summary>
        /// Same toggle pattern for Zoom. Choosing Zoom while Rotate or Pan is active replaces that
        /// mode and leaves OverrideNavigation true.
        /// </summary>
        public void OnZoom(object sender, UICommandEventArgs e)
        {
            if (((IHostWindow)ActiveWindow).ViewManipulation == ViewManipulation.Zoom)
            {
                ((IHostWindow)ActiveWindow).OverrideNavigation = false;
                ((IHostWindow)ActiveWindow).ViewManipulation = ViewManipulation.None;
                return;
            }
            ((IHostWindow)ActiveWindow).OverrideNavigation = true;
            ((IHostWindow)ActiveWindow).ViewManipulation = ViewManipulation.Zoom;
        }

        private void UpdateZoom(object sender, EventArgs e)
        {
            UICommand uiCommand = ((UICommand)sender);
            uiCommand.Enabled = (ActiveWindow != null);
            uiCommand.Checked = (ActiveWindow != null && ((IHostWindow)ActiveWindow).ViewManipulation == ViewManipulation.Zoom);
        }

        private void ChangeViewProj(GraphicsScene scene, Matrix proj)
        {
            // The flag is passed as it stands, then set to true. The first named-view or home
            // change made through this container does not animate, and, for example, a following
            // top view change does.
            SetViewProjectionCommand.Execute(scene, proj, true, animateViewChange);
            animateViewChange = true;
        }

        public void OnViewIsometric(object sender, UICommandEventArgs e)
        {
            IInteractionWindow ctx = ActiveWindow;
            // The named view computes its matrix from the window passed to GetProjection, and the
            // result is applied to that window's selected scene.
            ChangeViewProj(((IHostWindow)ctx).SelectedView, NamedProjectionView.IsometricProjectionView.GetProjection(ctx));
        }

        private void UpdateViewIsometric(object sender, EventArgs e)
        {
            UICommand u = ((UICommand)sender);
            IInteractionWindow w = ActiveWindow;

            if (w == null || ((IHostWindow)w).IsViewProjectionLocked)
            {
                u.Enabled = false;
                u.Checked = false;
            }
            else
            {
                u.Enabled = true;
                // Checked is true only while the selected scene's projection matches the isometric
                // projection computed for this window.
                u.Checked = IsSameProjection(((IHostWindow)w).SelectedView.Projection, NamedProjectionView.IsometricProjectionView.GetProjection(w));
                {
                    // The image follows the document's top view direction. A value other than Z, Y
                    // or X matches no case and leaves the current image in place.
                    switch (DocumentSettings.GetDocumentSettings(((IHostWindow)w).EvalContext).TopViewDirection)
                    {
                        case TopViewDirection.Z:
                            if (u.LargeImage != CachedImageViewIsometric48)
                            {
                                u.LargeImage = CachedImageViewIsometric48;
                            }
                            break;
                        case TopViewDirection.Y:
                            if (u.LargeImage != CachedImageViewIsometricY48)
                            {
                                u.LargeImage = CachedImageViewIsometricY48;
                            }
                            break;
                        case TopViewDirection.X:
                            if (u.LargeImage != CachedImageViewIsometricX48)
                            {
                                u.LargeImage = CachedImageViewIsometricX48;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Shares DoViewTrimetric with viewTrimetricRootCommand_Execute, so both commands apply the
        /// same projection.
        /// </summary>
        public void viewTrimetricCommand_Execute(object sender, UICommandEventArgs e)
        {
            DoViewTrimetric();
        }

        private void viewTrimetricCommand_Update(object sender, EventArgs e)
        {
            UICommand u = ((UICommand)sender);
            IInteractionWindow w = ActiveWindow;

            if (w == null || ((IHostWindow)w).IsViewProjectionLocked)
            {
                u.Enabled = false;
                u.Checked = false;
            }
            else
            {
                u.Enabled = true;
                // Same checked test as the isometric command, against the trimetric projection for
                // this window.
                u.Checked = IsSameProjection(((IHostWindow)w).SelectedView.Projection, NamedProjectionView.TrimetricProjectionView.GetProjection(w));

                switch (DocumentSettings.GetDocumentSettings(((IHostWindow)w).EvalContext).TopViewDirection)
                {
                    case TopViewDirection.Z:
                        if (u.LargeImage != CachedImageViewTrimetric48)
                        {
                            u.LargeImage = CachedImageViewTrimetric48;
                        }
                        break;
                    case TopViewDirection.Y:
                        if (u.LargeImage != CachedImageViewTrimetricY48)
                        {
                            u.LargeImage = CachedImageViewTrimetricY48;
                        }
                        break;
                    case TopViewDirection.X:
                        if (u.LargeImage != CachedImageViewTrimetricX48)
                        {
                            u.LargeImage = CachedImageViewTrimetricX48;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The root variant runs the same change, but its Update handler only sets Enabled and
        /// never sets Checked or the image.
        /// </summary>
        public void viewTrimetricRootCommand_Execute(object sender, UICommandEventArgs e)
        {
            DoViewTrimetric();
        }

        /// <summary>
        /// Uses the same null-then-lock guard as the other named views, without any projection
        /// comparison.
        /// </summary>
        private void viewTrimetricRootCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = ActiveWindow != null && !((IHostWindow)ActiveWindow).IsViewProjectionLocked;
        }

        /// <summary>
        /// Casts the active window without a null check. Both trimetric Update handlers disable
        /// their commands when there is no window or the projection is locked.
        /// </summary>
        private void DoViewTrimetric()
        {
            IInteractionWindow ctx = ActiveWindow;
            ChangeViewProj(((IHostWindow)ctx).SelectedView, NamedProjectionView.TrimetricProjectionView.GetProjection(ctx));
        }

        public void OnViewTop(object sender, UICommandEventArgs e)
        {
            IInteractionWindow ctx = ActiveWindow;
            // Same route as the other named views: the projection computed for the window goes
            // through ChangeViewProj onto its selected scene.
            ChangeViewProj(((IHostWindow)ctx).SelectedView, NamedProjectionView.TopProjectionView.GetProjection(ctx));
        }

        private void UpdateViewTop(object sender, EventArgs e)
        {
            UICommand uiCommand = ((UICommand)sender);
            IInteractionWindow w = ActiveWindow;

            if (w == null || ((IHostWindow)w).IsViewProjectionLocked)
            {
                uiCommand.Enabled = false;
                uiCommand.Checked = false;
            }
            else
            {
                uiCommand.Enabled = true;
                // Checked reflects whether the selected scene currently shows the top projection,
                // and the image below is then chosen by the top view direction.
                uiCommand.Checked = IsSameProjection(((IHostWindow)w).SelectedView.Projection, NamedProjectionView.TopProjectionView.GetProjection(w));

                switch (DocumentSettings.GetDocumentSettings(((IHostWindow)w).EvalContext).TopViewDirection)
                {
                    case TopViewDirection.Z:
                        if (uiCommand.LargeImage != CachedImageViewTop48)
                        {
                            uiCommand.LargeImage = CachedImageViewTop48;
                        }
                        break;
                    case TopViewDirection.Y:
                        if (uiCommand.LargeImage != CachedImageViewTopY48)
                        {
                            uiCommand.LargeImage = CachedImageViewTopY48;
                        }
                        break;
                    case TopViewDirection.X:
                        if (uiCommand.LargeImage != CachedImageViewTopX48)
                        {
                            uiCommand.LargeImage = CachedImageViewTopX48;
                        }
                        break;
                }
            }
        }

        public void OnViewBottom(object sender, UICommandEventArgs e)
        {
            IInteractionWindow ctx = ActiveWindow;
            // Bottom view follows the same path as top, with the same animate flag shared through
            // ChangeViewProj.
            ChangeViewProj(((IHostWindow)ctx).SelectedView, NamedProjectionView.BottomProjectionView.GetProjection(ctx));
        }

        private void UpdateViewBottom(object sender, EventArgs e)
        {
            UICommand u = ((UICommand)sender);
            IInteractionWindow w = ActiveWindow;
            if (w == null || ((IHostWindow)w).IsViewProjectionLocked)
            {
                u.Enabled = false;
                u.Checked = false;
            }
            else
            {
                u.Enabled = true;
                // The comparison and the three image cases mirror UpdateViewTop, using the bottom
                // projection and bottom images.
                u.Checked = IsSameProjection(((IHostWindow)w).SelectedView.Projection, NamedProjectionView.BottomProjectionView.GetProjection(w));
                switch (DocumentSettings.GetDocumentSettings(((IHostWindow)w).EvalContext).TopViewDirection)
                {
                    case TopViewDirection.Z:
                        if (u.LargeImage != CachedImageViewBottom48)
                        {
                            u.LargeImage = CachedImageViewBottom48;
                        }
                        break;
                    case TopViewDirection.Y:
                        if (u.LargeImage != CachedImageViewBottomY48)
                        {
                            u.LargeImage = CachedImageViewBottomY48;
                        }
                        break;
                    case TopViewDirection.X:
                        if (u.LargeImage != CachedImageViewBottomX48)
                        {
                            u.LargeImage = CachedImageViewBottomX48;
                        }
                        break;
                }
            }
        }

        public void OnViewFront(object sender, UICommandEventArgs e)
        {
            // The selection is read from InteractionWindow.ActiveWindow through its root context,
            // which must implement IHasRootContext and IHasSelection for these casts to succeed.
            IInteractionWindow current = InteractionWindow.ActiveWindow;
            // The "as" cast yields null when nothing single is selected or the selection is not a
            // drawing view, which sends the command to the normal projection path.
            IDrawingView single = ((IHasSelection)((IHasRootContext)current).RootContext).SingleSelection as IDrawingView;
            if (single != null)
            {
                // With a drawing view selected, the front orientation is applied to that view, and
                // the scene projection and animate flag are left unchanged.
                DrawingViewHelper.SetDrawingViewOrientationMode(single, NamedProjectionView.FrontProjectionView);
            }
            else
            {
                // Only this branch changes the scene, so only this branch uses up the
                // first-change-without-animation state.
                ChangeViewProj(((IHostWindow)ActiveWindow).SelectedView, NamedProjectionView.FrontProjectionView.GetProjection(current));
            }
        }

        private void UpdateViewFront(object sender, EventArgs e)
        {
            UICommand u = ((UICommand)sender);
            IInteractionWindow w = ActiveWindow;
            if (w == null || ((IHostWindow)w).IsViewProjectionLocked)
            {
                u.Enabled = false;
                u.Checked = false;
            }
            else
            {
                u.Enabled = true;
                // Checked compares the scene projection only. It does not reflect the orientation
                // of a selected drawing view set by OnViewFront.
                u.Checked = IsSameProjection(((IHostWindow)w).SelectedView.Projection, NamedProjectionView.FrontProjectionView.GetProjection(w));
                switch (DocumentSettings.GetDocumentSettings(((IHostWindow)w).EvalContext).TopViewDirection)
                {
                    case TopViewDirection.Z:
                        if (u.LargeImage != CachedImageViewFront48)
                        {
                            u.LargeImage = CachedImageViewFront48;
                        }
                        break;
                    case TopViewDirection.Y:
                        if (u.LargeImage != CachedImageViewFrontY48)
                        {
                            u.LargeImage = CachedImageViewFrontY48;
                        }
                        break;
                    case TopViewDirection.X:
                        if (u.LargeImage != CachedImageViewFrontX48)
                        {
                            u.LargeImage = CachedImageViewFrontX48;
                        }
                        break;
                }
            }
        }

        public void OnViewBack(object sender, UICommandEventArgs e)
        {
            IInteractionWindow ctx = ActiveWindow;
            // Back view follows the same path as the other plain named views.
            ChangeViewProj(((IHostWindow)ctx).SelectedView, NamedProjectionView.BackProjectionView.GetProjection(ctx));
        }

        private void UpdateViewBack(object sender, EventArgs e)
        {
            UICommand u = ((UICommand)sender);
            IInteractionWindow w = ActiveWindow;
            if (w == null || ((IHostWindow)w).IsViewProjectionLocked)
            {
                u.Enabled = false;
                u.Checked = false;
            }
            else
            {
                u.Enabled = true;
                // The comparison and image switch mirror the other named-view Update handlers,
                // using the back projection and back images.
                u.Checked = IsSameProjection(((IHostWindow)w).SelectedView.Projection, NamedProjectionView.BackProjectionView.GetProjection(w));
                switch (DocumentSettings.GetDocumentSettings(((IHostWindow)w).EvalContext).TopViewDirection)
                {
                    case TopViewDirection.Z:
                        if (u.LargeImage != CachedImageViewBack48)
                        {
                            u.LargeImage = CachedImageViewBack48;
                        }
                        break;
                    case TopViewDirection.Y:
                        if (u.LargeImage != CachedImageViewBackY48)
                        {
                            u.LargeImage = CachedImageViewBackY48;
                        }
                        break;
                    case TopViewDirection.X:
                        if (u.LargeImage != CachedImageViewBackX48)
                        {
                            u.LargeImage = CachedImageViewBackX48;
                        }
                        break;
                }
            }
        }

        public void OnViewRight(object sender, UICommandEventArgs e)
        {
            IInteractionWindow ctx = ActiveWindow;
            // Right view follows the same path as the other plain named views.
            ChangeViewProj(((IHostWindow)ctx).SelectedView, NamedProjectionView.RightProjectionView.GetProjection(ctx));
        }

        private void UpdateViewRight(object sender, EventArgs e)
        {
            UICommand u = ((UICommand)sender);
            IInteractionWindow w = ActiveWindow;
            if (w == null || ((IHostWindow)w).IsViewProjectionLocked)
            {
                u.Enabled = false;
                u.Checked = false;
            }
            else
            {
                u.Enabled = true;
                // The comparison and image switch mirror the other named-view Update handlers,
                // using the right projection and right images.
                u.Checked = IsSameProjection(((IHostWindow)w).SelectedView.Projection, NamedProjectionView.RightProjectionView.GetProjection(w));
                switch (DocumentSettings.GetDocumentSettings(((IHostWindow)w).EvalContext).TopViewDirection)
                {
                    case TopViewDirection.Z:
                        if (u.LargeImage != CachedImageViewRight48)
                        {
                            u.LargeImage = CachedImageViewRight48;
                        }
                        break;
                    case TopViewDirection.Y:
                        if (u.LargeImage != CachedImageViewRightY48)
                        {
                            u.LargeImage = CachedImageViewRightY48;
                        }
                        break;
                    case TopViewDirection.X:
                        if (u.LargeImage != CachedImageViewRightX48)
                        {
                            u.LargeImage = CachedImageViewRightX48;
                        }
                        break;
                }
            }
        }

        public void OnViewLeft(object sender, UICommandEventArgs e)
        {
            IInteractionWindow ctx = ActiveWindow;
            // Left view follows the same path as the other plain named views.
            ChangeViewProj(((IHostWindow)ctx).SelectedView, NamedProjectionView.LeftProjectionView.GetProjection(ctx));
        }

        private void UpdateViewLeft(object sender, EventArgs e)
        {
            UICommand u = ((UICommand)sender);
            IInteractionWindow w = ActiveWindow;
            if (w == null || ((IHostWindow)w).IsViewProjectionLocked)
            {
                u.Enabled = false;
                u.Checked = false;
            }
            else
            {
                u.Enabled = true;
                // ActiveWindow is read again here rather than through w. Both refer to the window
                // fetched at the top of the handler.
                u.Checked = IsSameProjection(((IHostWindow)ActiveWindow).SelectedView.Projection, NamedProjectionView.LeftProjectionView.GetProjection(w));
                switch (DocumentSettings.GetDocumentSettings(((IHostWindow)w).EvalContext).TopViewDirection)
                {
                    case TopViewDirection.Z:
                        if (u.LargeImage != CachedImageViewLeft48)
                        {
                            u.LargeImage = CachedImageViewLeft48;
                        }
                        break;
                    case TopViewDirection.Y:
                        if (u.LargeImage != CachedImageViewLeftY48)
                        {
                            u.LargeImage = CachedImageViewLeftY48;
                        }
                        break;
                    case TopViewDirection.X:
                        if (u.LargeImage != CachedImageViewLeftX48)
                        {
                            u.LargeImage = CachedImageViewLeftX48;
                        }
                        break;
                }
            }
        }

        public void OnZoomExtents(object sender, UICommandEventArgs e)
        {
            // Fits the view through ZoomExtents with fixed flags. The animate flag shared by the
            // named views is not read or changed.
            ZoomExtents.Execute(ActiveWindow, false, true, true);
        }

        public void OnZoomIn(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            // The new projection is a uniform scale of 1/ZoomFactor applied to the current one.
            // With ZoomFactor 2 the scale is 0.5, and OnZoomOut would apply 2, so one of each
            // restores the projection up to rounding.
            SetViewProjectionCommand.Execute(((IHostWindow)window).SelectedView, (Matrix.CreateScale(1.0 / Session.ZoomFactor) * ((IHostWindow)window).SelectedView.Projection), false);
        }

        public void OnZoomOut(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            GraphicsScene selectedView = ((IHostWindow)window).SelectedView;
            // The scale is ZoomFactor itself, the reciprocal of OnZoomIn's. Neither zoom step
            // passes or updates animateViewChange.
            Matrix m = Matrix.CreateScale(Session.ZoomFactor) * selectedView.Projection;
            SetViewProjectionCommand.Execute(selectedView, m, false);
        }

        /// <summary>
        /// Toggles between ZoomBox and None, like ExecuteSnapView, and does not touch
        /// OverrideNavigation.
        /// </summary>
        public void OnZoomBox(object sender, UICommandEventArgs e)
        {
            ((IHostWindow)ActiveWindow).ViewManipulation = ((IHostWindow)ActiveWindow).ViewManipulation == ViewManipulation.ZoomBox ? ViewManipulation.None : ViewManipulation.ZoomBox;
        }

        public void OnViewOntoSection(object sender, UICommandEventArgs e)
        {
            bool isoLocked;
            Point3D? target;
            // Returns the plane to view onto and, through its out parameters, whether the view
            // should be iso-locked and an optional target point.
            IPlane planeForViewOntoSection = GraphicsWindow.GetPlaneForViewOntoSection(ActiveWindow, out isoLocked, out target);

            // The lock from the lookup is kept, and it is also forced on when SuperSketcher is
            // licensed, the window sketches on an entity, and the super-sketch context reports
            // ShouldSuperSketchSelectionOrderNewFilter as false.
            isoLocked = isoLocked || (License.Instance.IsSuperSketcherEnabled && ((IHostWindow)ActiveWindow).SectionMode == SectionMode.SketchOnEntity && !Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchSelectionOrderNewFilter);
            
            // A null plane means nothing to view onto, so the command does nothing and the
            // projection is unchanged.
            if (planeForViewOntoSection != null)
            {
                ((IHostWindow)ActiveWindow).SelectedView.SetViewOntoPlane(planeForViewOntoSection, isoLocked, target, false, true);
            }
        }

        /// <summary>
        /// Plain read/write access to checkEnableViewOntoSection, with no validation or change
        /// notification.
        /// </summary>
        public bool CheckEnableViewOntoSection
        {
            get
            {
                return this.checkEnableViewOntoSection;
            }
            set
            {
                this.checkEnableViewOntoSection = value;
            }
        }
    }
}
