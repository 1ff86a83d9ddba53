using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Properties;
using JetBrains.Annotations;

namespace OblaLio.UserInterface
{
/// <summary>
/// Finds the inexact (tolerant) edges, one problem area an edge, and fixes the selected ones (the
/// edges are tightened to their faces).
/// </summary>
[UsedImplicitly]
[InteractionHandler(typeof(FixTolerantEdgesTool))]
internal class FixTolerantEdgesHandler : BaseFixHandler
{
    /// <summary>
    /// The angle of the improvable edges search: 15 degrees, as the find-and-fix of all inexact
    /// edges searches.
    /// </summary>
    private static readonly double ImprovableEdgeAngle = AngleHelper.ToRadians(15);

    public FixTolerantEdgesHandler(IInteractionWindow window)
        : base(window)
    {
    }

    protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
    {
        InitializeCheckInterrupt(out interrupted, out truncated);
        FindInterruptor interruptor = new FindInterruptor(this);

        List<IProblemArea> results = new List<IProblemArea>();

        using (ProgressTrackerTask find = new ProgressTrackerTask(Resources.ProgressTitleFindingProblemAreas, nomBodies.Count, ProgressTrackerTask.Options.PopupNoDelay))
        {
            foreach (INominalBody nomBody in nomBodies)
            {
                find.Step(String.Format(Resources.ProcessingBody, CaptionHelper.GetName(nomBody, true)));

                foreach (INominalEdge nomEdge in FindFixHelper.FindImprovableEdges(nomBody, ImprovableEdgeAngle, interruptor))
                {
                    results.Add(new EdgeProblemArea(RootProblemArea, new[] { nomEdge }, this));

                    if (CheckLimitAndRefreshDisplay(results, out truncated))
                        return results;
                }
            }
        }

        if (interruptor.Interrupted)
            interrupted = true;
        return results;
    }

    protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
    {
        // Edges and tolerant edge points are passed on.
        List<SelectionPoint> filteredSelectionPoints = selectionPoints.Where(p => p.Target is INominalEdge || p.Target is IEdgePoint).ToList();
        return new FixTolerantEdgesCommand(Window, filteredSelectionPoints);
    }

    protected override bool IsValidSelection(IEvaluation selection)
    {
        return selection is INominalEdge;
    }

    public override PickBoxFilter PickBoxFilter
    {
        get { return PickBoxFilter.Edge; }
    }

    protected override string PostHint()
    {
        if (Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
            return HintResources.CaeTolerantGeometryCtrlSelect;

        if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0)
            return HintResources.CaeTolerantComplete;

        if (Mode == SelectMode.SelectGeometry)
            return HintResources.CaeTolerantGeometrySelect;

        if (CurrentContext.Preselection != null)
            return HintResources.CaeTolerantPreSelect;

        if (SelectedProblemAreas.Count > 0)
            return HintResources.CaeTolerantComplete;

        if (ProblemAreas.Count > 0)
            return HintResources.CaeTolerantSelect;

        return HintResources.CaeTolerantNoProblems;
    }

    protected override string PreHint()
    {
        if (ProblemAreas.Count == 1)
            return HintResources.CaeTolerantPreHintSingle;
        if (ProblemAreas.Count > 0)
            return string.Format(HintResources.CaeTolerantPreHintPlural, ProblemAreas.Count);

        return string.Empty;
    }
}
}
