namespace OblaLio.UserInterface
{
    /// <summary>
    /// The SubD snap tool: its handler snaps the selected SubD faces, edges, points or body onto a mesh or datum.
    /// </summary>
    internal class SubDSnapTool : BaseSubDTool
    {
        public SubDSnapTool(IInteractionWindow window)
            : base(window)
        {
            this.Handler = new SubDSnapHandler(window);
        }
    }
}
