/*
 * Finds and fixes gaps made of open edges. For each scanned body, gap edges found within a maximum
 * angle and distance are grouped into problem areas, and fixing sends the selected edges with
 * those limits to the gap fix command. The two limits live in static fields that persist between
 * handler instances. They are loaded into the options panel when it is created and saved back when
 * it is torn down, while scanning and fixing read the panel inputs directly. Changing either input
 * reruns the scan, and the panel group at the end builds the two numeric rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using JetBrains.Annotations;

namespace OblaLio.UserInterface
{
[UsedImplicitly]
[InteractionHandler(typeof(FixGapsTool))]
internal class FixGapsHandler : BaseFixHandler
{
    /// <summary>
    /// The default angle is 10 degrees, stored in radians.
    /// </summary>
    public readonly static double DefaultMaxEdgeAngle = AngleHelper.ToRadians(10.0);
    public readonly static double DefaultMaxEdgeDistance = 0.0001;

    /// <summary>
    /// Static, so the last angle and distance used carry over to the next handler; only
    /// InitializeToolOptions writes them.
    /// </summary>
    private static double angle = DefaultMaxEdgeAngle;
    public double Angle
        { get { return angle; } }

    private static double distance = DefaultMaxEdgeDistance;
    public double Distance
        { get { return distance; } }

    public FindGapsOptionsPanelGroup optionsGroup;

    public FixGapsHandler(IInteractionWindow window)
        : base(window)
    {
    }

    /// <summary>
    /// On enable, creates the panel, seeds both inputs from the stored values, limits the angle to
    /// 0 through 360 degrees and keeps the distance at 0 or more. On disable, copies the inputs
    /// back into the static fields before the panel is disposed.
    /// </summary>
    public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
        if (enable)
        {
            optionsGroup = new FindGapsOptionsPanelGroup(optionsPanel, this);
            ((IValueOption<double>)optionsGroup.AngleInput).SetValue(Angle);
            optionsGroup.AngleInput.MinimumValue = 0.0;
            optionsGroup.AngleInput.MaximumValue = AngleHelper.ToRadians(360.0);
            ((IValueOption<double>)optionsGroup.DistanceInput).SetValue(Distance);
            optionsGroup.DistanceInput.MinimumValue = 0.0;
        }
        else
        {
            angle = ((IValueOption<double>)optionsGroup.AngleInput).Value;
            distance = ((IValueOption<double>)optionsGroup.DistanceInput).Value;
        }

        if (enable)
            optionsGroup.ValueChanged += new InputValueChangedEventHandler(optionsGroup_ValueChanged);
        else
            optionsGroup.ValueChanged -= new InputValueChangedEventHandler(optionsGroup_ValueChanged);

        if (!enable)
            optionsGroup.Dispose();
    }

    /// <summary>
    /// Each edit of either limit reruns the scan through UpdateProblemAreas(true).
    /// </summary>
    private void optionsGroup_ValueChanged(object sender, System.EventArgs e)
    {
        UpdateProblemAreas(true);
    }

    /// <summary>
    /// Scans the bodies in order, stepping the progress task once per body, and turns every edge
    /// group from FindFixHelper.FindGaps into an edge problem area merged into the results. When
    /// CheckLimitAndRefreshDisplay reports that the limit was reached, truncated is set and the
    /// partial results are returned at once. After the loop, interrupted is taken from the
    /// interruptor. Both flags start from InitializeCheckInterrupt.
    /// </summary>
    protected override ICollection<IProblemArea> FindProblemAreas( ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
    {
        // Reads the panel values rather than the static fields, so a scan uses limits edited since
        // the panel opened.
        double angle = ((IValueOption<double>)optionsGroup.AngleInput).Value;
        double distance = ((IValueOption<double>)optionsGroup.DistanceInput).Value;

        InitializeCheckInterrupt(out interrupted, out truncated);
        FindInterruptor interruptor = new FindInterruptor(this);

        List<IProblemArea> results = new List<IProblemArea>();

        using (ProgressTrackerTask find = new ProgressTrackerTask(Resources.ProgressTitleFindingProblemAreas, nomBodies.Count, ProgressTrackerTask.Options.PopupNoDelay))
        {
            foreach (INominalBody nomBody in nomBodies)
            {
                find.Step(String.Format(Resources.ProcessingBody, CaptionHelper.GetName(nomBody, true)));

                foreach (ICollection<INominalEdge> nomEdges in FindFixHelper.FindGaps(nomBody, angle, distance, interruptor))
                {
                    IProblemArea area = new EdgeProblemArea(RootProblemArea, nomEdges, this);

                    MergeProblemArea(area, results);

                    if (CheckLimitAndRefreshDisplay(results, out truncated))
                        return results;
                }
            }
        }

        if (interruptor.Interrupted)
        {
            interrupted = true;
            return results;
        }

        return results;
    }

    protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
    {
        // Only points whose target is an edge reach the command; other selected targets are
        // dropped.
        List<SelectionPoint> filteredSelectionPoints = selectionPoints.Where(p => p.Target is INominalEdge).ToList();

        FixGapsOptions options = new FixGapsOptions(((IValueOption<double>)optionsGroup.AngleInput).Value, ((IValueOption<double>)optionsGroup.DistanceInput).Value);
        return new FixGapsCommand(Window, filteredSelectionPoints, options);
    }

    protected override FixArrayCommand FixWrapper(List<IFixCommand> commands, ICollection<ICollection<SelectionPoint>> excludedAreas)
    {
        return new FixGapsCommandWrapper(commands, ShowPopupProgressForm, excludedAreas);
    }

    protected override bool IsValidSelection(IEvaluation selection)
    {
        INominalEdge nomEdge = selection as INominalEdge;
        if (nomEdge == null)
            return false;

        // Only open edges can be selected as gap geometry.
        return nomEdge.ModelerEdge.Type == EdgeType.Open;
    }

    override public PickBoxFilter PickBoxFilter
    {
        get { return PickBoxFilter.Gaps; }
    }

    protected override string PostHint()
    {
        // Checks run in priority order and the first match wins. For example, in geometry-select
        // mode with Ctrl held, the Ctrl hint shows even when something is selected.
        if (Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
            return HintResources.CaeGapsGeometryCtrlSelect;

        if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0)
            return HintResources.CaeGapsComplete;

        if (Mode == SelectMode.SelectGeometry)
            return HintResources.CaeGapsGeometrySelect;

        if (CurrentContext.Preselection != null)
            return HintResources.CaeGapsPreSelect;

        if (SelectedProblemAreas.Count > 0)
            return HintResources.CaeGapsComplete;

        if (ProblemAreas.Count > 0)
            return HintResources.CaeGapsSelect;

        return HintResources.CaeGapsNoProblems;
    }

    protected override string PreHint()
    {
        // One area gives the singular text, more than one gives the plural text with the count
        // filled in, and none gives an empty string.
        if (ProblemAreas.Count == 1)
            return HintResources.CAEGapsPreHintSingle;
        if (ProblemAreas.Count > 0)
            return string.Format(HintResources.CAEGapsPreHintPlural, ProblemAreas.Count);

        return string.Empty;
    }

    protected override bool ShowPopupProgressForm
    { get { return true; } }
}

internal sealed class FindGapsOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
{
    private readonly INumericInputOption angleInput;
    private readonly INumericInputOption distanceInput;

    /// <summary>
    /// The maximum angle and the maximum distance of a gap, one row each.
    /// </summary>
    public FindGapsOptionsPanelGroup(IDynamicToolOptionsPanel optionsPanel, FixGapsHandler handler)
        : base(optionsPanel)
    {
        IOptionGroup itemContainer = CreateItemContainer();
        // The running index puts the angle row first and the distance row second.
        int index = 0;
        this.angleInput = CreateTextInput(itemContainer.SubItems, OptionValueType.Angle, () => Resources.FindFixMaximumAngleLabel, handler, index++);
        this.distanceInput = CreateTextInput(itemContainer.SubItems, OptionValueType.Length, () => Resources.FindFixMaximumDistanceLabel, handler, index++);
        SubItems.Add(itemContainer);
    }

    protected override string HeaderText
    { get { return Resources.FindFixToolFindOptionsGroup; } }

    protected override Image HeaderImage
    { get { return ImageResources.FindOptionsHeader16; } }

    public INumericInputOption AngleInput
    { get { return angleInput; } }

    public INumericInputOption DistanceInput
    { get { return distanceInput; } }
}
}
