/*
 * Tool built on BaseFixTool with FixTangencyHandler whose primary options hold a single
 * maximum-angle input. The input starts from the handler's MaxAngle and forwards each change to
 * the handler's options group. When the options close, its final value is written back to
 * MaxAngle.
 */
namespace OblaLio.UserInterface
{
    using System;

    using OblaLio;
    using OblaLio.Geometry;

    internal class FixTangencyTool : BaseFixTool<FixTangencyHandler>, IHasHudViewModelInfo
    {
        public FixTangencyTool(IInteractionWindow window)
            : base(window)
        {
        }

        public string CommandName
        {
            get { return "CaeTangency"; }
        }

        public string ToolState
        {
            get { return String.Empty; }
        }

        public System.Collections.Generic.IList<UICommands.UICommand> GestureHints
        {
            get { return Collections.EmptyList<UICommands.UICommand>.Default; }
        }

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                // The extended panel gets only one empty group.
                extended.CreateGroup(true);
            }
        }

        private INumericInputOption hudMaxAngleTextBox;

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            if (enable)
            {
                IDynamicToolOptionsPanelGroup group1 = primaryOptionsPanel.CreateGroup(true);

                this.hudMaxAngleTextBox = group1.CreateTextInput(group1.SubItems, OptionValueType.Angle,
                    () => Properties.Resources.FindFixMaximumAngleLabel,
                    this.Handler, 0, 0, false, false, null, null);

                // The range is 0 to 10 degrees, stored in radians: AngleHelper.ToRadians(10.0) is
                // about 0.1745.
                this.hudMaxAngleTextBox.SetValue(this.Handler.MaxAngle);
                this.hudMaxAngleTextBox.MinimumValue = 0.0;
                this.hudMaxAngleTextBox.MaximumValue = AngleHelper.ToRadians(10.0);

                this.hudMaxAngleTextBox.ValueChanged += this.hudMaxAngleTextBox_ValueChanged;
            }
            else
            {
                // The value is written back before the change handler is detached.
                this.Handler.MaxAngle = this.hudMaxAngleTextBox.Value;
                this.hudMaxAngleTextBox.ValueChanged -= this.hudMaxAngleTextBox_ValueChanged;
            }
        }

        /// <summary>
        /// Returns if the handler or its options group is missing; otherwise copies the HUD angle
        /// into MaxAngleInput.
        /// </summary>
        private void hudMaxAngleTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (this.Handler == null)
            {
                return;
            }

            if (this.Handler.optionsGroup == null)
            {
                return;
            }

            this.Handler.optionsGroup.MaxAngleInput.Value = this.hudMaxAngleTextBox.Value;
        }
    }
}
