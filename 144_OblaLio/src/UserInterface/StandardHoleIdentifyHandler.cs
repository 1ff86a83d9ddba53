/*
 * Lets the user pick closed bodies, searches them for standard holes under a set of find options,
 * colors the results in the view, and turns chosen holes into hole objects through undoable
 * commands. Picks go through StartClick or TreeClicked into selectedBodies.
 * FindHolesAndUpdateDisplay then builds the options and a FindStandardHolesCommand, recomputes
 * identifiedHoles and repaints the overlays. In hole mode, a click on a found hole's face, or the
 * Complete guide button, sends holes to CreateHoleObjects, which runs the commands and records the
 * UI undo state. Panel, command handlers and event subscriptions exist only while the tool is
 * enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Geometry;
using System.Windows.Forms;
using System.Drawing;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Collections;

using OblaLio.Numeric;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal partial class StandardHoleIdentifyHandler : BaseToolHandler, IUndoableState<StandardHoleIdentifyHandler.HandlerUndoState>
    {
        /// <summary>
        /// Created when tool options are enabled and disposed when they are disabled, so anything
        /// that reads SeriesInput or ToleranceInput must run between those two calls.
        /// </summary>
        private FindOptionsGroup optionsGroup;
        /// <summary>
        /// Zero is also set as the tolerance input's minimum, so the tolerance the user enters can
        /// never be negative.
        /// </summary>
        public const double DefaultTolerance = 0;
        /// <summary>
        /// Static so that the last tolerance outlives this handler: it is saved from the input when
        /// options are disabled and loaded into the next panel when they are enabled.
        /// </summary>
        private static double persistentTolerance;
        /// <summary>
        /// Raw stored mode; all decisions read the Mode property instead, which can report a
        /// different value while Ctrl is held.
        /// </summary>
        private ToolMode mode;
        /// <summary>
        /// Find flags, all false by default; the command handlers flip them and each change
        /// triggers a new search with the same values passed to both the options object and the
        /// helper.
        /// </summary>
        private bool matchSeries;
        private bool throughHole;
        private bool blindHole;
        private bool countersink;
        private bool counterbore;
        /// <summary>
        /// Bodies picked so far, appended by StartClick and TreeClicked and cleared by a click on
        /// empty space; the same list object is handed to each new FindStandardHolesCommand.
        /// </summary>
        private List<INominalBody> selectedBodies;
        /// <summary>
        /// Result of the most recent search, replaced as a whole on every search or undo restore
        /// and set to the shared empty collection when no bodies are selected.
        /// </summary>
        private ICollection<IdentifyStandardHolesCommand.IdentifiedHole> identifiedHoles;
        /// <summary>
        /// Rebuilt on every search, so it always carries the bodies and options of the last search;
        /// CreateHoleObjects executes it.
        /// </summary>
        private FindStandardHolesCommand Command;
        /// <summary>
        /// Owns every overlay this tool applies, so one Clear call removes all of them before a
        /// repaint or when the tool is disabled.
        /// </summary>
        private readonly OverlayAppearanceTracker overlayAppearanceTracker;

        public StandardHoleIdentifyHandler(IInteractionWindow window) : base(window)
        {
            // Only the tracker is created here; the options group and subscriptions wait for
            // InitializeToolOptions and IsEnabled.
            overlayAppearanceTracker = new OverlayAppearanceTracker();
        }

        // The user can choose one of two ways to work
        public enum ToolMode
        {
            // Select one or more solid objects (bodies)
            SelectBodies,

            // Pick identified holes (could be countersunk, blind, etc.) for fasteners (e.g., screws) in the bodies
            IdentifyHoles,
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // Enabling builds a fresh group, restores the saved tolerance and sets the series and
            // tolerance inputs to match the current matchSeries flag.
            if (enable)
            {
                optionsGroup = new FindOptionsGroup(optionsPanel, this);
                optionsGroup.ToleranceInput.SetValue(persistentTolerance);
                optionsGroup.ToleranceInput.MinimumValue = DefaultTolerance;
                optionsGroup.EnableMatchInputControls(matchSeries);
            }
            else
            {
                // The tolerance must be read here, before the group is disposed below, or the
                // value would be lost.
                persistentTolerance = optionsGroup.ToleranceInput.Value;
            }

            // Subscribe only after the group exists, and unsubscribe before Dispose, so no change
            // event reaches a disposed group.
            if (enable)
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            else
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;

            if (!enable)
                optionsGroup.Dispose();
        }

        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            // Any series or tolerance edit reruns the full search and repaint immediately.
            FindHolesAndUpdateDisplay();
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning early on an unchanged value keeps the subscriptions below balanced;
                // otherwise enabling twice would attach every handler twice.
                if (value == IsEnabled) return;
                base.IsEnabled = value;

                // The same flag both registers and unregisters all option and guide command
                // handlers.
                SetCommandHandlers(value);

                // While enabled, preselection hits pass through this handler so they can be
                // upselected from faces to bodies.
                if (value)
                    Window.PreselectionHitListChanged += window_PreselectionHitListChanged;
                else
                    Window.PreselectionHitListChanged -= window_PreselectionHitListChanged;

                // Each Rolled event from the session rebuilds the overlays from identifiedHoles
                // and the model's current holes.
                if (value)
                    Session.Current.Rolled += Session_Rolled;
                else
                    Session.Current.Rolled -= Session_Rolled;

                if (!value)
                {
                    // Disabling removes every overlay this tool added, so no hole coloring stays
                    // in the view.
                    overlayAppearanceTracker.Clear(Window);
                    UserSettings.Default.StandardHoleColor = UserSettings.Default.StandardHoleColor;
                }
            }
        }

        private void Session_Rolled(object sender, EventArgs e)
        {
            UpdateHoleDisplay();
        }

        private void window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // Face hits are raised to their bodies only in body mode; in hole mode individual
            // faces must stay pickable.
            if (Mode != ToolMode.SelectBodies) return;

            ToolHelper.UpselectFacesToBodies(e);
        }

        // When the user clicks
        public override void StartClick(ILine cursorRay)
        {
            IInteractionWindow window = Window;
            // The preselection at click time decides what the click means.
            IEvaluation target = CurrentContext.Preselection;

            // If nothing, clear the selection
            if (target == null)
            {
                // A click on empty space is a full reset: no bodies, no holes, no coloring, body
                // mode, then the base state and normal selection handling.
                selectedBodies.Clear();
                identifiedHoles = EmptyCollection<IdentifyStandardHolesCommand.IdentifiedHole>.Default;
                UpdateHoleDisplay();
                Mode = ToolMode.SelectBodies;

                ResetState();
                window.HandleSelection(CurrentContext);
                return;
            }

            // Clicks on targets that IsValid rejects, such as open bodies or faces outside found
            // holes, are ignored.
            if (!IsValid(target, false, false)) return;

            switch (Mode)
            {
                case ToolMode.SelectBodies:
                    // Only after this body's search finds at least one hole does the tool move on
                    // to hole mode; otherwise the user stays in body selection.
                    var body = target as INominalBody;
                    if (body != null)
                    {
                        selectedBodies.Add(body);
                        FindHolesAndUpdateDisplay();

                        if (identifiedHoles.Count > 0)
                        {
                            Mode = ToolMode.IdentifyHoles;
                        }
                    }
                    return;
                case ToolMode.IdentifyHoles:
                    // A clicked face that belongs to a found hole creates just that hole, wrapped
                    // as a one-item collection.
                    var face = target as INominalFace;
                    if (face != null)
                    {
                        var identifiedHole = GetIdentifiedHoleFromFace(face);

                        if (identifiedHole != null)
                        {
                            CreateHoleObjects(CollectionHelper.Collection(identifiedHole));
                        }
                    }
                    return;

                default:
                    return;
            }
        }

        private ToolMode Mode
        {
            get
            {
                // Holding Ctrl in hole mode reports body mode without changing the stored field,
                // so the user can add bodies and then release Ctrl to return to hole picking.
                if (mode == ToolMode.IdentifyHoles && ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    return ToolMode.SelectBodies;
                }
                else
                {
                    return mode;
                }
            }
            set 
            {
                mode = value;
            }
        }

        private void FindHolesAndUpdateDisplay()
        {

            // Reads the options group, so this only works between enabling and disabling tool
            // options.
            var options = new FindStandardHolesOptions(matchSeries,
                                   optionsGroup.SeriesInput.Value,
                                   optionsGroup.ToleranceInput.Value,
                                   throughHole,
                                   blindHole,
                                   counterbore,
                                   countersink);

            // The command is replaced before searching so that it matches the identifiedHoles
            // computed next.
            Command = new FindStandardHolesCommand(Window, selectedBodies, options);
            FindHoles();


            // The repaint must follow FindHoles, because it colors faces from identifiedHoles.
            UpdateHoleDisplay();
        }

        private void FindHoles()
        {
            // With no bodies the helper is not called and the result is the shared empty
            // collection.
            if (selectedBodies.Any())
            {
                // The helper gets exactly the values packed into the command's options, so the
                // display and the later command agree.
                identifiedHoles = StandardHoleIdentifyHelper.IdentifyHoles(
                                      selectedBodies,
                                      matchSeries,
                                      optionsGroup.SeriesInput.Value,
                                      optionsGroup.ToleranceInput.Value,
                                      throughHole,
                                      blindHole,
                                      counterbore,
                                      countersink);
            }
            else
            {
                identifiedHoles = EmptyCollection<IdentifyStandardHolesCommand.IdentifiedHole>.Default;
            }
        }

        // Check whether the selected 'thing' is valid
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            // Null is never valid, in every mode.
            if (target == null)
                return false;

            switch (Mode)
            {
                case ToolMode.SelectBodies:
                    var body = target as INominalBody;
                    // A body is valid only if its modeler body is closed; the casts throw
                    // InvalidCastException if the form or body does not have the expected types.
                    return body != null && ((IBodyWithFacesInternal)((IBodyForm)body.Form).Body).IsClosedBody;
                case ToolMode.IdentifyHoles:
                    var face = target as INominalFace;
                    if (face == null)
                    {
                        return false;
                    }

                    // In hole mode a face is valid only when it belongs to one of the holes
                    // already found.
                    return GetIdentifiedHoleFromFace(face) != null;

                default:
                    return false;
            }
        }

        // Tell the user what to do (in the status bar)
        public override string Hint
        {
            get
            {
                // In hole mode the hint names the hovered hole when there is one, otherwise it
                // gives the generic instruction.
                switch (Mode)
                {
                    case ToolMode.SelectBodies:
                        return Properties.HintResources.IdentifyHoleSelectBody;
                    case ToolMode.IdentifyHoles:
                        var infoAboutHovering = GetHoleInfoFromPreselection();
                        if (!String.IsNullOrEmpty(infoAboutHovering))
                        {
                            return String.Format(Properties.HintResources.IdentifyHoleSelectThisHole, infoAboutHovering);
                        }
                        return Properties.HintResources.IdentifyHoleSelectHole;
                }
                // Any mode other than the two handled gives no hint.
                return null;
            }
        }

        // Get information about the preselected hole (if any), including:
        // - name of the fastener (assuming it was found)
        // - any fit associated with the hole
        // - whether the hole is tapped
        // - otherwise, the actual diameter
        private string GetHoleInfoFromPreselection()
        {
            // Hovering anything that is not a face, or a face outside every found hole, gives
            // null, and the hint falls back to the generic text.
            var face = CurrentContext.Preselection as INominalFace;
            if (face == null)
            {
                return null;
            }

            var result = GetIdentifiedHoleFromFace(face);
            if (result == null)
            {
                return null;
            }

            var info = result.CreationInfo;

            // With a fastener name N, a fit and tapped set, the text is N, then ", " plus the fit
            // text, then ", " plus the tapped text; the fit and tapped parts are each left out
            // when they do not apply.
            if (!String.IsNullOrEmpty(info.FastenerName))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(info.FastenerName);
                if (info.HoleFit != null)
                {
                    sb.Append(", ");
                    sb.AppendFormat(Properties.HintResources.IdentifyHoleDescriptionFit, info.HoleFit);
                }
                if (info.Tapped)
                {
                    sb.Append(", ");
                    sb.AppendFormat(Properties.HintResources.IdentifyHoleDescriptionTapped);
                }
                return sb.ToString();
            }
            else
            {
                // Without a fastener name the hole's diameter is shown instead, formatted as a
                // length in the root context's units.
                return string.Format(Properties.HintResources.IdentifyHoleDescriptionDiameter,
                                       Length.Format(info.HoleDiameter, Window.RootContext));
            }
        }

        // Given a nominal face, figure out if it's part of one of the identified holes. If so, return it.
        private IdentifyStandardHolesCommand.IdentifiedHole GetIdentifiedHoleFromFace(INominalFace nomFace)
        {
            // Hole faces are compared with the face's master rather than with the face itself; the
            // search is linear over all holes and their faces, and the first match wins.
            var master = nomFace.GetMaster();
            foreach (var hole in identifiedHoles)
            {
                foreach (var face in hole.Faces)
                {
                    if (face == master)
                    {
                        return hole;
                    }
                }
            }

            return null;
        }

        // Set up the tool guide that walks the user through the steps
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Three guide steps in order; each name matches a command whose handlers
            // SetCommandHandlers registers.
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideStandardHoleIdentifySelectBodies"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideStandardHoleIdentifyFind"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideStandardHoleIdentifyComplete"));
        }

        // Rendering over the 3D view is left to the base handler
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            // Always reports true, whatever the base render did.
            base.Render(graphics, pixelSize, highLight);

            return true;
        }

        // Populate a color map for nominal faces
        private void PopulateColorMap(IEnumerable<INominalFace> nomFaces, Color color, IDictionary<INominalFace, Color> nomFacesToColors)
        {
            foreach (var nomFace in nomFaces)
            {
                if (nomFace.IsAlive() && nomFace.Parent.IsVisible(Window.VisualOverrides))
                    nomFacesToColors[nomFace] = color;
            }
        }

        /// <summary>
        /// Body picks from the tree follow the same path as viewport body clicks in body mode; in
        /// every mode the method returns true, even when nothing was added.
        /// </summary>
        public bool TreeClicked(IEvaluation obj)
        {
            if (Mode == ToolMode.SelectBodies)
            {
                var body = obj as INominalBody;
                if (body != null)
                {
                    selectedBodies.Add(body);
                    FindHolesAndUpdateDisplay();

                    if (identifiedHoles.Count > 0)
                    {
                        Mode = ToolMode.IdentifyHoles;
                    }
                }
            }

            return true;
        }

        private void SetCommandHandlers(bool add)
        {
            // Each call ties a command name to its Execute and Update handlers; passing false
            // detaches the same pair, so this single method serves both enabling and disabling.
            UICommandHelper.SetCommandHandlers(
                "StandardHoleIdentifyToolOptionsMatchSeries",
                StandardHoleIdentifyToolOptionsMatchSeries_Execute,
                StandardHoleIdentifyToolOptionsMatchSeries_Update, add);
            UICommandHelper.SetCommandHandlers(
                "StandardHoleIdentifyToolOptionsAllHoles",
                StandardHoleIdentifyToolOptionsAllHoles_Execute,
                StandardHoleIdentifyToolOptionsAllHoles_Update, add);
            UICommandHelper.SetCommandHandlers(
                "StandardHoleIdentifyToolOptionsThroughHoles",
                StandardHoleIdentifyToolOptionsThroughHoles_Execute,
                StandardHoleIdentifyToolOptionsThroughHoles_Update, add);
            UICommandHelper.SetCommandHandlers(
                "StandardHoleIdentifyToolOptionsBlindHoles",
                StandardHoleIdentifyToolOptionsBlindHoles_Execute,
                StandardHoleIdentifyToolOptionsBlindHoles_Update, add);
            UICommandHelper.SetCommandHandlers(
                "StandardHoleIdentifyToolOptionsCountersink",
                StandardHoleIdentifyToolOptionsCountersink_Execute,
                StandardHoleIdentifyToolOptionsCountersink_Update, add);
            UICommandHelper.SetCommandHandlers(
                "StandardHoleIdentifyToolOptionsCounterbore",
                StandardHoleIdentifyToolOptionsCounterbore_Execute,
                StandardHoleIdentifyToolOptionsCounterbore_Update, add);
            UICommandHelper.SetCommandHandlers(
                "ToolGuideStandardHoleIdentifySelectBodies",
                ToolGuideStandardHoleIdentifySelectBodies_Execute,
                ToolGuideStandardHoleIdentifySelectBodies_Update, add);
            UICommandHelper.SetCommandHandlers(
                "ToolGuideStandardHoleIdentifyFind",
                ToolGuideStandardHoleIdentifyFind_Execute,
                ToolGuideStandardHoleIdentifyFind_Update, add);
            UICommandHelper.SetCommandHandlers(
                "ToolGuideStandardHoleIdentifyComplete",
                ToolGuideStandardHoleIdentifyComplete_Execute,
                ToolGuideStandardHoleIdentifyComplete_Update, add);
        }

        #region Command Handlers

        // Handlers for options toggling buttons

        private void StandardHoleIdentifyToolOptionsMatchSeries_Execute(object sender, UICommandEventArgs e)
        {
            // Every handler returns at once while the tool is not active, so shared commands do
            // not change this tool's state.
            if (!IsActive)
                return;

            // Turning series matching on or off also enables or disables the series and tolerance
            // inputs together.
            matchSeries = !matchSeries;
            optionsGroup.EnableMatchInputControls(matchSeries);
            FindHolesAndUpdateDisplay();
        }

        private void StandardHoleIdentifyToolOptionsMatchSeries_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = matchSeries;
        }

        private void StandardHoleIdentifyToolOptionsAllHoles_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // AllHoles, ThroughHoles and BlindHoles set both flags at once, so they act like a
            // radio group: after ThroughHoles, through is true and blind is false, and only that
            // button's Update shows it checked.
            throughHole = true;
            blindHole = true;
            FindHolesAndUpdateDisplay();
        }

        private void StandardHoleIdentifyToolOptionsAllHoles_Update(object sender, EventArgs e)
        {
            // Checked only when both hole kinds are on; with both flags false, as at start, none
            // of the three buttons is checked.
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = (throughHole && blindHole);
        }

        private void StandardHoleIdentifyToolOptionsThroughHoles_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            throughHole = true;
            blindHole = false;
            FindHolesAndUpdateDisplay();
        }

        private void StandardHoleIdentifyToolOptionsThroughHoles_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = (throughHole && !blindHole);
        }

        private void StandardHoleIdentifyToolOptionsBlindHoles_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            throughHole = false;
            blindHole = true;
            FindHolesAndUpdateDisplay();
        }

        private void StandardHoleIdentifyToolOptionsBlindHoles_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = (blindHole && !throughHole);
        }

        private void StandardHoleIdentifyToolOptionsCountersink_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // Countersink and counterbore toggle on their own, apart from the through and blind
            // choice.
            countersink = !countersink;
            FindHolesAndUpdateDisplay();
        }

        private void StandardHoleIdentifyToolOptionsCountersink_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = countersink;
        }

        private void StandardHoleIdentifyToolOptionsCounterbore_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            counterbore = !counterbore;
            FindHolesAndUpdateDisplay();
        }

        private void StandardHoleIdentifyToolOptionsCounterbore_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = counterbore;
        }

        // Handlers for tool guide dialog buttons

        private void ToolGuideStandardHoleIdentifySelectBodies_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // The guide buttons set the stored mode directly, even when no holes have been found.
            Mode = ToolMode.SelectBodies;
        }

        private void ToolGuideStandardHoleIdentifySelectBodies_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = (Mode == ToolMode.SelectBodies);
        }

        private void ToolGuideStandardHoleIdentifyFind_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Mode = ToolMode.IdentifyHoles;
        }

        private void ToolGuideStandardHoleIdentifyFind_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;

            var command = (UICommand)sender;

            // Find stays disabled until at least one body is selected.
            command.Enabled = (selectedBodies.Any());
            command.Checked = (Mode == ToolMode.IdentifyHoles);
        }

        private void ToolGuideStandardHoleIdentifyComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;

            // When faces are selected, only the holes those faces belong to are created; the set
            // keeps a hole once even if several of its faces are selected.
            var faces = CurrentContext.FilterSelection<INominalFace>();
            if (faces.Count > 0)
            {
                var holesToCreate = new Collections.Set<IdentifyStandardHolesCommand.IdentifiedHole>();
                foreach (var face in faces)
                {
                    var hole = GetIdentifiedHoleFromFace(face);
                    if (hole != null)
                    {
                        holesToCreate.Add(hole);
                    }
                }
                // If faces are selected but none belong to a found hole, nothing is created and
                // the full list is not used either.
                if (holesToCreate.Count > 0)
                {
                    CreateHoleObjects(holesToCreate);
                }
            }
            else
            {
                // With no face selection every hole found is created.
                CreateHoleObjects(identifiedHoles);
            }
        }

        private void ToolGuideStandardHoleIdentifyComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;

            ((UICommand)sender).Enabled = (identifiedHoles.Count > 0);
        }

#endregion

        /// <summary>
        /// Maps each hole object already in the current part and its part masters to the body that
        /// owns its first face; a missing design context, or a missing or deleted root or current
        /// part, gives an empty map.
        /// </summary>
        private MultiValueDictionary<INominalBody, INominalHole> GetBodiesToHoles()
        {
            var result = new MultiValueDictionary<INominalBody, INominalHole>();

            IDesignContext context = Window.GetActiveContext<IDesignContext>();
            if (context == null)
            {
                return result;
            }

            if ((context.RootPart == null) || context.RootPart.IsDeleted)
            {
                return result;
            }

            if ((context.CurrentPart == null) || context.CurrentPart.IsDeleted)
            {
                return result;
            }

            foreach (var part in context.CurrentPart.WalkPartMasters)
            {
                foreach (INominalHole hole in part.GetChildren<INominalHole>())
                {
                    // Holes without faces are skipped, since their body is taken from the first
                    // face.
                    if (hole.Faces.Count == 0)
                    {
                        continue;
                    }

                    INominalBody parentBody = hole.Faces.GetFirstMember().Parent;
                    result.Add(parentBody, hole);
                }
            }

            return result;
        }

        private void UpdateHoleDisplay()
        {
            // The overlays are cleared first and rebuilt from scratch, so stale colors never stay
            // behind.
            overlayAppearanceTracker.Clear(Window);

            var bodiesToFaces = new MultiValueDictionary<INominalBody, INominalFace>();

            // Render the new holes that we found first because, given that we've found new holes,
            // they'll be more relevant to the user.
            foreach (var hole in identifiedHoles)
            {
                if (hole.Faces.Count == 0)
                {
                    continue;
                }

                // A hole's body is taken from its first face, and all its faces are grouped under
                // that body.
                INominalBody parentBody = hole.Faces.GetFirstMember().Parent;
                bodiesToFaces.AddRange(parentBody, hole.Faces);
            }

            var bodiesToHoles = GetBodiesToHoles();

            // Newly found holes get a fixed red, while holes that already exist use the color from
            // the user settings.
            Color newHoleColor = Color.FromArgb(255, 75, 75);
            Color existingHoleColor = UserSettings.Default.StandardHoleColor;
            foreach (var bodyFaces in bodiesToFaces)
            {
                var nomBody = bodyFaces.Key;
                // Each body gets its own map, keyed by the modeler face behind each design face.
                var colorMap = new Dictionary<object, Color>();

                // First render the new holes that the user just found
                foreach (var nomFace in bodyFaces.Value)
                {
                    colorMap[((IDesignFace)nomFace).ModelerFace] = newHoleColor;
                }

                // Then, render the holes that already existed, some of which will be in this body
                ICollection<INominalHole> holesOnBody;
                if (bodiesToHoles.TryGetValues(nomBody, out holesOnBody))
                {
                    foreach (var nomHole in holesOnBody)
                    {
                        foreach (var nomFace in nomHole.Faces)
                        {
                            // Existing holes are written after new ones, so a face in both gets
                            // the existing color: red is stored first and then overwritten.
                            colorMap[((IDesignFace)nomFace).ModelerFace] = existingHoleColor;
                        }
                    }
                    // Removing the body here keeps it out of the second loop, so it does not get a
                    // second overlay.
                    bodiesToHoles.RemoveKey(nomBody);
                }

                // Apply those color overrides to the user's body
                var overlayAppearance = new OverlayAppearance();

                overlayAppearance.SetColorOverrides(colorMap);
                overlayAppearanceTracker.SetOverlayAppearance(Window, nomBody, overlayAppearance);
            }

            // Anything left in the remaining collection are bodies that have holes,
            // but that we haven't touched, so we can just color them in like we've
            // done above.
            var masterHoleColorMap = new Dictionary<object, Color>();
            // What is left are bodies that have existing holes but no new ones; they get overlays
            // with the existing-hole color only.
            foreach (var bodyHoles in bodiesToHoles)
            {
                var nomBody = bodyHoles.Key;

                foreach (var hole in bodyHoles.Value)
                {
                    foreach (var nomFace in hole.Faces)
                    {
                        masterHoleColorMap[((IDesignFace)nomFace).ModelerFace] = existingHoleColor;
                    }
                }
                var overlayAppearance = new OverlayAppearance();

                overlayAppearance.SetColorOverrides(masterHoleColorMap);
                overlayAppearanceTracker.SetOverlayAppearance(Window, nomBody, overlayAppearance);
            }
        }

        private ICollection<INominalHole> GetHolesOnBody(INominalBody nomBody)
        {
            LazyList<INominalHole> holes = default(LazyList<INominalHole>);

            foreach (var nomHole in nomBody.Parent.GetChildren<INominalHole>())
            {
                if (nomHole.Faces.Count == 0)
                {
                    continue;
                }

                var firstFace = nomHole.Faces.GetFirstMember();
                if (nomBody.Faces.Contains(firstFace))
                {
                    holes.Add(nomHole);
                }
            }

            return holes.List;
        }
        // The actual creation of the holes occurs offline, but then we tell the system what we did.
        // We need two different commands to do this.  One command is FindStandardHolesCommand,
        // which executes the offline computation.  The other is IdentifyStandardHolesCommand,
        // which tells the system what actually happened.  This executes those, saves/restores
        // as necessary for undo and redo, and also re-runs the identification in case the user
        // goes back to the same state (since we don't track that.)
        private void CreateHoleObjects(ICollection<IdentifyStandardHolesCommand.IdentifiedHole> holes)
        {
            // FindStandardHolesCommand runs only when more than one hole is passed; a single
            // clicked hole goes straight to IdentifyStandardHolesCommand.
            if (holes.Count() > 1)
            {
                Session.Current.ExecuteCommand(Command);
            }

            // The identify command gets the collection passed in, so it creates only those holes.
            ICommand command = new IdentifyStandardHolesCommand(Window, holes);
            ExecuteCommand(command);
        }

        private void ExecuteCommand(ICommand command)
        {
            // Snapshot taken before the command runs, so undo can bring back the hole list as it
            // was.
            var oldState = GetState();
            Session.Current.ExecuteCommandInStages(command, () =>
            {
                // Once the command's stages finish, the search reruns on the changed model, and
                // the undo action records the old and new lists as one step.
                FindHoles();
                UIStateChangeHelper.AddUIStateUndoAction(this, oldState, GetState());
                return true;
            });
            // The repaint runs after the staged execution so the colors show the recomputed list.
            UpdateHoleDisplay();
        }

        // The following methods implement IUndoableState<HandlerUndoState>.
        // This is just a list of the hole collections that need to be used in response to an undo/redo.
        public HandlerUndoState GetState()
        {
            // The state's setter copies the collection, so later changes to identifiedHoles do not
            // change this snapshot.
            return new HandlerUndoState()
            {
                IdentifiedHoles = identifiedHoles
            };
        }

        public void RestoreState(HandlerUndoState state)
        {
            // copy the hole lists to ensure each IUIState has its own set of holes
            identifiedHoles = new List<IdentifyStandardHolesCommand.IdentifiedHole>(state.IdentifiedHoles.Count);
            // Copied again on restore so the live list never shares an instance with the undo
            // state, which may be restored more than once.
            foreach (var hole in state.IdentifiedHoles)
            {
                identifiedHoles.Add(hole);
            }
        }

        /// <summary>
        /// Snapshot of the found-hole list for UI undo and redo, always holding its own copy.
        /// </summary>
        public class HandlerUndoState : IUIState
        {
            private ICollection<IdentifyStandardHolesCommand.IdentifiedHole> identifiedHoles;

            internal ICollection<IdentifyStandardHolesCommand.IdentifiedHole> IdentifiedHoles
            {
                get { return identifiedHoles; }
                set
                {
                    // Every assignment copies the items into a new list; a null value throws on
                    // the Count call.
                    identifiedHoles = new List<IdentifyStandardHolesCommand.IdentifiedHole>(value.Count);
                    foreach (var hole in value)
                    {
                        identifiedHoles.Add(hole);
                    }
                }
            }

            public string Name
            {
                // Fixed name that identifies this handler's undo state.
                get { return "StandardHoleIdentifyHandler"; }
            }
        }


        private sealed partial class FindOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly IComboOption<string> seriesInput;

            private readonly INumericInputOption toleranceInput;

            /// <summary>
            /// Builds the controls in a fixed order: the match-series check box, series combo,
            /// tolerance input, then the hole-type check boxes, whose names match the commands
            /// registered in SetCommandHandlers.
            /// </summary>
            public FindOptionsGroup(IDynamicToolOptionsPanel panel, StandardHoleIdentifyHandler handler)
                : base(panel)
            {
                SubItems.Add(CreateCheckBox("StandardHoleIdentifyToolOptionsMatchSeries"));
                // The series choices come from the hole parameter table names, copied into a new
                // list.
                seriesInput = CreateComboInput(SubItems, () => Properties.Resources.ShtIdentifySeriesLabel, new List<string>(HoleParameterTable.TableNames), handler, 0);
                toleranceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Properties.Resources.ShtIdentifyToleranceLabel, handler, 1);
                foreach (var checkBox in CreateCheckBoxes(new[] { "StandardHoleIdentifyToolOptionsAllHoles", "StandardHoleIdentifyToolOptionsThroughHoles", "StandardHoleIdentifyToolOptionsBlindHoles", "StandardHoleIdentifyToolOptionsCountersink", "StandardHoleIdentifyToolOptionsCounterbore" }))
                    SubItems.Add(checkBox);
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.ShtIdentifyToolFindOptionsGroup; }
            }

            public IComboOption<string> SeriesInput
            {
                get { return seriesInput; }
            }

            public INumericInputOption ToleranceInput
            {
                get { return toleranceInput; }
            }

            public void EnableMatchInputControls(bool enable)
            {
                // Series and tolerance are always enabled or disabled together, following the
                // match-series flag.
                seriesInput.Enabled = enable;
                toleranceInput.Enabled = enable;
            }
        }


    }
}
