/*
 * Provides the shared window tool for removal operations: while enabled it installs itself as the
 * window's selection post-filter and passes validation, escape handling, hints and tool options on
 * to the handler held in the protected field. Selection checks reject null or deleted evaluations
 * before the handler's IsValid decides. Tree clicks on a body select those of the body's faces
 * that pass the same check. Subclasses supply completion, and the handler must be assigned before
 * the tool is enabled, canceled or asked for hints, because those members call it directly.
 */
using System;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Commands;
using OblaLio.Collections;


namespace OblaLio.UserInterface
{
internal abstract class BaseRemoveTool : WindowTool, ISelectionPostFilter, IToolGuide, ITreeHandler, IHasToolOptions, IHasToolHints, ISupportToolComplete
{
    public abstract bool CanComplete { get; }
    public abstract void Complete();
    public abstract string CompleteCommandName { get; }

    /// <summary>
    /// Receives the validation, escape, hint and options calls; EnableHandler switches it on and
    /// off together with this tool.
    /// </summary>
    protected BaseRemoveHandler handler;

    /// <summary>
    /// True only while this tool pushes itself as a post-filter; the value is passed to the
    /// handler's IsValid as its second argument, so the handler can tell that pass apart from
    /// ordinary selection checks.
    /// </summary>
    readonly Flag creatingSelectionFilter = false;

    public BaseRemoveTool(IInteractionWindow window)
        : base(window)
    {
        // Registers the standard pickbox plugin with the remove-rounds pickbox filter when the
        // tool is constructed.
        PickboxPlugin.RegisterStandardPickboxPlugin(this, PickBoxFilter.RemoveRoundsPickBox);
    }

    public override bool IsEnabled
    {
        get { return base.IsEnabled; }
        set
        {
            // Assigning the current value does nothing, so enabling twice does not push the filter
            // a second time.
            if (value == IsEnabled)
                return;

            base.IsEnabled = value;

            EnableHandler(handler, value);
            if (value)
            {
                // Don't let any other filters change our state
                using (new SetFlag(creatingSelectionFilter, true))
                    Window.PushSelectionPostFilter(this);
            }
            else
            {
                Window.PopSelectionPostFilter(this);
            }
        }
    }

    public override ToolSectionRequirement SectionRequirement
    {
        get { return ToolSectionRequirement.None; }
    }

    public override SectionMode SupportedModes
    {
        get { return SectionMode.NotSectioned; }
    }

    public override bool CancelInteraction()
    {
        var result = base.CancelInteraction();
        // The handler's escape processing runs even when the base already canceled; the result is
        // true if either of them consumed the escape.
        if (handler.ProcessEscape())
            result = true;
        return result;
    }

    bool ISelectionPostFilter.IsValid(IEvaluation selection, bool preselection)
    {
        // Null or deleted evaluations are rejected here, so the handler never sees them.
        if (selection == null || selection.IsDeleted)
            return false;

        return handler.IsValid(selection, creatingSelectionFilter);
    }

    void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
        // Delegates to the current interaction handler when it implements IToolGuide; otherwise
        // the dialog is left unchanged.
        var guide = InteractionHandler as IToolGuide;
        if (guide != null)
            guide.InitializeToolGuideDialog(dialog);
    }

    #region ISelectionFilter Members

    public bool Locked 
    {
        get { return false; }
    }

    #endregion
 
    #region ITreeHandler Members

    public event EventHandler Reset;

    public void OnReset()
    {
        if (this.Reset != null)
            this.Reset(this, EventArgs.Empty);
    }

    /// <summary>
    /// Clicking a body in the tree selects those of its faces that pass this tool's post-filter as
    /// a non-preselection check. With Ctrl held they are added to the current selection; otherwise
    /// they replace it. Entries that are not bodies are consumed with no change.
    /// </summary>
    public bool TreeClicked(IEvaluation obj)
    {
        INominalBody body = obj as INominalBody;
        if (body == null)
            return true;         // consumed, but didn't do anything

        LazyList<IEvaluation> evaluations = new LazyList<IEvaluation>();

        foreach (INominalFace face in body.Faces)
        {
            if (((ISelectionPostFilter)this).IsValid(face, false))
                evaluations.Add(face);
        }

        if (ModifierKeyHelper.IsPressed(Keys.Control))
        {

            CurrentContext.SelectionPoints = SelectionHelper.AddToSelection(
                CurrentContext.SelectionPoints,
                SelectionPoint.CreateCollection(evaluations.List, null) );
        }
        else
        {
            CurrentContext.SelectionPoints = SelectionPoint.CreateCollection(evaluations.List, null);
        }

        return true;        // no default behavior
    }
    #endregion

    #region IToolOptions Members

    // The options are dynamic panel groups (InitializeToolOptions); there is no Windows Forms panel.
    public UserControl OptionsPanel
    {
        get { return null; }
    }

    public string OptionsPanelName
    {
        get { return Properties.Resources.FindFixToolOptionsTitle; }
    }

    private void OnPanelChanged(System.EventArgs e)
    {
        if (PanelChanged != null)
            this.PanelChanged(this, e);
    }

    public event System.EventHandler PanelChanged;

    #endregion

    #region IToolHints

    string IHasToolHints.Hint
    {
        // The hint text is fetched from the handler each time it is read.
        get { return handler.Hint(); }
    }
    #endregion

    #region IHasToolOptions
    public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
        handler.InitializeToolOptions(optionsPanel, enable);
    }
    #endregion

}
}
