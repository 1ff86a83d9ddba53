/*
 * Runs a tool that simplifies chosen bodies at one of four levels picked in an options panel, and
 * shows coloured facet overlays for bodies produced by the third level. A click or a box selection
 * fills selectionList. DoSimplify then builds the level-zero, -one or -two command from the
 * persistent toggles and panel inputs, or hands off to LevelThree, and the list is cleared
 * afterwards. The toggles are named UI commands whose Execute and Update handlers are attached and
 * detached in the IsEnabled setter, along with the preselection and undo-position events. The
 * facet display list is the handler's undoable state, and overlays are rebuilt from it after each
 * level-three run and each undo position change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal partial class CaeIcepakSimplifyHandler : BaseToolHandler, IToolGuide, IUndoableState<CaeIcepakSimplifyHandler.HandlerUndoState>
    {
        #region Members

        /// <summary>
        /// Initial values of the static fields below; they are used only as those fields'
        /// initializers.
        /// </summary>
        private const int startingPointsOnArc = 3;
        private const double startingLengthThreshold = 0.2;
        private const int startingFacetQuality = 3;

        /// <summary>
        /// Static, so the last level and panel values survive between activations of the tool
        /// within the process: InitializeToolOptions loads them into a new panel on enabling and
        /// copies them back from the panel on disabling.
        /// </summary>
        private static string startingLevel = CaeIcepakSimplifyOptionsPanel.LevelNames.Level2;
        private static int pointsOnArc = startingPointsOnArc;
        private static double lengthThreshold = startingLengthThreshold;
        private static int facetQuality = startingFacetQuality;

        /// <summary>
        /// Toggle options stored under command names; the public properties below only read and
        /// write their CurrentValue.
        /// </summary>
        private readonly PersistentToolOption<bool> cleanup;
        private readonly PersistentToolOption<bool> split;
        private readonly PersistentToolOption<bool> randomizeColors;
        private readonly PersistentToolOption<int> enforceAxis;
        private readonly PersistentToolOption<bool> preserveOriginal;

        private CaeIcepakSimplifyOptionsPanel optionsGroup;
        private OverlayAppearanceTracker overlayAppearanceTracker;
        /// <summary>
        /// Facet overlays for the level-three bodies of the current part, rebuilt by
        /// UpdateFacetDisplays and saved and restored through HandlerUndoState.
        /// </summary>
        private List<Level3Display> facetDisplays;

        /// <summary>
        /// Bodies for the current simplify run, filled by StartClick or BoxSelectBodies and cleared
        /// as soon as DoSimplify returns.
        /// </summary>
        private readonly List<INominalBody> selectionList;
        private readonly PreviewSurface previewSurface;

        /// <summary>
        /// The options persist under the names of the commands that toggle them. Defaults: clean-up
        /// on, split and random colours off, axis alignment automatic (0), original not kept (the
        /// level-zero check box starts unchecked).
        /// </summary>
        public CaeIcepakSimplifyHandler(IInteractionWindow window)
            : base(window)
        {
            cleanup = new PersistentToolOption<bool>("CaeIcepakSimplifyCleanUp", true);
            split = new PersistentToolOption<bool>("CaeIcepakSimplifySplit", false);
            randomizeColors = new PersistentToolOption<bool>("CaeIcepakSimplifyRandomizeColors", false);
            enforceAxis = new PersistentToolOption<int>("CaeIcepakSimplifyAxisAlignment", 0);
            preserveOriginal = new PersistentToolOption<bool>("CaeIcepakSimplifyPreserveOriginal", false);
            overlayAppearanceTracker = new OverlayAppearanceTracker();
            facetDisplays = new List<Level3Display>();
            selectionList = new List<INominalBody>();
        }

        /// <summary>
        /// Cleanup, Split, RandomizeColors and PreserveOriginal are read only when DoSimplify
        /// builds a command, so a toggle affects the next run and nothing already done.
        /// </summary>
        public bool Cleanup
        {
            get { return cleanup.CurrentValue; }
            set { cleanup.CurrentValue = value; }
        }

        public bool Split
        {
            get { return split.CurrentValue; }
            set { split.CurrentValue = value; }
        }

        public bool RandomizeColors
        {
            get { return randomizeColors.CurrentValue; }
            set { randomizeColors.CurrentValue = value; }
        }

        /// <summary>
        /// Holds 0 when the Auto command is chosen and 1, 2 or 3 for the X, Y or Z command; only
        /// the level-two command receives it.
        /// </summary>
        public int EnforceAxis
        {
            set { enforceAxis.CurrentValue = value; }
            get { return enforceAxis.CurrentValue; }
        }

        public bool PreserveOriginal
        {
            get { return preserveOriginal.CurrentValue; }
            set { preserveOriginal.CurrentValue = value; }
        }
        #endregion

        /// <summary>
        /// On enabling, builds a fresh panel from the static values and sets group visibility
        /// directly, because the object initializer sets the level before the combo's ValueChanged
        /// handler is attached. On disabling, the panel's current values are saved back to the
        /// statics. A disabling call expects an earlier enabling call, since optionsGroup is
        /// assigned only in the enabling branch.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new CaeIcepakSimplifyOptionsPanel(optionsPanel, this)
                {
                    PointsOnArc = pointsOnArc,
                    LengthThreshold = lengthThreshold,
                    SimplifyLevel = startingLevel,
                    FacetQuality = facetQuality,
                };
                optionsGroup.UpdateValuesUponEnabling();
            }
            else
            {
                pointsOnArc = optionsGroup.PointsOnArc;
                lengthThreshold = optionsGroup.LengthThreshold;
                startingLevel = optionsGroup.SimplifyLevel;
                facetQuality = optionsGroup.FacetQuality;
            }
            // Attaches the level combo handler on enabling and detaches it on disabling, so it is
            // live only while the panel is in use.
            optionsGroup.InitializeHandlers(enable);
        }

        private void CaeIcepakSimplifyComplete_Update(object sender, EventArgs e)
        {
        }

        private void CaeIcepakSimplifyComplete_Execute(object sender, UICommandEventArgs e)
        {
        }

        #region Level Checks

        /// <summary>
        /// Runs the level-three command in stages. The callback rebuilds the facet displays and
        /// records a UI undo step that pairs the state captured before the command with the state
        /// after it, so undo and redo swap the facet list. Overlays are then redrawn from the new
        /// list. Any exception makes the method return false, and DoSimplify ignores that result.
        /// </summary>
        private bool LevelThree()
        {
            try
            {
                // GetState copies the list, so the Clear inside UpdateFacetDisplays leaves this
                // earlier snapshot intact.
                var oldState = GetState();
                var command = new IcepakSimplifyLevelThreeCommand(Window, selectionList, optionsGroup.FacetQuality);
                Session.Current.ExecuteCommandInStages(command,
                    delegate
                    {
                        UpdateFacetDisplays();
                        UIStateChangeHelper.AddUIStateUndoAction(this, oldState, GetState());
                        return true;
                    });
                UpdateOverlayDisplay();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Returns early when the state does not change, so each event and command handler is
        /// attached once and detached once; without this, enabling twice would subscribe every
        /// handler twice.
        /// </summary>
        public override bool IsEnabled
        {
            set
            {
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;
                var host = Window;

                // Each persistent option gets the new enabled state, on enabling and on disabling
                // alike.
                cleanup.TransferValue(this, value);
                split.TransferValue(this, value);
                randomizeColors.TransferValue(this, value);
                enforceAxis.TransferValue(this, value);
                preserveOriginal.TransferValue(this, value);

                if (value)
                    host.PreselectionHitListChanged += Window_PreselectionHitlistChanged;
                else
                    host.PreselectionHitListChanged -= Window_PreselectionHitlistChanged;

                if (value)
                    UndoManager.Instance.PositionChanged += Instance_PositionChanged;
                else
                    UndoManager.Instance.PositionChanged -= Instance_PositionChanged;

                // Binds each toggle command to its Execute and Update handlers while enabled and
                // unbinds them on disabling; the clean-up, split, random-colour and
                // preserve-original command names are the same strings their options are stored
                // under.
                UICommandHelper.SetCommandHandlers("CaeIcepakSimplifyCleanUp", CaeIcepakSimplifyCleanUp_Execute, CaeIcepakSimplifyCleanUp_Update, value);
                UICommandHelper.SetCommandHandlers("CaeIcepakSimplifySplit", CaeIcepakSimplifySplit_Exceute, CaeIcepakSimplifySplit_Update, value);
                UICommandHelper.SetCommandHandlers("CaeIcepakSimplifyRandomizeColors", CaeIcepakSimplifyRandomizeColors_Execute, CaeIcepakSimplifyRandomizeColors_Update, value);

                UICommandHelper.SetCommandHandlers("CaeIcepakSimplifyAxisAlignmentAuto", CaeIcepakSimplifyAxisAlignmentAuto_Execute, CaeIcepakSimplifyAxisAlignmentAuto_Update, value);
                UICommandHelper.SetCommandHandlers("CaeIcepakSimplifyAxisAlignmentX", CaeIcepakSimplifyAxisAlignmentX_Execute, CaeIcepakSimplifyAxisAlignmentX_Update, value);
                UICommandHelper.SetCommandHandlers("CaeIcepakSimplifyAxisAlignmentY", CaeIcepakSimplifyAxisAlignmentY_Execute, CaeIcepakSimplifyAxisAlignmentY_Update, value);
                UICommandHelper.SetCommandHandlers("CaeIcepakSimplifyAxisAlignmentZ", CaeIcepakSimplifyAxisAlignmentZ_Execute, CaeIcepakSimplifyAxisAlignmentZ_Update, value);

                UICommandHelper.SetCommandHandlers("CaeIcepakSimplifyPreserveOriginal", CaeIcepakSimplifyPreserveOriginal_Execute, CaeIcepakSimplifyPreserveOriginal_Update, value);
            }
            get { return base.IsEnabled; }
        }

        /// <summary>
        /// Each Execute handler does nothing while the tool is not active; otherwise it flips or
        /// sets its option.
        /// </summary>
        private void CaeIcepakSimplifyRandomizeColors_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            RandomizeColors = !RandomizeColors;
        }

        /// <summary>
        /// Shown checked only when both random colours and split are on, and greyed out while split
        /// is off; the stored RandomizeColors value is not touched here. For example, with
        /// RandomizeColors true and Split false the command shows unchecked and disabled.
        /// </summary>
        private void CaeIcepakSimplifyRandomizeColors_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var uiCommand = (UICommand) sender;
            uiCommand.Checked = RandomizeColors && Split;
            uiCommand.Enabled = Split;
        }

        /// <summary>
        /// Flipping Split also changes how the random-colours command is shown, through that
        /// command's Update handler.
        /// </summary>
        private void CaeIcepakSimplifySplit_Exceute(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            Split = !Split;
        }

        private void CaeIcepakSimplifySplit_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var uiCommand = (UICommand) sender;
            uiCommand.Checked = Split;
        }

        private void CaeIcepakSimplifyCleanUp_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            Cleanup = !Cleanup;
        }

        private void CaeIcepakSimplifyCleanUp_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var uiCommand = (UICommand)sender;
            uiCommand.Checked = Cleanup;
        }

        /// <summary>
        /// The four alignment commands act as one radio group: each Execute writes its own value,
        /// and each Update checks its command only when EnforceAxis equals that value.
        /// </summary>
        private void CaeIcepakSimplifyAxisAlignmentAuto_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            EnforceAxis = 0;
        }

        private void CaeIcepakSimplifyAxisAlignmentAuto_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var uiCommand = (UICommand) sender;
            uiCommand.Checked = EnforceAxis == 0;
        }

        private void CaeIcepakSimplifyAxisAlignmentX_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            EnforceAxis = 1;
        }

        private void CaeIcepakSimplifyAxisAlignmentX_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var uiCommand = (UICommand) sender;
            uiCommand.Checked = EnforceAxis == 1;
        }

        private void CaeIcepakSimplifyAxisAlignmentY_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            EnforceAxis = 2;
        }

        private void CaeIcepakSimplifyAxisAlignmentY_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var uiCommand = (UICommand) sender;
            uiCommand.Checked = EnforceAxis == 2;
        }

        private void CaeIcepakSimplifyAxisAlignmentZ_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            EnforceAxis = 3;
        }

        private void CaeIcepakSimplifyAxisAlignmentZ_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var uiCommand = (UICommand) sender;
            uiCommand.Checked = EnforceAxis == 3;
        }

        private void CaeIcepakSimplifyPreserveOriginal_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            PreserveOriginal = !PreserveOriginal;
        }

        /// <summary>
        /// Greyed out at level three, since the command built by LevelThree takes no
        /// preserve-original flag.
        /// </summary>
        private void CaeIcepakSimplifyPreserveOriginal_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var uiCommand = (UICommand) sender;
            uiCommand.Checked = PreserveOriginal;
            uiCommand.Enabled = !IsLevel3();
        }

        #region StartClick

        /// <summary>
        /// With nothing under the cursor the tool resets. Otherwise GetValidEvaluation maps a hit
        /// face to its parent body, and a mesh or anything else that is not a nominal body is
        /// ignored. The single body is simplified alone and the list is cleared afterwards, so each
        /// click is a separate run.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            var selPoint = ((IHasSelection)CurrentContext).PreselectionPoint;
            if (selPoint.IsEmpty)
            {
                OnReset();
                return;
            }

            var body = GetValidEvaluation(selPoint.Target) as INominalBody;
            if (body == null)
                return;

            selectionList.Add(body);
            Window.ActiveView.IsTransientGeometryDimmed = true;
            DoSimplify();
            selectionList.Clear();
        }
        #endregion

        #region SelectClick/BoxSelect

        /// <summary>
        /// Removes nominal bodies from the window selection first, then runs one simplify over all
        /// the passed evaluations together and clears the list afterwards.
        /// </summary>
        public void BoxSelectBodies(ICollection<IEvaluation> bodies)
        {
            CleanUpSelection();
            foreach (var body in bodies)
            {
                selectionList.Add(body as INominalBody);
            }
            DoSimplify();
            selectionList.Clear();
        }
        #endregion

        #region GetSimplifyCommand

        /// <summary>
        /// Picks the command by comparing the combo's display string with the resource-based level
        /// names; any value other than levels zero to two, level three included, goes to
        /// LevelThree. Level zero takes only the preserve-original flag, level one adds clean-up,
        /// split and random colours, and level two adds axis alignment, points on arc and length
        /// threshold. Every branch returns true.
        /// </summary>
        private bool DoSimplify()
        {
            if (optionsGroup.SimplifyLevel == CaeIcepakSimplifyOptionsPanel.LevelNames.Level0)
            {
                var command = new IcepakSimplifyLevelZeroCommand(Window, selectionList, PreserveOriginal);
                Session.Current.ExecuteCommand(command);
                return true;
            }
            if (optionsGroup.SimplifyLevel == CaeIcepakSimplifyOptionsPanel.LevelNames.Level1)
            {
                var command = new IcepakSimplifyLevelOneCommand(Window, selectionList, Cleanup, Split, RandomizeColors, PreserveOriginal);
                Session.Current.ExecuteCommand(command);
                return true;
            }
            if (optionsGroup.SimplifyLevel == CaeIcepakSimplifyOptionsPanel.LevelNames.Level2)
            {
                var command = new IcepakSimplifyLevelTwoCommand(Window, selectionList, Cleanup, Split, RandomizeColors, EnforceAxis, optionsGroup.PointsOnArc, optionsGroup.LengthThreshold, PreserveOriginal);
                Session.Current.ExecuteCommand(command);
                return true;
            }
            LevelThree();
            return true;
        }
        #endregion

        #region Level Three

        /// <summary>
        /// Rebuilds the list from every body of the current part that is not suppressed, is an
        /// Icepak body and passes the level-three geometry check, not only from the bodies just
        /// simplified. Without a current part the list is left unchanged.
        /// </summary>
        private void UpdateFacetDisplays()
        {
            var part = CurrentPartHelper.GetCurrentPart(Window);
            if (part == null)
                return;
            var selBodies = part.WalkAllBodies.Filter<INominalBody>(nomBody => !SuppressAttributeHelper.IsSuppressed(nomBody) && IcepakBodyHelper.IsIcepakBody(nomBody) && FindFixHelper.IsLevelThreeIcepakGeometry(nomBody, out _)).ToList();
            facetDisplays.Clear();
            foreach (var nomBody in selBodies)
            {
                if(nomBody == null)
                    break;
                var instancedBody = nomBody;
                var masterBody = instancedBody.GetMaster();
                IList<double> vertices;
                IList<int> triangleIndices;
                var index = 0;
                var triCount = 0;

                // Facets each body's solid at the panel's facet quality with the identity matrix.
                // The returned vertices and triangle indices build a display on the master body,
                // which the overlay paints light blue.
                var cppTracker = new CopyTracker(TrackerOptions.None);
                ((ISolidBodyInternal) ((IBodyForm) instancedBody.Form).Body).IcepakFacets(cppTracker, optionsGroup.FacetQuality,
                    Matrix.Identity, out index, out vertices, out triCount, out triangleIndices);
                
                var test = IcepackBodyDisplay.Create(masterBody, vertices.ToArray(), triangleIndices.ToArray());
                var overlay = new OverlayAppearance(null, Color.LightBlue, null, test);
                var display = new Level3Display(instancedBody, overlay);
                facetDisplays.Add(display);
            }
        }

        /// <summary>
        /// Clears every overlay the tracker set, then sets one for each display whose body is not
        /// deleted, has an Icepak aspect and has one of the six listed object types. Other
        /// level-three bodies stay in the list but get no overlay.
        /// </summary>
        private void UpdateOverlayDisplay()
        {
            overlayAppearanceTracker.Clear(Window);
            foreach (var display in facetDisplays)
            {
                if(((IDeleteStateProvider)display.Body).IsDeleted || !(IcepakBodyHelper.TryGetIcepakBodyAspect(display.Body, out var aspect)))
                    continue;
                if (aspect.ObjectType == IcepakObjectType.VelocityInlet ||
                    aspect.ObjectType == IcepakObjectType.Interior ||
                    aspect.ObjectType == IcepakObjectType.Opening ||
                    aspect.ObjectType == IcepakObjectType.Symmetry ||
                    aspect.ObjectType == IcepakObjectType.Periodic ||
                    aspect.ObjectType == IcepakObjectType.PressureOutlet)
                {
                    overlayAppearanceTracker.SetOverlayAppearance(Window, display.Body, display.Display);
                }
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Writes back a copy of the window selection with every nominal body removed, leaving
        /// faces and other items selected.
        /// </summary>
        private void CleanUpSelection()
        {
            var newSelection = new List<IEvaluation>(((IHasSelection)CurrentContext).Selection);
            newSelection.RemoveItems(eval => eval is INominalBody);
            ((IHasSelection)CurrentContext).Selection = newSelection;
        }

        /// <summary>
        /// Reads the panel's combo, so it needs InitializeToolOptions to have built the panel
        /// first.
        /// </summary>
        public bool IsLevel3()
        {
            return optionsGroup.SimplifyLevel == CaeIcepakSimplifyOptionsPanel.LevelNames.Level3;
        }

        #endregion

        private partial class CaeIcepakSimplifyOptionsPanel
        {
            /// <summary>
            /// One group holds the level combo and one group serves each level; only the chosen
            /// level's group is visible.
            /// </summary>
            private readonly SimplifyTypePanelGroup typeGroup;

            private readonly LevelZeroPanelGroup levelZeroGroup;
            private readonly LevelOnePanelGroup levelOneGroup;
            private readonly LevelTwoPanelGroup levelTwoGroup;
            private readonly LevelThreePanelGroup levelThreeGroup;

            /// <summary>
            /// Every group is built on the same dynamic panel and tied to the handler passed in.
            /// </summary>
            public CaeIcepakSimplifyOptionsPanel(IDynamicToolOptionsPanel panel, BaseToolHandler handler)
            {
                typeGroup = new SimplifyTypePanelGroup(panel, handler);
                levelZeroGroup = new LevelZeroPanelGroup(panel, handler);
                levelOneGroup = new LevelOnePanelGroup(panel, handler);
                levelTwoGroup = new LevelTwoPanelGroup(panel, handler);
                levelThreeGroup = new LevelThreePanelGroup(panel, handler);
            }

            #region Properties
            public int PointsOnArc
            {
                get
                {
                    return levelTwoGroup.PointsOnArc;
                }
                set { levelTwoGroup.PointsOnArc = value; }
            }

            public double LengthThreshold
            {
                get { return levelTwoGroup.LengthThreshold; }
                set { levelTwoGroup.LengthThreshold = value; }
            }

            public string SimplifyLevel
            {
                // The combo's display string, which is compared with the LevelNames strings to
                // choose the level.
                get { return typeGroup.LevelInput.Value; }
                set { typeGroup.LevelInput.Value = value; }
            }

            public int FacetQuality
            {
                get { return levelThreeGroup.FacetLevel; }
                set { levelThreeGroup.FacetLevel = value; }
            }
            #endregion
      
            #region Handlers
            /// <summary>
            /// Shows the group of the chosen level and hides the other three; a value matching no
            /// level name hides all four. For example, choosing the level-two string shows only the
            /// points-on-arc and length-threshold inputs.
            /// </summary>
            private void LevelInputOnValueChanged(object sender, EventArgs eventArgs)
            {
                    if (SimplifyLevel == LevelNames.Level0)
                    {
                        levelZeroGroup.Visible = true;
                        levelOneGroup.Visible = false;
                        levelTwoGroup.Visible = false;
                        levelThreeGroup.Visible = false;
                        return;
                    }
                    if (SimplifyLevel == LevelNames.Level1)
                    {
                        levelZeroGroup.Visible = false;
                        levelOneGroup.Visible = true;
                        levelTwoGroup.Visible = false;
                        levelThreeGroup.Visible = false;
                        return;
                    }
                    if (SimplifyLevel == LevelNames.Level2)
                    {
                        levelZeroGroup.Visible = false;
                        levelOneGroup.Visible = false;
                        levelTwoGroup.Visible = true;
                        levelThreeGroup.Visible = false;
                        return;
                    }
                    if (SimplifyLevel == LevelNames.Level3)
                    {
                        levelZeroGroup.Visible = false;
                        levelOneGroup.Visible = false;
                        levelTwoGroup.Visible = false;
                        levelThreeGroup.Visible = true;
                        return;
                    }
                    levelZeroGroup.Visible = false;
                    levelOneGroup.Visible = false;
                    levelTwoGroup.Visible = false;
                    levelThreeGroup.Visible = false;
            }

            /// <summary>
            /// Called with true after the panel is built and with false when the tool options are
            /// torn down.
            /// </summary>
            public void InitializeHandlers(bool enabled)
            {
                if (enabled)
                {
                    typeGroup.LevelInput.ValueChanged += LevelInputOnValueChanged;
                }
                else
                {
                    typeGroup.LevelInput.ValueChanged -= LevelInputOnValueChanged;
                }
            }
            #endregion

            #region Methods
            /// <summary>
            /// Same visibility logic as the combo handler. It runs once on enabling because the
            /// level was set in the object initializer, before the handler was attached.
            /// </summary>
            public void UpdateValuesUponEnabling()
            {
                    if (SimplifyLevel == LevelNames.Level0)
                    {
                        levelZeroGroup.Visible = true;
                        levelOneGroup.Visible = false;
                        levelTwoGroup.Visible = false;
                        levelThreeGroup.Visible = false;
                        return;
                    }
                    if (SimplifyLevel == LevelNames.Level1)
                    {
                        levelZeroGroup.Visible = false;
                        levelOneGroup.Visible = true;
                        levelTwoGroup.Visible = false;
                        levelThreeGroup.Visible = false;
                        return;
                    }
                    if (SimplifyLevel == LevelNames.Level2)
                    {
                        levelZeroGroup.Visible = false;
                        levelOneGroup.Visible = false;
                        levelTwoGroup.Visible = true;
                        levelThreeGroup.Visible = false;
                        return;
                    }
                    if (SimplifyLevel == LevelNames.Level3)
                    {
                        levelZeroGroup.Visible = false;
                        levelOneGroup.Visible = false;
                        levelTwoGroup.Visible = false;
                        levelThreeGroup.Visible = true;
                        return;
                    }
                    levelZeroGroup.Visible = false;
                    levelOneGroup.Visible = false;
                    levelTwoGroup.Visible = false;
                    levelThreeGroup.Visible = false;
            }
            #endregion

            /// <summary>
            /// Taken from resources, so the level is matched by its localized text; the combo lists
            /// these four strings in order from zero to three.
            /// </summary>
            public struct LevelNames
            {
                public static readonly string Level0 = Properties.Resources.IcepakSimplifyLevelZeroOption;
                public static readonly string Level1 = Properties.Resources.IcepakSimplifyLevelOneOption;
                public static readonly string Level2 = Properties.Resources.IcepakSimplifyLevelTwoOption;
                public static readonly string Level3 = Properties.Resources.IcepakSimplifyLevelThreeOption;
            }

            internal sealed class SimplifyTypePanelGroup : DynamicToolOptionsPanelGroupBuilder
            {
                private readonly IComboOption<string> levelInput;

                public SimplifyTypePanelGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler) : base(panel)
                {
                    var levels = new List<string> { LevelNames.Level0, LevelNames.Level1, LevelNames.Level2, LevelNames.Level3 };
                    levelInput = CreateComboInput(SubItems, () => Properties.Resources.IcepakSimplifyTypeComboMenuTitle, levels, handler, 0);
                }

                protected override string HeaderText
                {
                    get { return Properties.Resources.IcepakSimplifyOptionsGroupTitle; }
                }

                protected override Image HeaderImage
                {
                    get { return Properties.ImageResources.ToolOptionsHeader16; }
                }

                public IComboOption<string> LevelInput
                {
                    get { return levelInput; }
                }
            }

            internal sealed class LevelZeroPanelGroup : DynamicToolOptionsPanelGroupBuilder
            {

                public LevelZeroPanelGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler) : base(panel)
                {
                    // Created under the same command name as the preserve-original option and its
                    // handlers.
                    var checkBox = CreateCheckBox("CaeIcepakSimplifyPreserveOriginal", false);
                    SubItems.Add(checkBox);
                }
                protected override string HeaderText
                {
                    get { return Properties.Resources.IcepakSimplifyLevelZeroOptionsGroupTitle; }
                }

                protected override Image HeaderImage
                {
                    get { return Properties.ImageResources.ToolOptionsHeader16; }
                }
            }

            internal sealed class LevelOnePanelGroup : DynamicToolOptionsPanelGroupBuilder
            {
                // Level one takes no parameters: the group is its header only (shown while level one is chosen).
                public LevelOnePanelGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler) : base(panel)
                {
                }

                protected override string HeaderText
                {
                    get { return Properties.Resources.IcepakSimplifyLevelOneOptionsGroupTitle; }
                }

                protected override Image HeaderImage
                {
                    get { return Properties.ImageResources.ToolOptionsHeader16; }
                }
            }

            internal sealed class LevelTwoPanelGroup : DynamicToolOptionsPanelGroupBuilder
            {
                private INumericInputOption pointsOnArc;
                private INumericInputOption lengthThreshold;

                /// <summary>
                /// Points on arc is a positive-integer text input and length threshold a percentage
                /// input, at sub-item positions 0 and 1.
                /// </summary>
                public LevelTwoPanelGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler) : base(panel)
                {
                    int index = 0;
                    pointsOnArc = CreateTextInput(SubItems, OptionValueType.PositiveInteger, () => Properties.Resources.IcepakSimplifyPointsOnArc, handler, index++);
                    lengthThreshold = CreateTextInput(SubItems, OptionValueType.Percentage, () => Properties.Resources.IcepakSimplifyLengthThreshold, handler, index++);
                }

                protected override string HeaderText
                {
                    get { return Properties.Resources.IcepakSimplifyLevelTwoOptionsGroupTitle; }
                }

                protected override Image HeaderImage
                {
                    get { return Properties.ImageResources.ToolOptionsHeader16; }
                }

                /// <summary>
                /// The input stores a double, and Convert.ToInt32 rounds to the nearest integer
                /// with halves going to the even neighbour, so 2.5 reads as 2 and 3.5 as 4.
                /// </summary>
                public int PointsOnArc
                {
                    get { return Convert.ToInt32(pointsOnArc.Value); }
                    set { pointsOnArc.SetValue(Convert.ToDouble(value)); }
                }

                public double LengthThreshold
                {
                    get { return lengthThreshold.Value; }
                    set { lengthThreshold.SetValue(value); }
                }
            }

            /// <summary>
            /// A label above a slider whose integer value is the facet quality used both by the
            /// level-three command and by UpdateFacetDisplays.
            /// </summary>
            internal sealed class LevelThreePanelGroup : DynamicToolOptionsPanelGroupBuilder
            {
                private ISliderOption<int> facetQualitySlider;
                private ILabelOption facetQualityLabel;

                public LevelThreePanelGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler) : base(panel)
                {
                    facetQualityLabel = CreateLabel(() => Properties.Resources.IcepakSimplifyFacetQualityOption);
                    facetQualitySlider = CreateSlider(handler, 0);
                    SubItems.Add(facetQualityLabel);
                    SubItems.Add(facetQualitySlider);
                }

                protected override string HeaderText
                {
                    get { return Properties.Resources.IcepakSimplifyLevelThreeOptionsGroupTitle; }
                }

                protected override Image HeaderImage
                {
                    get { return Properties.ImageResources.ToolOptionsHeader16; }
                }

                public int FacetLevel
                {
                    get { return facetQualitySlider.Value; }
                    set { facetQualitySlider.Value = value; }
                }
            }
        }

        #region IToolGuide
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
        }

        private void CaeIcepakSimplifySelect_Update(object sender, EventArgs e)
        {
        }

        private void CaeIcepakSimplifySelect_Execute(object sender, UICommandEventArgs e)
        {
        }
        #endregion

        #region IToolHandler
        /// <summary>
        /// Draws the preview surface and returns true when one exists; otherwise it draws nothing
        /// and returns false.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            if (previewSurface != null)
            {
                previewSurface.Render(graphics, pixelSize, highLight);
                return true;
            }
            return false;
        }

        public bool Locked
        {
            get { return false; }
        }

        public event EventHandler Reset;
        /// <summary>
        /// Raises Reset before clearing the selection list, so listeners run while the list still
        /// holds its bodies.
        /// </summary>
        public void OnReset()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
            selectionList.Clear();
        }
        #endregion

        #region Static
        /// <summary>
        /// Passes each evaluation through GetValidEvaluation and keeps only the non-null results.
        /// </summary>
        protected static ICollection<IEvaluation> GetValidEvaluations(ICollection<IEvaluation> evals)
        {
            var selEvaluations = new Set<IEvaluation>();
            foreach (var eval in evals)
            {
                var validEval = GetValidEvaluation(eval);
                if (validEval != null)
                    selEvaluations.Add(validEval);
            }
            return selEvaluations;
        }

        /// <summary>
        /// Bodies and meshes are returned unchanged, a face is replaced by its parent, and anything
        /// else gives null; for example, clicking a face of a body yields that body.
        /// </summary>
        protected static IEvaluation GetValidEvaluation(IEvaluation eval)
        {
            if (eval is INominalBody || eval is IMesh)
                return eval;

            var face = eval as INominalFace;
            return face != null ? face.Parent : null;
        }
        #endregion

        #region hint

        public override string Hint
        {
            get { return Properties.HintResources.CaeIcepakSimplifySelect; }
        }

        /// <summary>
        /// Undo snapshot of the facet display list. The setter copies the list it is given, so
        /// later Clear and Add calls on the handler's list leave the snapshot unchanged.
        /// </summary>
        public class HandlerUndoState : IUIState
        {
            List<Level3Display> facetDisplays;
            internal List<Level3Display> FacetDisplays 
            {
                get { return facetDisplays; }
                set { facetDisplays = new List<Level3Display>(value); }
            }
            
            public string Name 
            { 
                // A fixed name that identifies this handler's state.
                get { return "CaeIcepakSimplifyHandler"; } 
            }
        }

        public HandlerUndoState GetState()
        {
            // Goes through the copying setter, so the returned state owns its own list.
            return new HandlerUndoState { FacetDisplays = facetDisplays };
        }

        /// <summary>
        /// Copies the snapshot's list, so later edits to the handler's list cannot alter a state
        /// held for undo. Overlays are not redrawn here; UpdateOverlayDisplay does that.
        /// </summary>
        public void RestoreState(HandlerUndoState state)
        {
            facetDisplays =  new List<Level3Display>(state.FacetDisplays);
        }

        #endregion
        
        private void SetCommandHandlers(bool add)
        {
             UICommandHelper.SetCommandHandlers("CaeIcepakSimplifySelect", CaeIcepakSimplifySelect_Execute, CaeIcepakSimplifySelect_Update, add);
             UICommandHelper.SetCommandHandlers("CaeIcepakSimplifyComplete", CaeIcepakSimplifyComplete_Execute, CaeIcepakSimplifyComplete_Update, add);
        }

        /// <summary>
        /// While the tool is enabled, passes each preselection change to
        /// ToolHelper.UpselectFacesToBodies, in line with StartClick working on whole bodies.
        /// </summary>
        private void Window_PreselectionHitlistChanged(object sender, PreselectionHitListEventArgs e)
        {
            ToolHelper.UpselectFacesToBodies(e);
        }

        /// <summary>
        /// Redraws overlays from the current facet list whenever the undo position moves, skipping
        /// bodies that undo or redo left deleted.
        /// </summary>
        private void Instance_PositionChanged(object sender, EventArgs e)
        {
            UpdateOverlayDisplay();
        }

        /// <summary>
        /// Pairs a level-three body with its overlay. Equals compares only the bodies' monikers, so
        /// two entries for the same body are equal whatever their overlays.
        /// </summary>
        public class Level3Display
        {
            public INominalBody Body { get; set; }
            public OverlayAppearance Display { get; set; }
            public Level3Display(INominalBody body, OverlayAppearance display)
            {
                Body = body;
                Display = display;
            }
            
            public bool Equals(Level3Display otherDisplay)
            {
                return Body.Moniker.Equals(otherDisplay.Body.Moniker);
            }
        }
    }
}
