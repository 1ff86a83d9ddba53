namespace OblaLio.UserInterface
{
    /// <summary>
    /// The SubD split tool: its handler splits the selected SubD edges.
    /// </summary>
    internal class SubDSplitTool : BaseSubDTool
    {
        public SubDSplitTool(IInteractionWindow window)
            : base(window)
        {
            this.Handler = new SubDSplitHandler(window);
        }
    }
}
