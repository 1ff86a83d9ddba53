namespace OblaLio.UserInterface
{
    /// <summary>
    /// The SubD convert tool: its handler converts the picked meshes, solids or SubD bodies; the
    /// extended HUD holds the options of the handler's conversion state.
    /// </summary>
    internal class SubDConvertTool : BaseSubDTool
    {
        private HudSubDConvertToolExtendedOptionsGroup extendedOptionsGroup;

        public SubDConvertTool(IInteractionWindow window)
            : base(window)
        {
            this.Handler = new SubDConvertHandler(window, this);
        }

        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel panel, bool enable)
        {
            if (enable)
            {
                int index = 0;
                extendedOptionsGroup = new HudSubDConvertToolExtendedOptionsGroup(panel, (SubDConvertHandler)this.Handler);
                extendedOptionsGroup.AddInputControls(panel, ref index);
            }
            else if (extendedOptionsGroup != null)
            {
                extendedOptionsGroup.Dispose();
                extendedOptionsGroup = null;
            }
        }

        /// <summary>
        /// Shows the HUD options of the handler's conversion state; nothing while the HUD is closed.
        /// </summary>
        public void UpdateHudVisibility()
        {
            if (extendedOptionsGroup != null)
            {
                extendedOptionsGroup.UpdateVisibility();
            }
        }
    }
}
