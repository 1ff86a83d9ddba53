/*
 * Execute and Update handlers for the viewport commands: plan view, section plane moves, spin,
 * view rotation, split layouts, window navigation, edge display, rendering mode, camera and
 * fly-through. Each Execute handler changes the ActiveWindow, its active or selected view, the
 * docking manager or UserSettings.Default. Each Update handler reads that same state back into the
 * command's Enabled, Checked, Visible, Image or Hint, so the command keeps matching the current
 * window. A few fields hold state between calls: the cached view-onto-section result, the last
 * rendering mode and shaded-enhanced flag behind the graphics-mode icon, and CameraOptionsChecked.
 * The edge toggles never change options in place; each builds a new EdgeDisplayOptions with one
 * flag inverted and assigns it back.
 */
using System;
using System.ComponentModel;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
  using Component = System.ComponentModel.Component;
  public partial class CoreCommandContainer : Component
  {


    /// <summary>
    /// OnCameraOptions sets Visible on this field and on flyThroughCameraCommand, and Checked on
    /// this one, when ApplicationHelper.Instance.IsDisco is true; it dereferences both fields, so
    /// both must be assigned before that handler runs.
    /// </summary>
    internal UICommands.UICommand showCameraCommand;
    internal UICommands.UICommand flyThroughCameraCommand;


    #region Plan View

    /// <summary>
    /// Holds the result of the last GetPlaneForViewOntoSection lookup. UpdateViewOntoSection
    /// refreshes it only while checkEnableViewOntoSection is set, so the plane search does not run
    /// on every update pass. It starts false, so the command stays disabled until the first lookup
    /// finds a plane.
    /// </summary>
    bool enableViewOntoSection = false;

    /// <summary>
    /// Enables the view-onto-section command only if all of these hold: a window exists, the cached
    /// lookup found a plane, the window is in Section mode whenever IncubatorOptions.ShowCockpit is
    /// on, and the view projection is not locked. For example, a plane is found and ShowCockpit is
    /// on but SectionMode is not Section: visible becomes false and the command is disabled.
    /// </summary>
    void UpdateViewOntoSection(object sender, EventArgs e)
    {
      IInteractionWindow window = this.ActiveWindow;
      UICommands.UICommand command = (UICommands.UICommand)sender;
      bool visible = false;
      if (window != null)
      {
        if(checkEnableViewOntoSection)
        {
          // The flag is cleared before the lookup, so one request causes exactly one refresh; the
          // cache then stays as it is until code elsewhere sets the flag again.
          checkEnableViewOntoSection = false;
          // First check if there is a plane to view onto
          Point3D? center;
          bool pointValid;
          // Only whether the returned plane is non-null is kept; pointValid and center are
          // ignored.
          enableViewOntoSection = GraphicsWindow.GetPlaneForViewOntoSection(window, out pointValid, out center) != null;
        }
        visible = enableViewOntoSection;
        if (IncubatorOptions.ShowCockpit)
          visible &= window.SectionMode == SectionMode.Section;
        // Don't allow to change the camera view if fixed
        visible &= !window.IsViewProjectionLocked;
      }
      command.Enabled = visible;
    }

    static void OnViewOntoDatum(object sender, UICommands.UICommandEventArgs e)
    {
    }

    private void planViewCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      // Only a DrawingScene view can be moved onto the sheet; any other active view is left
      // unchanged.
      DrawingScene scene = ActiveWindow.ActiveView as DrawingScene;
      if (scene != null)
        scene.SetViewOntoSheetAtCenter();
    }

    /// <summary>
    /// Hides and disables the command when there is no window or the active view is not a
    /// DrawingScene. Otherwise it shows and enables the command and checks it while the scene has a
    /// plan-view projection.
    /// </summary>
    private void planViewCommand_Update(object sender, EventArgs e)
    {
      UICommands.UICommand command = sender as UICommands.UICommand;
      DrawingScene scene;
      // The assignment inside the condition runs only after the null test passes, because ||
      // short-circuits, so ActiveView is never read from a null window.
      if (ActiveWindow == null || (scene = ActiveWindow.ActiveView as DrawingScene) == null)
      {
        command.Visible = false;
        command.Enabled = false;
        return;
      }

      command.Visible = true;
      command.Enabled = true;
      command.Checked = scene.IsPlanViewProjection;
    }



    private void planViewAtPointCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      DrawingScene scene = ActiveWindow.ActiveView as DrawingScene;
      if (scene != null)
        scene.SetViewOntoSheetAtCurrentCursorLocation();
    }

    private void planViewAtPointCommand_Update(object sender, EventArgs e)
    {
      // Uses the plan-view rules, so both plan-view commands are always shown, enabled and checked
      // under the same conditions.
      planViewCommand_Update(sender, e);    
    }

    #endregion

    #region Section

    public void OnMoveSectionPlaneOut(object sender, UICommands.UICommandEventArgs e)
    {
      // Moves the plane by one minor grid step in user units. Out passes the step as it is and In
      // passes it negated; with a step of 5, Out moves by +5 and In by -5.
      Commands.MoveSectionPlaneCommand.Execute(ActiveWindow, ActiveWindow.MinorGridSizeInUserUnits);
    }

    /// <summary>
    /// Both move commands are enabled only while the active window shows a section.
    /// </summary>
    private void UpdateMoveSectionPlaneOut(object sender, EventArgs e)
    {
      ((UICommands.UICommand)sender).Enabled = ActiveWindow != null && ActiveWindow.ShowSection;
    }


    public void OnMoveSectionPlaneIn(object sender, UICommands.UICommandEventArgs e)
    {
      OblaLio.Commands.MoveSectionPlaneCommand.Execute(ActiveWindow, -ActiveWindow.MinorGridSizeInUserUnits);
    }

    private void UpdateMoveSectionPlaneIn(object sender, EventArgs e)
    {
      ((UICommands.UICommand)sender).Enabled = ActiveWindow != null && ActiveWindow.ShowSection;
    }

    #endregion

    #region View spin

    private void spinAroundObjectCenterCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      // The rotation type is stored in user settings rather than on the window. The window is
      // switched to Spin only if it is not already in that mode.
      UserSettings.Default.RotationType = RotationType.SpinAboutPoint;
      if (ActiveWindow.ViewManipulation != ViewManipulation.Spin)
        ActiveWindow.ViewManipulation = ViewManipulation.Spin;
    }

    /// <summary>
    /// Checked comes from the global setting, so it stays the same whichever window is active.
    /// </summary>
    private void spinAroundObjectCenterCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommands.UICommand).Checked = UserSettings.Default.RotationType == RotationType.SpinAboutPoint;
    }

    private void spinAroundObjectPointCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      UserSettings.Default.RotationType = RotationType.SpinAboutManipulator;
      if (ActiveWindow.ViewManipulation != ViewManipulation.Spin)
        ActiveWindow.ViewManipulation = ViewManipulation.Spin;
    }

    private void spinAroundObjectPointCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommands.UICommand).Checked = UserSettings.Default.RotationType == RotationType.SpinAboutManipulator;
    }

    private void showSpinMarkerCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      // The setting is inverted first and then pushed to every interaction window, so all windows
      // show the same spin marker state as the stored preference.
      UserSettings.Default.ShowSpinCenter = !UserSettings.Default.ShowSpinCenter;

      foreach (IInteractionWindow window in this.InteractionWindows)
      {
        window.ShowSpinCenter = UserSettings.Default.ShowSpinCenter;
      }
    }

    private void showSpinMarkerCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommands.UICommand).Checked = UserSettings.Default.ShowSpinCenter;
    }

    #endregion

    #region View rotation

    void viewRotateCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      // Repeats whichever rotation mode ViewRotate.LastMode records.
      ViewRotate.Rotate(ActiveWindow.SelectedView, ViewRotate.LastMode);
    }

    void viewRotateCommand_Update(object sender, EventArgs e)
    {
      UICommands.UICommand command = (UICommands.UICommand)sender;
      // Enabled is set before the early return, so it is still updated when no specific command
      // exists for LastMode.
      command.Enabled = ActiveWindow != null && !ActiveWindow.IsViewProjectionLocked;
      // GetViewRotateCommand gives the specific command for the last mode. Its image and hint are
      // copied so the button shows the rotation used last. Tag records which command was copied,
      // so the copy happens only when the mode changes.
      UICommands.UICommand newCommand = GetViewRotateCommand(ViewRotate.LastMode);
      if (newCommand == null)
        return;
      if (command.Tag != newCommand)
      {
        command.Image = newCommand.Image;
        command.Hint = newCommand.Hint;
        command.Tag = newCommand;
      }
    }

    void viewRotate90ClockwiseCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      ViewRotate.Rotate(ActiveWindow.SelectedView, ViewRotateMode.ClockWise90);
    }

    void viewRotate90CounterClockwiseCommand_Update(object sender, EventArgs e)
    {
      ((UICommands.UICommand)sender).Enabled = ActiveWindow != null && !ActiveWindow.IsViewProjectionLocked;
    }

    void viewRotate90ClockwiseCommand_Update(object sender, EventArgs e)
    {
      ((UICommands.UICommand)sender).Enabled = ActiveWindow != null && !ActiveWindow.IsViewProjectionLocked;
    }

    private void viewRotate90CounterClockwiseCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      ViewRotate.Rotate(ActiveWindow.SelectedView, ViewRotateMode.CounterClockWise90);
    }

    #endregion

    #region Split

    private void UpdateSplitViewport(object sender, EventArgs e)
    {
      UICommands.UICommand command = (UICommands.UICommand)sender;
      // Enabled requires a window. This handler only ever sets Visible to true, and only when
      // IsDisco is set; otherwise Visible is left unchanged.
      command.Enabled = ActiveWindow != null;

      // DISCO SPECIFIC
      if (ApplicationHelper.Instance.IsDisco)
      {
        command.Visible = true;
      }
    }

    public void ExecuteSplitOneView(object sender, UICommands.UICommandEventArgs e)
    {
      // The four split commands each assign one ViewArrangement. Their Update handlers leave
      // Checked untouched when there is no window, so the last check state stays.
      ActiveWindow.ViewArrangement = ViewArrangement.OneView;
    }

    private void splitOneViewCommand_Update(object sender, EventArgs e)
    {
      if (ActiveWindow != null)
        ((UICommands.UICommand)sender).Checked = ActiveWindow.ViewArrangement == ViewArrangement.OneView;
    }

    public void ExecuteSplitTwoViewHorizontal(object sender, UICommands.UICommandEventArgs e)
    {
      ActiveWindow.ViewArrangement = ViewArrangement.TwoViewHorizontal;
    }

    private void splitTwoViewHorizontalCommand_Update(object sender, EventArgs e)
    {
      if (ActiveWindow != null)
        ((UICommands.UICommand)sender).Checked = ActiveWindow.ViewArrangement == ViewArrangement.TwoViewHorizontal;
    }

    public void ExecuteSplitTwoViewVertical(object sender, UICommands.UICommandEventArgs e)
    {
      ActiveWindow.ViewArrangement = ViewArrangement.TwoViewVertical;
    }

    private void splitTwoViewVerticalCommand_Update(object sender, EventArgs e)
    {
      if (ActiveWindow != null)
        ((UICommands.UICommand)sender).Checked = ActiveWindow.ViewArrangement == ViewArrangement.TwoViewVertical;
    }

    public void ExecuteSplitFourView(object sender, UICommands.UICommandEventArgs e)
    {
      ActiveWindow.ViewArrangement = ViewArrangement.FourView;
    }

    private void splitFourViewCommand_Update(object sender, EventArgs e)
    {
      if (ActiveWindow != null)
        ((UICommands.UICommand)sender).Checked = ActiveWindow.ViewArrangement == ViewArrangement.FourView;
    }

    #endregion

    #region View/Layout

    private void newWindowCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      // The direct cast throws InvalidCastException if the active window is not a GraphicsWindow.
      MainForm.DuplicateWindow((UserInterface.GraphicsWindow)ActiveWindow);
    }

    void newWindowCommand_Update(object sender, EventArgs e)
    {
      UICommands.UICommand command = (UICommands.UICommand)sender;
      // When IsDisco is set, the command is disabled but still made visible.
      command.Enabled = ActiveWindow != null && !ApplicationHelper.Instance.IsDisco;

      // DISCO SPECIFIC
      if (ApplicationHelper.Instance.IsDisco)
      {
        command.Visible = true;
      }
    }

    #endregion

    #region Window

    private void navigateWindowsForwardCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      // Window navigation, layout reset and full screen are handed to the main form's managers;
      // they need no per-window state.
      MainForm.MainFormManager.DockingManager.ActivateNextWindow();
    }

    private void navigateWindowsReverseCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      MainForm.MainFormManager.DockingManager.ActivatePreviousWindow();
    }

    private void resetBarLayoutCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      MainForm.MainFormManager.DockingManager.ResetDockingLayout();
    }


    private void fullScreenCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      MainForm.MainFormManager.SetFullScreen();
    }

    #endregion

    #region Edges

    /// <summary>
    /// Edge commands that use this handler are enabled only while a window is active.
    /// </summary>
    void edgesCommand_Update(object sender, EventArgs e)
    {
      ((UICommands.UICommand)sender).Enabled = ActiveWindow != null;
    }

    private void layoutEdgesCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      IInteractionWindow window = ActiveWindow;
      if (window == null)
        return;
      // Layout curves are toggled per window, so other windows keep their own setting.
      window.ShowLayoutCurves = !window.ShowLayoutCurves;
    }

    private void layoutEdgesCommand_Update(object sender, EventArgs e)
    {
      UICommands.UICommand command = (UICommands.UICommand)sender;
      IInteractionWindow window = ActiveWindow;
      bool enabled = window != null;
      // Checked falls back to false without a window. Enabled is written only when it actually
      // changes.
      command.Checked = enabled ? window.ShowLayoutCurves : false;
      if (command.Enabled != enabled)
        command.Enabled = enabled;
    }

    private void silhouetteEdgesCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      // The EdgeDisplayOptions constructor takes eight flags in this order: regular, laminar,
      // tangent, silhouette, soft, mesh, mesh open, mesh non-manifold. Every edge toggle copies
      // seven of them and inverts one; here it is silhouette. Any change to the constructor's
      // order has to be matched in all eight handlers, or the wrong flag will flip.
      EdgeDisplayOptions original = ActiveWindow.EdgeDisplayOptions;
#pragma warning disable CS0618 // Type or member is obsolete
      bool showSoft = original.ShowSoftEdges;
#pragma warning restore CS0618 // Type or member is obsolete
      ActiveWindow.EdgeDisplayOptions = new EdgeDisplayOptions(
        original.ShowRegularEdges,
        original.ShowLaminarEdges,
        original.ShowTangentEdges,
        !original.ShowSilhouetteEdges,
        showSoft,
        original.ShowMeshEdges,
        original.ShowMeshOpenEdges,
        original.ShowMeshNonManifoldEdges);
    }

    /// <summary>
    /// Checked is false without a window; otherwise it reflects the silhouette flag.
    /// </summary>
    private void silhouetteEdgesCommand_Update(object sender, EventArgs e)
    {
      ((UICommands.UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.EdgeDisplayOptions.ShowSilhouetteEdges;
    }

    private void solidEdgesCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      EdgeDisplayOptions original = ActiveWindow.EdgeDisplayOptions;
#pragma warning disable CS0618 // Type or member is obsolete
      bool showSoft = original.ShowSoftEdges;
#pragma warning restore CS0618 // Type or member is obsolete
      // The solid-edges command inverts ShowRegularEdges, the first constructor argument.
      ActiveWindow.EdgeDisplayOptions = new EdgeDisplayOptions(
        !original.ShowRegularEdges,
        original.ShowLaminarEdges,
        original.ShowTangentEdges,
        original.ShowSilhouetteEdges,
        showSoft,
        original.ShowMeshEdges,
        original.ShowMeshOpenEdges,
        original.ShowMeshNonManifoldEdges );
    }

    /// <summary>
    /// The solid command's check mirrors ShowRegularEdges, the same flag its Execute handler
    /// inverts.
    /// </summary>
    private void solidEdgesCommand_Update(object sender, EventArgs e)
    {
      ((UICommands.UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.EdgeDisplayOptions.ShowRegularEdges;
    }

    private void surfaceEdgesCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      EdgeDisplayOptions original = ActiveWindow.EdgeDisplayOptions;
#pragma warning disable CS0618 // Type or member is obsolete
      bool showSoft = original.ShowSoftEdges;
#pragma warning restore CS0618 // Type or member is obsolete
      // The surface-edges command inverts ShowLaminarEdges, the second argument.
      ActiveWindow.EdgeDisplayOptions = new EdgeDisplayOptions(
        original.ShowRegularEdges,
        !original.ShowLaminarEdges,
        original.ShowTangentEdges,
        original.ShowSilhouetteEdges,
        showSoft,
        original.ShowMeshEdges,
        original.ShowMeshOpenEdges,
        original.ShowMeshNonManifoldEdges);
    }

    /// <summary>
    /// The surface command's check mirrors ShowLaminarEdges.
    /// </summary>
    private void surfaceEdgesCommand_Update(object sender, EventArgs e)
    {
      ((UICommands.UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.EdgeDisplayOptions.ShowLaminarEdges;
    }

    private void tangentEdgesCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      EdgeDisplayOptions original = ActiveWindow.EdgeDisplayOptions;
#pragma warning disable CS0618 // Type or member is obsolete
      bool showSoft = original.ShowSoftEdges;
#pragma warning restore CS0618 // Type or member is obsolete
      // Only the third argument, tangent edges, is inverted here.
      ActiveWindow.EdgeDisplayOptions = new EdgeDisplayOptions(
        original.ShowRegularEdges,
        original.ShowLaminarEdges,
        !original.ShowTangentEdges,
        original.ShowSilhouetteEdges,
        showSoft,
        original.ShowMeshEdges,
        original.ShowMeshOpenEdges,
        original.ShowMeshNonManifoldEdges);
    }

    private void tangentEdgesCommand_Update(object sender, EventArgs e)
    {
      ((UICommands.UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.EdgeDisplayOptions.ShowTangentEdges;
    }

    private void meshEdgesCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      EdgeDisplayOptions original = ActiveWindow.EdgeDisplayOptions;
#pragma warning disable CS0618 // Type or member is obsolete
      bool showSoft = original.ShowSoftEdges;
#pragma warning restore CS0618 // Type or member is obsolete
      // Only the sixth argument, mesh edges, is inverted here.
      ActiveWindow.EdgeDisplayOptions = new EdgeDisplayOptions(
        original.ShowRegularEdges,
        original.ShowLaminarEdges,
        original.ShowTangentEdges,
        original.ShowSilhouetteEdges,
        showSoft,
        !original.ShowMeshEdges,
        original.ShowMeshOpenEdges,
        original.ShowMeshNonManifoldEdges);
    }

    private void meshEdgesCommand_Update(object sender, EventArgs e)
    {
      ((UICommands.UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.EdgeDisplayOptions.ShowMeshEdges;
    }

    private void meshOpenEdgesCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      EdgeDisplayOptions original = ActiveWindow.EdgeDisplayOptions;
#pragma warning disable CS0618 // Type or member is obsolete
      bool showSoft = original.ShowSoftEdges;
#pragma warning restore CS0618 // Type or member is obsolete
      // Only the seventh argument, open mesh edges, is inverted here.
      ActiveWindow.EdgeDisplayOptions = new EdgeDisplayOptions(
        original.ShowRegularEdges,
        original.ShowLaminarEdges,
        original.ShowTangentEdges,
        original.ShowSilhouetteEdges,
        showSoft,
        original.ShowMeshEdges,
        !original.ShowMeshOpenEdges,
        original.ShowMeshNonManifoldEdges);
    }

    private void meshOpenEdgesCommand_Update(object sender, EventArgs e)
    {
      ((UICommands.UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.EdgeDisplayOptions.ShowMeshOpenEdges;
    }

    private void meshNonManifoldEdgesCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      EdgeDisplayOptions original = ActiveWindow.EdgeDisplayOptions;
#pragma warning disable CS0618 // Type or member is obsolete
      bool showSoft = original.ShowSoftEdges;
#pragma warning restore CS0618 // Type or member is obsolete
      // Only the last argument, non-manifold mesh edges, is inverted here.
      ActiveWindow.EdgeDisplayOptions = new EdgeDisplayOptions(
        original.ShowRegularEdges,
        original.ShowLaminarEdges,
        original.ShowTangentEdges,
        original.ShowSilhouetteEdges,
        showSoft,
        original.ShowMeshEdges,
        original.ShowMeshOpenEdges,
         !original.ShowMeshNonManifoldEdges);
    }

    private void meshNonManifoldEdgesCommand_Update(object sender, EventArgs e)
    {
      ((UICommands.UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.EdgeDisplayOptions.ShowMeshNonManifoldEdges;
    }

    private void softEdgesCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      EdgeDisplayOptions original = ActiveWindow.EdgeDisplayOptions;
#pragma warning disable CS0618 // Type or member is obsolete
      bool showSoft = original.ShowSoftEdges;
#pragma warning restore CS0618 // Type or member is obsolete
      ActiveWindow.EdgeDisplayOptions = new EdgeDisplayOptions(
        original.ShowRegularEdges,
        original.ShowLaminarEdges,
        original.ShowTangentEdges,
        original.ShowSilhouetteEdges,
        !showSoft,
        original.ShowMeshEdges,
        original.ShowMeshOpenEdges,
        original.ShowMeshNonManifoldEdges);
    }

    private void softEdgesCommand_Update(object sender, EventArgs e)
    {
#pragma warning disable CS0618 // Type or member is obsolete
      ((UICommands.UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.EdgeDisplayOptions.ShowSoftEdges;
#pragma warning restore CS0618 // Type or member is obsolete
    }

    #endregion

    #region Graphics mode
    /// <summary>
    /// Works together with renderingMode to remember which icon is showing, so the image is
    /// reassigned only when the mode or the enhanced flag changes.
    /// </summary>
    private bool isShadedEnhanced;

    /// <summary>
    /// Chooses the graphics-mode button icon from the active window's rendering mode. Shaded and
    /// Perspective share the shaded icons, and the enhanced one is used while IsShadedEnhanced is
    /// true; Monochrome, Outline and Wireframe share the wireframe icon. Any other mode gets the
    /// mixed icon. Example: the mode changes from Shaded to Perspective, renderingMode differs, and
    /// the same shaded icon is assigned again. If the enhanced flag flips while the mode stays
    /// Shaded, the second test reassigns the image.
    /// </summary>
    private void graphicsModeCommand_Update(object sender, EventArgs e)
    {
      UICommands.UICommand command = (UICommands.UICommand)sender;
      IInteractionWindow window = this.ActiveWindow;
      if (window != null)
      {
        // Value unwraps the ExtensibleEnum so the switch can compare against the RenderingMode
        // cases.
        RenderingMode newMode = window.RenderingMode.Value;
        switch (newMode)
        {
          case RenderingMode.Shaded:
          case RenderingMode.Perspective:
            if (renderingMode != newMode || isShadedEnhanced != window.IsShadedEnhanced)
            {
              renderingMode = newMode;
              isShadedEnhanced = window.IsShadedEnhanced;
              command.Image = isShadedEnhanced ? Properties.ImageResources.GraphicsShadedEnhanced32 : Properties.ImageResources.GraphicsShaded32;
            }
            break;
          case RenderingMode.HiddenLine:
            if (renderingMode != newMode)
            {
              renderingMode = newMode;
              command.Image = Properties.ImageResources.GraphicsHiddenLine32;
            }
            break;
          case RenderingMode.HiddenLineRemoved:
            if (renderingMode != newMode)
            {
              renderingMode = newMode;
              command.Image = Properties.ImageResources.GraphicsHiddenLineRemoved32;
            }
            break;
          case RenderingMode.Monochrome:
          case RenderingMode.Outline:
          case RenderingMode.Wireframe:
            if (renderingMode != newMode)
            {
              renderingMode = newMode;
              command.Image = Properties.ImageResources.GraphicsWireframe32;
            }
            break;
          default:
            command.Image = Properties.ImageResources.GraphicsMixed32;
            // The (RenderingMode)(-1) value is stored together with the mixed icon. Any real mode
            // seen later then compares unequal and sets its own icon.
            renderingMode = (RenderingMode)(-1);
            break;
        }
        command.Enabled = true;
      }
      else
      {
        // Without a window, the mixed icon is assigned only once, on the first update after the
        // window goes away, because the stored value then already matches.
        if (renderingMode != (RenderingMode)(-1))
        {
          renderingMode = (RenderingMode)(-1);
          command.Image = Properties.ImageResources.GraphicsMixed32;
        }
        command.Enabled = false;
      }
    }
    #endregion Graphics mode

    #region Rendering

    public void shadedCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      Commands.SetRenderingModeCommand.Execute(this.ActiveWindow, RenderingMode.Shaded);
    }

    private void shadedCommand_Update(object sender, EventArgs e)
    {
      bool check = false;
      IInteractionWindow window = this.ActiveWindow;
      UICommands.UICommand command = (UICommands.UICommand)sender;
      // Shaded is checked only when enhanced shading is off and the mode is Shaded or Perspective.
      // The enhanced command uses the opposite IsShadedEnhanced test, so at most one of the two is
      // checked.
      if (window != null && !window.IsShadedEnhanced)
      {
        ExtensibleEnum<RenderingMode> mode = window.RenderingMode;
        if (mode == RenderingMode.Shaded || mode == RenderingMode.Perspective)
          check = true;
      }
      command.Checked = check;
    }

    public void shadedEnhancedCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      Commands.SetShadedEnhancedCommand.Execute(this.ActiveWindow);
    }

    public void shadedEnhancedCommand_Update(object sender, EventArgs e)
    {
      bool check = false;
      IInteractionWindow window = this.ActiveWindow;
      UICommands.UICommand command = (UICommands.UICommand)sender;
      if (window != null && window.IsShadedEnhanced)
      {
        ExtensibleEnum<RenderingMode> mode = window.RenderingMode;
        if (mode == RenderingMode.Shaded || mode == RenderingMode.Perspective)
          check = true;
      }
      command.Checked = check;
    }

    public void shadedPerspectiveCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      // Perspective and orthographic go through SetCameraCommand, and orthographic passes
      // RenderingMode.Shaded as its mode.
      Commands.SetCameraCommand.Execute(this.ActiveWindow, RenderingMode.Perspective);
    }

    private void shadedPerspectiveCommand_Update(object sender, EventArgs e)
    {
      UICommands.UICommand command = (UICommands.UICommand)sender;
      // Both camera commands are enabled only for a DesignWindow. Orthographic is checked for
      // every mode other than Perspective, so with a window exactly one of the pair is checked.
      command.Enabled = this.ActiveWindow is DesignWindow;
      command.Checked = this.ActiveWindow != null && this.ActiveWindow.RenderingMode == RenderingMode.Perspective;
    }

    public void orthographicCameraCommand_Execute(object sender, UICommands.UICommandEventArgs e)
    {
      Commands.SetCameraCommand.Execute(this.ActiveWindow, RenderingMode.Shaded);
    }

    private void orthographicCameraCommand_Update(object sender, EventArgs e)
    {
      UICommands.UICommand command = (UICommands.UICommand)sender;
      command.Enabled = this.ActiveWindow is DesignWindow;
      command.Checked = this.ActiveWindow != null && this.ActiveWindow.RenderingMode != RenderingMode.Perspective;
    }

    /// <summary>
    /// When IsDisco is set, this flips CameraOptionsChecked, shows or hides the fly-through and
    /// show-camera commands to match, and copies the flag into showCameraCommand's Checked. In
    /// every case it also flips the camera options dock item. The two states are flipped separately
    /// rather than one being derived from the other.
    /// </summary>
    public void OnCameraOptions(object sender, UICommands.UICommandEventArgs e)
    {
      // DISCO SPECIFIC
      if (ApplicationHelper.Instance.IsDisco)
      {
        CameraOptionsChecked = !CameraOptionsChecked;

        UICommands.UICommand mFlyThroughCommand = flyThroughCameraCommand;
        UICommands.UICommand mShowCameraCommand = showCameraCommand;

        if (CameraOptionsChecked)
        {
          mFlyThroughCommand.Visible = true;
          mShowCameraCommand.Visible = true;
        }
        else
        {
          mFlyThroughCommand.Visible = false;
          mShowCameraCommand.Visible = false;
        }
        mShowCameraCommand.Checked = CameraOptionsChecked;
      }

      MainForm.MainFormManager.CameraOptionsDockItemVisible = !MainForm.MainFormManager.CameraOptionsDockItemVisible;
    }

    private void UpdateCameraOptions(object sender, EventArgs e)
    {
      // Checked follows CameraOptionsChecked when IsDisco is set, and otherwise the dock item's
      // visibility.
      UICommands.UICommand command = (UICommands.UICommand)sender;

      // DISCO SPECIFIC
      if (ApplicationHelper.Instance.IsDisco)
      {
        command.Checked = CameraOptionsChecked;
        return;
      }

      command.Checked = MainForm.MainFormManager.CameraOptionsDockItemVisible;
    }

    /// <summary>
    /// Only a DesignWindow can fly through. Turning it off also runs ZoomExtents. Turning it on
    /// first switches to Perspective if needed and then enables fly-through. The field of view is
    /// then moved toward DefaultFoV, and the projection matrix is applied only if
    /// TryAdjustFlyThroughFoV succeeds.
    /// </summary>
    public void OnFlyThroughCamera(object sender, UICommands.UICommandEventArgs e)
    {
      DesignWindow window = ActiveWindow as DesignWindow;
      if (window != null)
      {
        UserInterface.GraphicsScene scene = window.SelectedView;
        if (scene.FlyThrough)
        {
          scene.SetFlyThrough(false, false);
          OblaLio.Commands.ZoomExtents.Execute(window, false, true, true);
        }
        else
        {
          if (window.RenderingMode !=RenderingMode.Perspective)
          {
            OblaLio.Commands.SetRenderingModeCommand.Execute(this.ActiveWindow, RenderingMode.Perspective);
          }
          scene.SetFlyThrough(true, false);
          Matrix matrix;
          if (scene.TryAdjustFlyThroughFoV(UserInterface.GraphicsScene.DefaultFoV, out matrix))
          {
            OblaLio.Commands.SetViewProjectionCommand.Execute(scene, matrix, false);
          }
        }
      }
    }

    private void UpdateFlyThroughCamera(object sender, EventArgs e)
    {
      UICommands.UICommand command = (UICommands.UICommand)sender;
      DesignWindow window = ActiveWindow as DesignWindow;
      // On Linux, or without a DesignWindow, the command is only disabled and Checked keeps its
      // previous value.
      if (window == null || RuntimeHelper.WindowsSystem == WindowsSystem.Linux)
      {
        command.Enabled = false;
      }
      else
      {
        ExtensibleEnum<RenderingMode> mode = window.RenderingMode;
        // Fly-through is offered only in Shaded or Perspective mode; in any other mode the command
        // is disabled and unchecked.
        if (mode == RenderingMode.Shaded || mode == RenderingMode.Perspective)
        {
          command.Enabled = true;
          command.Checked = window.SelectedView.FlyThrough;
        }
        else
        {
          command.Enabled = false;
          command.Checked = false;
        }
      }
    }

    public void OnIdentifyViewPort(object sender, UICommands.UICommandEventArgs e)
    {
      GraphicsWindow window = ActiveWindow as GraphicsWindow;
      // Inverts the window's IdentifyViewPort state through SetIdentifyViewPort, passing true as
      // the second argument; a window that is not a GraphicsWindow is ignored.
      if (window != null)
        window.SetIdentifyViewPort(!window.IdentifyViewPort, true);
    }

    private void UpdateIdentifyViewPort(object sender, EventArgs e)
    {
      UICommands.UICommand command = (UICommands.UICommand)sender;
      GraphicsWindow window = ActiveWindow as GraphicsWindow;
      // With no GraphicsWindow, the command is both disabled and unchecked; otherwise Checked
      // mirrors the window's IdentifyViewPort.
      if (window == null)
      {
        command.Enabled = false;
        command.Checked = false;
      }
      else
      {
        command.Enabled = true;
        command.Checked = window.IdentifyViewPort;
      }
    }

    #endregion

  }
}
