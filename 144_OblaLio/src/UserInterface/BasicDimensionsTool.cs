/*
 * Runs a step-based tool that places basic dimensions on a feature in an interaction window, with
 * all selection, hint and step logic delegated to a BasicDimensionsHandler. A static constructor
 * builds one shared set of tool-guide commands, each tagged with a BasicDimensionsToolStep, and
 * InitializeToolGuideDialog adds only the button groups the handler reports as applicable before
 * asking it to set its first step. While the tool is enabled, every command's Execute and Update
 * events are routed to this instance: Execute copies the clicked command's tag into handler.Step,
 * and Update recomputes each command's Enabled and Checked state from that step. Enabling also
 * feeds the window's preselection changes into the handler and pushes this tool as a selection
 * post-filter; disabling undoes both.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Create the ToolGuide Tool explicitly
    /// </summary>
    internal class BasicDimensionsTool : WindowTool, ISelectionPostFilter, IHasToolHints, IToolGuide, ICustomSelection
    {
        /// <summary>
        /// BasicDimensionsHandler
        /// </summary>
        private readonly BasicDimensionsHandler handler;

        #region Commands

        /// <summary>
        /// Every command created in the static constructor is appended here in creation order;
        /// SetCommandHandlers and UncheckAllCommands walk only this list, so a command left out of
        /// it would never have its Execute and Update handlers wired and would never be unchecked.
        /// </summary>
        private static List<OblaLio.UICommands.UICommand> toolGuideCommands;
        /// <summary>
        /// Each array field below holds one button group, and its UICommand objects are the same
        /// objects held in toolGuideCommands, so Enabled or Checked set through one is seen through
        /// the other.
        /// </summary>
        private static OblaLio.UICommands.UICommand[] placeAnnotationPlaneCommands;
        private static OblaLio.UICommands.UICommand[] selectPatternMemberCommands;
        private static OblaLio.UICommands.UICommand[] selectCompositeFeatureFaceCommands;
        /// <summary>
        /// Read by position in InitializeToolGuideDialog: index 0 is linear step X, 1 is linear
        /// step Y and 2 is circular step angle, so the creation order below must not change.
        /// </summary>
        private static OblaLio.UICommands.UICommand[] placePatternStepsCommands;
        /// <summary>
        /// Read by position: index 0 is the radius command and index 1 is the width command.
        /// </summary>
        private static OblaLio.UICommands.UICommand[] placeCompositeFeatureDimensionsCommands;
        /// <summary>
        /// Read by position: index 0 is distance to axis X, 1 is Y and 2 is Z.
        /// </summary>
        private static OblaLio.UICommands.UICommand[] placeDistanceToAxisXYZCommands;
        private static OblaLio.UICommands.UICommand[] selectDatumTargetsSetMemberCommands;
        private static OblaLio.UICommands.UICommand[] placeDatumTargetsSetStepsCommands;
        /// <summary>
        /// Read by position: index 0 is X, 1 is Y and 2 is Z.
        /// </summary>
        private static OblaLio.UICommands.UICommand[] placeXYZCommands;
        /// <summary>
        /// Read by position: index 0 is U, 1 is V and 2 is W.
        /// </summary>
        private static OblaLio.UICommands.UICommand[] placeUVWCommands;
        /// <summary>
        /// Holds the single finishing command tagged Complete, which InitializeToolGuideDialog adds
        /// to every dialog as the last group.
        /// </summary>
        private static OblaLio.UICommands.UICommand[] completeCommand;

        /// <summary>
        /// A static constructor runs once per type before first use, so every BasicDimensionsTool
        /// instance shares these command objects and whatever Enabled and Checked state was last
        /// written to them.
        /// </summary>
        static BasicDimensionsTool()
        {
            // The list is created before any AddRange below, since each group is appended to it as
            // soon as its array exists.
            toolGuideCommands = new List<OblaLio.UICommands.UICommand>();

            // Each AddRange assigns the group's array field and appends its members in the same
            // expression, keeping the field and the shared list pointing at identical objects.
            toolGuideCommands.AddRange
            (
                placeAnnotationPlaneCommands = new[] {
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        // The Tag is the step that
                                                        // BasicDimensionsToolStep_Execute writes into
                                                        // handler.Step when this button is clicked; Enabled
                                                        // starts true here and keeps that value, because the
                                                        // Update switch has no case for this tag.
                                                        CommandName = "BasicDimensionsPlaceAnnotationPlane",
                                                        Image = OblaLio.Properties.ImageResources.PlaceAnnotationPlane,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceAnnotationPlaneText,
                                                        Hint = OblaLio.Properties.Resources.PlaceAnnotationPlaneHint,
                                                        Tag = BasicDimensionsToolStep.PlaceAnnotationPlane
                                                    }
                                                }
            );

            // Group offered only when the handler's feature is an IPatternFeature.
            toolGuideCommands.AddRange
            (
                selectPatternMemberCommands = new[] {
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        // Its step counts as a selection step, so while it
                                                        // is current isNotInit is false and the placement
                                                        // commands are disabled.
                                                        CommandName = "BasicDimensionsSelectPatternMember",
                                                        Image = OblaLio.Properties.ImageResources.SelectFace,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.SelectPatternMemberText,
                                                        Hint = OblaLio.Properties.Resources.SelectPatternMemberHint,
                                                        Tag = BasicDimensionsToolStep.SelectPatternMember
                                                    }
                                                }
            );

            // Group offered only when handler.IsCompositeFeature is true.
            toolGuideCommands.AddRange
            (
                selectCompositeFeatureFaceCommands = new[] {
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        // Also a selection step: while it is current,
                                                        // placement commands are disabled by isNotInit.
                                                        CommandName = "BasicDimensionsSelectCompositeFeatureFace",
                                                        Image = OblaLio.Properties.ImageResources.SelectFace,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.SelectCompositeFeatureFaceText,
                                                        Hint = OblaLio.Properties.Resources.SelectCompositeFeatureFaceHint,
                                                        Tag = BasicDimensionsToolStep.SelectCompositeFeatureFace
                                                    }
                                                }
            );

            // Three commands in a fixed order that InitializeToolGuideDialog relies on when it
            // picks them by index.
            toolGuideCommands.AddRange
            (
                placePatternStepsCommands = new[] {
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        // The first entry of the pattern-steps array, picked
                                                        // as placePatternStepsCommands[0].
                                                        CommandName = "BasicDimensionsPlaceLinearPatternStepX",
                                                        Image = OblaLio.Properties.ImageResources.BasicDimensionPatternStepX,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceLinearPatternStepXText,
                                                        Hint = OblaLio.Properties.Resources.PlaceLinearPatternStepXHint,
                                                        Tag = BasicDimensionsToolStep.PlaceLinearPatternStepX
                                                    },
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        CommandName = "BasicDimensionsPlaceLinearPatternStepY",
                                                        Image = OblaLio.Properties.ImageResources.BasicDimensionPatternStepY,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceLinearPatternStepYText,
                                                        Hint = OblaLio.Properties.Resources.PlaceLinearPatternStepYHint,
                                                        Tag = BasicDimensionsToolStep.PlaceLinearPatternStepY
                                                    },
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        CommandName = "BasicDimensionsPlaceCircularPatternStepAngle",
                                                        Image = OblaLio.Properties.ImageResources.BasicDimensionPatternStepAngle,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceCircularPatternStepAngleText,
                                                        Hint = OblaLio.Properties.Resources.PlaceCircularPatternStepAngleHint,
                                                        Tag = BasicDimensionsToolStep.PlaceCircularPatternStepAngle
                                                    }
                                                }
            );

            // Radius first and width second; the dialog code picks them by index 0 and 1.
            toolGuideCommands.AddRange
            (
                placeCompositeFeatureDimensionsCommands = new[] {
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        // Enabled in Update only when the step is past
                                                        // selection and the handler's radius flag for the
                                                        // planar evaluation is true.
                                                        CommandName = "BasicDimensionsPlaceCompositeFeatureRadius",
                                                        Image = OblaLio.Properties.ImageResources.BasicRadiusDimension,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceCompositeFeatureRadiusText,
                                                        Hint = OblaLio.Properties.Resources.PlaceCompositeFeatureRadiusHint,
                                                        Tag = BasicDimensionsToolStep.PlaceCompositeFeatureRadius
                                                    },
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        CommandName = "BasicDimensionsPlaceCompositeFeatureWidth",
                                                        Image = OblaLio.Properties.ImageResources.BasicDimensionWidth,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceCompositeFeatureWidthText,
                                                        Hint = OblaLio.Properties.Resources.PlaceCompositeFeatureWidthHint,
                                                        Tag = BasicDimensionsToolStep.PlaceCompositeFeatureWidth
                                                    }
                                                }
            );

            // Three axis-distance commands in X, Y, Z order, picked by index in
            // InitializeToolGuideDialog.
            toolGuideCommands.AddRange
            (
                placeDistanceToAxisXYZCommands = new[] {
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        // Enabled in Update by its own per-axis
                                                        // planar-evaluation flag from the handler, not by a
                                                        // shared flag.
                                                        CommandName = "BasicDimensionsPlaceDistanceToAxisX",
                                                        Image = OblaLio.Properties.ImageResources.BasicDimensionParallelToX,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceDistanceToXText,
                                                        Hint = OblaLio.Properties.Resources.PlaceDistanceToXHint,
                                                        Tag = BasicDimensionsToolStep.PlaceDistanceToAxisX
                                                    },
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        CommandName = "BasicDimensionsPlaceDistanceToAxisY",
                                                        Image = OblaLio.Properties.ImageResources.BasicDimensionParallelToY,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceDistanceToYText,
                                                        Hint = OblaLio.Properties.Resources.PlaceDistanceToYHint,
                                                        Tag = BasicDimensionsToolStep.PlaceDistanceToAxisY
                                                    },
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        CommandName = "BasicDimensionsPlaceDistanceToAxisZ",
                                                        Image = OblaLio.Properties.ImageResources.BasicDimensionParallelToZ,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceDistanceToZText,
                                                        Hint = OblaLio.Properties.Resources.PlaceDistanceToZHint,
                                                        Tag = BasicDimensionsToolStep.PlaceDistanceToAxisZ
                                                    }
                                                }
            );

            // Added to the dialog together with the datum-targets step group, both under
            // CanShowBasicDimensionsDatumTargetsSetStepAngle.
            toolGuideCommands.AddRange
            (
                selectDatumTargetsSetMemberCommands = new[] {
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        // Another selection step: it keeps isNotInit false
                                                        // while current, which disables the placement
                                                        // commands.
                                                        CommandName = "BasicDimensionsSelectDatumTargetsSetMember",
                                                        Image = OblaLio.Properties.ImageResources.SelectDatumTarget,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.SelectDatumTargetsSetMemberText,
                                                        Hint = OblaLio.Properties.Resources.SelectDatumTargetsSetMemberHint,
                                                        Tag = BasicDimensionsToolStep.SelectDatumTargetsSetMember
                                                    }
                                                }
            );

            // Single command whose Update enabling uses the same
            // CanShowBasicDimensionsDatumTargetsSetStepAngle flag that decides whether the group
            // is shown at all.
            toolGuideCommands.AddRange
            (
                placeDatumTargetsSetStepsCommands = new[] {
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        // Enabled only once the current step is neither Init
                                                        // nor one of the three selection steps.
                                                        CommandName = "BasicDimensionsPlaceDatumTargetsSetStepAngle",
                                                        Image = OblaLio.Properties.ImageResources.BasicDimensionDatumTargetsSetStepAngle,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceDatumTargetsSetStepAngleText,
                                                        Hint = OblaLio.Properties.Resources.PlaceDatumTargetsSetStepAngleHint,
                                                        Tag = BasicDimensionsToolStep.PlaceDatumTargetsSetStepAngle
                                                    }
                                                }
            );

            // X, Y, Z commands, picked by index 0, 1 and 2 when building the dialog.
            toolGuideCommands.AddRange
            (
                placeXYZCommands = new[] {
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        CommandName = "BasicDimensionsPlaceX",
                                                        Image = OblaLio.Properties.ImageResources.BasicDimensionX,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceXText,
                                                        Hint = OblaLio.Properties.Resources.PlaceXHint,
                                                        Tag = BasicDimensionsToolStep.PlaceX
                                                    },
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        CommandName = "BasicDimensionsPlaceY",
                                                        Image = OblaLio.Properties.ImageResources.BasicDimensionY,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceYText,
                                                        Hint = OblaLio.Properties.Resources.PlaceYHint,
                                                        Tag = BasicDimensionsToolStep.PlaceY
                                                    },
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        CommandName = "BasicDimensionsPlaceZ",
                                                        Image = OblaLio.Properties.ImageResources.BasicDimensionZ,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceZText,
                                                        Hint = OblaLio.Properties.Resources.PlaceZHint,
                                                        Tag = BasicDimensionsToolStep.PlaceZ
                                                    }
                                                }
            );

            // U, V, W commands, picked by index 0, 1 and 2 when building the dialog.
            toolGuideCommands.AddRange
            (
                placeUVWCommands = new[] {
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        CommandName = "BasicDimensionsPlaceU",
                                                        Image = OblaLio.Properties.ImageResources.BasicDimensionU,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceUText,
                                                        Hint = OblaLio.Properties.Resources.PlaceUHint,
                                                        Tag = BasicDimensionsToolStep.PlaceU
                                                    },
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        CommandName = "BasicDimensionsPlaceV",
                                                        Image = OblaLio.Properties.ImageResources.BasicDimensionV,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceVText,
                                                        Hint = OblaLio.Properties.Resources.PlaceVHint,
                                                        Tag = BasicDimensionsToolStep.PlaceV
                                                    },
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        CommandName = "BasicDimensionsPlaceW",
                                                        Image = OblaLio.Properties.ImageResources.BasicDimensionW,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.PlaceWText,
                                                        Hint = OblaLio.Properties.Resources.PlaceWHint,
                                                        Tag = BasicDimensionsToolStep.PlaceW
                                                    }
                                                }
            );

            // Appended last so it sits at the end of toolGuideCommands as well.
            toolGuideCommands.AddRange
            (
                completeCommand = new[] {
                                                    new OblaLio.UICommands.UICommand
                                                    {
                                                        // Update always keeps this command enabled, whatever
                                                        // the current step.
                                                        CommandName = "BasicDimensionsOK",
                                                        Image = OblaLio.Properties.ImageResources.Complete32,
                                                        Enabled = true,
                                                        Text = OblaLio.Properties.Resources.BasicDimensionsOKText,
                                                        Hint = OblaLio.Properties.Resources.BasicDimensionsOKHint,
                                                        Tag = BasicDimensionsToolStep.Complete
                                                    }
                                                }
            );
        }

        #endregion Commands


        /// <summary>
        /// Constructor BasicDimensionsTool
        /// </summary>
        public BasicDimensionsTool(IInteractionWindow window, OblaLio.IFeature feature)
            : base(window)
        {
            // The handler is built per tool instance from the window, the feature and this tool,
            // and every later query in this class reads its flags and Step.
            this.handler = new BasicDimensionsHandler(window, feature, this);
        }

        /// <summary>
        /// Check if selection is allowed
        /// </summary>
        public bool IsValid(OblaLio.IEvaluation target, bool preselection)
        {
            // Selection post-filter check; the target and the preselection flag are passed through
            // unchanged, so the handler alone decides what can be picked.
            return this.handler.IsValid(target, preselection);
        }

        /// <summary>
        /// Provide hint for Tool
        /// </summary>
        string IHasToolHints.Hint
        {
            get
            {
                // The hint is read from the handler on each access, so it follows whatever state
                // the handler is in at that moment.
                return this.handler.Hint;
            }
        }

        /// <summary>
        /// This function is called before the dialog is shown
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The annotation-plane group is offered only while the handler has no SheetContext.
            if (this.handler.SheetContext == null)
                dialog.AddButtonGroup(BasicDimensionsTool.placeAnnotationPlaneCommands, 1, 1);

            // Add Button Group for select feature pattern
            if (this.handler.Feature is IPatternFeature)
            {
                // Type test on the handler's feature, not on the constructor argument, so it
                // reflects whatever feature the handler exposes.
                dialog.AddButtonGroup(BasicDimensionsTool.selectPatternMemberCommands, 1, 1);
            }

            // Add Button Group of DatumTargetsSetStepAngle
            if (this.handler.CanShowBasicDimensionsDatumTargetsSetStepAngle)
            {
                // Member selection and the step-angle group are always added together and in this
                // order, under a single flag.
                dialog.AddButtonGroup(BasicDimensionsTool.selectDatumTargetsSetMemberCommands, 1, 1);
                // The same flag also drives this command's Enabled state in
                // BasicDimensionsToolStep_Update.
                dialog.AddButtonGroup(BasicDimensionsTool.placeDatumTargetsSetStepsCommands, 1, 1);
            }

            // Add Button Groups for select composite feature face and create composite feature basic dimensions
            if (this.handler.IsCompositeFeature)
            {
                // Add Button Group for select composite feature face
                dialog.AddButtonGroup(BasicDimensionsTool.selectCompositeFeatureFaceCommands, 1, 1);

                // Add Button Group for create composite feature basic dimensions
                List<OblaLio.UICommands.UICommand> compositeFeatureDimensions = new List<OblaLio.UICommands.UICommand>();
                // Each applicable dimension is picked by its fixed index from the shared array;
                // the list is rebuilt on every call, so no state carries over between dialogs.
                if (this.handler.CanShowBasicDimensionsCompositeFeatureRadius)
                    compositeFeatureDimensions.Add(BasicDimensionsTool.placeCompositeFeatureDimensionsCommands[0]);
                if (this.handler.CanShowBasicDimensionsCompositeFeatureWidth)
                    compositeFeatureDimensions.Add(BasicDimensionsTool.placeCompositeFeatureDimensionsCommands[1]);

                // An empty group is never added; for example, if only the width flag is true the
                // group is [width] and its size argument is 1.
                if (compositeFeatureDimensions.Count > 0)
                    dialog.AddButtonGroup(compositeFeatureDimensions, compositeFeatureDimensions.Count, 1);
            }

            // Add Button Group for pattern steps
            List<OblaLio.UICommands.UICommand> patternSteps = new List<OblaLio.UICommands.UICommand>();
            // Dialog visibility uses CanShowBasicDimensions... flags, while Update's enabling uses
            // the separate ...OnPlanarEvaluation flags, so a shown button can still be disabled.
            if (this.handler.CanShowBasicDimensionsLinearPatternStepX)
                patternSteps.Add(BasicDimensionsTool.placePatternStepsCommands[0]);
            if (this.handler.CanShowBasicDimensionsLinearPatternStepY)
                patternSteps.Add(BasicDimensionsTool.placePatternStepsCommands[1]);
            if (this.handler.CanShowBasicDimensionsCircularPatternStepAngle)
                patternSteps.Add(BasicDimensionsTool.placePatternStepsCommands[2]);

            // With all three flags true the group holds X, Y and angle and is passed with size 3;
            // with none it is skipped.
            if (patternSteps.Count > 0)
                dialog.AddButtonGroup(patternSteps, patternSteps.Count, 1);

            // Add Button Group for distances to axis parallel to axes
            List<OblaLio.UICommands.UICommand> distanceToAxisXYZ = new List<OblaLio.UICommands.UICommand>();
            // Index 0 is the X-axis distance command, matching the static constructor's order.
            if (this.handler.CanShowBasicDimensionsDistanceToAxisX)
                distanceToAxisXYZ.Add(BasicDimensionsTool.placeDistanceToAxisXYZCommands[0]);
            if (this.handler.CanShowBasicDimensionsDistanceToAxisY)
                distanceToAxisXYZ.Add(BasicDimensionsTool.placeDistanceToAxisXYZCommands[1]);
            if (this.handler.CanShowBasicDimensionsDistanceToAxisZ)
                distanceToAxisXYZ.Add(BasicDimensionsTool.placeDistanceToAxisXYZCommands[2]);

            // Only the axes the handler allows end up in the group; for example X and Z alone give
            // a two-button group.
            if (distanceToAxisXYZ.Count > 0)
                dialog.AddButtonGroup(distanceToAxisXYZ, distanceToAxisXYZ.Count, 1);

            // Add Button Group for x, y, z
            List<OblaLio.UICommands.UICommand> xyz = new List<OblaLio.UICommands.UICommand>();
            // The X, Y and Z commands are filtered one by one, so any subset of the three can
            // appear.
            if (this.handler.CanShowBasicDimensionX)
                xyz.Add(BasicDimensionsTool.placeXYZCommands[0]);
            if (this.handler.CanShowBasicDimensionY)
                xyz.Add(BasicDimensionsTool.placeXYZCommands[1]);
            if (this.handler.CanShowBasicDimensionZ)
                xyz.Add(BasicDimensionsTool.placeXYZCommands[2]);

            // Skipped when the handler allows none of X, Y and Z.
            if (xyz.Count > 0)
                dialog.AddButtonGroup(xyz, xyz.Count, 1);

            // Add Button Group for u, V, W
            List<OblaLio.UICommands.UICommand> uvw = new List<OblaLio.UICommands.UICommand>();
            // The U, V and W commands are filtered the same way as X, Y and Z.
            if (this.handler.CanShowBasicDimensionU)
                uvw.Add(BasicDimensionsTool.placeUVWCommands[0]);
            if (this.handler.CanShowBasicDimensionV)
                uvw.Add(BasicDimensionsTool.placeUVWCommands[1]);
            if (this.handler.CanShowBasicDimensionW)
                uvw.Add(BasicDimensionsTool.placeUVWCommands[2]);

            // Skipped when the handler allows none of U, V and W.
            if (uvw.Count > 0)
                dialog.AddButtonGroup(uvw, uvw.Count, 1);

            // Add Button group corresponding to completion step
            dialog.AddButtonGroup(BasicDimensionsTool.completeCommand, 1, 1);

            // Set the first step now that the tool guide is initialized
            this.handler.SetFirstStep();
        }

        /// <summary>
        /// Always false, so the tool guide never treats this tool as locked.
        /// </summary>
        public bool Locked
        {
            // Constant result with no dependence on handler state.
            get
            {
                // This tool cannot be locked
                return false;
            }
        }

        /// <summary>
        /// Raised only by ResetToolGuide, with this tool as sender and empty arguments.
        /// </summary>
        public event EventHandler Reset;

        /// <summary>
        /// Lets code outside the tool ask the tool guide to reset by raising Reset.
        /// </summary>
        public void ResetToolGuide()
        {
            // With no subscribers the event field is null, so the null test makes the call do
            // nothing in that case.
            if (this.Reset != null)
                this.Reset(this, EventArgs.Empty);
        }


        /// <summary>
        /// Returns true if the point is possible to select in this tool.
        /// </summary>
        public bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            // Only Select and DisplayMouseWithPopup give true; every other selection type gives
            // false, and this method never returns null despite its nullable return type.
            if (customSelectionType == CustomSelectionType.Select || customSelectionType == CustomSelectionType.DisplayMouseWithPopup)
                return true;

            // Reached for every selection type other than the two accepted above.
            return false;
        }


        /// <summary>
        /// Enabling and disabling are where the tool wires and unwires itself from the shared
        /// commands, the handler and the window.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                // No extra state is kept here; the base class holds the flag.
                return base.IsEnabled;
            }
            // Order matters: base state first, then the handler, then command handlers, then
            // window hooks; disabling runs the same order with value false.
            set
            {
                // Setting the current value again returns at once, which stops SetCommandHandlers
                // and the PreselectionChanged subscription from attaching a second copy that would
                // make every event run twice.
                if (value == this.IsEnabled)
                    return;

                // Updated before the handler and commands are touched, so later reads of IsEnabled
                // already see the new value.
                base.IsEnabled = value;
                // The handler is switched on or off together with the tool through the base class.
                base.EnableHandler(this.handler, value);

                // Attaches this instance's Execute and Update handlers to every shared command
                // when enabling and detaches them when disabling.
                this.SetCommandHandlers(value);

                // Window hooks are added only on enable and removed only on disable.
                if (value)
                {
                    // Both an active InteractionWindow and this tool's Window are needed; when
                    // either is null, no subscription or post-filter push is made.
                    if (InteractionWindow.ActiveWindow != null && base.Window != null)
                    {
                        // Subscribing keeps handler.CurrentContextPreselection current; the
                        // following line requires the window to implement IHasSelectionPostFilters
                        // because of the direct cast.
                        base.Window.PreselectionChanged += PreselectionChanged;
                        ((IHasSelectionPostFilters)base.Window).PushSelectionPostFilter(this, true);
                    }
                }
                else
                {
                    // Same guard as on enable, so the removal and pop mirror the subscription and
                    // push made then.
                    if (InteractionWindow.ActiveWindow != null && base.Window != null)
                    {
                        // Removing the PreselectionChanged delegate stops the handler's
                        // preselection from being updated once the tool is disabled.
                        base.Window.PreselectionChanged -= PreselectionChanged;
                        ((IHasSelectionPostFilters)base.Window).PopSelectionPostFilter(this, true);
                    }
                }
            }
        }

        /// <summary>
        /// SetCommandHandlers
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            // The list is static, so handlers attach to commands shared by all tools, and each
            // enabled instance adds its own pair.
            foreach (var toolGuideCommand in toolGuideCommands)
            {
                // add is the new IsEnabled value passed by the setter.
                if (add)
                {
                    // Clicking any tool-guide button will now run BasicDimensionsToolStep_Execute
                    // on this instance.
                    toolGuideCommand.Execute += new OblaLio.UICommands.UICommandEventHandler(this.BasicDimensionsToolStep_Execute);
                    // Update events now recompute this command's Enabled and Checked state from
                    // handler.Step.
                    toolGuideCommand.Update += new EventHandler(this.BasicDimensionsToolStep_Update);
                }
                else
                {
                    // Removing with a freshly created delegate still detaches the earlier one,
                    // because delegate equality compares the target object and the method.
                    toolGuideCommand.Execute -= new OblaLio.UICommands.UICommandEventHandler(this.BasicDimensionsToolStep_Execute);
                    // Mirrors the Update subscription above, so a disabled instance no longer
                    // changes command states.
                    toolGuideCommand.Update -= new EventHandler(this.BasicDimensionsToolStep_Update);
                }
            }
        }

        /// <summary>
        /// BasicDimensionsToolStep_Execute
        /// </summary>
        private void BasicDimensionsToolStep_Execute(Object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            // Only an active tool reacts; since the commands are shared, this check stops an
            // inactive instance that still has handlers attached from changing its handler's step.
            if (!base.IsActive)
                return;

            // The sender is always a UICommand here, because SetCommandHandlers subscribes this
            // handler only on UICommand objects from toolGuideCommands.
            OblaLio.UICommands.UICommand uICommand = (OblaLio.UICommands.UICommand)sender;
            // The clicked command's tag becomes the handler's step; for example, clicking the
            // BasicDimensionsPlaceY button sets handler.Step to PlaceY.
            this.handler.Step = (BasicDimensionsToolStep)uICommand.Tag;
        }

        /// <summary>
        /// Recomputes one command's Enabled and Checked state from handler.Step; it returns early
        /// when the tool is not active, like Execute.
        /// </summary>
        private void BasicDimensionsToolStep_Update(Object sender, EventArgs e)
        {
            // An inactive tool leaves the shared command states as they are.
            if (!base.IsActive)
                return;

            // Same sender contract as in Execute.
            OblaLio.UICommands.UICommand uICommand = (OblaLio.UICommands.UICommand)sender;
            // isNotInit is false while the step is Init or one of the three selection steps, and
            // true for any other step; for example, Step = SelectPatternMember gives false, so
            // PlaceX is disabled while choosing a pattern member.
            bool isNotInit = this.handler.Step != BasicDimensionsToolStep.Init
                          && this.handler.Step != BasicDimensionsToolStep.SelectPatternMember
                          && this.handler.Step != BasicDimensionsToolStep.SelectCompositeFeatureFace
                          && this.handler.Step != BasicDimensionsToolStep.SelectDatumTargetsSetMember;

            // The command's own tag selects which enabling rule applies.
            BasicDimensionsToolStep tag = (BasicDimensionsToolStep)uICommand.Tag;
            // Each case sets Checked only when the tag equals the current step, so among commands
            // with a case at most one is checked at a time; a tag with no case, such as
            // PlaceAnnotationPlane, keeps its previous Enabled and Checked values.
            switch (tag)
            {
                // Init is always enabled and checked only while the handler is at Init.
                case BasicDimensionsToolStep.Init:
                    uICommand.Enabled = true;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                // Selection steps are enabled as soon as the step leaves Init, including while
                // another selection step is current, so the user can switch between selections.
                case BasicDimensionsToolStep.SelectPatternMember:
                    uICommand.Enabled = (this.handler.Step != BasicDimensionsToolStep.Init);
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                // Placement steps need both isNotInit and the handler's planar-evaluation flag;
                // for example, with Step = PlaceX and that flag true, this command is enabled but
                // not checked.
                case BasicDimensionsToolStep.PlaceLinearPatternStepX:
                    uICommand.Enabled = isNotInit && this.handler.CanShowPlacePatternStepBasicDimensionOnPlanarEvaluation;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                // Uses the same pattern-step flag as the X command, so the three pattern-step
                // buttons are enabled or disabled together.
                case BasicDimensionsToolStep.PlaceLinearPatternStepY:
                    uICommand.Enabled = isNotInit && this.handler.CanShowPlacePatternStepBasicDimensionOnPlanarEvaluation;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                // Also shares the pattern-step flag with the two linear commands.
                case BasicDimensionsToolStep.PlaceCircularPatternStepAngle:
                    uICommand.Enabled = isNotInit && this.handler.CanShowPlacePatternStepBasicDimensionOnPlanarEvaluation;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                // Same rule as the other selection steps: enabled whenever the step is not Init.
                case BasicDimensionsToolStep.SelectCompositeFeatureFace:
                    uICommand.Enabled = (this.handler.Step != BasicDimensionsToolStep.Init);
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                // Radius and width each have their own planar-evaluation flag, so either one can
                // be enabled without the other.
                case BasicDimensionsToolStep.PlaceCompositeFeatureRadius:
                    uICommand.Enabled = isNotInit && this.handler.CanShowPlaceCompositeFeatureRadiusBasicDimensionOnPlanarEvaluation;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                // Width uses its own flag, separate from the radius flag.
                case BasicDimensionsToolStep.PlaceCompositeFeatureWidth:
                    uICommand.Enabled = isNotInit && this.handler.CanShowPlaceCompositeFeatureBasicDimensionOfWidthOnPlanarEvaluation;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                // Each axis distance has its own flag, unlike the three pattern steps, which share
                // one.
                case BasicDimensionsToolStep.PlaceDistanceToAxisX:
                    uICommand.Enabled = isNotInit && this.handler.CanShowBasicDimensionsDistanceToAxisXOnPlanarEvaluation;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                case BasicDimensionsToolStep.PlaceDistanceToAxisY:
                    uICommand.Enabled = isNotInit && this.handler.CanShowBasicDimensionsDistanceToAxisYOnPlanarEvaluation;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                case BasicDimensionsToolStep.PlaceDistanceToAxisZ:
                    uICommand.Enabled = isNotInit && this.handler.CanShowBasicDimensionsDistanceToAxisZOnPlanarEvaluation;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                // Enabled whenever the step is not Init, like the other selection steps.
                case BasicDimensionsToolStep.SelectDatumTargetsSetMember:
                    uICommand.Enabled = (this.handler.Step != BasicDimensionsToolStep.Init);
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                // Uses the same flag that decided whether this group is added to the dialog, not a
                // separate planar-evaluation flag.
                case BasicDimensionsToolStep.PlaceDatumTargetsSetStepAngle:
                    uICommand.Enabled = isNotInit && this.handler.CanShowBasicDimensionsDatumTargetsSetStepAngle;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                // X, Y and Z each check their own planar-evaluation flag together with isNotInit.
                case BasicDimensionsToolStep.PlaceX:
                    uICommand.Enabled = isNotInit && this.handler.CanShowBasicDimensionXOnPlanarEvaluation;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                case BasicDimensionsToolStep.PlaceY:
                    uICommand.Enabled = isNotInit && this.handler.CanShowBasicDimensionYOnPlanarEvaluation;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                case BasicDimensionsToolStep.PlaceZ:
                    uICommand.Enabled = isNotInit && this.handler.CanShowBasicDimensionZOnPlanarEvaluation;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                // U, V and W follow the same rule as X, Y and Z with their own flags.
                case BasicDimensionsToolStep.PlaceU:
                    uICommand.Enabled = isNotInit && this.handler.CanShowBasicDimensionUOnPlanarEvaluation;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                case BasicDimensionsToolStep.PlaceV:
                    uICommand.Enabled = isNotInit && this.handler.CanShowBasicDimensionVOnPlanarEvaluation;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                case BasicDimensionsToolStep.PlaceW:
                    uICommand.Enabled = isNotInit && this.handler.CanShowBasicDimensionWOnPlanarEvaluation;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
                // Complete is always enabled, so the user can finish from any step, including Init
                // and the selection steps.
                case BasicDimensionsToolStep.Complete:
                    uICommand.Enabled = true;
                    uICommand.Checked = (this.handler.Step == (BasicDimensionsToolStep)uICommand.Tag);
                    break;
            }
        }

        /// <summary>
        /// Update the current context preselection about each PreselectionChanged event.
        /// </summary>
        private void PreselectionChanged(object sender, EventArgs e)
        {
            // CurrentContext must implement IHasSelection for this cast, and each event replaces
            // the handler's preselection with the context's current one instead of merging it.
            this.handler.CurrentContextPreselection = ((IHasSelection)this.CurrentContext).Preselection;
        }

        /// <summary>
        /// Clears the check mark on every shared command, including those not shown in the current
        /// dialog.
        /// </summary>
        internal void UncheckAllCommands()
        {
            // Walks the same static list that SetCommandHandlers uses, so it also affects commands
            // seen by other tool instances.
            foreach (var toolGuideCommand in toolGuideCommands)
            {
                // Only Checked is cleared; Enabled is left alone, and the next Update recomputes
                // Checked from handler.Step for every tag that has a case.
                toolGuideCommand.Checked = false;
            }
        }
    }
}
