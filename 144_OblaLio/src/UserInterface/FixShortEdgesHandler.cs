using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.Properties;
using JetBrains.Annotations;

namespace OblaLio.UserInterface
{
/// <summary>
/// Finds the edges shorter than the maximum length of the tool's options, one problem area an
/// edge, and fixes the selected ones (the edges are removed and the faces around them close).
/// </summary>
[UsedImplicitly]
[InteractionHandler(typeof(FixShortEdgesTool))]
internal class FixShortEdgesHandler : BaseFixHandler
{
    /// <summary>
    /// 0.1 mm, the default maximum edge length of the short edges script command.
    /// </summary>
    public readonly static double DefaultMaxEdgeLength = 0.0001;

    /// <summary>
    /// Static, so the last length outlives this handler and is shown again the next time the tool
    /// opens.
    /// </summary>
    private static double distance = DefaultMaxEdgeLength;
    public double Distance
    {
        get { return distance; }
        set { distance = value; }
    }

    public FixShortEdgesHandler(IInteractionWindow window)
        : base(window)
    {
    }

    /// <summary>
    /// Any change of the length reruns the search right away.
    /// </summary>
    public void optionsGroup_ValueChanged(object sender, EventArgs e)
    {
        UpdateProblemAreas(true);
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

                foreach (INominalEdge nomEdge in FindFixHelper.FindShortEdges(new[] { nomBody }, Distance))
                {
                    results.Add(new EdgeProblemArea(RootProblemArea, new[] { nomEdge }, this));

                    if (CheckLimitAndRefreshDisplay(results, out truncated))
                        return results;
                }

                if (interruptor.Check())
                {
                    interrupted = true;
                    return results;
                }
            }
        }

        return results;
    }

    protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
    {
        // Only edge targets are passed on.
        List<SelectionPoint> filteredSelectionPoints = selectionPoints.Where(p => p.Target is INominalEdge).ToList();
        return new FixShortEdgesCommand(Window, filteredSelectionPoints, Distance);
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
        if (CurrentContext.Preselection != null)
            return HintResources.CaeFixShortEdgesPreSelect;

        if (SelectedProblemAreas.Count > 0)
            return HintResources.CaeFixShortEdgesComplete;

        if (ProblemAreas.Count > 0)
            return HintResources.CaeFixShortEdgesSelect;

        return HintResources.CaeFixShortEdgesNoProblems;
    }

    protected override string PreHint()
    {
        if (ProblemAreas.Count == 1)
            return HintResources.CAEFixShortEdgesPreHintSingle;
        if (ProblemAreas.Count > 0)
            return string.Format(HintResources.CAEFixShortEdgesPreHintPlural, ProblemAreas.Count);

        return string.Empty;
    }
}
}
