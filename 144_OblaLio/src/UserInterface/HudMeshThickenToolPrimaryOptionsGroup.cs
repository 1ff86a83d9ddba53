using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The primary HUD group of the mesh thicken tool: the thickness input, kept in step with the
    /// handler's thickness and with the thickness input of the handler's options group.
    /// </summary>
    internal sealed class HudMeshThickenToolPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly MeshThickenHandler handler;
        private INumericInputOption thicknessInput;

        public HudMeshThickenToolPrimaryOptionsGroup(IDynamicToolOptionsPanel primaryOptionsPanel, MeshThickenHandler handler)
            : base(primaryOptionsPanel, null, null, null, null)
        {
            this.handler = handler;
        }

        protected override string HeaderText
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// Adds a group with the thickness input to the primary panel.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel primaryOptionsPanel)
        {
            var group = primaryOptionsPanel.CreateGroup(true);
            IOptionGroup groupContainer = group.CreateItemContainer(OptionGroupOrientation.Row, false);

            thicknessInput = CreateTextInput(groupContainer.SubItems, OptionValueType.Distance,
                () => OblaLio.Properties.Resources.MeshThickenOptionsTitle,
                handler, 0, 0, false, false);
            thicknessInput.MinimumValue = 0.0;
            thicknessInput.SetValue(handler.MeshThickenThickness);

            group.SubItems.Add(groupContainer);
        }

        /// <summary>
        /// Shows the handler's current thickness.
        /// </summary>
        public void DoSetValues()
        {
            thicknessInput.SetValue(handler.MeshThickenThickness);
        }

        /// <summary>
        /// Hands a thickness typed in the primary panel to the handler and to its options group.
        /// </summary>
        public void ThicknessInput_ValueChanged(object sender, InputValueChangedEventArgs e)
        {
            if (handler == null || thicknessInput == null)
                return;

            handler.MeshThickenThickness = thicknessInput.Value;
            if (handler.OptionsGroup != null)
                handler.OptionsGroup.Thickness.Value = thicknessInput.Value;
        }
    }
}
