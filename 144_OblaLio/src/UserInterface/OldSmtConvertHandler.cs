/*
 * Runs an interactive tool that converts bodies to sheet metal and then lets the user assign
 * junctions, notches and reliefs, identify forms and create joggles, in one of four modes.
 * Enabling the tool registers the tool-guide command handlers and the preselection and
 * session-update listeners, clears the cached body info and picks the starting mode. Each click
 * goes through StartClick, which checks the preselection with IsValid for the current mode and
 * then runs a command or changes the selection. Body info is built lazily and dropped on every
 * session update, while detected forms are rebuilt when FindForms is entered and after forms are
 * identified. Render uses the detected forms to paint and highlight them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Collections;
using OblaLio.SessionCore;
using OblaLio.SheetMetal;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// State is the current mode, the lazily built body info cache and the last set of detected
    /// forms; the tool guide buttons switch the mode through the command handlers below.
    /// </summary>
    internal class OldSmtConvertHandler : AbstractClickInteractionHandler, IToolGuide, ICustomRender
    {
        /// <summary>
        /// The mode decides how preselection hits are upselected, what IsValid accepts and what a
        /// click does.
        /// </summary>
        public enum ToolMode
        {
            SelectBodies,
            AssignJunctions,
            FindForms,
            FindJoggles
        }

        /// <summary>
        /// Starts as SelectBodies, the enum default, until enabling the tool picks a mode from the
        /// body info.
        /// </summary>
        private ToolMode mode;

        /// <summary>
        /// Null means stale; the BodyInfoMap property rebuilds it on the next read.
        /// </summary>
        private IDictionary<INominalBody, SmtConvertBodyInfo> bodyInfoMap;
        /// <summary>
        /// Stays null until DetectForms runs, which is why Render checks it before use.
        /// </summary>
        private ICollection<ICollection<INominalFace>> detectedForms;

        public OldSmtConvertHandler(IInteractionWindow window) : base(window)
        {
        }

        public ToolMode Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        public string Hint
        {
            get { return string.Empty; }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            // Returning when the value is unchanged keeps the handler and event subscriptions
            // balanced, so no listener is added twice or removed without having been added.
            set
            {
                if (value == this.IsEnabled)
                    return;

                base.IsEnabled = value;
                SetCommandHandlers(value);

                if (value)
                    Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                else
                    Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;

                if (value)
                    ((ISessionCore)Session.Current).Updated += OnSessionUpdated;
                else
                    ((ISessionCore)Session.Current).Updated -= OnSessionUpdated;

                if (value)
                {
                    // Clearing first makes the next line read freshly built body info for the
                    // current document.
                    this.DecacheBodyMap();
                    // If the current part already holds bodies with sheet metal info, the tool
                    // starts in AssignJunctions and skips body selection; with an empty map it
                    // starts in SelectBodies.
                    this.Mode = this.BodyInfoMap.Keys.Count > 0
                        ? ToolMode.AssignJunctions
                        : ToolMode.SelectBodies;
                }
            }
        }

        /// <summary>
        /// Any session change can alter the geometry, so the cache is dropped and rebuilt only when
        /// next read.
        /// </summary>
        private void OnSessionUpdated(object sender, EventArgs e)
        {
            this.DecacheBodyMap();
        }

        /// <summary>
        /// In FindForms the hits are left unchanged, so single faces stay preselectable and can
        /// then be matched to a detected form.
        /// </summary>
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            switch (this.Mode)
            {
                case ToolMode.SelectBodies:
                    ToolHelper.UpselectFacesToBodies(e);
                    break;
                case ToolMode.AssignJunctions:
                case ToolMode.FindJoggles:
                    SheetMetalUpselector.HandlePreselectionHitListChanged(sender, e);
                    break;
                case ToolMode.FindForms:
                    break;
            }
        }

        /// <summary>
        /// Returns a copy of the first detected form that contains the face, or an empty list when
        /// no form contains it. detectedForms must already be set, which holds because FindForms is
        /// entered through DetectForms and Render checks for null.
        /// </summary>
        private ICollection<INominalFace> GetDetectedFormFromFace(INominalFace nomFace)
        {
            LazyList<INominalFace> nomFaces = new LazyList<INominalFace>();
            foreach (ICollection<INominalFace> form in this.detectedForms)
            {
                if (form.Contains(nomFace))
                {
                    nomFaces.AddRange(form);
                    break;
                }
            }
            return nomFaces.List;
        }

        /// <summary>
        /// Without a design context the forms become an empty collection rather than null, so later
        /// lookups and rendering see no forms instead of failing.
        /// </summary>
        private void DetectForms()
        {
            IDesignContext designContext = this.Window.GetActiveContext<IDesignContext>();
            if (designContext == null)
            {
                this.detectedForms = EmptyCollection<ICollection<INominalFace>>.Default;
                return;
            }

            this.detectedForms = new List<ICollection<INominalFace>>();
            // Only folded sheet metal parts anywhere under the current part contribute forms.
            foreach (IPart part in designContext.CurrentPart.WalkParts)
            {
                if (!SheetMetalHelper.IsFoldedSheetMetalPart(part))
                    continue;

                this.detectedForms.AddRange(
                    SmtIdentifyHelper.FindUnidentifiedSheetMetalForms(part, false));
            }
        }

        /// <summary>
        /// Identifies forms from the selected faces; an empty face selection does nothing.
        /// </summary>
        private void CreateFormFromSelection()
        {
            ICollection<INominalFace> nomFaces = ((IHasSelection)this.CurrentContext).FilterSelection<INominalFace>();
            if (nomFaces.Count == 0)
                return;

            // Forms are detected again only when the command succeeds, so the shown forms match
            // the document after the change.
            if (Session.Current.ExecuteCommand(new IdentifyFormsCommand(this.Window, nomFaces.Collection())))
                this.DetectForms();
        }

        private void CreateJoggleFromSelection()
        {
            // Exactly two selected junctions are required before TryGetArguments is asked to
            // extract them; any other count does nothing.
            if (((IHasSelection)this.CurrentContext).FilterSelection<ISheetMetalJunction>().Count != 2)
                return;

            ISheetMetalJunction junction1, junction2;
            if (CreateSheetMetalJoggleFromJunctionsCommand.TryGetArguments(
                this.CurrentContext, out junction1, out junction2))
            {
                Session.Current.ExecuteCommand(
                    new CreateSheetMetalJoggleFromJunctionsCommand(this.Window, junction1, junction2));
            }
        }

        /// <summary>
        /// Setting the field to null forces BodyInfoMap to recompute on its next read.
        /// </summary>
        private void DecacheBodyMap()
        {
            this.bodyInfoMap = null;
        }

        public override void StartClick(ILine cursorRay)
        {
            IInteractionWindow window = this.Window;
            IEvaluation eval = ((IHasSelection)this.CurrentContext).Preselection;
            // Clicking where nothing is preselected drops the cached body info and hands the click
            // to the window's own selection handling.
            if (eval == null)
            {
                this.ResetState();
                window.HandleSelection(this.CurrentContext);
                return;
            }

            // An invalid preselection is ignored, and the scenes are not updated.
            if (!IsValid(eval, false))
                return;

            switch (Mode)
            {
                case ToolMode.SelectBodies:
                    // IsValid has already accepted only an INominalBody in this mode, so the cast
                    // gives a body here.
                    INominalBody nomBody = eval as INominalBody;
                    this.SelectBodies(nomBody.Collection());
                    // After conversion the tool moves straight on to assigning junctions on the
                    // new sheet metal.
                    this.Mode = ToolMode.AssignJunctions;
                    break;
                case ToolMode.AssignJunctions:
                    INominalEdge nomEdge = eval as INominalEdge;
                    SmtConvertBodyInfo info;
                    // A clicked edge that is listed as not squared up on its body gets an angle
                    // check command, and the method returns before any other option is tried.
                    if (nomEdge != null
                        && this.BodyInfoMap.TryGetValue(nomEdge.Parent, out info)
                        && info.NonSquaredUpEdges.Contains(nomEdge))
                    {
                        SheetMetalSettings settings = UserSettings.Default.SheetMetalSettings;
                        Session.Current.ExecuteCommand(new CheckAngleSheetMetalCommand(window, 
                            nomEdge.Collection<INominalEdge>(), false, 
                            settings.Create2DCorners));
                        return;
                    }
                    // The options are tried in a fixed order: notch, corner relief, bend reliefs,
                    // then junction type as the last fallback; the first that succeeds ends the
                    // click.
                    if (SmtToolHelper.TryCreateNotch(window, ((IHasSheetMetalManager)window).SheetMetalManager.CurrentNotchType,
                        eval.Collection<IEvaluation>()))
                        return;
                    if (SmtToolHelper.TryCreateCornerRelief(window, eval.Collection<IEvaluation>()))
                        return;
                    if (SmtToolHelper.TrySetBendReliefs(window, eval.Collection<IEvaluation>(),
                        ((IHasSheetMetalManager)window).SheetMetalManager.CurrentReliefType))
                        return;
                    SmtToolHelper.TrySetJunctionType(window, eval.Collection<IEvaluation>(),
                        ((IHasSheetMetalManager)window).SheetMetalManager.CurrentJunctionType, false);
                    break;
                case ToolMode.FindForms:
                    INominalFace nomFace;
                    if ((nomFace = eval as INominalFace) == null)
                        return;
                    
                    // A face inside a detected form adds or toggles the whole form, with Control
                    // passed as the modifier, and any other face changes only the preselected
                    // point.
                    ICollection<INominalFace> form = this.GetDetectedFormFromFace(nomFace);
                    if(form.Count == 0)
                        ((IHasSelection)this.CurrentContext).SelectionPoints =
                            SelectionHelper.IncrementSelection(((IHasSelection)this.CurrentContext).SelectionPoints,
                            ModifierKeyHelper.IsPressed(Keys.Control),
                            ((IHasSelection)this.CurrentContext).PreselectionPoint.Collection(), out _);
                    else
                        ((IHasSelection)this.CurrentContext).SelectionPoints =
                            SelectionHelper.IncrementSelection(((IHasSelection)this.CurrentContext).SelectionPoints,
                            ModifierKeyHelper.IsPressed(Keys.Control),
                            SelectionPoint.CreateCollection(
                                new CollectionConverter<INominalFace, IEvaluation>(form), null), out _);
                    break;
                // In FindJoggles a click only changes the selection; joggles are created later
                // through the IdentifyJoggles command.
                case ToolMode.FindJoggles:
                    ((IHasSelection)this.CurrentContext).SelectionPoints =
                        SelectionHelper.IncrementSelection(((IHasSelection)this.CurrentContext).SelectionPoints,
                        ModifierKeyHelper.IsPressed(Keys.Control),
                        ((IHasSelection)this.CurrentContext).PreselectionPoint.Collection(), out _);
                    break;
            }
            // Scenes are redrawn after every handled click that did not return early.
            Window.UpdateScenes();
        }
        
        /// <summary>
        /// Converts the given bodies and creates a part for them, using the user's setting for 2D
        /// corners.
        /// </summary>
        private void SelectBodies(ICollection<INominalBody> nomBodies)
        {
            SheetMetalSettings settings = UserSettings.Default.SheetMetalSettings;
            Session.Current.ExecuteCommand(new ConvertBodiesToSheetMetalAndCreatePartCommand(
                this.Window, new CollectionConverter<INominalBody, IEvaluation>(nomBodies), settings.Create2DCorners));
        }

        public bool ProcessEscape()
        {
            return false;
        }

        /// <summary>
        /// Checks a preselected object against the current mode. For example, in AssignJunctions an
        /// edge of a body with no body info is rejected, while an edge on a known body is accepted
        /// if it is sharp or not squared up, and otherwise only if the notch command accepts it.
        /// </summary>
        public bool IsValid(IEvaluation selection, bool initializing)
        {
            switch (Mode)
            {
                case ToolMode.SelectBodies:
                    return selection is INominalBody;
                case ToolMode.AssignJunctions:
                    INominalEdge nomEdge = selection as INominalEdge;
                    if (nomEdge != null)
                    {
                        SmtConvertBodyInfo info;
                        if (! this.BodyInfoMap.TryGetValue(nomEdge.Parent, out info))
                            return false;
                        if (info.SharpEdges.Contains(nomEdge)
                            || info.NonSquaredUpEdges.Contains(nomEdge))
                        {
                            return true;
                        }

                        return CreateSheetMetalNotchCommand.IsValidSelection(selection.Collection<IEvaluation>());
                    }

                    IEdgePoint edgePoint = selection as IEdgePoint;
                    if (edgePoint != null)
                    {
                        // Among edge points, only end points are accepted.
                        return edgePoint.IsType<EndPoint>();
                    }

                    if (selection is ISheetMetalJunction)
                        return true;

                    if (selection is ISheetMetalBendRelief)
                        return true;
                    
                    return false;
                case ToolMode.FindForms:
                    return selection is INominalFace;
                case ToolMode.FindJoggles:
                    ISheetMetalJunction junction = selection as ISheetMetalJunction;
                    // Only junctions that are already of joggle type are accepted, which is what
                    // the joggle command later takes as input.
                    return junction != null && junction.Type == SheetMetalJunctionType.Joggle;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Clearing the cache makes the next access rebuild body info for the current document.
        /// </summary>
        private void ResetState()
        {
            this.bodyInfoMap = null;
        }

        /// <summary>
        /// Body selection and assignment get single buttons, while each find command is grouped
        /// with its identify command in one button group.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance
                .GetUICommand("ToolGuideSmtConvertSelectBodies"));
            dialog.AddButton(UICommandManager.Instance
                .GetUICommand("ToolGuideSmtConvertAssignObjects"));

            List<UICommand> buttons = new List<UICommand>();
            buttons.Add(UICommandManager.Instance
                .GetUICommand("ToolGuideSmtConvertFindForms"));
            buttons.Add(UICommandManager.Instance
                .GetUICommand("ToolGuideSmtConvertIdentifyForms"));
            dialog.AddButtonGroup(buttons, ButtonGroupAlignment.Direction1);

            buttons = new List<UICommand>();
            buttons.Add(UICommandManager.Instance
                .GetUICommand("ToolGuideSmtConvertFindJoggles"));
            buttons.Add(UICommandManager.Instance
                .GetUICommand("ToolGuideSmtConvertIdentifyJoggles"));
            dialog.AddButtonGroup(buttons, ButtonGroupAlignment.Direction1);
        }

        #region IToolGuide Implementation
        public bool Locked { get { return false; } }

        public event EventHandler Reset;
        /// <summary>
        /// Raises Reset for any subscribers, passing no extra data.
        /// </summary>
        public void OnReset()
        {
            this.Reset?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Command Handling
        /// <summary>
        /// Registers or removes the handlers under the same command names used for the tool guide
        /// buttons, driven by the IsEnabled setter.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideSmtConvertSelectBodies",
                ToolGuideSmtConvertSelectBodies_Execute,
                ToolGuideSmtConvertSelectBodies_Update,
                add);

            UICommandHelper.SetCommandHandlers("ToolGuideSmtConvertAssignObjects",
                ToolGuideSmtConvertAssignObjects_Execute,
                ToolGuideSmtConvertAssignObjects_Update,
                add);

            UICommandHelper.SetCommandHandlers("ToolGuideSmtConvertFindForms",
                ToolGuideSmtConvertFindForms_Execute,
                ToolGuideSmtConvertFindForms_Update,
                add);

            UICommandHelper.SetCommandHandlers("ToolGuideSmtConvertIdentifyForms",
                ToolGuideSmtConvertIdentifyForms_Execute,
                ToolGuideSmtConvertIdentifyForms_Update,
                add);

            UICommandHelper.SetCommandHandlers("ToolGuideSmtConvertFindJoggles",
                ToolGuideSmtConvertFindJoggles_Execute,
                ToolGuideSmtConvertFindJoggles_Update,
                add);

            UICommandHelper.SetCommandHandlers("ToolGuideSmtConvertIdentifyJoggles",
                ToolGuideSmtConvertIdentifyJoggles_Execute,
                ToolGuideSmtConvertIdentifyJoggles_Update,
                add);
        }

        /// <summary>
        /// Every Execute and Update handler returns at once while the tool is not active, so shared
        /// commands do not change this tool's mode or button state.
        /// </summary>
        private void ToolGuideSmtConvertSelectBodies_Execute(object sender, UICommandEventArgs e)
        {
            if (! this.IsActive)
                return;

            this.Mode = ToolMode.SelectBodies;
        }

        private void ToolGuideSmtConvertSelectBodies_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            ((UICommand)sender).Checked = this.Mode == ToolMode.SelectBodies;
        }

        private void ToolGuideSmtConvertAssignObjects_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.Mode = ToolMode.AssignJunctions;
        }

        private void ToolGuideSmtConvertAssignObjects_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand command = (UICommand)sender;

            command.Checked = this.Mode == ToolMode.AssignJunctions;
            // Assigning objects is offered only while a folded sheet metal part exists under the
            // current part.
            command.Enabled = IsFoldedSheetMetalPart;
        }

        private void ToolGuideSmtConvertFindForms_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            // Forms are detected before the mode switch so that clicks and rendering in FindForms
            // already have forms to match.
            this.DetectForms();
            this.Mode = ToolMode.FindForms;
        }

        private void ToolGuideSmtConvertFindForms_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand command = (UICommand)sender;

            command.Enabled = IsFoldedSheetMetalPart;
            command.Checked = this.Mode == ToolMode.FindForms;
        }

        private void ToolGuideSmtConvertIdentifyForms_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.CreateFormFromSelection();
        }

        private void ToolGuideSmtConvertIdentifyForms_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            ((UICommand)sender).Enabled = this.Mode == ToolMode.FindForms;
        }

        private void ToolGuideSmtConvertFindJoggles_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.Mode = ToolMode.FindJoggles;
        }

        private void ToolGuideSmtConvertFindJoggles_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand command = (UICommand)sender;

            command.Enabled = IsFoldedSheetMetalPart;
            command.Checked = this.Mode == ToolMode.FindJoggles;
        }

        private void ToolGuideSmtConvertIdentifyJoggles_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.CreateJoggleFromSelection();
        }

        private void ToolGuideSmtConvertIdentifyJoggles_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand command = (UICommand)sender;

            // The button is enabled only in FindJoggles mode, and only when the current selection
            // yields the two junctions the joggle command needs.
            bool enabled = false;
            if (this.Mode == ToolMode.FindJoggles)
            {
                ISheetMetalJunction junction1;
                ISheetMetalJunction junction2;
                enabled = CreateSheetMetalJoggleFromJunctionsCommand.TryGetArguments(

                    this.CurrentContext, out junction1, out junction2);
            }
            command.Enabled = enabled;
        }
        #endregion

        /// <summary>
        /// Adds each face that is alive and whose parent is visible under the window's visual
        /// overrides; a face already present is overwritten with the new color.
        /// </summary>
        private void PopulateColorMap(
            IEnumerable<INominalFace> nomFaces, Color color,
            IDictionary<INominalFace, Color> nomFacesToColors)
        {
            foreach (INominalFace nomFace in nomFaces)
            {
                if (nomFace.IsAlive() &&
                    nomFace.Parent.IsVisible(((IHasVisualOverrideProvider)this.Window).VisualOverrides))
                {
                    nomFacesToColors[nomFace] = color;
                }
            }
        }

        /// <summary>
        /// When there is no design context, or the computation is interrupted, an empty dictionary
        /// is returned without caching it, so the next read tries again; the interruption message
        /// goes to trace output.
        /// </summary>
        private IDictionary<INominalBody, SmtConvertBodyInfo> BodyInfoMap
        {
            get 
            {
                if (this.bodyInfoMap == null)
                {
                    IDesignContext designContext = this.Window.GetActiveContext<IDesignContext>();
                    if (designContext == null)
                        return EmptyDictionary<INominalBody, SmtConvertBodyInfo>.Default;
                    
                    try
                    {
                        this.bodyInfoMap = SmtConvertHelper
                            .GetSheetMetalBodyInfo(this.Window, designContext.CurrentPart,
                                SmtConvertHelper.BodyInfoType.All);
                    }
                    catch (CommandInterruptedException ex)
                    {
                        Trace.WriteLine(ex.Message);
                        return EmptyDictionary<INominalBody, SmtConvertBodyInfo>.Default;
                    }
                }
                
                return this.bodyInfoMap;
            }
        }

        /// <summary>
        /// True as soon as any part under the current part is folded sheet metal; false without a
        /// design context.
        /// </summary>
        private bool IsFoldedSheetMetalPart
        {
            get
            {
                IDesignContext designContext = this.Window.GetActiveContext<IDesignContext>();
                if (designContext == null)
                    return false;

                foreach (IPart part in designContext.CurrentPart.WalkParts)
                {
                    if (!SheetMetalHelper.IsFoldedSheetMetalPart(part))
                        continue;

                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Draws only in FindForms mode after forms are detected: it fills every visible form face,
        /// highlights the whole form under the cursor and redraws selected form faces in selection
        /// style. It returns true on every path.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            GraphicsScene scene = GraphicsScene.GetScene(render);
            if (scene == null)
                return true;

            IEvaluation preselection = ((IHasSelection)this.CurrentContext).Preselection;
            if (Mode == ToolMode.FindForms && this.detectedForms != null)
            {
                // The same preview color is used for the fill, the highlight and the selection
                // style.
                Color previewColor = Color.FromArgb(255, 75, 75);
                Dictionary<INominalFace, Color> nomFacesToColors =
                    new Dictionary<INominalFace, Color>();
                foreach (ICollection<INominalFace> nomFaces in this.detectedForms)
                    PopulateColorMap(nomFaces, previewColor, nomFacesToColors);
                // DrawFaces is skipped when no form face is alive and visible.
                if(nomFacesToColors.Count > 0)
                    render.DrawFaces(nomFacesToColors, true);

                if (preselection != null)
                {
                    INominalFace nomFace = preselection as INominalFace;
                    // The highlight appears only when the preselected face is one of the faces
                    // just drawn, so hidden or dead form faces trigger nothing.
                    if (nomFace != null && nomFacesToColors.ContainsKey(nomFace))
                    {
                        SelectionStyle highlightStyle =
                            new SelectionStyle(SelectionType.Highlight, previewColor);
                        foreach (INominalFace formFace in this.GetDetectedFormFromFace(nomFace))
                            scene.DrawObject(formFace, highlightStyle);
                    }
                }

                SelectionStyle selectStyle = new SelectionStyle(SelectionType.Select, previewColor);
                foreach (INominalFace nomFace in ((IHasSelection)this.CurrentContext).FilterSelection<INominalFace>())
                {
                    // Selected faces that are not part of any drawn form are left to the normal
                    // selection drawing.
                    if (nomFacesToColors.ContainsKey(nomFace))
                        scene.DrawObject(nomFace, selectStyle);
                }
            }
            return true;
        }
    }
}
