namespace OblaLio.UserInterface
{
    /// <summary>
    /// The SubD subdivide tool: its handler subdivides the picked SubD faces; the extended HUD
    /// holds the cut count.
    /// </summary>
    internal class SubDSubdivideTool : BaseSubDTool
    {
        private HudSubDSubdivideToolExtendedOptionsGroup extendedOptionsGroup;

        public SubDSubdivideTool(IInteractionWindow window)
            : base(window)
        {
            this.Handler = new SubDSubdivideHandler(window);
        }

        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel panel, bool enable)
        {
            if (enable)
            {
                extendedOptionsGroup = new HudSubDSubdivideToolExtendedOptionsGroup(panel, (SubDSubdivideHandler)this.Handler);
                extendedOptionsGroup.AddInputControls(panel);
            }
            else if (extendedOptionsGroup != null)
            {
                extendedOptionsGroup.Dispose();
                extendedOptionsGroup = null;
            }
        }
    }
}
