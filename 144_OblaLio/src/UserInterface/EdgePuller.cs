/*
 * Base class for pullers that drag edges. SetupHandles first runs the base setup, then takes the
 * first selected or preselected edge. If there is such an edge, it adds pull-edge handles for all
 * selected or preselected edges. The pick point comes from the current context when the section
 * view is shown. Unless a subclass opts out, the secondary selection can add an oriented frame and
 * a colinear direction. SelectedHandle gives the first handle only while an edge is really
 * selected.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  abstract class EdgePuller : BasePuller
  {
    public EdgePuller(PullTool tool)
      : base(tool)
    { }
    /// <summary>
    /// Subclasses return true to drop the frame and the common-line direction taken from the
    /// secondary selection.
    /// </summary>
    virtual protected bool IgnoreSecondarySelection
    {
      get { return false; }
    }
    public override void SetupHandles()
    {
      base.SetupHandles();
      INominalEdge firstEdge = ToolHelper.GetFirstObject<INominalEdge>(SelectionCache.SelectionOrPreselection);

      if (firstEdge == null)
        return;

      SelectionPoint selectionPoint;
      if (Window.ShowSection)
      {
        selectionPoint = OblaLio.UserInterface.SelectionCache.GetSelectionPoint(CurrentContext, firstEdge);
      }
      else
      {
        selectionPoint = new SelectionPoint(firstEdge, null);
      }

      IFrame directionBox = null;
      Direction? colinearDirection = null;
      if (!IgnoreSecondarySelection)
      {
        if (!SelectionCache.SecondarySelectionOrientedBox.IsEmpty)
          directionBox = SelectionCache.SecondarySelectionOrientedBox.Frame;
        ILine commonLine = LineFactory.GetCommonLineOrAxisOrInterpolatedLineFromObjects(SelectionCache.SecondarySelectionOrPreselection, true);
        if (commonLine != null)
          colinearDirection = commonLine.Direction;
      }
      // Flipped only when the edge is in the real selection, not when it is merely preselected.
      bool isFlipped = SelectionCache.Selection.Contains(firstEdge);

      Handles.AddRange(
        SelectablePullEdgeHandle.Create(
          Window,
          CurrentContext,
          SelectionCache.SelectedOrPreselectedEdges,
          selectionPoint,
          isFlipped,
          directionBox,
          colinearDirection));
    }

    public override IInteractionHandler SelectedHandle
    {
      get
      {
        if (Handles.Count == 0)
          return null;
        if (SelectionCache.FirstSelectedEdge == null)
          return null;
        return Handles[0];
      }
    }


    /// <summary>
    /// Edge pullers support ruler dimensions
    /// </summary>
    public override bool AllowRulerDimensions
    {
      get
      {
        return true;
      }
    }
  }
}
