namespace OblaLio.UserInterface
{
    /// <summary>
    /// The SubD crease tool: its handler sets the crease factor of the picked SubD edges; the
    /// extended HUD holds a copy of the factor with its slider and the sharpen/smooth buttons.
    /// </summary>
    internal class SubDCreaseTool : BaseSubDTool
    {
        private HudSubDCreaseToolExtendedOptionsGroup extendedOptionsGroup;

        public SubDCreaseTool(IInteractionWindow window)
            : base(window)
        {
            this.Handler = new SubDCreaseHandler(window, this);
        }

        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel panel, bool enable)
        {
            if (enable)
            {
                extendedOptionsGroup = new HudSubDCreaseToolExtendedOptionsGroup(panel, (SubDCreaseHandler)this.Handler);
                extendedOptionsGroup.AddInputControls(panel);
                UpdateHud();
            }
            else if (extendedOptionsGroup != null)
            {
                extendedOptionsGroup.Dispose();
                extendedOptionsGroup = null;
            }
        }

        /// <summary>
        /// Copies the handler's crease factor into the HUD; nothing while the HUD is closed or the
        /// handler's options group is not built.
        /// </summary>
        public void UpdateHud()
        {
            SubDCreaseHandler handler = (SubDCreaseHandler)this.Handler;
            if (extendedOptionsGroup != null && handler.OptionsGroup != null)
            {
                extendedOptionsGroup.UpdateCreaseFactor();
            }
        }
    }
}
