/*
 * Turns a pull on selected edges into an edge command that extrudes, copies, offsets or adds
 * edges, and supplies the matching label and action. The constructors record whether the
 * secondary-selected edges hold a laminar edge and whether copy was requested. StartPull then
 * recomputes copy mode at the start of each drag from those two flags plus Ctrl, and Text, Action
 * and Pull all read the result. Pull sends laminar edges with the newer laminar handles to
 * ExtrudeEdgesCommand or OffsetEdgesCommand, and everything else to a MoveImprintEdgesCommand
 * whose mode follows the pull mode, Ctrl and the selection. Up-to pulls reuse PivotEdgePuller's
 * static target search.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
  internal class ExtrudeEdgePuller : EdgePuller
  {
    public ExtrudeEdgePuller(PullTool tool)
      : base(tool)
    {
      // The flag becomes true as soon as any one secondary-selected edge is laminar, and in that
      // case copy mode is on even before the first drag.
      var laminarEdges =
        from edge in SelectionCache.SecondarySelectedEdges
        where edge.ModelerEdge.Type == EdgeType.Laminar
        select edge;
      allLaminarEdges = laminarEdges.Any();
      if (allLaminarEdges)
        copyEdgeMode = true;
    }

    /// <summary>
    /// Copy mode asked for by the pull mode (copy edge, or Ctrl in pivot mode); laminar edges
    /// switch it on in any case.
    /// </summary>
    public ExtrudeEdgePuller(PullTool tool, bool copyEdgeMode)
      : this(tool)
    {
      if (copyEdgeMode)
        this.copyEdgeMode = true;
      // The request is kept apart from copyEdgeMode because StartPull overwrites copyEdgeMode on
      // every drag, so without this field the request would be lost after the first drag.
      copyEdgeRequested = copyEdgeMode;
    }
    readonly bool allLaminarEdges;
    readonly bool copyEdgeRequested;
    bool copyEdgeMode;

    public override string Text
    {
      get
      {
        int count = SelectionCache.SelectedOrPreselectedEdges.Count;
        if (copyEdgeMode)
        {
          // The count picks the singular or plural resource and is also passed as the format
          // argument, so one edge gives the single-edge copy text.
          return string.Format(count == 1
                                 ? Resources.PullActionCopyEdge
                                 : Resources.PullActionCopyEdges, count);
        }
        return string.Format(count == 1
                               ? Resources.PullActionExtrudeEdge
                               : Resources.PullActionExtrudeEdges, count);
      }
    }

    bool ctrlPressed;
    bool moveImprintEdgeInsteadOfCopy;
    public override void StartPull(IInteractionHandler handle)
    {
      // Ctrl is latched here for the whole drag; releasing it mid-drag does not leave copy mode,
      // and copyEdgeMode is recomputed at the start of each drag.
      ctrlPressed = ModifierKeyHelper.IsPressed(Keys.Control);
      copyEdgeMode = allLaminarEdges || copyEdgeRequested || ctrlPressed;

      // This is reset first so that a value from an earlier drag does not carry over when the tool
      // has no ruler dimension.
      moveImprintEdgeInsteadOfCopy = false;
      if (Tool is PullTool pullTool)
      {
        if (pullTool.RulerDimension is HandleUIDimension rulerDim)
        {
          // This is true only when the ruler shows a nonzero length and Ctrl is not held at drag
          // start.
          moveImprintEdgeInsteadOfCopy = !rulerDim.Value.LengthIsZero() && !ModifierKeyHelper.IsPressed(Keys.Control);
        }
      }
    }

    protected override bool IgnoreSecondarySelection
    {
      get
      {
        // Secondary selection is ignored only with laminar edges present and when every secondary
        // item is an edge point, which the equal counts show.
        return allLaminarEdges && SelectionCache.SecondarySelectedEdgePoints.Count ==
               SelectionCache.SecondarySelection.Count;
      }
    }

    protected bool IsEdgePointSelected
    {
      get
      {
        // This is true when some selected edge point lies within zero-length tolerance of the
        // start or end of a live selected edge. It compares every point with every edge and gives
        // false when either collection is empty.
        foreach (var p in SelectionCache.SelectedEdgePoints)
        {
          foreach (var e in SelectionCache.SelectedEdges)
          {
            if (e is not null && !e.IsDeleted)
            {
              if (((e.TrimmedCurve.StartPoint - p.Point).MagnitudeSquared.LengthSquaredIsZero()) || ((e.TrimmedCurve.EndPoint - p.Point).MagnitudeSquared.LengthSquaredIsZero()))
                return true;
            }
          }
        }
        return false;
      }
    }

    public override ICommand Pull(IInteractionHandler handle, double offset, PullResults pullResults)
    {
      var computerTypeEdgeHandle = handle as SelectablePullEdgeHandle;
      // Ctrl here is the value latched by StartPull or by the last TryPullUpTo, not the current
      // key state.
      bool moveImprintEdgeAtSecondaryEdge = ctrlPressed && !computerTypeEdgeHandle.IsDriven;
      if (LegacyHelper.NewLaminarEdgePullHandles && allLaminarEdges)
      {
        // A tangent handle outside copy mode extrudes when an edge point or sketch curve is
        // selected, and otherwise offsets the edges unless the extrude type is CircularFace. All
        // remaining tangent cases fall through to the move-imprint path below, while an offset
        // handle always extrudes.
        switch (computerTypeEdgeHandle.Info.Type)
        {
          case PullEdgeHandleType.Tangent:
            if (!copyEdgeMode)
            {
              if (IsEdgePointSelected || SelectionCache.SelectedSketchCurves.Count > 0)
                return new ExtrudeEdgesCommand(((IHasRootContext)Window).RootContext, computerTypeEdgeHandle.Location, computerTypeEdgeHandle.Direction,
                  SelectionCache.SelectedOrPreselectedEdges, SelectionCache.SelectedSketchCurves, offset,
                  pullResults, Tool.IsSymmetric, moveImprintEdgeAtSecondaryEdge, Tool.Options.NaturalExtend, Tool.Options.ExtrudeType);
              else if (Tool.Options.ExtrudeType != ExtrudeType.CircularFace)
              {
                var edges = from es in SelectionCache.SelectedOrPreselectedEdgeSelPoints.Cast<ISelectionPoint>()
                            select es;

                // The offset is negated, so a pull of 5 offsets the edges by -5.
                return new OffsetEdgesCommand(Window, -offset, Tool.Options.NaturalExtend, edges.ToList());
              }
            }
            break;
          case PullEdgeHandleType.Offset:
            return new ExtrudeEdgesCommand(((IHasRootContext)Window).RootContext, computerTypeEdgeHandle.Location, computerTypeEdgeHandle.Direction,
              SelectionCache.SelectedOrPreselectedEdges, SelectionCache.SelectedSketchCurves, offset,
              pullResults, Tool.IsSymmetric, moveImprintEdgeAtSecondaryEdge, Tool.Options.NaturalExtend, Tool.Options.ExtrudeType);
        }
      }

      // The checks run in priority order. Pivot mode without Ctrl gives Extrude. Copy mode gives
      // Copy for an offset handle or the ExtrudeEdge pull mode, and CopyAdd otherwise. Any
      // secondary selection gives CopySecondarySelection, and Add is the last resort.
      MoveImprintEdgesCommand.Mode mode;
      if ((Tool.Options.PullMode == PullMode.PivotEdge) && !ctrlPressed)
      {
        mode = MoveImprintEdgesCommand.Mode.Extrude;
      }
      else
      if (copyEdgeMode)
      {
        mode = computerTypeEdgeHandle.Info.Type == PullEdgeHandleType.Offset || Tool.Options.PullMode == PullMode.ExtrudeEdge
          ? MoveImprintEdgesCommand.Mode.Copy
          : MoveImprintEdgesCommand.Mode.CopyAdd;
      }
      else if (Tool.SelectionCache.SecondarySelection.Count > 0)
      {
        mode = MoveImprintEdgesCommand.Mode.CopySecondarySelection;
      }
      else
        mode = MoveImprintEdgesCommand.Mode.Add;

      return new MoveImprintEdgesCommand(((IHasRootContext)Window).RootContext, SelectionCache.SelectedOrPreselectedEdges, computerTypeEdgeHandle.Location,
        computerTypeEdgeHandle.Edge, computerTypeEdgeHandle.Direction, offset, mode, pullResults, Tool.Options.PullSymetric, Tool.Options.ExtrudeType, ctrlPressed, moveImprintEdgeInsteadOfCopy, CurrentContext.ModificationOptions);
    }

    public override bool AllowRulerDimensions
    {
      get { return true; }
    }
    public override PullAction Action
    {
      get
      {
        if (!copyEdgeMode)
          return PullAction.ExtrudeEdge;
        return PullAction.CopyEdge;
      }
    }
    public override bool TryPullUpTo(IInteractionHandler handle, IEvaluation target, PullResults pullResults,
      out ICommand command)
    {
      var selectedHandle = handle as SelectablePullEdgeHandle;
      command = null;
      // Ctrl is read again here and replaces the value latched at drag start.
      ctrlPressed = ModifierKeyHelper.IsPressed(Keys.Control);
      // Only the pivot-edge mode without Ctrl and the copy-edge mode can produce a command; every
      // other case returns false with a null command.
      if ((Tool.Options.PullMode == PullMode.PivotEdge) && !ctrlPressed)
      {
        if (PivotEdgePuller.PivotEdgeUpto(handle, target, pullResults, out double offset))
        {
          command =
            PivotEdgePuller.PivotEdge(
              Tool.Window, Handles, handle, SelectionCache.SelectedOrPreselectedEdges,
              offset, pullResults, CurrentContext.ModificationOptions);
          return true;
        }
      }
      else if(Tool.Options.PullMode == PullMode.CopyEdge)
      {
        if (PivotEdgePuller.PivotEdgeUpto(handle, target, pullResults, out double offset))
        {
          // Inside this branch the pull mode is CopyEdge, so the result depends only on whether
          // the handle is an offset handle.
          MoveImprintEdgesCommand.Mode mode = selectedHandle.Info.Type == PullEdgeHandleType.Offset || Tool.Options.PullMode == PullMode.ExtrudeEdge
          ? MoveImprintEdgesCommand.Mode.Copy
          : MoveImprintEdgesCommand.Mode.CopyAdd;
          command = new MoveImprintEdgesCommand(
            ((IHasRootContext)Window).RootContext, SelectionCache.SelectedOrPreselectedEdges, selectedHandle.Location,
                            selectedHandle.Edge, selectedHandle.Direction, offset, mode, pullResults, Tool.Options.PullSymetric, Tool.Options.ExtrudeType, ctrlPressed, moveImprintEdgeInsteadOfCopy, CurrentContext.ModificationOptions);
          return true;
        }
      }
      return false;
    }

    public override bool IsFullPullEnabled
    {
      get
      {
        // Full pull needs the command to be enabled for a normal or folded sheet-metal part and a
        // live selection of at least one item, all laminar edges. Null or deleted items are
        // skipped, so one laminar edge plus a face gives false, and an empty selection gives
        // false.
        if (Window?.GetActiveContext<IDesignContext>() is { } context && CoreCommandContainer.Instance.UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal|UpdatePartType.SheetMetalFolded))
        {
          bool allEdges = true;
          bool haveEdge = false;
          foreach (var item in context.Selection)
          {
            if (item is not null && !item.IsDeleted)
            {
              if (item is not INominalEdge edge || edge.ModelerEdge.Type != EdgeType.Laminar)
              {
                allEdges = false;
                break;
              }
              else
                haveEdge = true;
            }
          }
          return allEdges && haveEdge;
        }
        return false;
      }
    }
    public override bool TryFullPull()
    {
      if (SelectedHandle is not SelectablePullEdgeHandle pullHandle)
        return false;
      if (pullHandle.IsEffectivelyLocked)
        return false;

      // The pull to the next target runs before cleanup, and a locked or non-edge handle returns
      // false before either call.
      Tool.PullUpToNext();
      Tool.CleanupAfterFullPull();

      return true;
    }
  }
}
