/*
 * Adapts pickbox selection for the split/intersect tool so that whole bodies are selected.
 * Upselect rewrites the raw hits, and Select first offers the pickbox result to the tool, which
 * may consume it. Otherwise Select gathers bodies into a set and passes it to the tool's Select.
 */
using System.Collections.ObjectModel;
using OblaLio.Collections;

#nullable enable
namespace OblaLio.UserInterface
{
  internal class SplitIntersectPickboxPlugin : PickboxPlugin
  {
    private readonly SplitIntersectBaseTool tool;

    public SplitIntersectPickboxPlugin(
      SplitIntersectBaseTool tool,
      PickBoxFilter pickBoxFilter,
      ShowPickboxDelegate showDelegate)
      : base((IWindowTool) tool, pickBoxFilter, showDelegate, true)
    {
      this.tool = tool;
    }

    protected override System.Collections.Generic.ICollection<SelectionPoint> Upselect(
      System.Collections.Generic.ICollection<SelectionPoint> selections)
    {
      System.Collections.Generic.ICollection<SelectionPoint> selectionPointCollection =
        (System.Collections.Generic.ICollection<SelectionPoint>) new Collection<SelectionPoint>();
      foreach (SelectionPoint selection in (System.Collections.Generic.IEnumerable<SelectionPoint>) selections)
      {
        // A face hit becomes its parent only under partial select; with full select it is dropped,
        // while every non-face hit passes through unchanged.
        if (selection.Target is INominalFace)
        {
          if (this.PickBox.PartialSelect)
            selectionPointCollection.Add(new SelectionPoint(selection.Target.Parent, selection.SelectionInfo));
        }
        else
          selectionPointCollection.Add(selection);
      }

      return selectionPointCollection;
    }

    protected override void Select(
      IPickBox pickBox,
      System.Collections.Generic.ICollection<SelectionPoint> originalSelection,
      System.Collections.Generic.ICollection<SelectionPoint> pickboxSelection)
    {
      // A true result from the tool means it has handled the pickbox selection itself, so nothing
      // more is selected here.
      if (this.PickBox == null || this.tool.ProcessPixboxSelection(pickboxSelection))
        return;
      Set<IEvaluation> selection = new Set<IEvaluation>();
      foreach (SelectionPoint pickboxSelectionPoint in (System.Collections.Generic.IEnumerable<SelectionPoint>) pickboxSelection)
      {
        // Empty selection points carry no target and are skipped.
        if (!pickboxSelectionPoint.IsEmpty)
        {
          IEvaluation target = pickboxSelectionPoint.Target;
          // Occurrences shown in a drawing view are converted to model space before the type
          // tests, so their bodies or faces match below.
          if (target is IOccurrence occurrence && occurrence.RootInstance is OblaLio.Drawing.IDrawingView)
            target = OblaLio.Drawing.DrawingViewHelper.ConvertToModelSpace(target);
          if (target is INominalBody body)
            selection.Add((IEvaluation) body);
          else if (this.PickBox.PartialSelect)
          {
            // Any target that is neither a body nor, under partial select, a face is left out.
            if (target is INominalFace face)
              selection.Add((IEvaluation) face.Parent);
          }
        }
      }

      this.tool.Select(selection);
    }
  }
}
