/*
 * Builds the find-sharps primary HUD group with one max-edge-angle input and keeps it in step with
 * the handler: DoSetValues pushes the stored angle in, and a change writes it back and mirrors it
 * into the handler's options panel.
 */
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal sealed class HudFindSharpsToolPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly FindSharpsHandler handler;
        public INumericInputOptionWithDefault maxEdgeAngleInput;

        public HudFindSharpsToolPrimaryOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, FindSharpsHandler handler)
            : base(extendedOptionsPanel)
        {
            this.handler = handler;
        }

        protected override string HeaderText => string.Empty;

        public void AddInputControls(IDynamicToolOptionsPanel primaryOptionsPanel)
        {
            while (true)
            {
                var group = primaryOptionsPanel.CreateGroup();
                var itemContainer = group.CreateItemContainer();
                int i = 0;
                // The input has a default value and accepts any double; index 0 is its position in
                // the container.
                this.maxEdgeAngleInput = CreateTextInputWithDefault(
                    itemContainer.SubItems, OptionValueType.AnyDouble,
                    () => { return Resources.FindSharpMaxEdgeAngleLabel; }, handler, i++);
                group.SubItems.Add(itemContainer);
                break;
            }
        }

        /// <summary>
        /// Loads the handler's stored angle into the input; AddInputControls must run first to
        /// create it.
        /// </summary>
        public void DoSetValues()
        {
            this.maxEdgeAngleInput.SetValue(handler.PersistentMaxEdgeAngle);
        }

        /// <summary>
        /// The value is stored on the handler first and then mirrored into the options panel, whose
        /// own change event reruns the search.
        /// </summary>
        public void MaxEdgeAngleInput_ValueChanged(object sender, System.EventArgs e)
        {
            while (true)
            {
                if ((this.handler == null))
                {
                    return;
                }
                this.handler.PersistentMaxEdgeAngle = maxEdgeAngleInput.Value;
                this.handler.HudValueChange(maxEdgeAngleInput.Value);
                break;
            }
        }
    }
}
