/*
 * Builds the pull tool's extended and expanded option panels and reports the tool's current state
 * as hint text. ToolState picks a resource string from the current Action, and for some actions
 * also from the selection or the active puller. Each Initialize method builds its controls into
 * one panel group when enable is true, keeps some containers and inputs in fields, sets its
 * initialized flag and then calls UpdateHudPanel. When enable is false the flag is cleared, and
 * the expanded version also detaches its two value-changed handlers. IsExpanded calls
 * UpdateCommonOptionsVisibility only when its value actually changes.
 */
using Unity;
using OblaLio.Commands;
using OblaLio.Controls;
using OblaLio.Journal;
using OblaLio.UICommands;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    internal partial class PullTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, OblaLio.IContextMenu, ICustomCursor, IUndoableState<PullTool.HandlerUndoState>, ICustomSelectionType, OblaLio.Commands.IHasRulerDimension, IHasToolHints, ICustomSelectionBucket, ISupportToolComplete, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, ICustomRenderAfterSelection, IHasMinimalInfo
    {
        /// <summary>
        /// Backing field for IsExpanded. Writing it directly would skip the
        /// UpdateCommonOptionsVisibility call that the property setter makes.
        /// </summary>
        private bool _isExpanded;

        /// <summary>
        /// This command and the next three are placed, in this order, into the command list that
        /// InitializeExtendedOptions builds for pullOptionsButton.
        /// </summary>
        private readonly OblaLio.UICommands.UICommand pullAddCommand;

        private readonly OblaLio.UICommands.UICommand pullCutCommand;

        private readonly OblaLio.UICommands.UICommand pullIndependentCommand;

        private readonly OblaLio.UICommands.UICommand pullNewSurfaceBodyCommand;

        private readonly OblaLio.UICommands.UICommand pullToolSubDProportionalCommand;

        /// <summary>
        /// Vertical container whose SubItems list is passed to CreateCommandListInput, so the
        /// combo's items live inside it.
        /// </summary>
        private IOptionGroup pullOptionsContainer;

        /// <summary>
        /// Length input for the chamfer apex offset. It is built hidden with a minimum and starting
        /// value of 0, and its ValueChanged handler is attached and detached by
        /// InitializeExpandedOptions.
        /// </summary>
        private INumericInputOption apexOffsetInputHud;

        /// <summary>
        /// Angle input placed inside advancedSmtOptions. InitializeExpandedOptions sets it to 0.0
        /// when building it.
        /// </summary>
        private INumericInputOption angleInputHud;

        /// <summary>
        /// Curvature-typed radius input. Its value and enabled state are read from
        /// UserSettings.Default at the moment it is built.
        /// </summary>
        private INumericInputOption proportionalRadiusInput;

        /// <summary>
        /// Holds the Smt pull-sheet, dimension and hem buttons plus angleInputHud. The whole group
        /// is created hidden.
        /// </summary>
        private IOptionGroup advancedSmtOptions;

        /// <summary>
        /// Holds the CreateRulerDimension toggle button in the extended panel.
        /// </summary>
        private IOptionGroup rullerContainer;

        /// <summary>
        /// First row of edge buttons (fillet and chamfer) in the extended panel.
        /// </summary>
        private IOptionGroup pullEdgeContainer1;

        /// <summary>
        /// Second row of edge buttons (extrude, copy, pivot) in the extended panel.
        /// </summary>
        private IOptionGroup pullEdgeContainer2;

        /// <summary>
        /// Holds the EditAsVariableRadiusFillet and ReverseRoundOrder buttons in the extended
        /// panel.
        /// </summary>
        private IOptionGroup roundContainer;

        /// <summary>
        /// The three round-transition buttons in the extended panel. advancedPullFilletMiniToolbar
        /// holds the same three commands in the expanded panel.
        /// </summary>
        private IOptionGroup pullFilletContainer;

        /// <summary>
        /// Expanded-panel row with the same three round-transition buttons as pullFilletContainer.
        /// </summary>
        private IOptionGroup advancedPullFilletMiniToolbar;

        /// <summary>
        /// Holds the SubD extrude and proportional checkboxes and the indented radius input.
        /// </summary>
        private IOptionGroup subDOptions;

        /// <summary>
        /// Public combo holding the four pull option commands. It is assigned only when the
        /// extended options are built with enable set to true.
        /// </summary>
        public IComboExtendedOption<OblaLio.UICommands.UICommand> pullOptionsButton;

        private SmtToolPersonality smtPersonality;

        private readonly System.Collections.Generic.List<string> editOffsetValues;

        private bool stickyThinOptions;

        private bool? isThinEnabled;

        private bool natextinited;

        /// <summary>
        /// These cursor fields are static, so every PullTool instance shares the same objects.
        /// </summary>
        private static OblaLio.ColorCursor pullDirectionCursor;

        private static OblaLio.ColorCursor pullSweepCursor;

        private static OblaLio.ColorCursor pullDraftCursor;

        private static OblaLio.ColorCursor pullUpToCursor;

        private static OblaLio.ColorCursor pullRotateCursor;

        private static OblaLio.ColorCursor pullScaleCursor;

        private static OblaLio.ColorCursor anchorCursor;

        private double? debugDragIncrementStartTime;

        private double debugDragTotalTime;

        private int debugDragSteps;

        private bool forceHandleRebuild;

        private readonly System.Collections.Generic.List<OblaLio.UICommands.UICommand> toolGuideAltButtonGroupCommands;

        private PullToolOptionsPanel optionsPanel;

        private PullToolProxy lastProxy;

        private IPuller activePuller;

        private OblaLio.Commands.PullResults pullResults;

        private readonly PullTool.PullModeManager pullMode;

        private PullSelectionCache selectionCache;

        private bool altKeyPressed;

        private bool ctrlKeyPressed;

        private bool isOnlyPreselection;

        private bool commandResult;

        private string statusLabelText;

        private bool allowSpecialResultsEnclosureSelection;

        private readonly PullToolOptions options;

        private OffsetBaselineRenderer offsetBaselineRenderer;

        private MirrorFaceRenderer mirrorRenderer;

        private CompositeRelationshipRenderer compositeRelationshipRenderer;

        private readonly OblaLio.Flag refilteringSelection;

        private OblaLio.Flag handlingSelectionChanged;

        private TransformSelectMode transformSelectMode;

        private PullSelectMode internalPullSelectMode;

        private bool internalIsStickyUpTo;

        private readonly OblaLio.Flag rulerDimensionIgnoreSelectionChanged;

        private AxisDialog axisDialog;

        private SheetMetalEdgeDialog smtEdgeDialog;

        private OblaLio.WatchSettingsProperty watchProperty;

        private OblaLio.Geometry.Point3D? handleCenter;

        private System.Collections.Generic.List<System.Collections.Generic.ICollection<OblaLio.IEvaluation>> boxSelectedGroups;

        /// <summary>
        /// Readonly, so it is set only during construction and fixes CommandName for the life of
        /// the instance.
        /// </summary>
        private readonly bool isSrEnclosureEdit;

        private bool faceFaceRoundFirst;

        private readonly PullTool.PullToolContextFactory contextFactory;

        private bool chamferDistanceDistanceMode;

        private System.Collections.Generic.IList<OblaLio.UICommands.UICommand> minimalToolGuideCommands;

        /// <summary>
        /// Returns one of two fixed names, chosen only by isSrEnclosureEdit.
        /// </summary>
        public string CommandName
        {
            get
            {
                if (isSrEnclosureEdit)
                {
                    return "SpecialResultsEnclosureEditTool";
                }
                return "PullTool";
            }
        }

        /// <summary>
        /// Maps Action to a hint string; every branch returns a value. A few actions look further,
        /// at the current selection or at the type and flags of ActivePuller.
        /// </summary>
        public string ToolState
        {
            get
            {
                switch (Action)
                {
                    // Extrude and ExtrudeDirection share the same checks below.
                    case PullAction.Extrude:
                    case PullAction.ExtrudeDirection:
                        // When there is no context the datum-axis check is skipped. Any datum axis
                        // in the selection wins over the symmetric option: extruding with an axis
                        // selected and PullSymetric on still reports the slot state.
                        if (CurrentContext != null && CurrentContext.Selection.Any((IEvaluation e) => {
                            return e is OblaLio.IDatumAxis;
                        }))
                        {
                            return OblaLio.Properties.SubToolHintResources.PullToolStateSlot;
                        }
                        if (Options.PullSymetric)
                        {
                            // This state comes from a literal string, not from
                            // SubToolHintResources as the other branches do.
                            return "Pull - Symmetric";
                        }
                        return OblaLio.Properties.SubToolHintResources.PullToolStateExtrude;
                    case PullAction.Revolve:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateRevolve;
                    case PullAction.Draft:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateDraft;
                    case PullAction.Sweep:
                        // Only a VariableSweepPuller changes the sweep hint; any other puller, or
                        // null, gets the plain sweep state.
                        if (ActivePuller is VariableSweepPuller)
                        {
                            return OblaLio.Properties.SubToolHintResources.PullToolStateVarSecSweep;
                        }
                        return OblaLio.Properties.SubToolHintResources.PullToolStateSweep;
                    case PullAction.Fillet:
                    case PullAction.Chamfer:
                        {
                            // Copied into a local so the type test and the cast below both work on
                            // the same puller reference.
                            IPuller activePuller = ActivePuller;
                            FilletPuller filletPuller;
                            // filletPuller ends up null when the puller is not a FilletPuller. A
                            // chamfer-flagged FilletPuller wins here before the variable-round
                            // checks run.
                            if ((filletPuller = ((activePuller is FilletPuller) ? ((FilletPuller)activePuller) : null)) != null && filletPuller.IsChamfer)
                            {
                                return OblaLio.Properties.SubToolHintResources.PullToolStateChamfer;
                            }
                            if (filletPuller != null)
                            {
                                // Either flag is enough. A fillet puller with 2 handles reports
                                // the variable-round state even when IsVariableFillet is false.
                                if (filletPuller.IsVariableFillet || filletPuller.Handles.Count > 1)
                                {
                                    return OblaLio.Properties.SubToolHintResources.PullToolStateVariableRound;
                                }
                            }
                            // Also reached when the puller is not a FilletPuller at all. The
                            // Chamfer action with such a puller reports the fillet state, not the
                            // chamfer one.
                            return OblaLio.Properties.SubToolHintResources.PullToolStateFillet;
                        }
                    case PullAction.Cylinder:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateCylinder;
                    case PullAction.Sphere:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateSphere;
                    case PullAction.Torus:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateTorus;
                    case PullAction.Cone:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateCone;
                    case PullAction.Helix:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateHelix;
                    case PullAction.Scale:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateScale;
                    // Laminar and ordinary edge extrusion report the same state.
                    case PullAction.ExtrudeLaminarEdge:
                    case PullAction.ExtrudeEdge:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateExtrudeEdge;
                    case PullAction.PivotEdge:
                        return OblaLio.Properties.SubToolHintResources.PullToolStatePivotEdge;
                    case PullAction.CopyEdge:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateCopyEdge;
                    case PullAction.OffsetEdge:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateOffsetEdge;
                    // Uses the same slot resource as an extrude whose selection holds a datum
                    // axis.
                    case PullAction.SlotAxis:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateSlot;
                    case PullAction.ExtendCurve:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateExtendCurve;
                    case PullAction.PullSheetMetalEdge:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateSmtEdge;
                    case PullAction.SheetMetalFold:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateSmtFold;
                    case PullAction.Offset:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateOffset;
                    case PullAction.CopyOffset:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateCopyOffset;
                    case PullAction.OffsetThin:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateOffsetThin;
                    case PullAction.ModifyThin:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateModifyThin;
                    case PullAction.Thicken:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateThicken;
                    case PullAction.ThickenSymmetric:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateThickenSymmetric;
                    // Any action not listed above falls back to the default state string.
                    default:
                        return OblaLio.Properties.SubToolHintResources.PullToolStateDefault;
                }
            }
        }

        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                // Returning early on an unchanged value stops a repeated set from running the
                // visibility update again.
                if (_isExpanded == value)
                    return;
                _isExpanded = value;
                // Runs after the field is updated, so the visibility update sees the new value.
                UpdateCommonOptionsVisibility();
            }
        }

        public IList<OblaLio.UICommands.UICommand> GestureHints { get; private set; }

        /// <summary>
        /// Set to true once the extended controls are built, and back to false when
        /// InitializeExtendedOptions is called with enable false.
        /// </summary>
        protected bool IsExtendedInitialized { get; set; }

        /// <summary>
        /// Set to true once the expanded controls are built, and back to false when
        /// InitializeExpandedOptions is called with enable false.
        /// </summary>
        protected bool IsExpandedInitialized { get; set; }

        /// <summary>
        /// With enable true, builds one group with the command combo and the ruler, edge, round and
        /// transition rows in that order, then refreshes the HUD. With enable false, it only clears
        /// the flag.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                var dynamicToolOptionsPanelGroup = extended.CreateGroup(true);
                // The order here sets the order of the entries in the combo list.
                var pullOptions = new System.Collections.ObjectModel.Collection<OblaLio.UICommands.UICommand>
                {
                    pullAddCommand,
                    pullCutCommand,
                    pullIndependentCommand,
                    pullNewSurfaceBodyCommand
                };
                pullOptionsContainer = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                // The combo is created against pullOptionsContainer's item list with a label
                // function that returns an empty string.
                pullOptionsButton = dynamicToolOptionsPanelGroup.CreateCommandListInput(pullOptionsContainer.SubItems, () => "", pullOptions, this, 0, 0, true);
                // Loads the same command collection into the combo right after it is created.
                pullOptionsButton.UpdateItems(pullOptions);
                // Each container is added to the group only after its own sub-items are filled, so
                // the group order matches the order of these blocks.
                dynamicToolOptionsPanelGroup.SubItems.Add(pullOptionsContainer);
                rullerContainer = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                // Toggle style, unlike the default-style buttons in the rows below.
                rullerContainer.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("CreateRulerDimension", OptionButtonStyle.Toggle));
                dynamicToolOptionsPanelGroup.SubItems.Add(rullerContainer);
                pullEdgeContainer1 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                pullEdgeContainer1.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("PullFilletEdge", OptionButtonStyle.Default));
                pullEdgeContainer1.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("PullChamferEdge", OptionButtonStyle.Default));
                dynamicToolOptionsPanelGroup.SubItems.Add(pullEdgeContainer1);
                pullEdgeContainer2 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                pullEdgeContainer2.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("ExtrudeEdge", OptionButtonStyle.Default));
                pullEdgeContainer2.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("PullCopyEdge", OptionButtonStyle.Default));
                pullEdgeContainer2.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("PullPivotEdge", OptionButtonStyle.Default));
                dynamicToolOptionsPanelGroup.SubItems.Add(pullEdgeContainer2);
                roundContainer = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                roundContainer.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("EditAsVariableRadiusFillet", OptionButtonStyle.Default));
                roundContainer.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("ReverseRoundOrder", OptionButtonStyle.Default));
                dynamicToolOptionsPanelGroup.SubItems.Add(roundContainer);
                pullFilletContainer = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                pullFilletContainer.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("RoundTransitionSweepAround", OptionButtonStyle.Default));
                pullFilletContainer.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("RoundTransitionSweepOnMiter", OptionButtonStyle.Default));
                pullFilletContainer.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("RoundTransitionMiterBlended", OptionButtonStyle.Default));
                dynamicToolOptionsPanelGroup.SubItems.Add(pullFilletContainer);
                // Marks the extended controls as built; UpdateHudPanel then runs with the flag
                // already true.
                IsExtendedInitialized = true;
                UpdateHudPanel();
                return;
            }
            // Only the flag is cleared. The containers and pullOptionsButton keep their
            // references, and nothing is removed from the panel.
            IsExtendedInitialized = false;
        }

        /// <summary>
        /// Does nothing for either value of enable.
        /// </summary>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        /// <summary>
        /// With enable true, builds a single vertical root group, fills it with rows of buttons,
        /// checkboxes and inputs in order, adds it to the panel group, and refreshes the HUD. With
        /// enable false, it detaches the apex offset and radius handlers and clears the flag.
        /// </summary>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                // The group that receives the finished root container at the end of this branch.
                var dynamicToolOptionsPanelGroup = expandedOptionsPanel.CreateGroup(true);
                // Root vertical container; each row built below is appended to it in turn.
                var optionGroup = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                var optionGroup2 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                // First row: five default-style buttons covering thicken, maintain offset,
                // symmetric, measure and mass properties.
                optionGroup2.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("PullToolThickenSurfaces", OptionButtonStyle.Default));
                optionGroup2.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("PullToolMaintainOffset", OptionButtonStyle.Default));
                optionGroup2.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("PullSymmetric", OptionButtonStyle.Default));
                optionGroup2.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("MeasureToolDriven", OptionButtonStyle.Default));
                optionGroup2.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("MassProperties", OptionButtonStyle.Default));
                optionGroup.SubItems.Add(optionGroup2);
                var optionGroup3 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                optionGroup3.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("PullFilletEdge", OptionButtonStyle.Default));
                optionGroup3.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("PullChamferEdge", OptionButtonStyle.Default));
                optionGroup.SubItems.Add(optionGroup3);
                var optionGroup4 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                optionGroup4.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("ExtrudeEdge", OptionButtonStyle.Default));
                optionGroup4.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("PullCopyEdge", OptionButtonStyle.Default));
                optionGroup4.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("PullPivotEdge", OptionButtonStyle.Default));
                optionGroup.SubItems.Add(optionGroup4);
                var optionGroup5 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                // Same two round buttons as roundContainer in the extended panel, but here they
                // are not stored in a field.
                optionGroup5.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("EditAsVariableRadiusFillet", OptionButtonStyle.Default));
                optionGroup5.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("ReverseRoundOrder", OptionButtonStyle.Default));
                optionGroup.SubItems.Add(optionGroup5);
                var optionGroup6 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                optionGroup6.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("ToggleSmoothVariableFillet", OptionButtonStyle.Default));
                optionGroup.SubItems.Add(optionGroup6);
                // Unlike the surrounding rows, this one is kept in a field.
                advancedPullFilletMiniToolbar = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                advancedPullFilletMiniToolbar.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("RoundTransitionSweepAround", OptionButtonStyle.Default));
                advancedPullFilletMiniToolbar.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("RoundTransitionSweepOnMiter", OptionButtonStyle.Default));
                advancedPullFilletMiniToolbar.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("RoundTransitionMiterBlended", OptionButtonStyle.Default));
                optionGroup.SubItems.Add(advancedPullFilletMiniToolbar);
                var optionGroup7 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                // The four draft choices use the Radio style.
                optionGroup7.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("DraftNoSplit", OptionButtonStyle.Radio));
                optionGroup7.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("DraftDefaultSide", OptionButtonStyle.Radio));
                optionGroup7.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("DraftOtherSide", OptionButtonStyle.Radio));
                optionGroup7.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("DraftBothSides", OptionButtonStyle.Radio));
                optionGroup.SubItems.Add(optionGroup7);
                var optionGroup8 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                // Toggle button followed by five checkboxes, each created with false as its
                // starting state.
                var button = dynamicToolOptionsPanelGroup.CreateButton("PullToolShowBlendTakeoffVectors", OptionButtonStyle.Toggle);
                var checkBoxOption = dynamicToolOptionsPanelGroup.CreateCheckBox("RotationalBlend", false);
                var checkBoxOption2 = dynamicToolOptionsPanelGroup.CreateCheckBox("PeriodicBlend", false);
                var checkBoxOption3 = dynamicToolOptionsPanelGroup.CreateCheckBox("BlendCreateRuledSurfaces", false);
                var checkBoxOption4 = dynamicToolOptionsPanelGroup.CreateCheckBox("BlendCreateSweptBlend", false);
                var checkBoxOption5 = dynamicToolOptionsPanelGroup.CreateCheckBox("BlendClockIt", false);
                optionGroup8.SubItems.AddRange(new IOption[]
                {
                    button,
                    checkBoxOption,
                    checkBoxOption2,
                    checkBoxOption3,
                    checkBoxOption4,
                    checkBoxOption5
                });
                optionGroup.SubItems.Add(optionGroup8);
                var optionGroup9 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                var checkBoxOption6 = dynamicToolOptionsPanelGroup.CreateCheckBox("RevolveHelix", false);
                var checkBoxOption7 = dynamicToolOptionsPanelGroup.CreateCheckBox("PullToolHelixHandedness", false);
                // The rotational rib checkbox is added only when IsDisco is false. In both
                // branches the helix handedness checkbox is indented under RevolveHelix.
                if (!OblaLio.ApplicationHelper.Instance.IsDisco)
                {
                    var checkBoxOption8 = dynamicToolOptionsPanelGroup.CreateCheckBox("PullToolRotationalRib", false);
                    optionGroup9.SubItems.AddRange(new IOption[]
                    {
                        checkBoxOption6,
                        dynamicToolOptionsPanelGroup.CreateIndentedContainer(checkBoxOption7),
                        checkBoxOption8
                    });
                }
                else
                {
                    optionGroup9.SubItems.AddRange(new IOption[]
                    {
                        checkBoxOption6,
                        dynamicToolOptionsPanelGroup.CreateIndentedContainer(checkBoxOption7)
                    });
                }
                optionGroup.SubItems.Add(optionGroup9);
                var optionGroup10 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                optionGroup10.SubItems.Add(dynamicToolOptionsPanelGroup.CreateCheckBox("SweepNormal", false));
                optionGroup10.SubItems.Add(dynamicToolOptionsPanelGroup.CreateCheckBox("SweepScale", false));
                optionGroup.SubItems.Add(optionGroup10);
                var optionGroup11 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                // Two radio buttons for hole handling when scaling, each created with null as its
                // second argument.
                optionGroup11.SubItems.Add(dynamicToolOptionsPanelGroup.CreateRadioButton("PullScaleResizeHoles", null));
                optionGroup11.SubItems.Add(dynamicToolOptionsPanelGroup.CreateRadioButton("PullScalePreserveHoles", null));
                optionGroup.SubItems.Add(optionGroup11);
                var optionGroup12 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                optionGroup12.SubItems.Add(dynamicToolOptionsPanelGroup.CreateCheckBox("ReverseChamferStop", false));
                // Created directly inside optionGroup12's item list, just after the
                // ReverseChamferStop checkbox.
                apexOffsetInputHud = dynamicToolOptionsPanelGroup.CreateTextInput(optionGroup12.SubItems, OptionValueType.Length, () => OblaLio.Properties.Resources.PullChamferApexOffsetLabel, this, 1, 0, false, false, null, null);
                // Clamps the apex offset input at 0 from below.
                apexOffsetInputHud.MinimumValue = 0.0;
                ((IOption)apexOffsetInputHud).Visible = false;
                ((IValueOption<double>)apexOffsetInputHud).Value = 0.0;
                ((IValueOption<double>)apexOffsetInputHud).ValueChanged += apexOffsetInputHud_ValueChanged;
                optionGroup.SubItems.Add(optionGroup12);
                // Layout: one horizontal row holding a left column (pull-sheet buttons over
                // dimension buttons), a 3-unit spacer and a right column (hem buttons). The angle
                // input goes below that row.
                advancedSmtOptions = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                var optionGroup13 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                optionGroup13.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("SheetMetalPullSheetAuto", OptionButtonStyle.Default));
                optionGroup13.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("SheetMetalPullSheetInside", OptionButtonStyle.Default));
                optionGroup13.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("SheetMetalPullSheetOutside", OptionButtonStyle.Default));
                optionGroup13.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("SheetMetalPullSheetOffset", OptionButtonStyle.Default));
                var optionGroup14 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                optionGroup14.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("SmtPullSheetDimensionAuto", OptionButtonStyle.Default));
                optionGroup14.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("SmtPullSheetDimensionInside", OptionButtonStyle.Default));
                optionGroup14.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("SmtPullSheetDimensionOutside", OptionButtonStyle.Default));
                var optionGroup15 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                optionGroup15.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("SmtCreateHemInside", OptionButtonStyle.Default));
                optionGroup15.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("SmtCreateHemOutside", OptionButtonStyle.Default));
                var optionGroup16 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                var optionGroup17 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                var optionGroup18 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                // Stacks the pull-sheet row above the dimension row in the left column.
                optionGroup17.SubItems.Add(optionGroup13);
                optionGroup17.SubItems.Add(optionGroup14);
                optionGroup18.SubItems.Add(optionGroup15);
                optionGroup16.SubItems.Add(optionGroup17);
                // Spacer between the left and right columns of the Smt row.
                var labelOption = dynamicToolOptionsPanelGroup.CreateHorizontalSpacer(3);
                optionGroup16.SubItems.Add(labelOption);
                optionGroup16.SubItems.Add(optionGroup18);
                advancedSmtOptions.SubItems.Add(optionGroup16);
                // Added to advancedSmtOptions after the button row, so it appears below the
                // columns.
                angleInputHud = dynamicToolOptionsPanelGroup.CreateTextInput(advancedSmtOptions.SubItems, OptionValueType.Angle, () => OblaLio.Properties.Resources.SmtPullAngleLabel, this, 0, 0, false, false, null, null);
                // Starts the angle at 0.0 each time the expanded options are built.
                angleInputHud.SetValue(0.0);
                ((IOption)advancedSmtOptions).Visible = false;
                optionGroup.SubItems.Add(advancedSmtOptions);
                // SubD group: extrude checkbox, proportional checkbox, then the radius input
                // inside an indented container.
                subDOptions = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                subDOptions.SubItems.Add(dynamicToolOptionsPanelGroup.CreateCheckBox("PullToolSubDExtrude", false));
                var checkBoxOption9 = dynamicToolOptionsPanelGroup.CreateCheckBox("PullToolSubDProportional", false);
                var optionGroup19 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                // Built inside optionGroup19, which is then wrapped in an indented container below
                // the proportional checkbox.
                proportionalRadiusInput = dynamicToolOptionsPanelGroup.CreateTextInput(optionGroup19.SubItems, OptionValueType.Curvature, () => OblaLio.Properties.NameResources.Radius, this, 0, 0, false, false, null, null);
                ((IValueOption<double>)proportionalRadiusInput).Value = UserSettings.Default.SubDProportionalRadius;
                ((IOption)proportionalRadiusInput).Enabled = UserSettings.Default.SubDProportionalMode;
                ((IValueOption<double>)proportionalRadiusInput).ValueChanged += ProportionalRadiusInput_ValueChanged;
                var item = dynamicToolOptionsPanelGroup.CreateIndentedContainer(optionGroup19);
                subDOptions.SubItems.AddRange(new IOption[]
                {
                    checkBoxOption9,
                    item
                });
                optionGroup.SubItems.Add(subDOptions);
                ((IOptionGroup)dynamicToolOptionsPanelGroup).SubItems.Add(optionGroup);
                // Marks the expanded controls as built before UpdateHudPanel runs.
                IsExpandedInitialized = true;
                UpdateHudPanel();
                return;
            }
            ((IValueOption<double>)apexOffsetInputHud).ValueChanged -= apexOffsetInputHud_ValueChanged;
            ((IValueOption<double>)proportionalRadiusInput).ValueChanged -= ProportionalRadiusInput_ValueChanged;
            // Only the flag and the two handlers change; the option fields keep their references.
            IsExpandedInitialized = false;
        }
    }
}
