/*
 * Adds a second, linear count and pitch pair to the circular pattern tool's extended options panel
 * and keeps that pair in step with the handler's main options group. InitializeExtendedOptions
 * builds a combo of the one- and two-dimensional commands plus the two numeric inputs, and seeds
 * the inputs from MainOptionsGroup when that group exists. Edits flow outward through the
 * ValueChanged handlers, which copy the value into MainOptionsGroup and then notify the handler,
 * while UpdateHudInputs pulls values back the other way. UpdateHudPanel shows the pair only for
 * the two-dimensional pattern type, and both HUD methods do nothing until the inputs have been
 * created.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V19.Extensibility;
using OblaLio.UICommands;
using OblaLio.Geometry;
using OblaLio.Api.V19;
using OblaLio.Api.V18;
using OblaLio.Api.V19.Display;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using Accuracy = OblaLio.Geometry.Accuracy;


namespace OblaLio.UserInterface
{
    internal class CircularPatternTool : BasePatternTool, IHasHudViewModelInfo
    {
        private readonly OblaLio.UICommands.UICommand circularPatternOneDimensionalCommand;
        private readonly OblaLio.UICommands.UICommand circularPatternTwoDimensionalCommand;

        /// <summary>
        /// Both inputs are created by InitializeExtendedOptions with enable set and stay null until
        /// then, which is why UpdateHudPanel and UpdateHudInputs check them first.
        /// </summary>
        private INumericInputOption countInputLinear;
        private INumericInputOption pitchInputLinear;

        /// <summary>
        /// Position keys handed to CreateTextInput, reset to 101 and 103 on every enable and
        /// post-incremented as each input is created.
        /// </summary>
        private int countIndex;
        private int linearIndex;

        private CircularPatternHandler handler;

        public CircularPatternTool(IInteractionWindow window)
            : base(window)
        {
            circularPatternOneDimensionalCommand = UICommandManager.Instance.GetUICommand("CircularPatternOneDimensional");
            circularPatternTwoDimensionalCommand = UICommandManager.Instance.GetUICommand("CircularPatternTwoDimensional");
            // The same instance is kept here as a typed field and also handed to the base as
            // Handler before the pickbox plugin is registered with it.
            handler = new CircularPatternHandler(this);
            Handler = handler;
            RegisterPickboxPlugin(handler, PickBoxFilter.Bodies | PickBoxFilter.Faces | PickBoxFilter.Sketches);
        }


        // Tool Guide
        public string CommandName { get { return "PatternTool"; } }

        public String ToolState { get { return String.Empty; } }

        public IList<OblaLio.UICommands.UICommand> GestureHints
        {
            get { return Collections.EmptyList<OblaLio.UICommands.UICommand>.Default; }
        }

        // Options


        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                IDynamicToolOptionsPanelGroup extendedGroup1 = extended.CreateGroup(true);
                var commands = new System.Collections.ObjectModel.Collection<OblaLio.UICommands.UICommand>() { circularPatternOneDimensionalCommand, circularPatternTwoDimensionalCommand };

                IComboExtendedOption<OblaLio.UICommands.UICommand> command = 
                    extendedGroup1.CreateCommandListInput(extendedGroup1.SubItems, () => { return ""; }, commands, this);

                command.UpdateItems(commands);
                command.UpdateIndex(0);  // have to do this first to reset the values if return to the panel
                // The checks run in list order and stop at the first checked command: with the
                // two-dimensional command checked the index becomes 1, and with neither checked it
                // stays at 0.
                if (circularPatternOneDimensionalCommand.Checked)
                    command.UpdateIndex(commands.IndexOf(circularPatternOneDimensionalCommand));
                else if (circularPatternTwoDimensionalCommand.Checked)
                    command.UpdateIndex(commands.IndexOf(circularPatternTwoDimensionalCommand));

                countIndex = 101;
                linearIndex = 103;

                // countIndex++ passes 101 to the input and leaves the field at 102.
                countInputLinear = extendedGroup1.CreateTextInput(
                    extendedGroup1.SubItems,
                    OptionValueType.NonNegativeInteger,
                    () => { return Properties.Resources.PatternCountLinearLabelNumeric; },
                    handler, countIndex++);

                // When the main options group does not exist yet, the input keeps the value it was
                // created with and no copy happens here.
                if (handler.MainOptionsGroup != null)
                    countInputLinear.SetValue(handler.MainOptionsGroup.CountInputLinear.Value);

                // A count of zero is allowed, unlike the pitch, whose floor is set below.
                countInputLinear.MinimumValue = 0;
                countInputLinear.ValueChanged += new EventHandler(countInputLinear_ValueChanged);

                UICommand pitchCommand = UICommandHelper.AddCommand("CircularPatternPitchInput", String.Empty);

                pitchInputLinear = extendedGroup1.CreateTextInput(
                    extendedGroup1.SubItems,
                    OptionValueType.Distance,
                    () => { return Properties.Resources.PatternPitchLinearLabel; },
                    handler, linearIndex++, 0, false, false, null, pitchCommand);

                if (handler.MainOptionsGroup != null)
                    pitchInputLinear.SetValue(handler.MainOptionsGroup.PitchInputLinear.Value);

                // The pitch floor is the geometric fit tolerance, so its lower bound is a tiny
                // positive distance rather than zero.
                pitchInputLinear.MinimumValue = Accuracy.FitTolerance;

                pitchInputLinear.ValueChanged += new EventHandler(pitchInputLinear_ValueChanged);

                // Visibility is applied only when a main options group exists; otherwise the
                // inputs are left as they were created.
                if (handler.MainOptionsGroup != null)
                    this.UpdateHudPanel();
            }
            else
            {
                // A new delegate over the same method and target compares equal to the one added
                // on enable, so this removes that subscription.
                countInputLinear.ValueChanged -= new EventHandler(countInputLinear_ValueChanged);
                pitchInputLinear.ValueChanged -= new EventHandler(pitchInputLinear_ValueChanged);
            }
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            handler.InitializeToolPrimaryOptions(primaryOptionsPanel, enable);
        }

        /// <summary>
        /// Copies the new count into the main options group, when there is one, before notifying
        /// the handler, so both inputs hold the same value by the time OptionsGroup_ValueChanged
        /// runs.
        /// </summary>
        private void countInputLinear_ValueChanged(object sender, EventArgs e)
        {
            if (handler.MainOptionsGroup != null)
                handler.MainOptionsGroup.CountInputLinear.SetValue(countInputLinear.Value);

            handler.OptionsGroup_ValueChanged(sender, e);

        }

        /// <summary>
        /// Same order as the count handler: main group first, then the handler notification.
        /// </summary>
        private void pitchInputLinear_ValueChanged(object sender, EventArgs e)
        {
            if (handler.MainOptionsGroup != null)
                handler.MainOptionsGroup.PitchInputLinear.SetValue(pitchInputLinear.Value);

            handler.OptionsGroup_ValueChanged(sender, e);
        }
        public override void UpdateHudPanel()
        {
            if (countInputLinear == null || pitchInputLinear == null)
                return;

            // A pattern type other than these two leaves visibility unchanged.
            switch (handler.CircularPatternType)
            {
                case CircularPatternHandler.PatternType.OneDimensional:
                    countInputLinear.Visible = false;
                    pitchInputLinear.Visible = false;
                    break;
                case CircularPatternHandler.PatternType.TwoDimensional:
                    countInputLinear.Visible = true;
                    pitchInputLinear.Visible = true;
                    break;
            }

        }

        /// <summary>
        /// The reverse of the ValueChanged handlers: it refreshes the panel inputs from the main
        /// options group, and returns early when either input or that group is absent.
        /// </summary>
        public override void UpdateHudInputs()
        {
            if (countInputLinear == null || pitchInputLinear == null)
                return;

            if (handler.MainOptionsGroup == null)
                return;

            countInputLinear.SetValue(handler.MainOptionsGroup.CountInputLinear.Value);
            pitchInputLinear.SetValue(handler.MainOptionsGroup.PitchInputLinear.Value);
        }

    }
}
