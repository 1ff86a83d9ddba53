/*
 * Builds a one-row panel group holding a single numeric input for the overhang angle and keeps it
 * in step with a MeshOverhangHandler. AddInputControls creates and bounds the input, then attaches
 * its container to a new group. DoSetValues copies the handler's OverhangAngle into the input, and
 * OverhangAngleInput_ValueChanged copies the input's value back into the handler's options group
 * Angle.
 */
using System;

namespace OblaLio.UserInterface
{
    internal sealed class HudMeshOverhangToolPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private MeshOverhangHandler handler;
        public INumericInputOption overhangAngleInput;
        public HudMeshOverhangToolPrimaryOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshOverhangHandler handler)
            : base(extendedOptionsPanel, null, null, null, null)
        {
            this.handler = handler;
        }

        protected override string HeaderText
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Creates the input controls.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel primaryOptionsPanel)
        {
            // Put controls in a group in the tool panel:       
            var groupBuilder = primaryOptionsPanel.CreateGroup(true);
            var groupContainer = groupBuilder.CreateItemContainer(OptionGroupOrientation.Horizontal, false);

            // Post-increment places the input at row 0 and leaves rowCount at 1.
            int rowCount = 0;
            this.overhangAngleInput = this.CreateTextInput(((IOptionGroup)groupContainer).SubItems, OptionValueType.None, delegate () { return OblaLio.Properties.Resources.AdditiveMfgOverhangAngle; }, this.handler, rowCount++, 0, false, false, null, null);
            // The bounds are 0 to 90 degrees, stored in radians (0 to about 1.571).
            this.overhangAngleInput.MinimumValue = OblaLio.Numeric.Angle.ToRadians(0);
            this.overhangAngleInput.MaximumValue = OblaLio.Numeric.Angle.ToRadians(90);

            ((IOptionGroup)groupBuilder).SubItems.Add(groupContainer);
        }

        public void DoSetValues()
        {
            // AddInputControls must run first; until then overhangAngleInput is null.
            this.overhangAngleInput.SetValue(this.handler.OverhangAngle);
        }

        public void OverhangAngleInput_ValueChanged(object sender, EventArgs e)
        {
            // If the handler or its options group is absent, the edit is dropped instead of
            // throwing.
            if (this.handler == null)
                return;

            if (this.handler.OptionsGroup == null)
                return;

            ((IValueOption<double>)this.handler.OptionsGroup.Angle).Value = ((IValueOption<double>)this.overhangAngleInput).Value;
        }
    }
}
