/*
 * Keeps the pull tool's select mode, active puller, focused handle, dimensions and status text in
 * step with selection, preselection, focus, keyboard and session events. A selection change flows
 * from Window_SelectionChanged into DoWindow_SelectionChanged, which refreshes the lazily built
 * SelectionCache, updates the box-selected groups and finds a revolve axis before it adjusts
 * PullSelectMode and ruler dimensions. PullSelectMode and IsStickyUpTo share the fields
 * internalPullSelectMode and internalIsStickyUpTo, so a sticky up-to mode reports UpTo only while
 * something is selected. Focus changes go through the FocusedHandle setter, which rebuilds chamfer
 * setback dimensions and can raise FocusedHandleChanged. Sheet metal option values are copied
 * between the tool options and the stored user settings in either direction.
 */
namespace OblaLio.UserInterface {

  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;

  using OblaLio.Collections;
  using OblaLio.Commands;
  using OblaLio.Geometry;
  using OblaLio.Journal;
  using OblaLio.Properties;

  partial class PullTool : MoveableTool, IHasExpandedHudViewModelInfo, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, OblaLio.IContextMenu, ICustomCursor, IUndoableState<PullTool.HandlerUndoState>, ICustomSelectionType, OblaLio.Commands.IHasRulerDimension, IHasToolHints, ICustomSelectionBucket, ISupportToolComplete, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, ICustomRenderAfterSelection, IHasMinimalInfo {

    /// <summary>
    /// Copies sheet side, dimension reference and hem option between the tool options and the
    /// stored user settings. With restore true it reads the settings into the options, and with
    /// restore false it writes the current options back. It does nothing when the licence flag is
    /// off, when there is no window, or when the window holds no sheet metal parts.
    /// </summary>
    private void ProcessSheetMetalToolOptionsSettings(bool restore)
    {
      if (!OblaLio.License.Instance.IsTRUMPF)
      {
        return;
      }
      IInteractionWindow window = Window;
      if (window == null)
      {
        return;
      }
      if (!SmtToolHelper.AnySheetMetalParts(window))
      {
        return;
      }
      // The cast assumes that any window reaching this point implements IHasSheetMetalManager; if
      // it does not, the cast throws InvalidCastException.
      IHasSheetMetalManager sheetMetalWindow = (IHasSheetMetalManager)window;
      if (restore)
      {
        OblaLio.SheetMetalToolOptionsSetting setting = OblaLio.UserSettings.Default.SheetMetalSettings.ToolOptionsSetting;
        if (setting == null)
        {
          return;
        }
        // A stored value of None means the value was not set, so it stays null and the matching
        // option keeps its current value instead of being overwritten.
        OblaLio.Commands.SheetMetal.SheetMetalSheetSide? sheetSide = null;
        if (setting.SheetSide != OblaLio.SheetMetalToolOptionsSetting.SheetMetalSheetSide.None)
        {
          sheetSide = OblaLio.SheetMetalToolOptionsSetting.EnumConverter<OblaLio.Commands.SheetMetal.SheetMetalSheetSide, OblaLio.SheetMetalToolOptionsSetting.SheetMetalSheetSide>(setting.SheetSide);
        }
        OblaLio.Commands.SheetMetal.SheetMetalPullDimensionReference? dimensionReference = null;
        if (setting.DimensionReference != OblaLio.SheetMetalToolOptionsSetting.SheetMetalPullDimensionReference.None)
        {
          dimensionReference = OblaLio.SheetMetalToolOptionsSetting.EnumConverter<OblaLio.Commands.SheetMetal.SheetMetalPullDimensionReference, OblaLio.SheetMetalToolOptionsSetting.SheetMetalPullDimensionReference>(setting.DimensionReference);
        }
        OblaLio.SheetMetal.HemCreationOption? hemOption = null;
        if (setting.HemOption != OblaLio.SheetMetalToolOptionsSetting.HemCreationOption.None)
        {
          hemOption = OblaLio.SheetMetalToolOptionsSetting.EnumConverter<OblaLio.SheetMetal.HemCreationOption, OblaLio.SheetMetalToolOptionsSetting.HemCreationOption>(setting.HemOption);
        }
        if (sheetSide.HasValue)
        {
          options.SheetMetalSheetSide = sheetSide.Value;
        }
        if (dimensionReference.HasValue)
        {
          options.SheetMetalPullDimensionReference = dimensionReference.Value;
        }
        // The hem option lives on the window's sheet metal manager rather than in options, so it
        // can only be restored when a manager exists.
        if (sheetMetalWindow.SheetMetalManager != null && hemOption.HasValue)
        {
          sheetMetalWindow.SheetMetalManager.CurrentHemCreationOption = hemOption.Value;
        }
      }
      else
      {
        // On save, sheet side and dimension reference are always converted, but the hem option
        // stays null without a manager, and the restore path then skips it.
        OblaLio.SheetMetalToolOptionsSetting.SheetMetalSheetSide? sheetSide = OblaLio.SheetMetalToolOptionsSetting.EnumConverter<OblaLio.SheetMetalToolOptionsSetting.SheetMetalSheetSide, OblaLio.Commands.SheetMetal.SheetMetalSheetSide>(options.SheetMetalSheetSide);
        OblaLio.SheetMetalToolOptionsSetting.SheetMetalPullDimensionReference? dimensionReference = OblaLio.SheetMetalToolOptionsSetting.EnumConverter<OblaLio.SheetMetalToolOptionsSetting.SheetMetalPullDimensionReference, OblaLio.Commands.SheetMetal.SheetMetalPullDimensionReference>(options.SheetMetalPullDimensionReference);
        OblaLio.SheetMetalToolOptionsSetting.HemCreationOption? hemOption = null;
        if (sheetMetalWindow.SheetMetalManager != null)
        {
          hemOption = OblaLio.SheetMetalToolOptionsSetting.EnumConverter<OblaLio.SheetMetalToolOptionsSetting.HemCreationOption, OblaLio.SheetMetal.HemCreationOption>(sheetMetalWindow.SheetMetalManager.CurrentHemCreationOption);
        }
        // A new settings object replaces the stored one; the old object is not changed.
        OblaLio.UserSettings.Default.SheetMetalSettings.ToolOptionsSetting = new OblaLio.SheetMetalToolOptionsSetting(sheetSide, dimensionReference, hemOption);
      }
    }

    /// <summary>
    /// Any value change in the sheet metal options group makes an active sheet metal edge puller
    /// recompute its bend angle; other pullers are not affected.
    /// </summary>
    private void SheetMetalOptionsGroup_ValueChanged(object sender, EventArgs e)
    {
      SheetMetalEdgePuller puller = ActivePuller as SheetMetalEdgePuller;
      if (puller != null)
      {
        puller.UpdateBendAngle();
      }
    }

    /// <summary>
    /// Enabling builds an offset baseline renderer bound to the current window; disabling disposes
    /// it and clears the field, so OffsetBaselineRenderer then returns null.
    /// </summary>
    protected virtual void EnableRenderers(bool enable)
    {
      if (enable)
      {
        offsetBaselineRenderer = new OffsetBaselineRenderer(Window);
        return;
      }
      if (offsetBaselineRenderer != null)
      {
        offsetBaselineRenderer.Dispose();
        offsetBaselineRenderer = null;
      }
    }

    /// <summary>
    /// Only in draft select mode, with the alternate next selection set and a drape-surface
    /// candidate, each face hit is replaced by a hit on the face's parent, while other hits stay as
    /// they are. The list is cleared and refilled in place so the caller sees the rewritten hits in
    /// their original order. An empty hit list returns at once.
    /// </summary>
    private void window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
    {
      if (((List<SelectionHit>)e.Hitlist).Count == 0)
      {
        return;
      }
      SelectionHitList hitList = new SelectionHitList();
      if (PullSelectMode == PullSelectMode.Draft && IsSelectionCandidateForDrapeSurface() && Window.NextSelectionAlt)
      {
        foreach (SelectionHit hit in (List<SelectionHit>)e.Hitlist)
        {
          INominalFace face = hit.TargetEvaluation as INominalFace;
          if (face == null)
          {
            hitList.Add(hit);
          }
          else
          {
            // The approximate point and distance along are kept, so ordering by depth does not
            // change.
            hitList.Add(new SelectionHit(face.Parent, hit.ApproximatePoint, hit.DistanceAlong));
          }
        }
        ((List<SelectionHit>)e.Hitlist).Clear();
        e.Hitlist.AddRange(hitList);
      }
    }

    /// <summary>
    /// The cache is built on first access; its sheet metal handling is enabled only when the new
    /// sheet metal behaviour flag is off.
    /// </summary>
    internal PullSelectionCache SelectionCache
    {
      get
      {
        if (selectionCache == null)
        {
          selectionCache = new PullSelectionCache();
          selectionCache.SheetMetalEnabled = !OblaLio.LegacyHelper.NewSheetMetal;
        }
        return selectionCache;
      }
    }

    internal OffsetBaselineRenderer OffsetBaselineRenderer
    {
      get { return offsetBaselineRenderer; }
    }

    public PullToolOptions Options
    {
      get
      {
        return options;
      }
    }

    /// <summary>
    /// While the sticky flag is set, the mode comes from the selection rather than from the stored
    /// mode: UpTo with a selection, None without one. For example, with the flag set and zero
    /// selected items the result is None, even if the stored mode is UpTo.
    /// </summary>
    public PullSelectMode PullSelectMode
    {
      get
      {
        if (this.internalIsStickyUpTo)
        {
          return SelectionCache.Selection.Count == 0 ? PullSelectMode.None : PullSelectMode.UpTo;
        }
        else
        {
          return this.internalPullSelectMode;
        }
      }

      set
      {
        // Only a real change is stored. Switching to any mode other than UpTo clears the sticky
        // flag, so stickiness lasts only while the mode stays UpTo.
        if (value != this.internalPullSelectMode)
        {
          this.internalPullSelectMode = value;
          if (this.internalPullSelectMode != PullSelectMode.UpTo)
          {
            this.IsStickyUpTo = false;
          }
        }
      }
    }

    /// <summary>
    /// Reads true only when the sticky flag is set and the stored mode is UpTo; the setter writes
    /// the flag alone.
    /// </summary>
    private bool IsStickyUpTo
    {
      get
      {
        return this.internalIsStickyUpTo && this.internalPullSelectMode == PullSelectMode.UpTo;
      }
      set
      {
        this.internalIsStickyUpTo = value;
      }
    }

    /// <summary>
    /// The Conditional attribute removes calls to this method from builds without DEBUG defined;
    /// the body is empty in any case.
    /// </summary>
    [System.Diagnostics.Conditional("DEBUG")]
    private void DebugCheckStickyUpToValue(bool isSticky)
    {
    }

    /// <summary>
    /// True only when the active puller is a fillet puller that asks for its focused handle to be
    /// edited first.
    /// </summary>
    protected override bool EditFocusedHandleFirst
    {
      get
      {
        FilletPuller puller = this.activePuller as FilletPuller;
        return (puller != null && puller.EditFocusedHandleFirst);
      }
    }

    /// <summary>
    /// Shows the mini toolbar for a chamfer setback handle, but not while dragging; a null handle
    /// does nothing.
    /// </summary>
    private void ShowMiniToolbarForChamferSetbackHandle(PullChamferSetbackEdgeHandle chamferSetbackHandle)
    {
      if (chamferSetbackHandle == null)
      {
        return;
      }
      if (IsDragging)
      {
        return;
      }
      Window.ShowMiniToolbar(this);
    }

    /// <summary>
    /// Rebuilds the dimensions on a chamfer setback handle and on its twin. It returns false for a
    /// null handle and true otherwise, also while dragging, when only the twin's dimensions are
    /// removed.
    /// </summary>
    private bool UpdateDimensionForChamferSetbackHandle(PullChamferSetbackEdgeHandle chamferSetbackHandle)
    {
      if (chamferSetbackHandle == null)
      {
        return false;
      }
      PullChamferSetbackEdgeHandle twinBrother = chamferSetbackHandle.TwinBrother;
      if (twinBrother != null)
      {
        // Outside distance-distance mode the twin loses its ruler and offset dimensions; in either
        // mode it loses its angle dimension, so only the focused handle shows an angle.
        if (!ChamferDistanceDistanceMode)
        {
          twinBrother.RemoveRulerDimension();
          twinBrother.RemoveOffsetDimension();
        }
        twinBrother.RemoveAngleDimension();
      }
      if (IsDragging)
      {
        return true;
      }
      UpdateLinearRulerDimensioningSchemeWhenHandleChanged(chamferSetbackHandle);
      // An offset dimension is created only when the handle has neither an offset nor a ruler
      // dimension, so an existing ruler dimension is kept.
      if (chamferSetbackHandle.OffsetDimension == null && chamferSetbackHandle.RulerDimension == null)
      {
        chamferSetbackHandle.CreateOffsetDimension();
      }
      // Distance-distance mode shows no angle; the other mode adds an angle dimension to the
      // focused handle.
      if (!ChamferDistanceDistanceMode)
      {
        chamferSetbackHandle.CreateAngleDimension(false);
      }
      else
      {
        chamferSetbackHandle.RemoveAngleDimension();
      }
      // In distance-distance mode the twin also gets an offset dimension when it has none, so both
      // distances are shown.
      if (twinBrother != null && ChamferDistanceDistanceMode && twinBrother.OffsetDimension == null && twinBrother.RulerDimension == null)
      {
        twinBrother.CreateOffsetDimension();
      }
      if (dimScheme != null)
      {
        dimScheme.Update(chamferSetbackHandle);
      }
      // Focus goes to the ruler dimension's text when there is one, otherwise to the offset
      // dimension's text, so typed input edits that value.
      HandleUIDimension dim = chamferSetbackHandle.OffsetDimension;
      if (chamferSetbackHandle.RulerDimension != null)
      {
        dim = chamferSetbackHandle.RulerDimension;
      }
      if (dim != null)
      {
        chamferSetbackHandle.RootUIObject.SetFocus(dim.DimensionText);
      }
      return true;
    }

    public event EventHandler FocusedHandleChanged;

    public override IInteractionHandler FocusedHandle
    {
      get
      {
        return base.FocusedHandle;
      }
      set
      {
        // Every assignment, even of the same handle, clears the fillet puller's edit-first flag
        // and refreshes the chamfer dimensions and the mini toolbar. The steps after the early
        // return, and the FocusedHandleChanged event, run only when the handle actually changes.
        FilletPuller puller = this.activePuller as FilletPuller;
        if (puller != null)
        {
          puller.EditFocusedHandleFirst = false;
        }
        bool changed = this.FocusedHandle != value;
        if (changed)
        {
          base.FocusedHandle = value;
        }
        PullChamferSetbackEdgeHandle chamferSetbackHandle = value as PullChamferSetbackEdgeHandle;
        UpdateDimensionForChamferSetbackHandle(chamferSetbackHandle);
        ShowMiniToolbarForChamferSetbackHandle(chamferSetbackHandle);
        if (!changed)
        {
          return;
        }
        // This reads the newly assigned handle; the active puller refreshes its dimensioning
        // scheme only for a handle it owns.
        if (this.ActivePuller != null && this.ActivePuller.Handles.Contains(this.FocusedHandle))
        {
          this.ActivePuller.UpdateDimensioningScheme();
        }
        // A fillet point handle that belongs to the fillet puller gets a ruler dimension when it
        // gains focus.
        if (puller != null && puller.Handles.Contains(value))
        {
          if (value is MoveFilletPointHandle)
          {
            this.CreateRulerDimension(true);
          }
        }
        if (changed && FocusedHandleChanged != null)
        {
          FocusedHandleChanged(this, EventArgs.Empty);
        }
      }
    }

    public IPuller ActivePuller
    {
      get
      {
        return activePuller;
      }
      // Assigning the same puller does nothing. The old puller is disposed before the new one is
      // activated.
      private set
      {
        if (activePuller == value)
        {
          return;
        }
        if (activePuller != null)
        {
          // This is computed before Dispose. If BlendFaces has no value afterwards, it is set back
          // to true, so a switch from loft to blend keeps blending on.
          bool wasBlending = activePuller is LoftPuller && value is BlendPuller && Options.BlendFaces.Value;
          activePuller.Dispose();
          if (wasBlending)
          {
            if (!Options.BlendFaces.HasValue)
            {
              Options.BlendFaces = true;
            }
          }
        }
        activePuller = value;
        if (activePuller != null)
        {
          activePuller.Activate();
        }
      }
    }

    /// <summary>
    /// Returns None while no puller is active.
    /// </summary>
    public PullAction Action
    {
      get
      {
        if (ActivePuller != null)
        {
          return ActivePuller.Action;
        }
        return PullAction.None;
      }
    }

    public override ToolSectionRequirement SectionRequirement
    {
      get
      {
        return ToolSectionRequirement.Required;
      }
    }

    /// <summary>
    /// Forces section-only mode when the sheet metal personality reports sheet metal and the tab
    /// rework flag is off; otherwise the base class decides.
    /// </summary>
    public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
    {
      if (!OblaLio.LegacyHelper.SheetMetalTabRework && smtPersonality != null)
      {
        if (smtPersonality.IsSheetMetal)
        {
          return SectionMode.OnlyInSectionMode;
        }
      }
      return base.GetInitialMode(sectionMode, changeInfo);
    }

    /// <summary>
    /// Leaving a transform select mode also counts as a cancel: the cursor is reset and queried
    /// again, and true is returned even if the base class cancelled nothing.
    /// </summary>
    public override bool CancelMode()
    {
      bool rc = base.CancelMode();
      if (transformSelectMode != TransformSelectMode.None)
      {
        transformSelectMode = TransformSelectMode.None;
        Window.ActiveView.Cursor = Cursor;
        Window.ActiveView.UpdateScene(UpdateSceneType.QueryCursor);
        rc = true;
      }
      return rc;
    }

    /// <summary>
    /// Cancelling goes in order: first the base class, then nothing while dragging, then the select
    /// mode is cleared. Under the legacy check any mode other than None is cleared. Otherwise the
    /// mode is cleared only when CanCancelInteraction allows it, and the alternate next-selection
    /// flag is cleared too.
    /// </summary>
    public override bool CancelInteraction()
    {
      if (base.CancelInteraction()) return true;
      if (IsDragging)
      {
        return false;
      }
      if (OblaLio.LegacyBehavior.IsLegacy(1.164))
      {
        if (PullSelectMode != PullSelectMode.None)
        {
          PullSelectMode = PullSelectMode.None;
          Window.ActiveView.UpdateScene(UpdateSceneType.Selection);
          return true;
        }
        return false;
      }
      if (CanCancelInteraction())
      {
        PullSelectMode = PullSelectMode.None;
        Window.NextSelectionAlt = false;
        Window.ActiveView.UpdateScene(UpdateSceneType.Selection);
        return true;
      }
      return false;
    }

    /// <summary>
    /// True for sticky up-to and false when there is no select mode. Otherwise it is true when the
    /// mode uses alternate selection or the alternate next selection is set; for example, Sweep
    /// with the alternate flag set gives true.
    /// </summary>
    private bool CanCancelInteraction()
    {
      if (IsStickyUpTo) return true;
      if (PullSelectMode == PullSelectMode.None ||
        (!PullSelectModeUsesAltSelection(PullSelectMode) && !Window.NextSelectionAlt)) return false;
      return true;
    }

    /// <summary>
    /// Forces the handles to be rebuilt after an undo or redo moves the position, before the base
    /// handler runs.
    /// </summary>
    protected override void UndoManager_PositionChanged(object sender, EventArgs e)
    {
      forceHandleRebuild = true;
      base.UndoManager_PositionChanged(sender, e);
    }

    /// <summary>
    /// Ignored while the tool is inactive. It clears the cached thin-enabled state so it is
    /// computed again, refreshes the panel unless dragging, and refreshes dimensions after the base
    /// handler runs. An undo that interrupts a loft puller drops the active puller, which the
    /// setter disposes.
    /// </summary>
    protected override void Session_Updated(object sender, SessionCore.UpdatedEventArgs e)
    {
      if (!IsActive) { return; }
      isThinEnabled = null;
      if (optionsPanel != null)
      {
        if (!this.IsDragging)
        {
          optionsPanel.Update(this, false);
        }
      }
      base.Session_Updated(sender, e);
      if (this.ActivePuller != null)
      {
        this.ActivePuller.UpdateDimensioningScheme();
      }
      var loftPuller = this.ActivePuller as LoftPuller;
      if (e.Originator == SessionCore.UpdatedOriginator.Undo && loftPuller != null && loftPuller.RudelyInterrupted())
      {
        ActivePuller = null;
      }
      UpdatePullToolProxyDimension(this.CurrentContext, this.lastProxy);
    }

    protected override void Window_KeyPress(object sender, KeyPressEventArgs e)
    {
      base.Window_KeyPress(sender, e);

      // For a key the base class has handled: if the focused text field belongs to the handle
      // whose twin is focused, focus moves to that handle and the fillet puller is told to edit it
      // first.
      if (e.Handled)
      {
        UIDimensionTextField dimensionTextField = Window.RootUIObject.FocusedObject as UIDimensionTextField;
        if (dimensionTextField != null)
        {
          PullChamferSetbackEdgeHandle currentEmptyDimensionHandle = dimensionTextField.GetParent<PullChamferSetbackEdgeHandle>();
          if (currentEmptyDimensionHandle != null && currentEmptyDimensionHandle.TwinBrother == FocusedHandle)
          {
            FilletPuller puller = this.ActivePuller as FilletPuller;
            if (puller != null)
            {
              // Assigning base.FocusedHandle bypasses this class's setter, which would clear the
              // edit-first flag and rebuild the chamfer dimensions.
              base.FocusedHandle = currentEmptyDimensionHandle;
              puller.EditFocusedHandleFirst = true;
            }
          }
        }
        return;
      }

      // Only apply these operations if we're not currently dragging the tool.
      if (e.KeyChar == '\t' && !IsDragging)
      {
        // Tab tries both switching round modes and moving handle focus; success in either one
        // marks the key as handled.
        if (SwitchPullRoundModes())
        {
          e.Handled = true;
        }

        if (AdvanceHandleSelection())
        {
          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Cycles fillet alternatives on Tab, using the selected handle or else the active handle. An
    /// entity-entity fillet handle steps through its possibilities. At the last index, if every
    /// selected item is a fillet, it turns face-face-round-first off and rebuilds the handles;
    /// otherwise it wraps around. For example, with switchCount 3, indexes 0 and 1 advance and
    /// index 2 resets or wraps. A plain fillet handle during a possible face-face blend turns
    /// face-face-round-first on instead.
    /// </summary>
    private bool SwitchPullRoundModes()
    {
      bool handled = false;
      TrackTransformHandle focusedHandle = this.SelectedHandle as TrackTransformHandle;
      if (focusedHandle == null)
      {
        focusedHandle = this.ActiveHandle;
      }
      PullEntityEntityFilletHandle filletHandle = focusedHandle as PullEntityEntityFilletHandle;
      PullFilletHandle filletPullerHandle = focusedHandle as PullFilletHandle;
      bool pickBoxSelecting = PossibleFaceFaceBlend(true);
      bool areSelectionAllFillets = AreSelectionAllFillets;
      if (filletHandle != null)
      {
        int switchCount = filletHandle.SwitchCount;
        int index = filletHandle.SwithchIndex;
        if (switchCount > 1 && index >= 0)
        {
          if ((index + 1) < switchCount)
          {
            filletHandle.SwitchPossibilities();
          }
          else if (areSelectionAllFillets)
          {
            faceFaceRoundFirst = false;
            this.ResetHandles();
          }
          else
          {
            filletHandle.SwitchPossibilities();
          }
          handled = true;
        }
        else if (areSelectionAllFillets)
        {
          faceFaceRoundFirst = false;
          ResetHandles();
          handled = true;
        }
      }
      else if (filletPullerHandle != null && pickBoxSelecting)
      {
        faceFaceRoundFirst = true;
        this.ResetHandles();
        handled = true;
      }
      return handled;
    }

    /// <summary>
    /// Any change of section mode resets the extrude type to Add.
    /// </summary>
    private void SectionModeChanged(object sender, ValueChangedEventArgs<SectionMode> e)
    {
      options.ExtrudeType = ExtrudeType.Add;
    }

    /// <summary>
    /// Moves focus to the next handle after the focused one in Handles, wrapping around: a
    /// selectable edge handle, a slot axis handle, or a fillet handle when a chamfer setback handle
    /// has focus. It needs at least two handles and a focused handle that is in the list. For
    /// example, with four handles and focus at 2, it checks 3, 0, 1 and finally 2 itself.
    /// </summary>
    private bool AdvanceHandleSelection()
    {
      bool handled = false;

      if (Handles.Count < 2)
      {
        return false;
      }

      if (FocusedHandle == null)
      {
        return false;
      }

      IInteractionHandler newFocus = null;

      int startIndex = Handles.IndexOf(FocusedHandle);
      if (startIndex == -1)
      {
        return false;
      }

      int i = startIndex;
      do
      {
        i = (i + 1) % Handles.Count;
        IInteractionHandler handle = Handles[i];
        if (handle is SelectablePullEdgeHandle ||
            (handle is PullFilletHandle && FocusedHandle is PullChamferSetbackEdgeHandle)
            || handle is PullSlotAxisHandle)
        {
          newFocus = handle;
          break;
        }
      } while (i != startIndex);

      if (newFocus != null)
      {
        // This assignment goes through the FocusedHandle setter, which clears the edit-first flag,
        // so the flag is set again afterwards.
        FocusedHandle = newFocus;
        FilletPuller puller = this.activePuller as FilletPuller;
        if (puller != null)
        {
          puller.EditFocusedHandleFirst = true;
        }
        handled = true;
      }

      return handled;
    }

    /// <summary>
    /// A part change clears the cached thin-enabled state and refreshes the options panel.
    /// </summary>
    protected override void Window_CurrentPartChanged(object sender, EventArgs e)
    {
      isThinEnabled = null;
      if (optionsPanel != null)
      {
        optionsPanel.Update(this, false);
      }
    }

    /// <summary>
    /// After the base reset, the select mode is cleared and any face pull mode falls back to None.
    /// </summary>
    protected override void Window_SelectionReset(object sender, EventArgs eventArgs)
    {
      base.Window_SelectionReset(sender, eventArgs);
      PullSelectMode = PullSelectMode.None;
      if (IsFacePullMode(Options.PullMode))
      {
        Options.PullMode = PullMode.None;
      }
    }

    protected override void Window_SelectionChanged(object sender, SelectionEventArgs eventArgs)
    {
      // The handlingSelectionChanged flag is set only for the duration of
      // DoWindow_SelectionChanged; the panel and the HUD are refreshed after the flag is restored.
      using (new SetFlag(handlingSelectionChanged, true))
      {
        DoWindow_SelectionChanged(sender, eventArgs);
      }

      if (optionsPanel != null)
      {
        optionsPanel.Update(this, false);
      }

      UpdateHudPanel();
    }

    /// <summary>
    /// Removes items that left the selection from every box-selected group and drops groups that
    /// become empty. When the change came from a pick-box, the newly added items form a new group.
    /// For example, old {A,B} and new {B,C} removes A from the groups and adds the group {C}.
    /// </summary>
    private void UpdateBoxSelectedGroups(ICollection<IEvaluation> oldSelection, ICollection<IEvaluation> newSelection, bool pickBoxSelecting)
    {
      OblaLio.Collections.Set<IEvaluation> oldSelectedSet = new OblaLio.Collections.Set<IEvaluation>(oldSelection);
      oldSelectedSet.RemoveRange(newSelection);
      OblaLio.Collections.Set<IEvaluation> backSelectedSet = new OblaLio.Collections.Set<IEvaluation>(newSelection);
      backSelectedSet.RemoveRange(oldSelection);

      // Removals go through a collection modifier, so groups can be removed while
      // boxSelectedGroups is being iterated.
      using (CollectionModifier<ICollection<IEvaluation>> removeSet = CollectionHelper.GetModifier(this.boxSelectedGroups))
      {
        foreach (ICollection<IEvaluation> boxSelectedSet in this.boxSelectedGroups)
        {
          boxSelectedSet.RemoveRange(oldSelectedSet);
          if (boxSelectedSet.Count == 0)
          {
            removeSet.Remove(boxSelectedSet);
          }
        }
      }

      if (pickBoxSelecting)
      {
        this.boxSelectedGroups.Add(backSelectedSet);
      }
    }

    /// <summary>
    /// True when any one box-selected group contains two or more of the given items; the count
    /// restarts for each group.
    /// </summary>
    private bool IsBoxSelectedMoreThanTwo<TEval>(ICollection<TEval> selections) where TEval : class, IEvaluation
    {
      foreach (ICollection<IEvaluation> boxSelectedSet in this.boxSelectedGroups)
      {
        int oldSelectedCount = 0;
        foreach (TEval evalItem in selections)
        {
          if (boxSelectedSet.Contains(evalItem))
          {
            if (++oldSelectedCount > 1)
            {
              return true;
            }
          }
        }
      }
      return false;
    }

    private void DoWindow_SelectionChanged(object sender, SelectionEventArgs eventArgs)
    {
      if (((IHasSectionSite)Window).ShowSection)
      {
        ToolHelper.SetDrawingSectionOntoCrossSection(Window);
      }
      this.forceHandleRebuild = true;
      handleCenter = null;
      ITrimmedCurve axis = null;
      Commands.ExtrudeFacesCommand faceCommand = ((OblaLio.SessionCore.ISessionCore)this.Session).CurrentCommand as Commands.ExtrudeFacesCommand;
      bool pullCommit = OblaLio.IncubatorOptions.PullWithoutRBI && faceCommand != null && faceCommand.offsetOption.ApplyOnMouseUp;
      // The selection cache is rebuilt only when not dragging and not in an incubator pull that
      // commits on mouse up. The old selection is copied first so it can be compared with the new
      // one.
      if (!IsDragging && !pullCommit)
      {
        ICollection<IEvaluation> oldSelection = new List<IEvaluation>(SelectionCache.Selection);

        SelectionCache.Update(Window);
        // The change counts as a pick-box selection only when the user made it and there is no
        // preselection.
        this.UpdateBoxSelectedGroups(oldSelection, this.SelectionCache.Selection,
          eventArgs.Originator == SelectionAction.User && this.CurrentContext.Preselection == null);

        axis = ToolHelper.GetRevolveAxis(this.CurrentContext, this.SelectionCache.SecondarySelection);

        CheckBlendMode();
        Options.UnusualPullFillet = false;
        faceFaceRoundFirst = false;
      }
      // The anchor is reset when the window's selection count differs from the cache, as can
      // happen when the cache was not refreshed above.
      if (this.CurrentContext.Selection.Count != this.SelectionCache.Selection.Count)
      {
        ResetAnchor();
      }
      base.Window_SelectionChanged(sender, eventArgs);

      // If a face pull mode produces no handles, the mode falls back to None and the base handler
      // runs again with that mode.
      if (IsFacePullMode(Options.PullMode) && this.Handles.Count == 0)
      {
        Options.PullMode = PullMode.None;
        base.Window_SelectionChanged(sender, eventArgs);
      }

      if (PullSelectMode == PullSelectMode.Sweep)
      {
        // Re-enables alternate selection after the current event, checking the mode again when the
        // call runs.
        JournalManager.Instance.JournalBeginInvoke(Window.ActiveView.Host.Control, new MethodInvoker(delegate
        {
          if ((PullSelectMode == PullSelectMode.Sweep) || (PullSelectMode == PullSelectMode.Draft))
            Window.NextSelectionAlt = true;
        }));
      }
      else if (PullSelectMode == PullSelectMode.SelectDirection)
      {
        // SelectDirection is kept only when there is a revolve axis or a scale anchor point found
        // from the secondary selected points.
        PullSelectMode = axis == null ? PullSelectMode.None : PullSelectMode.SelectDirection;

        Direction? direction;
        if (OblaLio.Commands.PullScaleHelper.TryGetScaleAnchorPoint(selectionCache.SecondarySelectedPoints, this.SelectionCache.SecondarySelection, out direction) != null)
        {
          PullSelectMode = PullSelectMode.SelectDirection;
        }
      }
      else if (PullSelectMode == PullSelectMode.SelectRotate)
      {
        PullSelectMode = axis == null ? PullSelectMode.None : PullSelectMode.SelectRotate;
      }
      else if (PullSelectMode == PullSelectMode.Scale)
      {
        PullSelectMode = PullSelectMode.None;
      }

      // The ruler dimension is removed when the selected face differs from the handle's face and
      // the pull results hold no faces. With two handles the second handle is compared; otherwise
      // the active handle is compared, and a cylinder handle overrides both. Dragging a sheet
      // metal edge or extruding an edge keeps the dimension.
      if (!rulerDimensionIgnoreSelectionChanged)
      {
        bool hasResultNominalFaces = this.pullResults != null && this.pullResults.NominalFaces.Count > 0;

        INominalFace selectedFace = OblaLio.Commands.CommandHelper.GetFirstNominalFace(this.SelectionCache.SelectionOrPreselection);
        PullHandle handle = null;
        if (this.Handles.Count == 2)
        {
          handle = this.Handles.ToArray()[1] as PullHandle;
        }
        if (handle == null)
        {
          handle = this.ActiveHandle as PullHandle;
        }
        PullCylinderHandle cylinderHandle = this.ActiveHandle as PullCylinderHandle;

        bool differentNominalFaces = handle != null ? handle.Face != selectedFace : true;
        if (cylinderHandle != null)
        {
          differentNominalFaces = cylinderHandle.Face != selectedFace;
        }

        if (this.IsDragging && this.ActivePuller is SheetMetalEdgePuller && this.Action == PullAction.PullSheetMetalEdge)
        {
          differentNominalFaces = false;
        }
        if (this.IsDragging && this.ActivePuller is ExtrudeEdgePuller && this.Action == PullAction.ExtrudeEdge)
        {
          differentNominalFaces = false;
        }
        if (!hasResultNominalFaces && differentNominalFaces)
        {
          RemoveRulerDimension();
        }
      }

      OnPanelChanged();
    }

    protected override void Window_PreselectionChanged(object sender, EventArgs eventArgs)
    {
      // Rebuilds the handles on a preselection change unless one of the guards below applies. The
      // guards cover a gizmo being dragged, an open edit box, dragging, fillet editing, up-to with
      // some pullers, a ruler dimension on a pull or rotate handle, and selection-dependent handle
      // cases.
      if ((this.SelectedHandle is UIDimensionChangingGizmo) && this.SelectedHandle.MouseOperation != MouseOperation.None)
      {
        return;
      }
      var handle = this.InteractionHandler as TrackTransformHandle;
      var filletHandle = handle as MoveFilletPointHandle;
      if ((handle != null) && handle.EditBoxVisible)
      {
        return;
      }
      if (IsDragging)
      {
        return;
      }
      if (filletHandle != null && filletHandle.IsEditing)
      {
        return;
      }
      if (this.PullSelectMode == PullSelectMode.UpTo)
      {
        if (this.ActivePuller is ExtrudePuller || this.Action == PullAction.Revolve ||
            this.Action == PullAction.Sweep || this.ActivePuller is PivotEdgePuller ||
            this.Options.PullMode == PullMode.PivotEdge ||
            this.ActivePuller is OffsetFacePuller)
        {
          return;
        }
      }
      if (this.PullSelectMode == PullSelectMode.UpTo && this.Action == PullAction.CopyEdge)
      {
        return;
      }
      if (this.SelectionCache.Selection.Count != 0 && handle is PullCylinderHandle)
      {
        return;
      }
      if (this.SelectionCache.Selection.Count != 0 && this.SelectionCache.SecondarySelection.Count != 0)
      {
        if (handle is PullDraftHandle || handle is PullDraftEdgesHandle)
        {
          return;
        }
      }
      if ((handle is PullHandle || handle is PullRotateHandle) && handle.RulerDimension != null)
      {
        return;
      }
      if (handle is PullEntityEntityFilletHandle)
      {
        return;
      }
      if (FocusedHandle is MoveFilletPointHandle && selectionCache.Selection.Count != 0)
      {
        return;
      }
      if (FocusedHandle is OffsetFaceCurveHandle && selectionCache.Selection.Count != 0)
      {
        return;
      }
      // An extend curve handle with selected points takes focus if no handle has it, and the
      // handles are not rebuilt.
      if (handle is ExtendCurveHandle && selectionCache.SelectedPoints.Count > 0)
      {
        if (FocusedHandle == null)
        {
          FocusedHandle = handle;
        }
        return;
      }
      ResetHandles();
    }

    /// <summary>
    /// Passes the text to the main form only when it differs from the last text sent.
    /// </summary>
    private void SetStatusText(string text)
    {
      if (text != statusLabelText)
      {
        statusLabelText = text;
        ApplicationHelper.Instance.IMainForm.SetStatusText(statusLabelText, true);
      }
    }

    /// <summary>
    /// Priority: up-to hints first (revolve, sweep, generic), then the idle sheet metal hint when
    /// there are sheet metal parts and no puller, then the base point gizmo hint by its click
    /// state, and last the puller's text or the pull mode's text.
    /// </summary>
    public void SetStatusText()
    {
      if (PullSelectMode == PullSelectMode.UpTo)
      {
        if (Action == PullAction.Revolve)
        {
          SetStatusText(HintResources.PullRotateUpToBody);
        }
        else if (Action == PullAction.Sweep)
        {
          SetStatusText(HintResources.PullSweepUpTo);
        }
        else
        {
          SetStatusText(HintResources.PullUpToBody);
        }
      }
      else if (SmtToolHelper.AnySheetMetalParts(Window) && ActivePuller == null)
      {
        SetStatusText(HintResources.SmtPullIdle);
      }
      else if (SelectedHandle is MoveBasePointGizmo)
      {
        MoveBasePointGizmo gizmo = (MoveBasePointGizmo)SelectedHandle;
        string text = gizmo.IsClicked ? HintResources.PullClickToPlaceDimensionReference : HintResources.PullClickToMoveDimensionReference;
        SetStatusText(text);
      }
      else
      {
        SetStatusText(ActivePuller == null ? pullMode.GetText() : this.ActivePuller.Text);
      }
    }
  }
}
