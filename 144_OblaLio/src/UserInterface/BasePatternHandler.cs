/*
 * Runs an interactive pattern tool in three steps: the user picks seed objects into the primary
 * selection, then picks a direction into the secondary selection, and the handler builds a pattern
 * generator, draws an outline preview for each of its transforms, and on completion runs pattern
 * commands. The stored tool mode drives the flow, and the Mode property lets held modifier keys
 * override it. Subclasses build the generators and judge directions through the abstract members.
 * Nested extension classes decide, per object type, whether an object can be patterned and how its
 * preview looks. Setting IsEnabled to true hooks the window, session and UI command events;
 * setting it to false unhooks them and clears the previews.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Modeler;
using OblaLio.SessionCore;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UICommands;
using UpdatedEventArgs = OblaLio.SessionCore.UpdatedEventArgs;

namespace OblaLio.UserInterface
{
internal abstract partial class BasePatternHandler : BaseToolHandler, IUndoableState<IPatternUndoState>, ICustomSelectionBucket, IHasDefiningEvaluations
{
    /// <summary>
    /// Set with SetFlag while a double or triple click is handled. While it is set,
    /// NextSelectionBucket returns Primary and Window_SelectionChanging does not redirect the
    /// change into the secondary selection, so the extra clicks can still grow the seed selection.
    /// </summary>
    private Flag forcePrimarySelection = new Flag(false);
    /// <summary>
    /// Set while StartClick handles a direction pick itself. While it is set,
    /// Window_SelectionChanging returns at once, so the click is not handled a second time through
    /// HandleSelectDirection.
    /// </summary>
    private Flag forbidSelectionChanging = new Flag(false);
    /// <summary>
    /// Maps a face to the feature found for it, or to null when none was found. Every face of a
    /// found feature maps to the same FeatureData instance. Session_Updated clears it, so results
    /// never outlive a model update.
    /// </summary>
    private readonly IDictionary<INominalFace, FeatureData> featureCache = new Dictionary<INominalFace, FeatureData>();
    /// <summary>
    /// Dispatches IsValid and preview requests to the nested extension classes that match the
    /// evaluation's type.
    /// </summary>
    private PatternableObjectsManager patternableObjects;
    /// <summary>
    /// Live preview members. RemovePreviewObjects detaches each one from its parent UI object,
    /// disposes it and empties this list.
    /// </summary>
    private readonly List<BasePatternMemberPreview> previewObjects = new List<BasePatternMemberPreview>();
    private readonly BasePatternTool tool;
    /// <summary>
    /// Raw stored mode. Read it through Mode, which applies the Ctrl and Alt overrides; writing
    /// through Mode stores the value unchanged.
    /// </summary>
    private ToolMode mode;
    /// <summary>
    /// Cleared at the start of every StartClick. It is set only when a first seed click moved the
    /// tool to SelectDirection without a usable direction, so a double or triple click that follows
    /// can still extend the seed selection.
    /// </summary>
    private bool allowDoubleTripleClickSeedSelection;
    /// <summary>
    /// Null when no pattern is built; ResetPreview sets it back to null. The Complete command is
    /// enabled only when it exists and has at least one transform.
    /// </summary>
    private IPatternGenerator generator;
    /// <summary>
    /// One entry per generator transform, filled by PatternCommand.TestPattern: true means valid,
    /// false means invalid and skipped on completion, null means unknown. The whole array may be
    /// null.
    /// </summary>
    private bool?[] validPatternMembers;
    /// <summary>
    /// Seed objects the user clicked, in click order. Duplicates are possible. ProcessEscape,
    /// ResetAll and empty-space clicks clear it.
    /// </summary>
    private List<IEvaluation> definingEvaluations = new List<IEvaluation>();

    /// <summary>
    /// The tool's window becomes the base handler's window. The patternable objects manager is
    /// created once per handler.
    /// </summary>
    protected BasePatternHandler(BasePatternTool tool) : base(tool.Window)
    {
        this.tool = tool;
        this.patternableObjects = new PatternableObjectsManager();
    }

    protected BasePatternTool Tool
    {
        get { return tool; }
    }

    public override IInteractionContext CurrentContext
    {
        get { return tool.CurrentContext; }
    }

    /// <summary>
    /// Uses Mode and not the raw field, so holding Ctrl during direction picking shows the pickbox,
    /// and holding Alt hides it.
    /// </summary>
    public bool CanShowPickbox
    {
        get { return Mode == ToolMode.SelectSeed; }
    }

    /// <summary>
    /// Subclasses build their own undo state. GetBaseState fills the part of a BasePatternUndoState
    /// that this class owns.
    /// </summary>
    public abstract IPatternUndoState GetState();

    /// <summary>
    /// Consumes Escape only when there is something to cancel: a generator, a primary selection or
    /// a secondary selection. In that case it clears everything back to seed picking and returns
    /// true. Otherwise it changes nothing and returns false.
    /// </summary>
    public override bool ProcessEscape()
    {
        if (generator != null || CurrentContext.Selection.Count > 0 || CurrentContext.SecondarySelection.Count > 0)
        {
            ResetPreview();
            RemoveDirectionHandles();
            CurrentContext.ClearSelection();
            definingEvaluations.Clear();
            Mode = ToolMode.SelectSeed;
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Returns false when no generator can be made from the faces. The imprint edges it outputs are
    /// the curves ProcessTestPatternResults redraws once for each transform.
    /// </summary>
    protected abstract bool CreateFaceGenerator(ICollection<INominalFace> nomFaces, bool updateCount,
        out ICollection<INominalEdge> imprintNomEdges, out IPatternGenerator generator);

    protected abstract bool CreateStandardGenerator(out IPatternGenerator generator);

    protected abstract bool IsValidDirection(IEvaluation target);

    protected abstract bool IsDirectionValidForObjectsBoundToPlane(Direction dir, IFrame noteFrame);

    /// <summary>
    /// Pass true to attach the command handlers and false to detach them. The IsEnabled setter
    /// calls this with the same flag. The Define command is bound only under the legacy behavior
    /// check, the same check InitializeToolGuideDialog uses to show its button.
    /// </summary>
    protected virtual void SetCommandHandlers(bool add)
    {
        UICommandHelper.SetCommandHandlers("ToolGuidePatternSelectObject", ToolGuidePatternSelectObject_Execute, ToolGuidePatternSelectObject_Update, add);
        UICommandHelper.SetCommandHandlers("ToolGuidePatternDirection", ToolGuidePatternDirection_Execute, ToolGuidePatternDirection_Update, add);
        if (LegacyBehavior.IsLegacy(1.276))
        {
            UICommandHelper.SetCommandHandlers("ToolGuidePatternDefine", ToolGuidePatternDefine_Execute, ToolGuidePatternDefine_Update, add);
        }
        UICommandHelper.SetCommandHandlers("ToolGuidePatternComplete", ToolGuidePatternComplete_Execute, ToolGuidePatternComplete_Update, add);
    }

    /// <summary>
    /// Each of these command handlers returns at once when the handler is not active, because the
    /// command names are shared and may be bound while another tool owns them.
    /// </summary>
    private void ToolGuidePatternSelectObject_Execute(object sender, UICommandEventArgs e)
    {
        if (!IsActive)
            return;

        Mode = ToolMode.SelectSeed;
    }

    private void ToolGuidePatternSelectObject_Update(object sender, EventArgs e)
    {
        if (!IsActive)
            return;

        ((UICommand)sender).Checked = Mode == ToolMode.SelectSeed;
    }

    private void ToolGuidePatternDirection_Execute(object sender, UICommandEventArgs e)
    {
        if (!IsActive)
            return;

        Mode = ToolMode.SelectDirection;
    }

    private void ToolGuidePatternDirection_Update(object sender, EventArgs e)
    {
        if (!IsActive)
            return;

        ((UICommand)sender).Checked = Mode == ToolMode.SelectDirection;
    }

    /// <summary>
    /// Entering CreatePattern builds the direction handles and then rebuilds the preview.
    /// ignoreModeCheck is passed so the legacy mode test in UpdatePattern cannot skip the rebuild.
    /// If the tool is already in that mode, nothing happens.
    /// </summary>
    private void ToolGuidePatternDefine_Execute(object sender, UICommandEventArgs e)
    {
        if (!IsActive)
            return;

        if (Mode != ToolMode.CreatePattern)
        {
            Mode = ToolMode.CreatePattern;
            CreateDirectionHandles();
            UpdatePattern(true, true);
        }
    }

    private void ToolGuidePatternDefine_Update(object sender, EventArgs e)
    {
        if (!IsActive)
            return;

        ((UICommand)sender).Checked = Mode == ToolMode.CreatePattern;
    }

    protected virtual void ToolGuidePatternComplete_Execute(object sender, UICommandEventArgs e)
    {
        if (!IsActive)
            return;

        // Composite faces expand to their faces. Forms stay whole or expand, depending on
        // IncubatorOptions. Component meshes are not added here.
        ICollection<IEvaluation> selection = GetExpandedSelectionBasedOnIncubator(CurrentContext.Selection);
        ICommand command = null;
        bool isUnfoldedSheetMetal = false;
        IDesignContext designContext = Window.GetActiveContext<IDesignContext>();
        // With no active design context, the part is treated as not an unfolded sheet metal part.
        if (designContext != null)
            isUnfoldedSheetMetal = SheetMetalHelper.IsUnfoldedSheetMetalPart(designContext.CurrentPart);

        if (isUnfoldedSheetMetal)
        {
            IInteractionWindow foldedWindow;
            ICollection<IEvaluation> foldedSelection;
            INominalBody foldedBody;
            ISheetMetalUnfoldInfo unfoldInfo;
            // The unfolded command is created only when a folded pattern can be found for the
            // selection. Otherwise command stays null, and the tool resets below without running
            // anything.
            if (CreateUnfoldedSheetMetalPatternCommand.GetFoldedPatternInUnfold(Window, selection, out foldedWindow, out unfoldInfo, out foldedBody, out foldedSelection))
                command = new CreateUnfoldedSheetMetalPatternCommand(Window, selection, generator, 0, MembersToSkip);
        }
        else
        {
            // Evaluations are grouped by runtime type, and each group gets its own PatternCommand.
            // For example, two evaluations of one type and one of another give two commands, which
            // are then joined into one command.
            var evalsByType = new MultiValueDictionary<Type, IEvaluation>();
            foreach (IEvaluation eval in selection)
            {
                evalsByType.Add(eval.GetType(), eval);
            }

            var commands = new List<ICommand>();
            foreach (Type type in evalsByType.Keys)
            {
                // Components are patterned separately for each parent.
                if (TypeHelper.IsType<IComponent>(type))
                {
                    // For example, four components under two different parents give two
                    // PatternCommands, one per parent, each carrying only that parent's
                    // components.
                    var componentsByParent = new MultiValueDictionary<IEvaluation, IEvaluation>();
                    foreach (IEvaluation component in evalsByType.GetValues(type))
                    {
                        componentsByParent.Add(component.Parent, component);
                    }
                    foreach (IEvaluation parent in componentsByParent.Keys)
                    {
                        commands.Add(new PatternCommand(Window, componentsByParent.GetValues(parent), generator, 0, MembersToSkip, null));
                    }
                    continue;
                }

                commands.Add(new PatternCommand(Window, evalsByType.GetValues(type), generator, 0, MembersToSkip, null));
            }
            command = CommandArrayCommand.MakeCommandFromCommands(commands, null);
        }

        // The state is captured before the command runs, so the UI undo action can return to it.
        // GetState is called again inside the callback, after ResetAll, to record the state to
        // redo to.
        IPatternUndoState oldState = GetState();
        if (command == null)
        {
            ResetAll();
            return;
        }

        // The callback resets the tool and registers the UI undo step, then returns true.
        Session.Current.ExecuteCommandInStages(command, () =>
        {
            ResetAll();
            UIStateChangeHelper.AddUIStateUndoAction<IPatternUndoState>(this, oldState, GetState());
            return true;
        });
    }

    /// <summary>
    /// Indices of transforms that TestPattern marked false. For example, {true, false, null, false}
    /// gives {1, 3}. Unknown (null) entries are not skipped. A null array gives an empty
    /// collection.
    /// </summary>
    private ICollection<int> MembersToSkip
    {
        get
        {
            if (validPatternMembers == null)
                return EmptyCollection<int>.Default;

            var membersToSkip = new LazyList<int>();
            for (int i = 0; i < validPatternMembers.Length; i++)
            {
                if (validPatternMembers[i] == false)
                    membersToSkip.Add(i);
            }
            return membersToSkip.List;
        }
    }

    /// <summary>
    /// Returns to seed picking with no preview, no handles, no selection and no recorded seeds.
    /// These are the same steps ProcessEscape takes.
    /// </summary>
    private void ResetAll()
    {
        ResetPreview();
        RemoveDirectionHandles();
        CurrentContext.ClearSelection();
        definingEvaluations.Clear();
        Mode = ToolMode.SelectSeed;
    }

    private void ToolGuidePatternComplete_Update(object sender, EventArgs e)
    {
        if (!IsActive)
            return;

        ((UICommand)sender).Enabled = generator != null && generator.Transforms.Count > 0;
    }

    /// <summary>
    /// Expects a BasePatternUndoState. It clones the stored previews again before adding them to
    /// the scene, so the saved state stays unchanged and can be restored more than once. The mode
    /// is written to the raw field, bypassing the Mode property.
    /// </summary>
    public virtual void RestoreState(IPatternUndoState state)
    {
        RemovePreviewObjects();
        var patternToolState = state as BasePatternUndoState;
        foreach (var newPreview in patternToolState.PreviewObjects)
        {
            AddPreviewObject(newPreview.Clone());
        }
        generator = patternToolState.Generator;
        validPatternMembers = patternToolState.ValidPatternMembers;
        mode = patternToolState.Mode;
    }

    protected void GetBaseState(BasePatternUndoState state)
    {
        // This stores clones of the live previews, so later changes to the list do not show up in
        // the saved state; RestoreState clones from them again.
        state.PreviewObjects = previewObjects.ConvertAll<BasePatternMemberPreview>(p => p.Clone());
        // The generator and the validity array are stored by reference, not cloned. Only the
        // previews are snapshotted.
        state.Generator = generator;
        state.ValidPatternMembers = validPatternMembers;
        state.Mode = mode;
    }

    /// <summary>
    /// Adds the preview to the window's root UI object and to the list, so RemovePreviewObjects can
    /// later detach and dispose it.
    /// </summary>
    private void AddPreviewObject(BasePatternMemberPreview previewObject)
    {
        Window.RootUIObject.Add(previewObject);
        previewObjects.Add(previewObject);
    }

    #region Element on page

    /// <summary>
    /// Order matters here. First the base class is enabled, then command handlers and window events
    /// are wired, then the session update hook. Only after that are the selections filtered and the
    /// first mode and preview chosen from what was already selected.
    /// </summary>
    public override bool IsEnabled
    {
        set
        {
            base.IsEnabled = value;

            SetCommandHandlers(value);

            if (value)
            {
                Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                Window.SelectionChanging += Window_SelectionChanging;
            }
            else
            {
                Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
                Window.SelectionChanging -= Window_SelectionChanging;
            }

            if (value)
                Session.Current.Updated += Session_Updated;
            else
                Session.Current.Updated -= Session_Updated;

            if (value)
            {
                // Drops selected objects that cannot be patterned and secondary objects that are
                // not valid directions, before any generator is built from them.
                FilterSelection();
                FilterSecondarySelection();

                // The raw selection is kept because composite face objects are checked on it. The
                // expanded selection has already replaced them with their faces.
                var nonCompositeSelection = CurrentContext.Selection;
                var selection = GetExpandedSelectionBasedOnIncubator(CurrentContext.Selection);
                var nomFaces = selection.OfType<INominalFace>().ToArray();
                var sheetMetalForms = selection.OfType<ISheetMetalForm>().ToArray();

                bool anyFaceSelected = nomFaces.Any();
                bool anySheetMetalTableSelected = sheetMetalForms.Any();
                if (anyFaceSelected)
                {
                    CreateDirectionHandles();
                    ICollection<INominalEdge> imprintNomEdges;
                    IPatternGenerator gen;
                    // The generator returned here is used only to choose the mode. UpdatePattern
                    // builds and stores the generator it uses for the preview.
                    if (CreateFaceGenerator(nomFaces, true, out imprintNomEdges, out gen))
                    {
                        if (LegacyBehavior.IsLegacy(1.276))
                        {
                            Mode = ToolMode.CreatePattern;
                        }

                        UpdatePattern(true);
                    }
                    else if (nonCompositeSelection.OfType<ICompositeFaceObject>().Any())
                    {
                        Mode = ToolMode.SelectDirection;
                    }
                    else
                    {
                        // Otherwise the tool waits for a direction only if the master faces form a
                        // depression or a protrusion. In any other case the mode is left as it
                        // was.
                        var modelerFaces = NominalHelper.GetModelerFaces(Occurrence.GetMasters(nomFaces));
                        if (GeometryHelper.IsDepression(modelerFaces) || GeometryHelper.IsProtrusion(modelerFaces))
                        {
                            Mode = ToolMode.SelectDirection;
                        }
                    }
                }
                else if (!anySheetMetalTableSelected && nonCompositeSelection.Count > 0)
                {
                    CreateDirectionHandles();
                    // Both outcomes end in SelectDirection. The preview is rebuilt only when a
                    // generator was made.
                    if (CreateStandardGenerator(out generator))
                    {
                        UpdatePattern(true);
                        Mode = ToolMode.SelectDirection;
                    }
                    else
                        Mode = ToolMode.SelectDirection;
                }
            }
            else
            {
                // Disabling removes previews and handles but keeps the selection and the generator
                // field.
                RemovePreviewObjects();
                RemoveDirectionHandles();
            }
        }
    }

    private void Session_Updated(object sender, SessionCore.UpdatedEventArgs e)
    {
        // Any model change may alter which faces make up a feature, so all cached feature lookups
        // are dropped.
        featureCache.Clear();
    }

    public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
        dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuidePatternSelectObject"));
        dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuidePatternDirection"));
        if (LegacyBehavior.IsLegacy(1.276))
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuidePatternDefine"));
        }
        dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuidePatternComplete"));
    }

    /// <summary>
    /// Rejects null faces, faces that IsInvalidUnfoldFace rejects, and faces whose parent is a
    /// thread.
    /// </summary>
    protected bool IsValidPatternableFace(INominalFace nomFace)
    {
        if (nomFace is null)
            return false;

        if (IsInvalidUnfoldFace(nomFace))
            return false;

        if (nomFace.Parent is INominalThread)
            return false;

        return true;
    }

    /// <summary>
    /// While initializing, every target is accepted. Afterwards, in seed mode only patternable
    /// objects or feature proxies are accepted, in direction mode only what the subclass accepts as
    /// a direction, and in CreatePattern nothing is accepted.
    /// </summary>
    public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
    {
        if (initializing)
            return true;

        switch (Mode)
        {
            case ToolMode.SelectSeed:
                return IsPatternableObject(target) || target is IFaceGroupProxy;
            case ToolMode.SelectDirection:
                return IsValidDirection(target);
            case ToolMode.CreatePattern:
            default:
                return false;
        }
    }

    /// <summary>
    /// In seed mode the click is dispatched on the preselected object's type, and the first
    /// matching branch wins. Most branches let the window apply the selection, build the direction
    /// handles, try to advance to a preview, and record the object as a defining evaluation.
    /// </summary>
    public override void StartClick(ILine cursorRay)
    {
        allowDoubleTripleClickSeedSelection = false;
        IEvaluation preselection = CurrentContext.Preselection;
        switch (Mode)
        {
            case ToolMode.SelectSeed:
                // A click on empty space, with no preselection and not over any object, clears the
                // selection, the seeds, the preview and the handles. A click over an object that
                // gave no preselection changes nothing.
                if (preselection is null)
                {
                    if (!IsOverObject())
                    {
                        CurrentContext.ClearSelection();
                        definingEvaluations.Clear();
                        ResetPreview();
                        RemoveDirectionHandles();
                    }
                    break;
                }

                // A feature proxy is the extra hit added by Window_PreselectionHitListChanged. All
                // of its faces are added to the selection points together, and the Control key
                // state is passed to the increment.
                if (preselection is IFaceGroupProxy faceGroupProxy)
                {
                    var iSelectionPoints = CurrentContext.SelectionPoints;
                    var control = ModifierKeyHelper.IsPressed(Keys.Control);
                    var ithGroupProxies = faceGroupProxy.Faces.Cast<IEvaluation>().ToArray();
                    var unused = false;
                    iSelectionPoints = SelectionHelper.IncrementSelection(iSelectionPoints, control, out unused,
                        ithGroupProxies);
                    // In a drawing window, the root context's selection is also set to its
                    // preselection.
                    if (Window is IDrawingWindow)
                    {
                        Window.RootContext.Selection = Window.RootContext.Preselection.Collection();
                    }
                    CurrentContext.SelectionPoints = iSelectionPoints;

                    CreateDirectionHandles();

                    // If we've done a seed selection and got a valid object, move to the next selection
                    // mode and, if possible, create the pattern.
                    AdvanceAndCreatePreviewIfPossible(true);

                    // The proxy itself, not its faces, is recorded as the defining evaluation.
                    definingEvaluations.Add(preselection);

                    break;
                }

                // A composite face object is added to the selection as one object and is expanded
                // to its faces only later, by GetExpandedSelection.
                if (preselection is ICompositeFaceObject fe)
                {
                    var iSelectionPoints = CurrentContext.SelectionPoints;
                    var control = ModifierKeyHelper.IsPressed(Keys.Control);
                    var unused = false;
                    iSelectionPoints = SelectionHelper.IncrementSelection(iSelectionPoints, control, out unused, fe);

                    if (Window is IDrawingWindow)
                    {
                        Window.RootContext.Selection = Window.RootContext.Preselection.Collection();
                    }
                    CurrentContext.SelectionPoints = iSelectionPoints;

                    CreateDirectionHandles();

                    // If we've done a seed selection and got a valid object, move to the next selection
                    // mode and, if possible, create the pattern.
                    AdvanceAndCreatePreviewIfPossible(true);

                    definingEvaluations.Add(preselection);

                    break;
                }
                else if (preselection is INominalFace nomFace)
                {
                    Window.HandleSelection();
                    // Under the current behavior a face click always tries to advance. Under the
                    // legacy behavior it advances only when the face's feature has exactly one
                    // face, so a face of a multi-face feature leaves the tool in seed mode.
                    if (LegacyBehavior.IsCurrent(1.276))
                    {
                        CreateDirectionHandles();

                        // If we've done a seed selection and got a valid object, move to the next selection
                        // mode and, if possible, create the pattern.
                        AdvanceAndCreatePreviewIfPossible(true);
                    }
                    else
                    {
                        var feature = GetFeature(nomFace);
                        if (feature != null && feature.Faces.Count == 1)
                        {
                            AdvanceAndCreatePreviewIfPossible(true);
                        }
                    }

                    definingEvaluations.Add(preselection);

                    break;
                }
                else if (preselection is INominalBody nomBody)
                {
                    // A body is added to the selection points directly, with the Control key
                    // state, and not through Window.HandleSelection.
                    CurrentContext.SelectionPoints = SelectionHelper.IncrementSelection(CurrentContext.SelectionPoints,
                        ModifierKeyHelper.IsPressed(Keys.Control), out _, nomBody);

                    CreateDirectionHandles();

                    // If we've done a seed selection and got a valid object, move to the next selection
                    // mode and, if possible, create the pattern.
                    AdvanceAndCreatePreviewIfPossible(true);

                    definingEvaluations.Add(preselection);

                    break;
                }
                else if (preselection is ISketchCurve)
                {
                    Window.HandleSelection();
                    CreateDirectionHandles();

                    // If we've done a seed selection and got a valid object, move to the next selection
                    // mode and, if possible, create the pattern.
                    AdvanceAndCreatePreviewIfPossible(true);

                    definingEvaluations.Add(preselection);

                    break;
                }
                else if (preselection is ISketchCurveGroup)
                {
                    Window.HandleSelection();
                    CreateDirectionHandles();

                    // If we've done a seed selection and got a valid object, move to the next selection
                    // mode and, if possible, create the pattern.
                    AdvanceAndCreatePreviewIfPossible(true);

                    definingEvaluations.Add(preselection);

                    break;
                }
                else if (preselection is IDatum)
                {
                    Window.HandleSelection();
                    CreateDirectionHandles();

                    // If we've done a seed selection and got a valid object, move to the next selection
                    // mode and, if possible, create the pattern.
                    AdvanceAndCreatePreviewIfPossible(true);

                    definingEvaluations.Add(preselection);

                    break;
                }
                else if (preselection is ICoordinateSystem)
                {
                    Window.HandleSelection();
                    CreateDirectionHandles();

                    // If we've done a seed selection and got a valid object, move to the next selection
                    // mode and, if possible, create the pattern.
                    AdvanceAndCreatePreviewIfPossible(true);

                    definingEvaluations.Add(preselection);

                    break;
                }
                else if (GetDatumLine(preselection) is not null)
                {
                    Window.HandleSelection();
                    CreateDirectionHandles();

                    // If we've done a seed selection and got a valid object, move to the next selection
                    // mode and, if possible, create the pattern.
                    AdvanceAndCreatePreviewIfPossible(true);

                    definingEvaluations.Add(preselection);

                    break;
                }
                else if (preselection is IDatumPoint)
                {
                    Window.HandleSelection();
                    CreateDirectionHandles();

                    // If we've done a seed selection and got a valid object, move to the next selection
                    // mode and, if possible, create the pattern.
                    AdvanceAndCreatePreviewIfPossible(true);

                    definingEvaluations.Add(preselection);

                    break;
                }
                else if (preselection is INote)
                {
                    Window.HandleSelection();
                    CreateDirectionHandles();

                    AdvanceAndCreatePreviewIfPossible(true);

                    definingEvaluations.Add(preselection);

                    break;
                }
                else if (preselection is IBarcodeLabel)
                {
                    Window.HandleSelection();
                    CreateDirectionHandles();

                    AdvanceAndCreatePreviewIfPossible(true);

                    definingEvaluations.Add(preselection);

                    break;
                }
                else if (preselection is ICustomObject)
                {
                    Window.HandleSelection();
                    CreateDirectionHandles();

                    AdvanceAndCreatePreviewIfPossible(true);

                    definingEvaluations.Add(preselection);

                    break;
                }
                else
                {
                    // A preselection of any other type clears the selection, the seeds and the
                    // preview when not over an object, but, unlike the null case, leaves the
                    // direction handles in place.
                    if (!IsOverObject())
                    {
                        CurrentContext.ClearSelection();
                        definingEvaluations.Clear();
                        ResetPreview();
                    }

                    break;
                }

            case ToolMode.SelectDirection:
                // The flag keeps Window_SelectionChanging from redirecting this same click while
                // HandleSelectDirection applies it.
                using (new SetFlag(forbidSelectionChanging))
                {
                    HandleSelectDirection(preselection, true);
                }
                break;

            case ToolMode.CreatePattern:
                break;
        }
    }

    /// <summary>
    /// Pass handleSelection as false when the caller has already set the secondary selection
    /// itself, as Window_SelectionChanging does.
    /// </summary>
    private void HandleSelectDirection(IEvaluation preselection, bool handleSelection)
    {
        // Clicking empty space in direction mode drops only the secondary selection, the preview
        // and the handles. The seeds stay selected.
        if (preselection is null)
        {
            if (!IsOverObject())
            {
                CurrentContext.ClearSecondarySelection();
                ResetPreview();
                RemoveDirectionHandles();
            }
            return;
        }

        if (handleSelection)
            Window.HandleSelection();

        CreateDirectionHandles();
        // The pattern is rebuilt only once a direction is selected. ignoreModeCheck is passed
        // because the tool is still in SelectDirection at this point.
        if (CurrentContext.SecondarySelection.Count > 0)
        {
            UpdatePattern(true, true);

            if (LegacyBehavior.IsLegacy(1.276))
            {
                // Under the legacy behavior the tool enters CreatePattern only when a generator
                // was actually built.
                Mode = generator is null ? ToolMode.SelectDirection : ToolMode.CreatePattern;
            }
        }
    }

    public override bool DoubleClick(MouseEventArgs e)
    {
        // Extra clicks extend the seed selection in seed mode, or in direction mode right after a
        // first seed click that had no usable direction. In every case the click is reported as
        // handled.
        if (Mode == ToolMode.SelectSeed ||
            (Mode == ToolMode.SelectDirection && allowDoubleTripleClickSeedSelection))
        {
            using (new SetFlag(forcePrimarySelection))
            {
                // forcePrimarySelection sends the double-click selection to the primary bucket
                // even though the mode may be SelectDirection.
                Window.HandleDoubleClickSelection();
            }
            AdvanceAndCreatePreviewIfPossible(false);
        }

        return true;
    }

    public override bool TripleClick(MouseEventArgs e)
    {
        if (Mode == ToolMode.SelectSeed ||
            (Mode == ToolMode.SelectDirection && allowDoubleTripleClickSeedSelection))
        {
            using (new SetFlag(forcePrimarySelection))
            {
                Window.HandleTripleClickSelection();
            }
            AdvanceAndCreatePreviewIfPossible(false);
        }
        return true;
    }

    /// <summary>
    /// For example, with seeds selected and one valid direction already picked, the preview is
    /// rebuilt at once. With seeds but no valid direction, the tool moves to SelectDirection, and
    /// on a first click it also allows a follow-up double or triple click to add seeds.
    /// </summary>
    private void AdvanceAndCreatePreviewIfPossible(bool firstClick)
    {
        // Resetting the selection will call ResetPreview and RemoveDirectionHandles so we reset it in those modes.
        if (CurrentContext.Selection.Count == 0)
        {
            Mode = ToolMode.SelectSeed;
            return;
        }

        // Exactly one secondary object is required, and the subclass must accept it as a
        // direction. Two selected directions also fall to the else branch.
        if (CurrentContext.SecondarySelection.Count == 1 &&
            IsValidDirection(CurrentContext.SecondarySelection.GetFirstMember()))
        {
            if (LegacyBehavior.IsLegacy(1.276))
            {
                Mode = ToolMode.CreatePattern;
            }
            UpdatePattern(true);
        }
        else
        {
            if (firstClick)
                allowDoubleTripleClickSeedSelection = true;
            Mode = ToolMode.SelectDirection;
        }
    }

    /// <summary>
    /// While picking a direction, a selection change caused by a preselected object is cancelled.
    /// That object becomes the only secondary selection instead, so the seeds stay intact.
    /// </summary>
    private void Window_SelectionChanging(object sender, SelectionChangingEventArgs e)
    {
        if (Mode != ToolMode.SelectDirection)
            return;

        if (forcePrimarySelection || forbidSelectionChanging)
            return;

        IEvaluation preselection = CurrentContext.Preselection;
        if (!(preselection is null))
        {
            e.Cancel = true;
            CurrentContext.SecondarySelection = new List<IEvaluation> { preselection };
            HandleSelectDirection(preselection, false);
        }
    }

    /// <summary>
    /// In seed mode, when the hit list contains a face of a closed body that is not folded sheet
    /// metal and not part of a hole, a proxy for the face's whole multi-face feature is added as
    /// one more hit.
    /// </summary>
    private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
    {
        if (e.Hitlist.Count == 0)
            return;

        if (Mode != ToolMode.SelectSeed)
            return;

        ToolHelper.UpselectSingleFaceBodiesToBodies(e);

        SelectionHit faceHit = null;
        INominalFace nomFace = null;
        // Only the first face hit in list order is considered.
        foreach (SelectionHit hit in e.Hitlist)
        {
            nomFace = hit.Target as INominalFace;
            if (nomFace is not null)
            {
                faceHit = hit;
                break;
            }
        }

        if (nomFace is null)
            return;

        if (!nomFace.Parent.Form.Body.IsClosedBody)
            return;

        if (SheetMetalHelper.IsFoldedSheetMetal(nomFace))
            return;

        if (NominalHole.GetNominalHole(nomFace) is not null)
            return;

        // Offer the whole feature the face belongs to as an additional hit.
        FeatureData feature = GetFeature(nomFace);
        // Single-face features add no proxy. If any face of the feature is already selected, no
        // proxy is offered either.
        if (feature != null && feature.Faces.Count > 1)
        {
            ICollection<INominalFace> selectedFaces = CurrentContext.FilterSelection<INominalFace>();
            if (CollectionHelper.ContainsAny(feature.Faces, selectedFaces))
                return;

            IFaceGroupProxy faceGroupProxy = FaceGroupProxy.Create(nomFace, feature.Faces);
            // The proxy hit reuses the face hit's point and distance along the ray, so it ranks
            // together with that face.
            e.Hitlist.Add(new SelectionHit(faceGroupProxy, faceHit.ApproximatePoint, faceHit.DistanceAlong));
        }
    }

    /// <summary>
    /// Returns true for an empty collection, because All is true when there are no items.
    /// UpdatePattern returns on an empty selection before calling this.
    /// </summary>
    private bool OnlyFormsSelected(ICollection<IEvaluation> selection)
    {
        return selection.All(item => item is ISheetMetalForm);
    }

    private bool AnyFacesSelected(ICollection<IEvaluation> selection)
    {
        return selection.OfType<INominalFace>().Any();
    }

    /// <summary>
    /// Meshes found under selected components come first in the result, followed by the expanded
    /// selected objects in selection order. Objects that cannot be patterned are dropped.
    /// </summary>
    protected ICollection<IEvaluation> GetExpandedSelection(ICollection<IEvaluation> selection,
        SelectionExpansionMode expansionMode, bool extendMeshSelection = true)
    {
        List<IEvaluation> expandedSelection = new List<IEvaluation>();

        // expand each mesh-component seed selection to include its members
        if (extendMeshSelection)
        {
            // For example, one selected component whose source occurrence holds meshes A and B,
            // with A already selected, adds only B here. A is still added later by the main loop
            // if it can be patterned.
            var components = new List<IComponent>(selection.Filter<IComponent>());
            if (components.Any())
            {
                var meshDictionary = new List<IMesh>(selection.Filter<IMesh>());
                var newMeshes = new List<IMesh>();
                foreach (var comp in components)
                {
                    foreach (var mesh in comp.SourceOccurrence.WalkChildren<IMesh>())
                    {
                        if (!meshDictionary.Contains(mesh))
                        {
                            meshDictionary.Add(mesh);
                            newMeshes.Add(mesh);
                        }
                    }
                }

                foreach (var mesh in newMeshes)
                {
                    expandedSelection.Add(mesh);
                }
            }
        }

        // expand each selected object to its individual pieces
        foreach (IEvaluation eval in selection)
        {
            // Outside HolesAndForms a form is kept whole. In HolesAndForms it falls through to the
            // composite and patternable checks below, so a form that is a composite face object is
            // split into its faces.
            if (expansionMode != SelectionExpansionMode.HolesAndForms &&
                eval is ISheetMetalForm sheetMetalForm)
            {
                expandedSelection.Add(sheetMetalForm);
                continue;
            }

            if (eval is ICompositeFaceObject faceEval)
            {
                expandedSelection.AddRange(faceEval.Faces);
                continue;
            }

            if (IsPatternableObject(eval))
            {
                // A mesh point is replaced by its parent mesh. A point with no parent contributes
                // nothing.
                var point = eval as IMeshPoint;
                if (point is not null)
                {
                    var mesh = point.Parent;
                    if (mesh is not null)
                    {
                        expandedSelection.Add(mesh);
                    }
                }
                else
                {
                    expandedSelection.Add(eval);
                }
            }
        }

        return expandedSelection;
    }


    /// <summary>
    /// Forms are kept as objects only when IncubatorOptions.PatternFormsAsObjects is set. Component
    /// meshes are never added on this path.
    /// </summary>
    protected ICollection<IEvaluation> GetExpandedSelectionBasedOnIncubator(ICollection<IEvaluation> selection)
    {
        return GetExpandedSelection(selection,
            IncubatorOptions.PatternFormsAsObjects ? SelectionExpansionMode.Holes : SelectionExpansionMode.HolesAndForms, false);
    }

    /// <summary>
    /// Handle hooks are empty here. The base class calls them whenever seeds or directions change,
    /// so overrides must tolerate repeated calls.
    /// </summary>
    protected virtual void CreateDirectionHandles()
    {
    }

    protected virtual void RemoveDirectionHandles()
    {
    }

    #endregion

    #region Guide rail

    protected ICollection<BasePatternMemberPreview> PreviewObjects
    {
        get { return previewObjects; }
    }

    /// <summary>
    /// Ctrl held while the stored mode is SelectDirection gives SelectSeed. Otherwise Alt held
    /// gives SelectDirection. For example, stored CreatePattern with Alt held reads as
    /// SelectDirection, and stored SelectDirection with both keys held reads as SelectSeed.
    /// </summary>
    protected ToolMode Mode
    {
        get
        {
            if (mode == ToolMode.SelectDirection && ModifierKeyHelper.IsPressed(Keys.Control))
                return ToolMode.SelectSeed;

            if (ModifierKeyHelper.IsPressed(Keys.Alt))
                return ToolMode.SelectDirection;

            return mode;
        }
        set { mode = value; }
    }

    /// <summary>
    /// Drops the generator along with the previews. Callers that need a preview must build a new
    /// generator afterwards.
    /// </summary>
    protected virtual void ResetPreview()
    {
        generator = null;
        RemovePreviewObjects();
    }

    /// <summary>
    /// Faces are checked on their own rules, and composite face objects and mesh points are always
    /// accepted. Anything else needs a registered extension that accepts it.
    /// </summary>
    protected virtual bool IsPatternableObject(IEvaluation eval)
    {
        if (eval is null)
            return false;

        if (eval is INominalFace nomFace)
            return IsValidPatternableFace(nomFace);

        if (eval is ICompositeFaceObject)
            return true;

        if (patternableObjects.IsValid(eval))
            return true;

        return eval is IMeshPoint;
    }

    private void FilterSelection()
    {
        List<SelectionPoint> list = new List<SelectionPoint>();
        foreach (SelectionPoint point in CurrentContext.SelectionPoints)
        {
            if (IsPatternableObject(point.Target))
                list.Add(point);
        }
        // The selection points are reassigned only when something was removed, so an unchanged
        // selection is not rewritten.
        if (list.Count != CurrentContext.SelectionPoints.Count)
            CurrentContext.SelectionPoints = list;
    }

    private void FilterSecondarySelection()
    {
        List<SelectionPoint> list = new List<SelectionPoint>();
        foreach (SelectionPoint point in CurrentContext.SecondarySelectionPoints)
        {
            if (IsValidDirection(point.Target))
                list.Add(point);
        }
        if (list.Count != CurrentContext.SecondarySelectionPoints.Count)
            CurrentContext.SecondarySelectionPoints = list;
    }

    /// <summary>
    /// A face with no part is invalid. A face in a part of type SheetMetalForm is invalid when the
    /// unfold info or sheet metal behavior is missing, when it has no folded faces, when it is a
    /// torus whose folded face is unfoldable, or when any face next to a folded face holds bend
    /// geometry at the sheet thickness. Faces in any other part type are valid.
    /// </summary>
    private static bool IsInvalidUnfoldFace(INominalFace nomFace)
    {
        IPart part = nomFace.GetParent<IPart>();
        if (part is null)
            return true;
        if (part.Type == PartType.SheetMetalForm)
        {
            ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
            if (unfoldInfo is null)
                return true;
            ICollection<INominalFace> foldedFaces = unfoldInfo.GetFoldedNominalFaces(nomFace);
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(unfoldInfo.FoldedPart);
            if (behavior is null)
                return true;
            if (foldedFaces.Count == 0)
                return true;
            foreach (var foldedFace in foldedFaces)
            {
                if (nomFace.ModelerFace.SurfaceType == SurfaceType.Torus &&
                    SheetMetalGeometry.IsUnfoldableSurface(foldedFace.ModelerFace))
                    return true;
                foreach (var adj in foldedFace.AdjacentFaces)
                {
                    if (SheetMetalBendGeometry.Find(adj, behavior.Thickness, true) is not null)
                        return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Subclasses that return false get every outline drawn in the Valid style, whatever
    /// TestPattern found.
    /// </summary>
    protected virtual bool ShowInvalidEntries
    {
        get { return true; }
    }

    /// <summary>
    /// The old preview and generator are always cleared first, and the screen is redrawn in the
    /// finally block even when a step returns early. On failure, no previews are left behind.
    /// </summary>
    protected void UpdatePattern(bool updateCount, bool ignoreModeCheck = false)
    {
        try
        {
            using (new SetWaitCursor())
            {
                ResetPreview();
                // Under the legacy behavior the rebuild is skipped outside CreatePattern, unless
                // the caller passes ignoreModeCheck.
                if (LegacyBehavior.IsLegacy(1.276) && !ignoreModeCheck && Mode != ToolMode.CreatePattern)
                    return;

                ICollection<IEvaluation> selection = GetExpandedSelectionBasedOnIncubator(CurrentContext.Selection);
                if (selection.Count == 0)
                    return;

                // A selection made only of forms is expanded into its faces to build the
                // generator, but the forms themselves are what TestPattern checks.
                if (OnlyFormsSelected(selection))
                {
                    var nomFaces = GetExpandedSelection(selection, SelectionExpansionMode.HolesAndForms).OfType<INominalFace>().ToList();
                    var forms = selection.OfType<ISheetMetalForm>().ToList();
                    ICollection<INominalEdge> imprintNomEdges;
                    if (!CreateFaceGenerator(nomFaces, updateCount, out imprintNomEdges, out generator))
                        return;
                    // If the test fails, no outlines are drawn. The generator from the line above
                    // stays set, so Complete may still be enabled.
                    if (!PatternCommand.TestPattern(forms, generator, 0, out validPatternMembers))
                        return;
                    ProcessTestPatternResults(nomFaces, imprintNomEdges);
                }
                else if (AnyFacesSelected(selection))
                {
                    var nomFaces = selection.OfType<INominalFace>().ToList();

                    ICollection<INominalEdge> imprintNomEdges;
                    if (!CreateFaceGenerator(nomFaces, updateCount, out imprintNomEdges, out generator))
                        return;

                    // onlyGeometry is computed on the raw selection, before composite objects are
                    // expanded.
                    bool onlyGeometry = OnlyFormsSelected(CurrentContext.Selection);
                    if (!PatternCommand.TestPattern(Occurrence.GetMasters(nomFaces), generator, 0, onlyGeometry, out validPatternMembers))
                    {
                        // Outlines are drawn whether or not the test passes. On failure, the
                        // styles come from whatever validPatternMembers TestPattern left behind.
                        ProcessTestPatternResults(nomFaces, imprintNomEdges);
                        return;
                    }

                    ProcessTestPatternResults(nomFaces, imprintNomEdges);
                }
                else
                {
                    // For every transform, each selected item that has a matching extension gets a
                    // preview, followed by the meshes under selected components that are not
                    // selected themselves. That mesh list is rebuilt for each transform.
                    if (!CreateStandardGenerator(out generator))
                        return;

                    ICollection<IComponent> iComponents = new List<IComponent>(selection.Filter<IComponent>());

                    foreach (var transform in generator.Transforms)
                    {
                        foreach (IEvaluation item in selection)
                        {
                            BasePatternMemberPreview obj = patternableObjects.GetPreviewObject(item, transform, Window);
                            if (obj is not null)
                                PreviewObjects.Add(obj);
                        }
                        if (iComponents.Any())
                        {
                            var meshDictionary = new List<IMesh>(selection.Filter<IMesh>());
                            var newMeshes = new List<IMesh>();
                            foreach (var comp in iComponents)
                            {
                                foreach (var mesh in comp.SourceOccurrence.WalkChildren<IMesh>())
                                {
                                    if (!meshDictionary.Contains(mesh))
                                    {
                                        meshDictionary.Add(mesh);
                                        newMeshes.Add(mesh);
                                    }
                                }
                            }

                            foreach (var mesh in newMeshes)
                            {
                                BasePatternMemberPreview obj = patternableObjects.GetPreviewObject(mesh, transform, Window);
                                if (obj is not null)
                                    PreviewObjects.Add(obj);
                            }
                        }
                    }
                }
            }
        }
        finally
        {
            Window.UpdateScenes((UpdateSceneType.ScreenOnly));
        }
    }

    /// <summary>
    /// Draws one outline preview per generator transform, made from the imprint edges. If the faces
    /// share no common body, nothing is drawn.
    /// </summary>
    private void ProcessTestPatternResults(List<INominalFace> nomFaces, ICollection<INominalEdge> imprintNomEdges)
    {
        INominalBody nomBody;
        // For faces that are not associated with a common body
        if (!NominalHelper.TryGetCommonNominalBody(nomFaces, out nomBody))
            return;

        Matrix transFromMaster = TransformOcc.GetTransformFromMaster(nomBody);

        bool showInvalid = ShowInvalidEntries;
        for (int i = 0; i < generator.Transforms.Count; i++)
        {
            // Each modeler edge is mapped through transFromMaster * T * transFromMaster.Inverse:
            // first the inverse of the master transform, then the pattern transform T, then the
            // master transform again.
            ICollection<ITrimmedCurve> curves = imprintNomEdges.ConvertAll(
                nomEdge => TrimmedCurve.Create(((IDesignEdge)nomEdge).ModelerEdge,
                    transFromMaster * generator.Transforms[i] * transFromMaster.Inverse));
            OutlinePatternMemberPreview.RenderStyle selStyle;
            if (showInvalid)
            {
                // A null validity array marks every member Invalid. A null entry marks that member
                // Unknown. Otherwise the entry chooses between Valid and Invalid.
                if (validPatternMembers is null)
                    selStyle = OutlinePatternMemberPreview.RenderStyle.Invalid;
                else if (!validPatternMembers[i].HasValue)
                    selStyle = OutlinePatternMemberPreview.RenderStyle.Unknown;
                else
                    selStyle = validPatternMembers[i].Value
                        ? OutlinePatternMemberPreview.RenderStyle.Valid
                        : OutlinePatternMemberPreview.RenderStyle.Invalid;
            }
            else
                selStyle = OutlinePatternMemberPreview.RenderStyle.Valid;
            PreviewObjects.Add(new OutlinePatternMemberPreview(Window.RootUIObject, curves, selStyle));
        }
    }

    #endregion

    #region Pattern objects management

    /// <summary>
    /// Reads the box edge polyline as consecutive point pairs, one segment per pair. Pairs with
    /// equal points are skipped, so a flat box gives fewer segments.
    /// </summary>
    private static ICollection<ITrimmedCurve> GetCurvesFromBoundingBox(Box box)
    {
        List<ITrimmedCurve> list = new List<ITrimmedCurve>();
        IList<Point3D> polyline = box.EdgePolyline;
        for (int i = 0; i < polyline.Count; i += 2)
        {
            if (polyline[i] != polyline[i + 1])
                list.Add(new LineSegment(polyline[i], polyline[i + 1]));
        }
        return list;
    }

    /// <summary>
    /// Each preview is detached from its parent and disposed before the list is emptied, so a
    /// removed preview cannot be reused.
    /// </summary>
    private void RemovePreviewObjects()
    {
        foreach (var previewObject in previewObjects)
        {
            previewObject.Parent.Remove(previewObject);
            previewObject.Dispose();
        }
        previewObjects.Clear();
    }

    #endregion

    #region Geometric feature detection

    /// <summary>
    /// A face whose edges are all imprinted yields null and is not cached. Otherwise the cache is
    /// checked first. A computed null is cached only under the queried face, and a found feature is
    /// cached under each of its own faces, so later lookups of sibling faces hit the cache.
    /// </summary>
    protected FeatureData GetFeature(INominalFace nomFace)
    {
        if (nomFace is null)
            return null;

        if (IsCoincidentFace(Occurrence.GetMaster(nomFace).ModelerFace))
            return null;

        FeatureData data;
        if (featureCache.TryGetValue(nomFace, out data))
            return data;

        data = DoGetFeature(nomFace);
        if (data is null)
            featureCache[nomFace] = null;
        else
        {
            foreach (var item in data.Faces)
            {
                featureCache[item] = data;
            }
        }
        return data;
    }

    /// <summary>
    /// True when every edge is imprinted. A face with no edges also returns true.
    /// </summary>
    private static bool IsCoincidentFace(IFace face)
    {
        foreach (IEdge edge in face.Edges)
        {
            if (!Fillet3DHelper.IsImprintedEdge(edge))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Occurrence faces reuse the feature of their original face, mapped into the occurrence. Other
    /// faces try, in order, a protrusion, then a depression, then the face alone if it is a
    /// depression by itself. Any exception from the search gives null.
    /// </summary>
    private FeatureData DoGetFeature(INominalFace nomFace)
    {
        try
        {
            // First look for occurrence faces.
            if (nomFace is IOccurrence<INominalFace> alias)
            {
                INominalFace original = alias.Original;
                FeatureData data = GetFeature(original);
                if (data is not null)
                {
                    // A new FeatureData is built for the occurrence, so the cached feature of the
                    // original face is not changed.
                    FeatureData result = new FeatureData();
                    foreach (INominalFace item in data.Faces)
                    {
                        result.Faces.Add(Occurrence.GetEquivalentOccurrence(alias, item));
                    }
                    return result;
                }
                else
                    return null;
            }

            var result1 = new LazyList<INominalFace>();

            RelationSearch search = new RelationSearch(null);


            FaceInferredRelation protrusion = search.FindProtrusion(nomFace.Parent, nomFace.ModelerFace, null);
            if (protrusion is not null && TestFaceGroup(nomFace, protrusion.Faces))
                result1.AddRange(protrusion.Faces);

            if (!result1.Any())
            {
                FaceInferredRelation depression = search.FindDepression(nomFace.Parent, nomFace.ModelerFace);
                if (depression is not null && TestFaceGroup(nomFace, depression.Faces))
                    result1.AddRange(depression.Faces);
            }

            // Last chance - if the face is itself a profile, pattern just it
            if (!result1.Any())
            {
                if (GeometryHelper.IsDepression(CollectionHelper.Collection(nomFace.ModelerFace)))
                    result1.Add(nomFace);
            }

            if (result1.Any())
            {
                FeatureData result = new FeatureData();
                result.Faces.AddRange(result1.List);
                return result;
            }
        }
        catch (Exception ex)
        {
            // We swallow this because the search for protrusions and depressions can raise model errors.
        }
        return null;
    }

    // A bunch of validation goes here that should never fail (valid faces and everything).  It could
    // be useful to find out which test failed for what body/face to find our issues that users
    // report and allow us to back our way into a pattern that'll work back by adding new tests to replicate
    // and solve their problem.
    private bool TestFaceGroup(INominalFace seedNomFace, ICollection<INominalFace> nomFaces)
    {
        foreach (var face in nomFaces)
        {
            if (NominalHole.GetNominalHole(face) is not null || SheetMetalForm.GetForm(face) is not null)
                return false;
        }

        var thresholdCount = (int)(seedNomFace.Parent.Faces.Count * 0.8);
        if (nomFaces.Count < thresholdCount)
            return true;

        // If we only have one connection to the seed body, assume it'll work
        if (ConnectivityHelper.GetAdjacentFaces(nomFaces).Count == 1 && nomFaces.Count < (seedNomFace.Parent.Faces.Count - 1))
            return true;

        return false;
    }

    /// <summary>
    /// A line taken from the object supplies the direction. For mesh points, a vertex code uses P0
    /// to P1, an edge code uses P1 to P2, and a face code uses P2 to P0. Any other object or mesh
    /// code fails.
    /// </summary>
    protected bool TryGetDirection(IEvaluation target, out Direction dir)
    {
        if (target is null)
            return TryGetHelper.Failed(out dir);

        ILine lineFromObject = LineFactory.GetLineFromObject(target);
        if (!(lineFromObject is null))
            dir = lineFromObject.Direction;
        else if (target is IMeshPoint iMeshPoint)
        {
            switch (iMeshPoint.Code)
            {
                case MeshPointCode.TriangleVertices:
                case MeshPointCode.TriangleEdges:
                case MeshPointCode.TriangleFaces:
                    {
                        dir = new Direction(iMeshPoint.P0, iMeshPoint.P1);
                        if (iMeshPoint.Code == MeshPointCode.TriangleEdges)
                        {
                            dir = new Direction(iMeshPoint.P1, iMeshPoint.P2);
                            break;
                        }
                        if (iMeshPoint.Code == MeshPointCode.TriangleFaces)
                        {
                            dir = new Direction(iMeshPoint.P2, iMeshPoint.P0);
                            break;
                        }
                        break;
                    }
                default:
                    return TryGetHelper.Failed(out dir);
            }
        }
        else
            return TryGetHelper.Failed(out dir);

        return true;
    }

    /// <summary>
    /// Datum axes are excluded, so only datum lines that are not axes reach the datum-line branch
    /// of StartClick.
    /// </summary>
    private IDatumLine GetDatumLine(IEvaluation eval)
    {
        // LineFactory supports axes, so here we want it to look up datumSegments.
        if (eval is IDatumAxis)
            return null;
        return eval as IDatumLine;
    }

    /// <summary>
    /// Curves on one common sheet must use a direction valid for that sheet's frame. Curves with no
    /// common sheet accept any direction.
    /// </summary>
    protected bool IsValidSketchCurvesDirection(ICollection<ISketchCurve> sketchCurves, Direction dir)
    {
        IDrawingSheet sheet;
        if (!NominalHelper.TryGetCommonParent<ISketchCurve, IDrawingSheet>(sketchCurves, out sheet))
        {
            // We allow any direction for sketch curves on a sheet but not associated with the same
            // one.  Does this need to be more strict?
            return true;
        }
        return IsDirectionValidForObjectsBoundToPlane(dir, sheet.Frame);
    }

    /// <summary>
    /// Notes whose frames differ, or an empty collection, reject every direction.
    /// </summary>
    protected bool IsValidNotesDirection(ICollection<INote> notes, Direction dir)
    {
        IFrame commonFrame;
        if (!TryGetCommonNotesFrame(notes, out commonFrame))
            return false;

        return IsDirectionValidForObjectsBoundToPlane(dir, commonFrame);
    }

    /// <summary>
    /// Takes the first note's frame, and every later note's frame must be coincident with it. Empty
    /// input, or any mismatch, fails with a null frame.
    /// </summary>
    protected bool TryGetCommonNotesFrame(ICollection<INote> notes, out IFrame frame)
    {
        if (!notes.Any())
            return TryGetHelper.Failed(out frame);

        frame = null;
        foreach (INote note in notes)
        {
            if (frame is null)
                frame = note.Frame;
            else
            {
                if (!GeometryComparisonHelper.CoincidentForms(frame, note.Frame))
                    return TryGetHelper.Failed(out frame);                    
            }
        }

        return true;
    }

    #endregion

    #region ICustomSelectionBucket implementation

    /// <summary>
    /// New selections go to the secondary bucket only in direction mode, as read through Mode, and
    /// not while forcePrimarySelection is set.
    /// </summary>
    public SelectionBucket NextSelectionBucket
    {
        get
        {
            if (forcePrimarySelection)
                return SelectionBucket.Primary;

            if (Mode != ToolMode.SelectDirection)
                return SelectionBucket.Primary;

            return SelectionBucket.Secondary;
        }
    }

    public bool? ControlSelection
    {
        // Null here means this handler gives no Control key rule of its own.
        get { return null; }
    }

    #endregion

    #region IHasDefiningEvaluations Members

    /// <summary>
    /// Deleted evaluations are skipped each time the sequence is walked, while the list itself
    /// keeps them until it is cleared.
    /// </summary>
    public IEnumerable<IEvaluation> WalkDefiningEvaluations
    {
        get
        {
            foreach (var eval in definingEvaluations)
            {
                if (eval.IsDeleted)
                {
                    continue;
                }

                yield return eval;
            }
        }
    }

    #endregion

    /// <summary>
    /// Holes keeps sheet metal forms whole. HolesAndForms lets them expand.
    /// </summary>
    protected enum SelectionExpansionMode
    {
        Holes,
        HolesAndForms
    }

    /// <summary>
    /// Seed picking, then direction picking, then (legacy only) an explicit pattern step in which
    /// IsValid accepts nothing.
    /// </summary>
    public enum ToolMode
    {
        SelectSeed,
        SelectDirection,
        CreatePattern
    }

    /// <summary>
    /// An evaluation with no matching extension is not patternable and has no preview. A preview is
    /// also refused when the extension rejects the object.
    /// </summary>
    private class PatternableObjectsManager : ExtensionManager<IEvaluation, IPatternableObject>
    {
        public bool IsValid(IEvaluation eval)
        {
            IPatternableObject handler = GetExtension(eval);
            if (handler is null)
                return false;

            return handler.IsValid(eval);
        }

        public BasePatternMemberPreview GetPreviewObject(IEvaluation eval, Matrix transform, IInteractionWindow window)
        {
            IPatternableObject handler = GetExtension(eval);
            if (handler is null)
                return null;

            if (!handler.IsValid(eval))
                return null;

            return handler.GetPreviewObject(eval, transform, window);
        }
    }

    #region Checking which objects can be patterned

    [Extension(typeof(INote))]
    private class NotePatternableObject : PatternableObject<INote>
    {
        /// <summary>
        /// Only notes whose parent is a datum, a drawing sheet or sheet metal text can be
        /// patterned.
        /// </summary>
        protected override bool IsValid(INote note)
        {
            if (note is null)
                return false;
            return note.Parent is IDatum || note.Parent is IDrawingSheet || note.Parent is ISheetMetalText;
        }

        protected override BasePatternMemberPreview GetPreviewObject(INote note, Matrix transform, IInteractionWindow window)
        {
            if (note is null)
                return null;
            return new NotePatternMemberPreview(window.RootUIObject, note, transform);
        }
    }

    [Extension(typeof(IBarcodeLabel))]
    private class BarcodePatternableObject : PatternableObject<IBarcodeLabel>
    {
        protected override bool IsValid(IBarcodeLabel barcode)
        {
            if (barcode is null)
                return false;
            return true;
        }

        protected override BasePatternMemberPreview GetPreviewObject(IBarcodeLabel barcode, Matrix transform, IInteractionWindow window)
        {
            if (barcode is null)
                return null;
            return new BarcodePatternMemberPreview(window.RootUIObject, barcode, transform);
        }
    }

    [Extension(typeof(ICustomObject))]
    private class CustomObjectPatternableObject : PatternableObject<ICustomObject>
    {

        /// <summary>
        /// A custom object is patternable only when it can report a transform frame. The frame
        /// itself is not used here.
        /// </summary>
        protected override bool IsValid(ICustomObject customObject)
        {
            if (customObject is null)
                return false;

            IFrame frame;
            Transformations transformation;
            return customObject.TryGetTransformFrame(out frame, out transformation);
        }

        protected override BasePatternMemberPreview GetPreviewObject(ICustomObject customObject, Matrix transform, IInteractionWindow window)
        {
            if (customObject is null)
                return null;
            return new CustomObjectPatternMemberPreview(window.RootUIObject, customObject, transform);
        }
    }

	[Extension(typeof(IDatum))]
    private class DatumPatternableObject : PatternableObject<IDatum>
    {
        protected override bool IsValid(IDatum datum)
        {
            return true;
        }

        /// <summary>
        /// No preview appears when the view has no display for the datum. The plane is moved out of
        /// master space and by the pattern transform, its extent comes from the part or, if that is
        /// empty, from the unbounded view extent, and its four corners become a closed outline.
        /// </summary>
        protected override BasePatternMemberPreview GetPreviewObject(IDatum datum, Matrix transform, IInteractionWindow window)
        {
            // Stops the preview from displaying if the datum plane is not visible
            if (window.ActiveView.DemandDatumDisplay(datum) is null)
                return null;

            // Translate the plane object so that it appears that we are copying datums.

            bool useV119Code = !LegacyBehavior.IsLegacy(1.32);
            Matrix datumToWorld = TransformOcc.GetTransformFromMaster(datum);
            // The copy is taken through datumToWorld.Inverse * transform. GetCornerPoints then
            // applies datumToWorld to each corner.
            IPlane plane = Plane.CreateTransformedCopy(datum.Plane, datumToWorld.Inverse * transform);
            IPart part = Occurrence.GetMaster(datum.GetParent<IPart>());// Remove occurrency data from datum parent part.
            BoxUV extent = DatumPlaneDisplay.GetPartExtent(window.ActiveView.HostWindow, part, plane, useV119Code);
            if (extent.IsEmpty)
                extent = DatumPlaneDisplay.GetUnboundedExtent(window.ActiveView, plane);
            Point3D[] points = GetCornerPoints(window.ActiveView, extent, plane, datumToWorld);
            List<ITrimmedCurve> edges = new List<ITrimmedCurve>();
            // The modulo closes the rectangle: the segment from the last corner, index 3, runs
            // back to index 0. This relies on exactly four corner points.
            for (int i = 0; i < points.Length; i++) {
                edges.Add(new LineSegment(points[i], points[(i + 1) % 4]));
            }
            return new OutlinePatternMemberPreview(window.RootUIObject, edges, OutlinePatternMemberPreview.RenderStyle.Valid);
        }

        /// <summary>
        /// The extent is inflated by a pixel-based offset. The corners are returned in the order
        /// (0,0), (0,1), (1,1), (1,0), so neighbors in the array share a side.
        /// </summary>
        private Point3D[] GetCornerPoints(GraphicsScene scene, BoxUV extent, IPlane plane, Matrix transform) {
            double offset = scene.CalculateDatumInflation(scene.PixelSize);
            BoxUV inflatedExtent = extent.Inflate(offset);
            return new Point3D[] {
                transform * plane.Evaluate(inflatedExtent[0, 0]).Point,
                transform * plane.Evaluate(inflatedExtent[0, 1]).Point,
                transform * plane.Evaluate(inflatedExtent[1, 1]).Point,
                transform * plane.Evaluate(inflatedExtent[1, 0]).Point
            };
        }
    }

    [Extension(typeof(IDatumLine))]
    private class DatumLinePatternableObject : PatternableObject<IDatumLine>
    {

        /// <summary>
        /// Axes are excluded, matching GetDatumLine.
        /// </summary>
        protected override bool IsValid(IDatumLine datumLine)
        {
            if (datumLine is IDatumAxis)
                return false;
            return true;
        }

        protected override BasePatternMemberPreview GetPreviewObject(IDatumLine datumLine, Matrix transform, IInteractionWindow window)
        {
            DatumLineDisplay datumLineDisplay = window.ActiveView.DemandDatumDisplay(datumLine);
            if (datumLineDisplay is null)
                return null;
            Matrix transformFromMaster = TransformOcc.GetTransformFromMaster(datumLine);
            // The displayed curve is first moved from master space, then by the pattern transform.
            ITrimmedCurve curve = TrimmedCurve.Create(TrimmedCurve.Create(datumLineDisplay.TrimmedCurve, transformFromMaster), transform);
            return new OutlinePatternMemberPreview(window.RootUIObject, curve.Collection(), OutlinePatternMemberPreview.RenderStyle.Valid);
        }
    }

    [Extension(typeof(IDatumPoint))]
    private class DatumPointPatternableObject : PatternableObject<IDatumPoint>
    {

        protected override bool IsValid(IDatumPoint datumPoint)
        {
            // Pinned datum points cannot be patterned.
            return !datumPoint.Pinned;
        }

        protected override BasePatternMemberPreview GetPreviewObject(IDatumPoint datumPoint, Matrix transform, IInteractionWindow window)
        {
            Point3D pointInComponent = TransformOcc.GetTransformFromMaster(datumPoint) * datumPoint.Point;
            // The point is drawn as a single point-curve outline at its patterned position.
            ITrimmedCurve curve = TrimmedCurve.Create(new PointGeometryCurve(transform * pointInComponent));
            return new OutlinePatternMemberPreview(window.RootUIObject, curve.Collection(), OutlinePatternMemberPreview.RenderStyle.Valid);
        }
    }

    [Extension(typeof(IComponent))]
    private class ComponentPatternableObject : PatternableObject<IComponent>
    {
        protected override bool IsValid(IComponent component)
        {
            return true;
        }

        protected override BasePatternMemberPreview GetPreviewObject(IComponent component, Matrix transform, IInteractionWindow window)
        {
            // get the bounding box
            Box box = component.GetBoundingBox(Matrix.Identity);
            if (box.IsEmpty)
                return null;
            ICollection<ITrimmedCurve> curves = GetCurvesFromBoundingBox(box).ConvertAll(
                trimmedCurve => TrimmedCurve.Create(trimmedCurve, transform));

            return new OutlinePatternMemberPreview(window.RootUIObject, curves, OutlinePatternMemberPreview.RenderStyle.Valid);
        }
    }

    [Extension(typeof(ISketchCurve))]
    private class SketchCurvePatternableObject : PatternableObject<ISketchCurve>
    {

        protected override bool IsValid(ISketchCurve sketchCurve)
        {
            return true;
        }

        protected override BasePatternMemberPreview GetPreviewObject(ISketchCurve sketchCurve, Matrix transform, IInteractionWindow window)
        {
            return new OutlinePatternMemberPreview(window.RootUIObject,
                TrimmedCurve.Create(sketchCurve.TrimmedCurve, transform).Collection(), OutlinePatternMemberPreview.RenderStyle.Valid);
        }
    }

    [Extension(typeof(INominalBody))]
    private class NominalBodyPatternableObject : PatternableObject<INominalBody>
    {
        /// <summary>
        /// Threads are not patternable as bodies, matching the thread check on faces.
        /// </summary>
        protected override bool IsValid(INominalBody nomBody)
        {
            if (nomBody is INominalThread)
                return false;
            return true;
        }

        protected override BasePatternMemberPreview GetPreviewObject(INominalBody nomBody, Matrix transform, IInteractionWindow window)
        {
            ICollection<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            // A body with no edges is outlined by its bounding box. Otherwise its modeler edges
            // are used.
            if (nomBody.Edges.Count == 0)
                curves = GetCurvesFromBoundingBox(nomBody.GetBoundingBox(Matrix.Identity));
            else
            {
                foreach (INominalEdge edge in nomBody.Edges)
                {
                    curves.Add(TrimmedCurve.Create(((IDesignEdge)edge).ModelerEdge, Matrix.Identity));
                }
            }
            ICollection<ITrimmedCurve> worldCurves = curves.ConvertAll(
                trimmedCurve => TrimmedCurve.Create(trimmedCurve, transform));

            return new OutlinePatternMemberPreview(window.RootUIObject, worldCurves, OutlinePatternMemberPreview.RenderStyle.Valid);
        }
    }


    [Extension(typeof(IMesh))]
    private class MeshPatternableObject : PatternableObject<IMesh>
    {
        protected override bool IsValid(IMesh mesh)
        {
            return true;
        }

        protected override BasePatternMemberPreview GetPreviewObject(IMesh mesh, Matrix transform, IInteractionWindow window)
        {
            // get the bounding box
            ICollection<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            // A mesh with no display gives no preview. Otherwise its box is taken through the
            // master transform, combined with the occurrence transform for mesh occurrences.
            MeshDisplay meshDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
            if (meshDisplay is not null)
            {
                Matrix transFromMaster = mesh.MasterTransform;
                if (mesh is IMeshOcc meshOcc)
                    transFromMaster = transFromMaster * meshOcc.TransformFromMaster;
                curves = GetCurvesFromBoundingBox(meshDisplay.GetBoundingBox(transFromMaster));
            }
            else
                return null;

            ICollection<ITrimmedCurve> worldCurves = curves.ConvertAll(
                trimmedCurve => TrimmedCurve.Create(trimmedCurve, transform));

            return new OutlinePatternMemberPreview(window.RootUIObject, worldCurves, OutlinePatternMemberPreview.RenderStyle.Valid);
        }
    }

    [Extension(typeof(ISketchCurveGroup))]
    private class SketchCurveGroupPatternableObject : PatternableObject<ISketchCurveGroup>
    {
        protected override bool IsValid(ISketchCurveGroup sketchCurve)
        {
            return true;
        }

        protected override BasePatternMemberPreview GetPreviewObject(ISketchCurveGroup sketchCurveGroup, Matrix transform, IInteractionWindow window)
        {
            // Each curve of the group is moved by the pattern transform, and together they form
            // one outline preview.
            var collection = sketchCurveGroup.SketchCurves.Select(c => TrimmedCurve.Create(c.TrimmedCurve, transform)).ToList();
            return new OutlinePatternMemberPreview(window.RootUIObject, collection, OutlinePatternMemberPreview.RenderStyle.Valid);
        }
    }

    [Extension(typeof(ICoordinateSystem))]
    private class CoordinateSystemPatternableObject : PatternableObject<ICoordinateSystem>
    {
        protected override bool IsValid(ICoordinateSystem coordinateSystem)
        {
            // The default coordinate system cannot be patterned and gets no preview.
            if (coordinateSystem is null || coordinateSystem.IsDefault)
                return false;
            return true;
        }

        protected override BasePatternMemberPreview GetPreviewObject(ICoordinateSystem coordinateSystem, Matrix transform, IInteractionWindow window)
        {
            if (coordinateSystem is null || coordinateSystem.IsDefault)
                return null;

            return new CoordinateSystemPatternMemberPreview(window.RootUIObject, coordinateSystem, transform);
        }
    }

    private interface IPatternableObject
    {
        bool IsValid(IEvaluation eval);
        BasePatternMemberPreview GetPreviewObject(IEvaluation eval, Matrix transform, IInteractionWindow window);
    }

    /// <summary>
    /// Casts to the extension's type first. An object of another type is reported invalid and gets
    /// a null preview, so the typed members never see a wrong type.
    /// </summary>
    private abstract class PatternableObject<TEval> : IPatternableObject
        where TEval : class, IEvaluation
    {
        protected abstract bool IsValid(TEval eval);
        protected abstract BasePatternMemberPreview GetPreviewObject(TEval eval, Matrix transform, IInteractionWindow window);

        public bool IsValid(IEvaluation eval)
        {
            TEval typedObj = eval as TEval;
            if (typedObj is null)
                return false;

            return IsValid(typedObj);
        }

        public BasePatternMemberPreview GetPreviewObject(IEvaluation eval, Matrix transform, IInteractionWindow window)
        {
            TEval typedObj = eval as TEval;
            if (typedObj is null)
                return null;

            return GetPreviewObject(typedObj, transform, window);
        }
    }

    #endregion

    /// <summary>
    /// One instance is shared by every cached face of the feature, so changing Faces changes what
    /// the cache returns for all of them.
    /// </summary>
    protected class FeatureData
    {
        public readonly List<INominalFace> Faces = new List<INominalFace>();
    }
}
}
