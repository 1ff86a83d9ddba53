/*
 * Tool built on BaseFixTool with FixSplitEdgesHandler that puts a maximum-length input and a
 * minimum-angle input, each with its own check box, into the extended options. The inputs are
 * seeded from the handler when they are shown, and every later value change is copied into the
 * handler's options group.
 */
namespace OblaLio.UserInterface
{
    using System;

    using OblaLio;
    using OblaLio.Geometry;

    internal class FixSplitEdgesTool : BaseFixTool<FixSplitEdgesHandler>, IHasHudViewModelInfo
    {
        public FixSplitEdgesTool(IInteractionWindow window)
            : base(window)
        {
        }

        public string CommandName
        {
            get { return "CaeSplitEdges"; }
        }

        public string ToolState
        {
            get { return String.Empty; }
        }

        public System.Collections.Generic.IList<UICommands.UICommand> GestureHints
        {
            get { return Collections.EmptyList<UICommands.UICommand>.Default; }
        }

        /// <summary>
        /// Created on enable of the extended options; the change handlers attached then are
        /// detached on disable.
        /// </summary>
        private IInputOptionWithCheck hudMinAngleTextBox;
        private IInputOptionWithCheck hudMaxLengthTextBox;

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                IDynamicToolOptionsPanelGroup group1 = extended.CreateGroup(true);
                IOptionGroup itemGroup = group1.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
                // The length input comes first and the angle input second, both in one horizontal
                // container that is then added to the group.
                this.hudMaxLengthTextBox = group1.CreateSelfContainedCheckBoxTextInput(itemGroup.SubItems,
                    OptionValueType.Length,
                    this.Handler, 0, "CaeFixSplitEdgesMaxLength");
                this.hudMaxLengthTextBox.OverlayHelpId = "CaeFixSplitEdgesMaxLength";
                this.hudMinAngleTextBox = group1.CreateSelfContainedCheckBoxTextInput(itemGroup.SubItems,
                    OptionValueType.Angle,
                    this.Handler, 1, "CaeFixSplitEdgesMinAngle");
                this.hudMinAngleTextBox.OverlayHelpId = "CaeFixSplitEdgesMinAngle";
                group1.SubItems.Add(itemGroup);

                // The length range is 0 to 0.1, and the angle range is 0 to Math.PI, about 3.1416
                // radians or 180 degrees.
                this.hudMaxLengthTextBox.MinimumValue = 0.0;
                this.hudMaxLengthTextBox.MaximumValue = 0.1;
                this.hudMinAngleTextBox.MinimumValue = 0.0;
                this.hudMinAngleTextBox.MaximumValue = Math.PI;

                // The handler is enabled before its values are read into the inputs. The change
                // handlers are attached only after seeding, so the initial SetValue and Checked
                // assignments are not forwarded to the handler.
                this.Handler.IsEnabled = true;
                this.hudMinAngleTextBox.SetValue(this.Handler.MinAngle);
                this.hudMaxLengthTextBox.SetValue(this.Handler.MaxLength);
                this.hudMaxLengthTextBox.Checked = this.Handler.MaxLengthEnabled;
                this.hudMinAngleTextBox.Checked = this.Handler.MinAngleEnabled;
                this.hudMaxLengthTextBox.ValueChanged += this.hudMaxLengthTextBox_ValueChanged;
                this.hudMinAngleTextBox.ValueChanged += this.hudMinAngleTextBox_ValueChanged;
            }
            else
            {
                // On disable, the handler is switched off and both change handlers are detached.
                this.Handler.IsEnabled = false;
                this.hudMaxLengthTextBox.ValueChanged -= this.hudMaxLengthTextBox_ValueChanged;
                this.hudMinAngleTextBox.ValueChanged -= this.hudMinAngleTextBox_ValueChanged;
            }
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        /// <summary>
        /// Returns if the handler or its options group is missing; otherwise copies the HUD length
        /// into LengthInput.
        /// </summary>
        private void hudMaxLengthTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (this.Handler == null)
            {
                return;
            }

            if (this.Handler.optionsGroup == null)
            {
                return;
            }

            this.Handler.optionsGroup.LengthInput.Value = this.hudMaxLengthTextBox.Value;
        }

        /// <summary>
        /// Same guard; copies the HUD angle into AngleInput.
        /// </summary>
        private void hudMinAngleTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (this.Handler == null)
            {
                return;
            }

            if (this.Handler.optionsGroup == null)
            {
                return;
            }

            this.Handler.optionsGroup.AngleInput.Value = this.hudMinAngleTextBox.Value;
        }
    }
}
