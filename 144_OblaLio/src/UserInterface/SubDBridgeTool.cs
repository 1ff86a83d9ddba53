namespace OblaLio.UserInterface
{
    /// <summary>
    /// The SubD bridge tool: its handler picks SubD faces or edges, previews the bridge and runs
    /// the bridge command on complete.
    /// </summary>
    internal class SubDBridgeTool : BaseTool<SubDBridgeHandler>
    {
        public SubDBridgeTool(IInteractionWindow window)
            : base(window)
        {
            this.Handler = new SubDBridgeHandler(window, this);
        }
    }
}
