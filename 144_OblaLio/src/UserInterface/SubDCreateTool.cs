namespace OblaLio.UserInterface
{
    /// <summary>
    /// The SubD create tool: its handler previews a cube, pyramid or torus and creates it on
    /// complete; the extended HUD holds the primitive's position and dimensions.
    /// </summary>
    internal class SubDCreateTool : BaseSubDTool
    {
        private HudSubDCreateToolExtendedOptionsGroup extendedOptionsGroup;

        public SubDCreateTool(IInteractionWindow window)
            : base(window)
        {
            this.Handler = new SubDCreateHandler(window, this);
        }

        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel panel, bool enable)
        {
            if (enable)
            {
                extendedOptionsGroup = new HudSubDCreateToolExtendedOptionsGroup(panel, (SubDCreateHandler)this.Handler);
                extendedOptionsGroup.AddInputControls(panel);
                extendedOptionsGroup.UpdateVisibility();
            }
            else if (extendedOptionsGroup != null)
            {
                extendedOptionsGroup.Dispose();
                extendedOptionsGroup = null;
            }
        }

        /// <summary>
        /// Shows the HUD block of the handler's selected primitive; nothing while the HUD is closed.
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
