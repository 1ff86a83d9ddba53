namespace OblaLio.UserInterface
{
    /// <summary>
    /// Suppresses the edge the user clicks from the analysis mesh.
    /// </summary>
    internal class AmiSuppressTopologyTool : BaseTool<AmiSuppressTopologyToolHandler>
    {
        public AmiSuppressTopologyTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new AmiSuppressTopologyToolHandler(window);
        }
    }
}
