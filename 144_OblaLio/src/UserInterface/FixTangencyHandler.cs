/*
 * Finds and fixes edges between nearly tangent faces. A scan first collects, body by body, the
 * edges whose faces meet within a maximum angle as one-edge problem areas. It then adds
 * tangent-edge information areas for edges the first pass already collected. The maximum angle is
 * static and persists between handler instances; it is loaded into the options panel on creation
 * and saved from it on teardown, while scans read the panel input. Fixing passes the selected
 * edges to the tangency command, and the panel group builds the single angle row.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Modeler;
using JetBrains.Annotations;

namespace OblaLio.UserInterface
{
[UsedImplicitly]
[InteractionHandler(typeof(FixTangencyTool))]
internal class FixTangencyHandler : BaseFixHandler
{
    /// <summary>
    /// 0.08 degrees, stored in radians.
    /// </summary>
    private readonly static double defaultMinFaceAngle = AngleHelper.ToRadians(0.08);

    private static double angle = defaultMinFaceAngle;
    public double MaxAngle
    {
        get { return angle; }
        set { angle = value; }
    }

    public FindTangencyOptionsPanelGroup optionsGroup;

    /// <summary>
    /// Edges reported by the near-tangent pass of the current scan; cleared at the start of each
    /// scan and consulted by the second pass.
    /// </summary>
    readonly Set<INominalEdge> visitedEdges = new Set<INominalEdge>();

    public FixTangencyHandler(IInteractionWindow window)
        : base(window)
    {
    }

    /// <summary>
    /// On enable, the input is seeded from the stored angle and limited to 0 through 10 degrees. On
    /// disable, the value is copied back to the static field before the panel is disposed, so that
    /// read must stay ahead of Dispose.
    /// </summary>
    public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
        if (enable)
        {
            optionsGroup = new FindTangencyOptionsPanelGroup(optionsPanel, this);
            optionsGroup.Input.SetValue(angle);
            optionsGroup.Input.MinimumValue = 0.0;
            optionsGroup.Input.MaximumValue = AngleHelper.ToRadians(10.0);
        }
        else
        {
            angle = ((IValueOption<double>)optionsGroup.Input).Value;
        }

        if (enable)
            optionsGroup.ValueChanged += new InputValueChangedEventHandler(optionsGroup_ValueChanged);
        else
            optionsGroup.ValueChanged -= new InputValueChangedEventHandler(optionsGroup_ValueChanged);

        if (!enable)
            optionsGroup.Dispose();
    }

    /// <summary>
    /// Each edit of the angle reruns the scan through UpdateProblemAreas(true).
    /// </summary>
    private void optionsGroup_ValueChanged(object sender, System.EventArgs e)
    {
        UpdateProblemAreas(true);
    }

    /// <summary>
    /// Runs two passes. The first adds one edge problem area per near-tangent edge and records that
    /// edge. Reaching the limit or being interrupted returns before the second pass. The second
    /// pass walks every body's tangent edges and adds an information area only for edges recorded
    /// in the first pass, so such an edge appears twice in the results, once for each area type.
    /// </summary>
    protected override ICollection<IProblemArea> FindProblemAreas( ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
    {
        // Reads the panel value rather than the static field, so a scan uses an angle edited since
        // the panel opened.
        double angle = ((IValueOption<double>)optionsGroup.Input).Value;

        InitializeCheckInterrupt(out interrupted, out truncated);
        FindInterruptor interruptor = new FindInterruptor(this);
        visitedEdges.Clear();

        List<IProblemArea> results = new List<IProblemArea>();

        using (ProgressTrackerTask find = new ProgressTrackerTask(nomBodies.Count, false))
        {
            foreach (INominalBody nomBody in nomBodies)
            {
                find.Step(String.Format(Resources.ProcessingBody, CaptionHelper.GetName(nomBody, true)));

                foreach (INominalEdge nomEdge in FindFixHelper.FindNearTangentFaces(nomBody, angle, interruptor))
                {
                    visitedEdges.Add(nomEdge);
                    results.Add(new EdgeProblemArea(RootProblemArea, CollectionHelper.Collection(nomEdge), this));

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

        foreach (INominalBody body in nomBodies)
        {
            foreach (INominalEdge nomEdge in FindFixHelper.FindTangentFaces(body))
            {
                if (!visitedEdges.Contains(nomEdge))
                    continue;

                results.Add(new TangentEdgeInfoProblemArea(RootProblemArea, nomEdge, CollectionHelper.Create(nomEdge)));
            }
        }

        return results;
    }

    protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
    {
        // Keeps only the edges among the selected evaluations.
        ICollection<INominalEdge> nomEdges = new List<INominalEdge>(Walk.Filter<INominalEdge>(SelectionPoint.Evaluations(selectionPoints)));
        return new FixTangencyCommand(Window, nomEdges);
    }

    protected override bool IsValidSelection(IEvaluation selection)
    {
        INominalEdge nomEdge = selection as INominalEdge;
        if (nomEdge == null)
            return false;

        // Only tangent edges that are not seams can be selected.
        return nomEdge.ModelerEdge.Type == EdgeType.Tangent && !nomEdge.ModelerEdge.IsSeam;
    }

    override public PickBoxFilter PickBoxFilter
    {
        get { return PickBoxFilter.Gaps; }
    }

    protected override string PostHint()
    {
        // The first match wins, in the same order as the gaps handler's hints.
        if (Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
            return HintResources.CaeTangencyGeometryCtrlSelect;

        if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0)
            return HintResources.CaeTangencyComplete;

        if (Mode == SelectMode.SelectGeometry)
            return HintResources.CaeTangencyGeometrySelect;

        if (CurrentContext.Preselection != null)
            return HintResources.CaeTangencyPreSelect;

        if (SelectedProblemAreas.Count > 0)
            return HintResources.CaeTangencyComplete;

        if (ProblemAreas.Count > 0)
            return HintResources.CaeTangencySelect;

        return HintResources.CaeTangencyNoProblems;
    }

    protected override string PreHint()
    {
        if (ProblemAreas.Count == 1)
            return HintResources.CAETangencyPreHintSingle;
        if (ProblemAreas.Count > 0)
            return string.Format(HintResources.CAETangencyPreHintPlural, ProblemAreas.Count);

        return string.Empty;
    }
}

internal class FindTangencyOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
{
    protected override string HeaderText
    {
        get { return Resources.FindFixToolFindOptionsGroup; }
    }

    protected override System.Drawing.Image HeaderImage
    {
        get { return ImageResources.FindOptionsHeader16; }
    }

    /// <summary>
    /// Backs both MaxAngleInput and Input, so assigning MaxAngleInput also changes what Input
    /// returns.
    /// </summary>
    INumericInputOption input;

    /// <summary>
    /// One row: the maximum angle between faces that count as tangent.
    /// </summary>
    public FindTangencyOptionsPanelGroup(IDynamicToolOptionsPanel optionsPanel, FixTangencyHandler handler)
        : base(optionsPanel)
    {
        IOptionGroup itemContainer = CreateItemContainer();
        // Row index 0, the only row in the container.
        this.input = CreateTextInput(itemContainer.SubItems, OptionValueType.Angle, () => Resources.FindFixMaximumAngleLabel, handler, 0);
        SubItems.Add(itemContainer);
    }

    public INumericInputOption MaxAngleInput
    {
        get { return input; }
        set { input = value; }
    }

    public INumericInputOption Input
    {
        get { return input; }
    }
}
}
