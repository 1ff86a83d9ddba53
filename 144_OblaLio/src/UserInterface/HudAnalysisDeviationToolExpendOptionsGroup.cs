/*
 * Builds the deviation tool's expanded HUD options and passes edits made in them on to the tool's
 * own options group. The constructor looks up five commands by name. AddInputControls then lays
 * out a graphics-mode list, three check boxes, and the colour and transition inputs, and stores
 * the colour and percentage controls for the public getters, which return null until it has run.
 * Each of the four *_ValueChanged handlers copies the sending control's value into the matching
 * input of the tool's AnalysisDeviationToolOptionsGroup. A handler does nothing if the sender has
 * the wrong type, the tool is null, or the tool's options are of another type.
 */
using System;
using System.Collections.ObjectModel;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    #region UI Analysis Deviation Tool

    internal sealed class HudAnalysisDeviationToolExpendOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// The shading and porcupine commands fill the graphics-mode list, and their Checked state
        /// also helps decide which entry is preselected.
        /// </summary>
        private readonly UICommand hudAnalysisDeviationToolGraphicsShading;

        private readonly UICommand hudAnalysisDeviationToolGraphicsPorcupine;

        /// <summary>
        /// The sample-point, target-show and target-transparent commands supply only their command
        /// names, which are used as the check boxes' names.
        /// </summary>
        private readonly UICommand hudAnalysisDeviationToolSamplePoints;

        private readonly UICommand hudAnalysisDeviationToolTargetShow;

        private readonly UICommand hudAnalysisDeviationToolTargetTransparent;

        /// <summary>
        /// Set only in AddInputControls, like the other three controls below; null before that
        /// runs.
        /// </summary>
        private IColorOption hudInsideColor;

        private IColorOption hudOutsideColor;

        private IColorOption hudToleranceColor;

        private INumericInputOption hudTransitionPercentInput;

        private AnalysisDeviationTool tool;

        public HudAnalysisDeviationToolExpendOptionsGroup(IDynamicToolOptionsPanel expandedOptionsPanel, AnalysisDeviationTool tool)
            : base(expandedOptionsPanel)
        {
            this.tool = tool;
            // The command names are those of the labels (<name>Label), as the draft tool's are.
            hudAnalysisDeviationToolGraphicsShading = UICommandManager.Instance.GetUICommand("AnalysisDeviationToolGraphicsShading");
            hudAnalysisDeviationToolGraphicsPorcupine = UICommandManager.Instance.GetUICommand("AnalysisDeviationToolGraphicsPorcupine");
            hudAnalysisDeviationToolSamplePoints = UICommandManager.Instance.GetUICommand("AnalysisDeviationToolSamplePoints");
            hudAnalysisDeviationToolTargetShow = UICommandManager.Instance.GetUICommand("AnalysisDeviationToolTargetShow");
            hudAnalysisDeviationToolTargetTransparent = UICommandManager.Instance.GetUICommand("AnalysisDeviationToolTargetTransparent");
        }

        public IColorOption HudInsideColor
        {
            get
            {
                return this.hudInsideColor;
            }
        }

        public IColorOption HudOutsideColor
        {
            get
            {
                return this.hudOutsideColor;
            }
        }

        public IColorOption HudToleranceColor
        {
            get
            {
                return this.hudToleranceColor;
            }
        }

        public INumericInputOption HudTransitionPercentInput
        {
            get
            {
                return this.hudTransitionPercentInput;
            }
        }

        public void AddInputControls(IDynamicToolOptionsPanel expendedOption)
        {
            IDynamicToolOptionsPanelGroup dynamicToolOptionsPanelGroup = expendedOption.CreateGroup(true);
            // Numbers the three colour dropdowns and the percentage input 0 to 3 in creation
            // order; the graphics list is given index 0 directly.
            int controlIndex = 0;
            IOptionGroup setOptionsContainer = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            // The order of this collection fixes the list positions, shading at 0 and porcupine at
            // 1; the IndexOf calls at the end depend on it.
            Collection<UICommand> collection = new Collection<UICommand>
            {
                this.hudAnalysisDeviationToolGraphicsShading,
                this.hudAnalysisDeviationToolGraphicsPorcupine
            };
            // The list has an empty label and reports to the tool; UpdateItems is called with the
            // same collection right after creation.
            IComboExtendedOption<UICommand> comboExtendedOption = dynamicToolOptionsPanelGroup.CreateCommandListInput(setOptionsContainer.SubItems, () => string.Empty, collection, this.tool, 0, 0, false);
            comboExtendedOption.UpdateItems(collection);
            IOptionGroup optionGroup = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            ICheckBoxOption item = dynamicToolOptionsPanelGroup.CreateCheckBox(this.hudAnalysisDeviationToolSamplePoints.CommandName, false);
            ICheckBoxOption item2 = dynamicToolOptionsPanelGroup.CreateCheckBox(this.hudAnalysisDeviationToolTargetShow.CommandName, false);
            // The transparency check box sits in an indented container placed after the
            // target-show box, so it appears as a sub-option of it.
            IOptionGroup subOptionsContainer = dynamicToolOptionsPanelGroup.CreateIndentedContainer(dynamicToolOptionsPanelGroup.CreateCheckBox(this.hudAnalysisDeviationToolTargetTransparent.CommandName, false)); 
            optionGroup.SubItems.AddRange(new IOption[]{ item, item2, subOptionsContainer });
            IOptionGroup optionGroup2 = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            // Each colour dropdown is given its help overlay id right after it is created; the
            // label lambda reads the resource each time it is called.
            this.hudInsideColor = dynamicToolOptionsPanelGroup.CreateColorDropdown(optionGroup2.SubItems, () => Properties.Resources.AnalysisDeviationToolInsideColorLabel, tool, controlIndex++, null);
            hudInsideColor.OverlayHelpId = "AnalysisDeviationToolInsideDistance";
            this.hudOutsideColor = dynamicToolOptionsPanelGroup.CreateColorDropdown(optionGroup2.SubItems, () => Properties.Resources.AnalysisDeviationToolOutsideColorLabel, tool, controlIndex++, null);
            hudOutsideColor.OverlayHelpId = "AnalysisDeviationToolOutsideDistance";
            this.hudToleranceColor = dynamicToolOptionsPanelGroup.CreateColorDropdown(optionGroup2.SubItems, () => Properties.Resources.AnalysisDeviationToolTolerantColorLabel, tool, controlIndex++, null);
            hudToleranceColor.OverlayHelpId = "AnalysisDeviationToolWithinTolerance";
            this.hudTransitionPercentInput = dynamicToolOptionsPanelGroup.CreateTextInput(optionGroup2.SubItems, OptionValueType.Percentage, () => Properties.Resources.AnalysisDeviationToolTransitionPercentLabel, this.tool, controlIndex++, 0, true, true, null, null);
            hudTransitionPercentInput.OverlayHelpId = "AnalysisDeviationToolTransition";
            // Bounds of 0.0 and 1.0 are applied after creation, so they are not part of the
            // CreateTextInput call.
            this.hudTransitionPercentInput.MinimumValue = new double?(0.0);
            this.hudTransitionPercentInput.MaximumValue = new double?(1.0);
            // The groups are added in display order: graphics list, check boxes, a spacer of 10,
            // then the colour and transition block.
            dynamicToolOptionsPanelGroup.SubItems.AddRange(new IOption[]{ setOptionsContainer, optionGroup, base.CreateVerticalSpacer(10), optionGroup2 });
            // Because of the early return, shading wins when both tests hold. If neither command
            // is checked and the tool's mode is neither Shading nor Porcupines, UpdateIndex is
            // never called and the list keeps its initial selection. Example: shading unchecked,
            // porcupine checked and mode Shading gives index 0.
            if(this.hudAnalysisDeviationToolGraphicsShading.Checked || this.tool.DeviationToolOptions.DeviationGraphics == AnalysisDeviationGraphicsMode.Shading)
            {
                comboExtendedOption.UpdateIndex(collection.IndexOf(this.hudAnalysisDeviationToolGraphicsShading));
                return;
            }
            if(this.hudAnalysisDeviationToolGraphicsPorcupine.Checked || this.tool.DeviationToolOptions.DeviationGraphics == AnalysisDeviationGraphicsMode.Porcupines)
            {
                comboExtendedOption.UpdateIndex(collection.IndexOf(this.hudAnalysisDeviationToolGraphicsPorcupine));
            }
        }

        /// <summary>
        /// Copies the new transition value from the sending numeric input, not from the stored HUD
        /// field, into TransitionPercentInputOption.
        /// </summary>
        public void HudTransitionPercent_ValueChanged(object sender, EventArgs e)
        {
            INumericInputOption numericInputOption = sender as INumericInputOption;
            if(numericInputOption == null || this.tool == null)
            {
                return;
            }
            AnalysisDeviationToolOptionsGroup analysisDeviationToolOptionsGroup = this.tool.DeviationToolOptions as AnalysisDeviationToolOptionsGroup;
            if(analysisDeviationToolOptionsGroup != null)
            {
                analysisDeviationToolOptionsGroup.TransitionPercentInputOption.Value = numericInputOption.Value;
            }
        }

        /// <summary>
        /// Copies the sender's colour into ToleranceColorInput, after the same type and null checks
        /// as the other colour handlers.
        /// </summary>
        public void HudToleranceColor_ValueChanged(object sender, EventArgs e)
        {
            IColorOption colorOption = sender as IColorOption;
            if(colorOption == null || this.tool == null)
            {
                return;
            }
            AnalysisDeviationToolOptionsGroup analysisDeviationToolOptionsGroup = this.tool.DeviationToolOptions as AnalysisDeviationToolOptionsGroup;
            if(analysisDeviationToolOptionsGroup != null)
            {
                analysisDeviationToolOptionsGroup.ToleranceColorInput.Value = colorOption.Value;
            }
        }

        /// <summary>
        /// Copies the sender's colour into OutsideColorInput; a non-colour sender or another
        /// options type leaves it untouched.
        /// </summary>
        public void HudOutsideColor_ValueChanged(object sender, EventArgs e)
        {
            IColorOption colorOption = sender as IColorOption;
            if(colorOption == null || this.tool == null)
            {
                return;
            }
            AnalysisDeviationToolOptionsGroup analysisDeviationToolOptionsGroup = this.tool.DeviationToolOptions as AnalysisDeviationToolOptionsGroup;
            if(analysisDeviationToolOptionsGroup != null)
            {
                analysisDeviationToolOptionsGroup.OutsideColorInput.Value = colorOption.Value;
            }
        }

        /// <summary>
        /// Copies the sender's colour into InsideColorInput; a non-colour sender or another options
        /// type leaves it untouched.
        /// </summary>
        public void HudInsideColor_ValueChanged(object sender, EventArgs e)
        {
            IColorOption colorOption = sender as IColorOption;
            if(colorOption == null || this.tool == null)
            {
                return;
            }
            AnalysisDeviationToolOptionsGroup analysisDeviationToolOptionsGroup = this.tool.DeviationToolOptions as AnalysisDeviationToolOptionsGroup;
            if(analysisDeviationToolOptionsGroup != null)
            {
                analysisDeviationToolOptionsGroup.InsideColorInput.Value = colorOption.Value;
            }
        }

        /// <summary>
        /// No header text is supplied for this group.
        /// </summary>
        protected override string HeaderText
        {
            get
            {
                return string.Empty;
            }
        }
    }

    #endregion  // UI Analysis Deviation Tool
}
