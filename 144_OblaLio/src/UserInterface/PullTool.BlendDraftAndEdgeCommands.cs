/*
 * Handles the execute and update events for the pull tool's blend, draft, chamfer, edge, fillet
 * and full-pull commands. Each Execute handler toggles or sets a value on Options or on the tool.
 * It then pushes the change into the active puller, resets the handles or redraws the window. Each
 * Update handler sets the sending UICommand's Enabled, Checked and sometimes Visible state from
 * the active puller's type, the interaction handler's type and the selection cache, and a few also
 * write Options back. Every handler returns at once while the tool is not active, and a full pull
 * drives repeated Drag calls through an animator before completing the drag.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Commands;
using OblaLio.Tools;

namespace OblaLio.UserInterface
{
  internal partial class PullTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, OblaLio.IContextMenu, ICustomCursor, IUndoableState<PullTool.HandlerUndoState>, ICustomSelectionType, OblaLio.Commands.IHasRulerDimension, IHasToolHints, ICustomSelectionBucket, ISupportToolComplete, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, ICustomRenderAfterSelection, IHasMinimalInfo
  {
    public void ExecuteBlendCreateRuledSurfaces(
      object sender,
      UICommandEventArgs eventArgs)
    {
      if (!this.IsActive)
        return;
      // The option is flipped before either puller is touched, so ChangeOptions and the loft set
      // both see the new value.
      this.Options.CreateRuledSurfaceBlend = !this.Options.CreateRuledSurfaceBlend;
      if (this.activePuller is LoftPuller activePuller)
        activePuller.ChangeOptions();
      // Only a blend puller that already has a loft set receives the flag and triggers a redraw;
      // in every other case the method ends without UpdateScenes.
      if (!(this.activePuller is BlendPuller activePuller1) || activePuller1.LoftSet == null)
        return;
      activePuller1.LoftSet.CreateRuledSurfaces = this.Options.CreateRuledSurfaceBlend;
      this.Window.UpdateScenes();
    }

    /// <summary>
    /// A ruled blend needs at least two sections. For a loft puller, RotationalBlend must also be
    /// off, so a loft with 2 sections and RotationalBlend false is enabled, while one with 1
    /// section is not.
    /// </summary>
    private void UpdateBlendCreateRuledSurfaces(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      UICommand uiCommand = sender as UICommand;
      BlendPuller activePuller = this.activePuller as BlendPuller;
      LoftPuller activePuller1 = this.activePuller as LoftPuller;
      if (activePuller1 != null)
        uiCommand.Enabled = !this.Options.RotationalBlend ? activePuller1.SectionCount > 1 : false;
      else if (activePuller == null)
        uiCommand.Enabled = false;
      else
        uiCommand.Enabled = activePuller.SectionCount > 1;
      // Checked mirrors the option even when the command has just been disabled.
      uiCommand.Checked = this.Options.CreateRuledSurfaceBlend;
    }

    public void ExecutePeriodicBlend(object sender, UICommandEventArgs eventArgs)
    {
      if (!this.IsActive)
        return;
      // A loft puller only re-reads its options here, while any other puller gets a handle rebuild
      // and, for a blend puller with a loft set, the Periodic flag copied over.
      this.Options.PeriodicBlend = !this.Options.PeriodicBlend;
      if (this.activePuller is LoftPuller activePuller)
      {
        activePuller.ChangeOptions();
      }
      else
      {
        // forceHandleRebuild is raised before ResetHandles so that the reset runs with it set.
        this.forceHandleRebuild = true;
        this.ResetHandles();
        if (this.activePuller is BlendPuller activePuller1 && activePuller1.LoftSet != null)
          activePuller1.LoftSet.Periodic = this.Options.PeriodicBlend;
      }
    }

    /// <summary>
    /// A periodic blend needs more than two sections, so at least three are required for it to be
    /// enabled.
    /// </summary>
    private void UpdatePeriodicBlend(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      UICommand uiCommand = sender as UICommand;
      BlendPuller activePuller = this.activePuller as BlendPuller;
      LoftPuller activePuller1 = this.activePuller as LoftPuller;
      if (activePuller1 != null)
      {
        if (activePuller1.SectionCount > 2)
        {
          uiCommand.Enabled = true;
        }
        else
        {
          // For a loft this update handler also changes state: with 2 or fewer sections the option
          // itself is cleared, so Checked below reads false as well.
          uiCommand.Enabled = false;
          this.Options.PeriodicBlend = false;
        }
      }
      else if (activePuller == null)
        uiCommand.Enabled = false;
      else
        uiCommand.Enabled = activePuller.SectionCount > 2;
      uiCommand.Checked = this.Options.PeriodicBlend;
    }

    public void ExecutePullToolShowBlendTakeoffVectors(
      object sender,
      UICommandEventArgs eventArgs)
    {
      if (!this.IsActive)
        return;
      // No puller type is checked here; the update handler enables the command only for a
      // BlendPuller, and the handles are rebuilt so takeoff vectors appear or vanish.
      this.Options.ShowBlendTakeOffVectors = !this.Options.ShowBlendTakeOffVectors;
      this.forceHandleRebuild = true;
      this.ResetHandles();
    }

    private void UpdatePullToolShowBlendTakeoffVectors(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      (sender as UICommand).Enabled = this.activePuller is BlendPuller;
      (sender as UICommand).Checked = this.Options.ShowBlendTakeOffVectors;
    }

    /// <summary>
    /// The unusual-fillet state forces the command off and unchecked. Otherwise only Enabled is
    /// set, from whether the interaction handler is a TransformHandle, and Checked is left as it
    /// was.
    /// </summary>
    private void UpdateEditOffset(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      UICommand uiCommand = sender as UICommand;
      if (this.Options.UnusualPullFillet)
      {
        uiCommand.Checked = false;
        uiCommand.Enabled = false;
      }
      else
        uiCommand.Enabled = this.InteractionHandler is TransformHandle;
    }

    public void ExecuteChamferDistanceDistance(
      object sender,
      UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      // The mode is stored on the tool before the toolbar lookup, so it changes even when no
      // asymmetric chamfer toolbar exists.
      this.ChamferDistanceDistanceMode = true;
      PullAsymChamferMiniToolbar chamferMiniToolbar = this.GetAysmChamferMiniToolbar();
      if (chamferMiniToolbar == null)
        return;
      chamferMiniToolbar.DistanceDistanceMode = this.ChamferDistanceDistanceMode;
      // The handler cast may yield null. A redraw happens only when
      // UpdateDimensionForChamferSetbackHandle reports success.
      if (!this.UpdateDimensionForChamferSetbackHandle(this.InteractionHandler as PullChamferSetbackEdgeHandle))
        return;
      this.Window.UpdateScenes();
    }

    /// <summary>
    /// This command and the distance-angle command act as a pair: this one is checked when
    /// ChamferDistanceDistanceMode is true, the other when it is false.
    /// </summary>
    private void UpdateChamferDistanceDistance(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      UICommand uiCommand = sender as UICommand;
      PullAsymChamferMiniToolbar chamferMiniToolbar = this.GetAysmChamferMiniToolbar();
      if (chamferMiniToolbar != null)
      {
        uiCommand.Enabled = true;
        uiCommand.Checked = this.ChamferDistanceDistanceMode;
      }
      else
        uiCommand.Enabled = false;
    }

    public void ExecuteChamferDistanceAngle(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      // Mirrors ExecuteChamferDistanceDistance but clears the mode, switching the toolbar to
      // distance-angle input.
      this.ChamferDistanceDistanceMode = false;
      PullAsymChamferMiniToolbar chamferMiniToolbar = this.GetAysmChamferMiniToolbar();
      if (chamferMiniToolbar == null)
        return;
      chamferMiniToolbar.DistanceDistanceMode = this.ChamferDistanceDistanceMode;
      if (!this.UpdateDimensionForChamferSetbackHandle(this.InteractionHandler as PullChamferSetbackEdgeHandle))
        return;
      this.Window.UpdateScenes();
    }

    private void UpdateChamferDistanceAngle(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      UICommand uiCommand = sender as UICommand;
      PullAsymChamferMiniToolbar chamferMiniToolbar = this.GetAysmChamferMiniToolbar();
      // Unlike the distance-distance command, this one also needs CanChamferDistanceAngle to be
      // true.
      if (chamferMiniToolbar != null && this.CanChamferDistanceAngle)
      {
        uiCommand.Enabled = true;
        uiCommand.Checked = !this.ChamferDistanceDistanceMode;
      }
      else
        uiCommand.Enabled = false;
    }

    public void ExecuteReverseChamferStop(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      // The option flips even when no chamfer puller is active, so it carries over to a later
      // chamfer.
      this.Options.ReverseChamferStop = !this.Options.ReverseChamferStop;
      if (!(this.ActivePuller is FilletPuller activePuller) || !activePuller.IsChamfer)
        return;
      // Tracks whether the filter yielded anything, so a chamfer with no extent handles skips the
      // redraw.
      bool anyExtentHandle = false;
      foreach (ChamferEdgeExtentHandle chamferEdgeExtentHandle in (IEnumerable<ChamferEdgeExtentHandle>) activePuller.Handles.Filter<ChamferEdgeExtentHandle>())
      {
        anyExtentHandle = true;
        chamferEdgeExtentHandle.FlipAxisFace();
      }
      if (!anyExtentHandle)
        return;
      this.Window.UpdateScenes();
    }

    private void UpdateReverseChamferStop(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      UICommand uiCommand = sender as UICommand;
      // Enabling uses HasChamferExtendHandles, while the execute handler only requires IsChamfer
      // before flipping handles.
      if (this.ActivePuller is FilletPuller activePuller && activePuller.HasChamferExtendHandles)
      {
        uiCommand.Enabled = true;
        uiCommand.Checked = this.Options.ReverseChamferStop;
      }
      else
        uiCommand.Enabled = false;
    }

    public void ExecuteBlendFaces(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      PullToolOptions options = this.Options;
      bool? nullable = this.Options.BlendFaces;
      // BlendFaces is three-state. turnOn is 1 when the current value is null or false and 0 only
      // when it is true. For example, null leads to true and true leads to false.
      int turnOn = (!nullable.HasValue ? 0 : (nullable.GetValueOrDefault() ? 1 : 0)) == 0 ? 1 : 0;
      options.BlendFaces = turnOn != 0;
      // Any explicit pull mode is cleared so blending is not combined with an edge mode.
      this.Options.PullMode = PullMode.None;
      if (this.ActivePuller is LoftPuller activePuller)
      {
        nullable = this.Options.BlendFaces;
        // True only for a stored false, not for null, so lofting is cancelled just when blending
        // was switched off.
        if (nullable.GetValueOrDefault() == false & nullable.HasValue)
          activePuller.CancelLofting();
      }
      this.PullSelectMode = PullSelectMode.None;
      this.ResetHandles();
    }

    private void UpdateBlendFaces(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      (sender as UICommand).Enabled = this.pullMode.Blendable;
      (sender as UICommand).Checked = this.ActivePuller is LoftPuller || this.ActivePuller is BlendPuller;
    }

    public void ExecuteDraftNoSplit(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      // The four draft commands each set one DraftSide: this one Trim, DefaultSide Lead, OtherSide
      // Both, BothSides Split. Handles reset only when the value crosses into or out of Both. Lead
      // to Trim skips the reset, while Both to Trim resets.
      DraftSide draftSide = this.Options.DraftSide;
      this.Options.DraftSide = DraftSide.Trim;
      if (draftSide != DraftSide.Both)
        return;
      this.ResetHandles();
    }

    private void UpdateDraftNoSplit(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      (sender as UICommand).Checked = this.Options.DraftSide == DraftSide.Trim && this.InteractionHandler is PullDraftHandle;
      (sender as UICommand).Enabled = this.InteractionHandler is PullDraftHandle;
    }

    public void ExecuteDraftDefaultSide(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      DraftSide draftSide = this.Options.DraftSide;
      this.Options.DraftSide = DraftSide.Lead;
      if (draftSide != DraftSide.Both)
        return;
      this.ResetHandles();
    }

    private void UpdateDraftDefaultSide(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      (sender as UICommand).Checked = this.Options.DraftSide == DraftSide.Lead || this.Options.DraftSide == DraftSide.Trim && this.InteractionHandler is PullDraftEdgesHandle;
      (sender as UICommand).Enabled = this.InteractionHandler is PullDraftHandle || this.InteractionHandler is PullDraftEdgesHandle;
    }

    public void ExecuteDraftOtherSide(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      DraftSide draftSide = this.Options.DraftSide;
      this.Options.DraftSide = DraftSide.Both;
      // Unlike its siblings, this one resets the handles when leaving some other side for Both,
      // and does nothing when Both is already set.
      if (draftSide == DraftSide.Both)
        return;
      this.ResetHandles();
    }

    private void UpdateDraftOtherSide(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      (sender as UICommand).Checked = this.Options.DraftSide == DraftSide.Both;
      (sender as UICommand).Enabled = this.InteractionHandler is PullDraftHandle || this.InteractionHandler is PullDraftEdgesHandle;
    }

    public void ExecuteDraftBothSides(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      DraftSide draftSide = this.Options.DraftSide;
      this.Options.DraftSide = DraftSide.Split;
      if (draftSide != DraftSide.Both)
        return;
      this.ResetHandles();
    }

    private void UpdateDraftBothSides(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      (sender as UICommand).Checked = this.Options.DraftSide == DraftSide.Split;
      (sender as UICommand).Enabled = this.InteractionHandler is PullDraftHandle || this.InteractionHandler is PullDraftEdgesHandle;
    }

    public void ExecuteSweepFull(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      // ExecuteFull repeats the IsActive test, so this handler only forwards the call.
      this.ExecuteFull(sender, e);
    }

    public void SetupHelixRevolve(object sender, UICommandEventArgs e)
    {
      // Reads as !IsActive || (not rotate && not helix): the option changes only under a rotate or
      // helix handler.
      if (!this.IsActive || !(this.InteractionHandler is PullRotateHandle) && !(this.InteractionHandler is PullHelixHandle))
        return;
      this.Options.RevolveHelix = !this.Options.RevolveHelix;
      this.ResetHandles();
    }

    private void UpdateSetupHelixRevolve(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      UICommand uiCommand = sender as UICommand;
      PullRotateHandle interactionHandler1 = this.InteractionHandler as PullRotateHandle;
      PullHelixHandle interactionHandler2 = this.InteractionHandler as PullHelixHandle;
      uiCommand.Enabled = interactionHandler1 != null || interactionHandler2 != null;
      uiCommand.Checked = this.Options.RevolveHelix;
    }

    public void ExecuteFull(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      // Both a puller and an interaction handler are needed; whatever TryFullPull does with the
      // result stays inside the puller.
      if (this.activePuller != null && this.InteractionHandler != null)
      {
        this.activePuller.TryFullPull();
      }
    }

    private void UpdateFull(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      UICommand uiCommand = (UICommand) sender;
      if (this.Options.UnusualPullFillet)
      {
        uiCommand.Checked = false;
        uiCommand.Enabled = false;
      }
      else
        uiCommand.Enabled = this.SelectionCache.SelectionOrPreselection.Count > 0 && this.activePuller != null && this.activePuller.IsFullPullEnabled;
    }

    /// <summary>
    /// True when the secondary selection or preselection holds at least one segment and the primary
    /// selection has exactly one mesh, exactly one body, or any secondary face. A single selected
    /// body that is not closed then turns the result false. One mesh plus a segment gives true, one
    /// open body plus a segment gives false.
    /// </summary>
    private bool Is3DSweep()
    {
      List<ISegment> sweepSegments = new List<ISegment>(this.SelectionCache.SecondarySelectionOrPreselection.Filter<ISegment>());
      bool is3DSweep = (this.SelectionCache.SelectedMeshes.Count == 1 || this.SelectionCache.SelectedBodies.Count == 1 || this.SelectionCache.SecondarySelectedFaces.Count > 0) && sweepSegments.Count > 0;
      // Only the body case is tested for closure, and the form is reached through explicit casts,
      // so it must really be an IBodyForm whose Body has the modeler's internal body type.
      if (is3DSweep && this.SelectionCache.SelectedBodies.Count == 1 && !((OblaLio.Modeler.IBodyWithFacesInternal) ((IBodyForm) this.SelectionCache.SelectedBodies.GetFirstMember<INominalBody>().Form).Body).IsClosedBody)
        is3DSweep = false;
      return is3DSweep;
    }

    public void AnimateFullPull(TransformHandle handle, double start, double end)
    {
      // Animation is skipped when the user setting is off; otherwise it is skipped only for a 3D
      // sweep. With the setting off the conditional returns 1 without calling Is3DSweep.
      int noAnimation = !UserSettings.Default.AnimateFullPull ? 1 : (this.Is3DSweep() ? 1 : 0);
      // The last argument passes the skip decision into the animator, and each step is routed to
      // fullPullAnimator_Step, which performs the drag.
      Animator<double> animator = new Animator<double>(start, end, 10, Animator<double>.TickInterval * 5, true, noAnimation != 0);
      animator.Step += new Animator<double>.AnimatorEventHandler(this.fullPullAnimator_Step);
      PullSweepHandle pullSweepHandle = handle as PullSweepHandle;
      // The sweep handle is flagged for the whole animation and the completing drag, then cleared
      // once both are done.
      if (pullSweepHandle != null)
        pullSweepHandle.IsInFullPull = true;
      animator.Animate();
      // CompleteDrag runs only after Animate returns. SkipEvents is then forced false because the
      // step handler sets it true while animating.
      this.CompleteDrag(handle, EventArgs.Empty);
      this.Session.StatusQueue.SkipEvents = false;
      if (pullSweepHandle == null)
        return;
      pullSweepHandle.IsInFullPull = false;
    }

    private void fullPullAnimator_Step(object sender, AnimatorEventArgs<double> e)
    {
      if (!this.IsActive)
        return;
      // SkipEvents is true only while the animator reports it is still animating, so the status
      // queue receives events again on a non-animating step.
      this.Session.StatusQueue.SkipEvents = false;
      if (sender is Animator animator && animator.IsAnimating)
        this.Session.StatusQueue.SkipEvents = true;
      // The drag distance is the end value scaled by the step ratio. For example, EndValue 20 at
      // Ratio 0.5 drags to 10.
      this.Drag(this.InteractionHandler, new DragEventArgs(new double[] { e.EndValue * e.Ratio }));
      this.Window.UpdateScenes(UpdateSceneType.Viewport, false, true);
    }

    /// <summary>
    /// Same drag as fullPullAnimator_Step, but without touching the status queue's SkipEvents.
    /// </summary>
    private void sweepAnimator_Step(object sender, AnimatorEventArgs<double> e)
    {
      if (!this.IsActive)
        return;
      this.Drag(this.InteractionHandler, new DragEventArgs(new double[] { e.EndValue * e.Ratio }));
      this.Window.UpdateScenes(UpdateSceneType.Viewport, false, true);
    }

    public void CleanupAfterFullPull()
    {
      // Returns the selection mode to normal and clears the window's alternate next-selection
      // flag.
      this.PullSelectMode = PullSelectMode.None;
      this.Window.NextSelectionAlt = false;
    }

    public void ExecuteExtrudeEdge(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      // ExtrudeEdge, CopyEdge and PivotEdge share the single PullMode, so choosing one replaces
      // the others and choosing the active one returns to None.
      if (this.Options.PullMode == PullMode.ExtrudeEdge)
        this.Options.PullMode = PullMode.None;
      else
        this.Options.PullMode = PullMode.ExtrudeEdge;
      // BlendFaces is set to an explicit false, not null, on both toggle directions before the
      // handles reset.
      this.Options.BlendFaces = new bool?(false);
      this.ResetHandles();
    }

    private void UpdateExtrudeEdge(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      UICommand uiCommand = sender as UICommand;
      // On a sheet metal part only Enabled is cleared; Checked keeps its previous value.
      if (this.SelectionCache.IsSheetMetalPart)
      {
        uiCommand.Enabled = false;
      }
      else
      {
        if (this.Options.UnusualPullFillet)
        {
          uiCommand.Checked = false;
          uiCommand.Enabled = false;
          return;
        }
        // Edge commands need edges in the selection or preselection and no faces.
        uiCommand.Enabled = this.SelectionCache.HasSelectedOrPreselectedEdges && !this.SelectionCache.HasSelectedOrPreselectedFaces;
        int isChecked;
        // Checked comes from the live puller rather than the option. It requires a non-face pull
        // mode, an ExtrudeEdgePuller whose Action is ExtrudeEdge, no forced copy, and more than
        // one handle.
        if (!IsFacePullMode(this.Options.PullMode) && this.ActivePuller is ExtrudeEdgePuller activePuller2 && (activePuller2.Action == PullAction.ExtrudeEdge && !this.IsForceCopyEdge()) && this.ActivePuller.Handles.Count > 1)
          isChecked = 1;
        else
          isChecked = 0;
        uiCommand.Checked = isChecked != 0;
      }
    }

    public void ExecuteNaturalExtend(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      this.Options.NaturalExtend = !this.Options.NaturalExtend;
    }

    private void UpdateNaturalExtend(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      UICommand uiCommand = sender as UICommand;
      // The command starts hidden and disabled and stays that way on a sheet metal part.
      uiCommand.Enabled = false;
      uiCommand.Visible = false;
      if (this.SelectionCache.IsSheetMetalPart)
      {
        uiCommand.Enabled = false;
      }
      else
      {
        // Visibility and Enabled follow the Checked state of the command registered as
        // "ExtrudeEdge".
        UICommand uiCommand1 = UICommandManager.Instance.GetUICommand("ExtrudeEdge");
        uiCommand.Enabled = uiCommand1.Checked;
        uiCommand.Visible = uiCommand.Enabled;
        // On the first update the command's Checked is seeded from the option; natextinited keeps
        // this from happening again.
        if (!this.natextinited)
        {
          uiCommand.Checked = this.Options.NaturalExtend;
          this.natextinited = true;
        }
        // From then on the option is copied from the command's Checked state on every update, so
        // that state leads.
        this.Options.NaturalExtend = uiCommand.Checked;
      }
    }

    public void ExecutePullCopyEdge(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      if (this.Options.PullMode == PullMode.CopyEdge)
        this.Options.PullMode = PullMode.None;
      else
        this.Options.PullMode = PullMode.CopyEdge;
      this.Options.BlendFaces = new bool?(false);
      this.ResetHandles();
    }

    private void UpdatePullCopyEdge(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      UICommand uiCommand = sender as UICommand;
      if (LegacyHelper.SheetMetalTabRework && this.ActivePuller is SheetMetalEdgePuller)
      {
        uiCommand.Enabled = false;
      }
      else
      {
        if (this.Options.UnusualPullFillet)
        {
          uiCommand.Checked = false;
          uiCommand.Enabled = false;
          return;
        }
        uiCommand.Enabled = this.SelectionCache.HasSelectedOrPreselectedEdges && !this.SelectionCache.HasSelectedOrPreselectedFaces;
        // Copy edge is checked with an ExtrudeEdgePuller, either by the CopyEdge mode or by a
        // forced copy.
        uiCommand.Checked = (this.Options.PullMode == PullMode.CopyEdge || this.IsForceCopyEdge()) && this.ActivePuller is ExtrudeEdgePuller;
      }
    }

    public void ExecutePullPivotEdge(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      if (this.Options.PullMode == PullMode.PivotEdge)
        this.Options.PullMode = PullMode.None;
      else
        this.Options.PullMode = PullMode.PivotEdge;
      this.Options.BlendFaces = new bool?(false);
      this.ResetHandles();
    }

    private void UpdatePullPivotEdge(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      UICommand uiCommand = sender as UICommand;
      if (LegacyHelper.SheetMetalTabRework && this.ActivePuller is SheetMetalEdgePuller)
      {
        uiCommand.Enabled = false;
      }
      else
      {
        if (this.Options.UnusualPullFillet)
        {
          uiCommand.Checked = false;
          uiCommand.Enabled = false;
          return;
        }
        uiCommand.Enabled = this.SelectionCache.HasSelectedOrPreselectedEdges && !this.SelectionCache.HasSelectedOrPreselectedFaces;
        // Pivot is checked only in PivotEdge mode with a PivotEdgePuller and no forced copy.
        uiCommand.Checked = this.Options.PullMode == PullMode.PivotEdge && !this.IsForceCopyEdge() && this.ActivePuller is PivotEdgePuller;
      }
    }

    private void ExecutePullFilletEdge(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      bool clearedSecondary = false;
      // With only edges selected, an existing secondary selection is dropped. clearedSecondary
      // remembers this so the handles are rebuilt further down.
      if (this.SelectionCache.HasSelectedOrPreselectedEdges && !this.SelectionCache.HasSelectedOrPreselectedFaces && this.SelectionCache.SecondarySelection.Count > 0)
      {
        this.CurrentContext.ClearSecondarySelection();
        clearedSecondary = true;
      }
      // This toggle does not end the method; the vertex and fillet handling below still runs.
      if (this.PossibleEdgeFaceBlend() || this.PossibleFaceFaceBlend(false))
      {
        this.Options.UnusualPullFillet = !this.Options.UnusualPullFillet;
        this.CurrentContext.ClearSecondarySelection();
        this.ResetHandles();
      }
      // Vertex fillets toggle FilletEdge mode like the edge-mode commands, including forcing
      // BlendFaces to false.
      if (this.InteractionHandler is PullVertexFilletHandle || this.PossibleVertexFillet2D())
      {
        if (this.Options.PullMode == PullMode.FilletEdge)
          this.Options.PullMode = PullMode.None;
        else
          this.Options.PullMode = PullMode.FilletEdge;
        this.Options.BlendFaces = new bool?(false);
        this.ResetHandles();
      }
      else
      {
        // The handler is captured before any ResetHandles call below, so the fillet check refers
        // to the handler that was active on entry.
        PullFilletHandle interactionHandler = this.InteractionHandler as PullFilletHandle;
        // The non-short-circuit | evaluates both operands, so either an edge handle or a cleared
        // secondary selection resets the mode and handles.
        if (this.InteractionHandler is PullEdgeHandle | clearedSecondary)
        {
          this.Options.PullMode = PullMode.None;
          this.ResetHandles();
        }
        if (interactionHandler == null)
          return;
        UICommand uiCommand = sender as UICommand;
        double radiusFromSelection = PullToolHelper.GetRadiusFromSelection(this.InteractionHandler, this.SelectionCache);
        // chamferWithoutRadius asks for a switch from chamfer back to fillet handles, but only when the selection
        // has no radius.
        bool chamferWithoutRadius = this.Options.PullMode == PullMode.ChamferEdge && Accuracy.LengthIsZero(radiusFromSelection);
        // With a chamfer and a positive radius from the selection, a ConstantFilletCommand is run
        // with that radius. A radius that is within zero tolerance but above 0.0 also lands here,
        // and the flag is then cleared.
        if (this.Options.PullMode == PullMode.ChamferEdge && radiusFromSelection > 0.0)
        {
          Set<IEvaluation> set = new Set<IEvaluation>();
          if (this.Window.GetActiveContext<IDesignContext>() is IDesignContext activeContext)
          {
            TreatmentsHelper.GetSelectedEdges(activeContext, (ICollection<IEvaluation>) set);
            TreatmentsHelper.GetSelectedFaces(activeContext, (ICollection<IEvaluation>) set);
          }
          this.Session.ExecuteCommand((ICommand) new ConstantFilletCommand(this.Window, (ICollection<SelectionPoint>) null, radiusFromSelection, this.CurrentContext.ModificationOptions, false, false));
          chamferWithoutRadius = false;
        }
        else if (uiCommand.Checked)
        {
          this.Options.PullMode = PullMode.FilletEdge;
          if (this.Window.GetActiveContext<IDesignContext>() is IDesignContext activeContext)
          {
            Set<IEvaluation> set = new Set<IEvaluation>();
            TreatmentsHelper.GetSelectedEdges(activeContext, (ICollection<IEvaluation>) set);
            TreatmentsHelper.GetSelectedFaces(activeContext, (ICollection<IEvaluation>) set);
            if (this.CurrentContext.ModificationOptions.MaintainMirrorRelationships)
              MirrorRelationshipHelper.AddMirroredFaces((ICollection<IEvaluation>) set);
            this.Session.ExecuteCommand((ICommand) new RemoveEdgeTreatmentsCommand(this.Window, (ICollection<IEvaluation>) new CollectionConverter<IEvaluation, IEvaluation>((ICollection<IEvaluation>) set)));
          }
          chamferWithoutRadius = false;
        }
        // The mode ends as FilletEdge on every path that reaches here. Chamfer mode with radius 0
        // and an unchecked command keeps the flag, so the puller drops its chamfer state and the
        // handles are rebuilt.
        this.Options.PullMode = PullMode.FilletEdge;
        if (!chamferWithoutRadius)
          return;
        if (this.ActivePuller is FilletPuller activePuller)
          activePuller.IsChamfer = false;
        this.ResetHandles();
      }
    }

    private void UpdatePullFilletEdge(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      UICommand command = sender as UICommand;
      this.UpdatePullFilletEdge(command);
    }

    /// <summary>
    /// The checks run in a fixed order and the first match wins. Sheet metal without tab rework
    /// (non-fillet puller) or with tab rework (SheetMetalEdgePuller) disables; possible blends,
    /// entity-entity handles, vertex handles and 2D vertex fillets each set their own state. Only
    /// the remaining case inspects the selected edges and faces.
    /// </summary>
    public void UpdatePullFilletEdge(UICommand command)
    {
      if (!LegacyHelper.SheetMetalTabRework && this.smtPersonality != null && (this.smtPersonality.IsSheetMetal && !(this.ActivePuller is FilletPuller)))
      {
        command.Enabled = false;
      }
      else
      {
        if (LegacyHelper.SheetMetalTabRework && this.ActivePuller is SheetMetalEdgePuller)
        {
          command.Enabled = false;
          return;
        }
        if (this.PossibleEdgeFaceBlend() || this.PossibleFaceFaceBlend(false))
        {
          command.Enabled = true;
          // For edge-face or face-face blends the checkbox mirrors UnusualPullFillet. The
          // handler-based branches below instead write that option, so this update also changes
          // state.
          command.Checked = this.Options.UnusualPullFillet;
        }
        else if (this.InteractionHandler is PullEntityEntityFilletHandle)
        {
          command.Enabled = true;
          command.Checked = true;
          this.Options.UnusualPullFillet = true;
        }
        else if (this.InteractionHandler is PullVertexFilletHandle)
        {
          command.Enabled = true;
          command.Checked = true;
          this.Options.UnusualPullFillet = false;
        }
        else if (this.PossibleVertexFillet2D())
        {
          command.Enabled = true;
          command.Checked = false;
          this.Options.UnusualPullFillet = false;
        }
        else
        {
          if (this.SelectionCache.HasSelectedOrPreselectedEdges)
          {
            foreach (INominalEdge edge in (IEnumerable<INominalEdge>) this.SelectionCache.SelectedOrPreselectedEdges)
            {
              // A single edge for which Fillet3DHelper.IsFilletEdge returns false disables the
              // command and drops FilletEdge mode back to None.
              if (!Fillet3DHelper.IsFilletEdge(edge))
              {
                if (this.Options.PullMode == PullMode.FilletEdge)
                  this.Options.PullMode = PullMode.None;
                command.Checked = false;
                command.Enabled = false;
                return;
              }
            }
          }
          if (this.InteractionHandler is PullFilletHandle)
          {
            bool? blendFaces = this.Options.BlendFaces;
            // Checked is false when BlendFaces is exactly true; for null or false it is checked in
            // FilletEdge or None mode.
            if (blendFaces.GetValueOrDefault() == true & blendFaces.HasValue)
              command.Checked = false;
            else
              command.Checked = this.Options.PullMode == PullMode.FilletEdge || this.Options.PullMode == PullMode.None;
          }
          else
            command.Checked = false;
          // The != acts as exclusive or: edges alone or treatment faces alone enable the command,
          // while both or neither disable it.
          bool enabled = this.SelectionCache.HasSelectedOrPreselectedEdges != (this.SelectionCache.SelectedChamferFaces.Count > 0 || this.SelectionCache.SelectedFilletFaces.Count > 0);
          // With chamfer faces and no fillet faces selected, one chamfer whose setback is not
          // symmetric is enough to disable the command.
          if (enabled && this.SelectionCache.SelectedChamferFaces.Count > 0 && this.SelectionCache.SelectedFilletFaces.Count == 0)
          {
            foreach (INominalFace face in (IEnumerable<INominalFace>) this.SelectionCache.SelectedChamferFaces)
            {
              IChamferInfo chamferInfo = Chamfer3DHelper.GetChamferInfo(face);
              if (chamferInfo != null && !chamferInfo.IsSetbackSymmetric)
              {
                enabled = false;
                break;
              }
            }
          }
          command.Enabled = enabled;
        }
      }
    }
  }
}
