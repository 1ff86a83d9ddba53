/*
 * Adds a Y-direction count and pitch pair to the linear pattern tool's extended options panel and
 * keeps that pair in step with the handler's main options group. InitializeExtendedOptions builds
 * a combo of the one- and two-dimensional commands plus the two numeric inputs, and seeds the
 * inputs from MainOptionsGroup when that group exists. Edits flow outward through the ValueChanged
 * handlers, which copy the value into MainOptionsGroup and then notify the handler, while
 * UpdateHudInputs pulls values back. UpdateHudPanel shows the Y pair only for the two-dimensional
 * pattern type, and the count input is also exposed to the base through CountInputY.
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
    internal class LinearPatternTool : BasePatternTool, IHasHudViewModelInfo
    {
        private readonly OblaLio.UICommands.UICommand linearPatternOneDimensionalCommand;
        private readonly OblaLio.UICommands.UICommand linearPatternTwoDimensionalCommand;

        /// <summary>
        /// Both inputs are created by InitializeExtendedOptions with enable set and stay null until
        /// then, which the HUD methods and CountInputY callers must allow for.
        /// </summary>
        private INumericInputOption pitchInputY;
        private INumericInputOption countInputY;

        /// <summary>
        /// Position keys handed to CreateTextInput, reset to 101 and 103 on every enable and
        /// post-incremented as each input is created.
        /// </summary>
        private int countIndex;
        private int pitchIndex;

        private LinearPatternHandler handler;

        public LinearPatternTool(IInteractionWindow window)
            : base(window)
        {
            linearPatternOneDimensionalCommand = UICommandManager.Instance.GetUICommand("LinearPatternOneDimensional");
            linearPatternTwoDimensionalCommand = UICommandManager.Instance.GetUICommand("LinearPatternTwoDimensional");
            // The same instance is kept here as a typed field and also handed to the base as
            // Handler before the pickbox plugin is registered with it.
            handler = new LinearPatternHandler(this);
            Handler = handler;
            RegisterPickboxPlugin(handler, PickBoxFilter.Bodies | PickBoxFilter.Faces | PickBoxFilter.Sketches);
        }

        // Tool Guide
        public string CommandName { get { return "PatternTool"; } }

        public String ToolState { get { return String.Empty; } }

        public IList<OblaLio.UICommands.UICommand> GestureHints { get { return Collections.EmptyList<OblaLio.UICommands.UICommand>.Default; } }

        // Options


        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                IDynamicToolOptionsPanelGroup extendedGroup1 = extended.CreateGroup(true);

                var commands = new System.Collections.ObjectModel.Collection<OblaLio.UICommands.UICommand>() { linearPatternOneDimensionalCommand, linearPatternTwoDimensionalCommand };

                IComboExtendedOption<OblaLio.UICommands.UICommand> command = 
                    extendedGroup1.CreateCommandListInput(extendedGroup1.SubItems, () => { return ""; }, commands, this);

                command.UpdateItems(commands);
                command.UpdateIndex(0);  // have to do this first to reset the values if return to the panel
                // The checks run in list order and stop at the first checked command: with the
                // two-dimensional command checked the index becomes 1, and with neither checked it
                // stays at 0.
                if (linearPatternOneDimensionalCommand.Checked)
                    command.UpdateIndex(commands.IndexOf(linearPatternOneDimensionalCommand));
                else if (linearPatternTwoDimensionalCommand.Checked)
                    command.UpdateIndex(commands.IndexOf(linearPatternTwoDimensionalCommand));

                countIndex = 101;
                pitchIndex = 103;

                // countIndex++ passes 101 to the input and leaves the field at 102.
                countInputY = extendedGroup1.CreateTextInput(
                    extendedGroup1.SubItems,
                    OptionValueType.NonNegativeInteger,
                    () => { return Properties.Resources.PatternCountYLabelNumber; },
                    handler, countIndex++);

                // When the main options group does not exist yet, the input keeps the value it was
                // created with and no copy happens here.
                if (handler.MainOptionsGroup != null)
                    countInputY.SetValue(handler.MainOptionsGroup.CountInputY.Value);

                // A Y count of zero is allowed, unlike the pitch, whose floor is set below.
                countInputY.MinimumValue = 0;
                countInputY.ValueChanged += new EventHandler(countInputY_ValueChanged);

                UICommand pitchCommand = UICommandHelper.AddCommand("LinearPatternPitchInputY", String.Empty);

                // Unlike the count input, the pitch input is created with its own UI command,
                // registered on the line above.
                pitchInputY = extendedGroup1.CreateTextInput(
                    extendedGroup1.SubItems,
                    OptionValueType.Distance,
                    () => { return String.Empty; },
                    handler, pitchIndex++, 0, false, false, null, pitchCommand);

                if (handler.MainOptionsGroup != null)
                    pitchInputY.SetValue(handler.MainOptionsGroup.PitchInputY.Value);

                // The pitch floor is the geometric fit tolerance, so its lower bound is a tiny
                // positive distance rather than zero.
                pitchInputY.MinimumValue = Accuracy.FitTolerance;

                pitchInputY.ValueChanged += new EventHandler(pitchInputY_ValueChanged);

                // Visibility is applied only when a main options group exists; otherwise the
                // inputs are left as they were created.
                if (handler.MainOptionsGroup != null)
                    this.UpdateHudPanel();
            }
            else
            {
                // A new delegate over the same method and target compares equal to the one added
                // on enable, so these lines remove those subscriptions.
                countInputY.ValueChanged -= new EventHandler(countInputY_ValueChanged);
                pitchInputY.ValueChanged -= new EventHandler(pitchInputY_ValueChanged);
            }
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            handler.InitializePrimaryOptions(primaryOptionsPanel, enable);
        }

        /// <summary>
        /// Copies the new Y count into the main options group, when there is one, before notifying
        /// the handler, so both inputs agree by the time OptionsGroup_ValueChanged runs.
        /// </summary>
        private void countInputY_ValueChanged(object sender, EventArgs e)
        {
            if (handler.MainOptionsGroup != null)
                handler.MainOptionsGroup.CountInputY.SetValue(countInputY.Value);

            handler.OptionsGroup_ValueChanged(sender, e);

        }

        /// <summary>
        /// Same order as the count handler: main group first, then the handler notification.
        /// </summary>
        private void pitchInputY_ValueChanged(object sender, EventArgs e)
        {
            if (handler.MainOptionsGroup != null)
                handler.MainOptionsGroup.PitchInputY.SetValue(pitchInputY.Value);

            handler.OptionsGroup_ValueChanged(sender, e);
        }
        public override void UpdateHudPanel()
        {
            if (countInputY == null || pitchInputY == null)
                return;

            // A pattern type other than these two leaves visibility unchanged.
            switch (handler.LinearPatternType)
            {
                case LinearPatternHandler.PatternType.OneDimensional:
                    countInputY.Visible = false;
                    pitchInputY.Visible = false;
                    break;
                case LinearPatternHandler.PatternType.TwoDimensional:
                    countInputY.Visible = true;
                    pitchInputY.Visible = true;
                    break;
            }

        }

        /// <summary>
        /// The reverse of the ValueChanged handlers: it refreshes the panel inputs from the main
        /// options group, and returns early when either input or that group is absent.
        /// </summary>
        public override void UpdateHudInputs()
        {
            if (countInputY == null || pitchInputY == null)
                return;

            if (handler.MainOptionsGroup == null)
                return;

            countInputY.SetValue(handler.MainOptionsGroup.CountInputY.Value);
            pitchInputY.SetValue(handler.MainOptionsGroup.PitchInputY.Value);
        }

        /// <summary>
        /// Returns the panel's Y count input, which is null until InitializeExtendedOptions has run
        /// with enable set.
        /// </summary>
        public override INumericInputOption CountInputY
        {
            get { return countInputY; }
        }
    }
}
