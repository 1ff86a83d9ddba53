namespace OblaLio.UserInterface
{
    /// <summary>
    /// The SubD smooth tool: its handler fits the selected SubD body to the selected mesh.
    /// </summary>
    internal class SubDSmoothTool : BaseSubDTool
    {
        public SubDSmoothTool(IInteractionWindow window)
            : base(window)
        {
            this.Handler = new SubDSmoothHandler(window);
        }
    }
}
