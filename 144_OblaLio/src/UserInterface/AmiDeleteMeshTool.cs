namespace OblaLio.UserInterface
{
    /// <summary>
    /// Deletes the analysis mesh of the body, face, beam or mesh the user clicks.
    /// </summary>
    internal class AmiDeleteMeshTool : BaseTool<AmiDeleteMeshToolHandler>
    {
        public AmiDeleteMeshTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new AmiDeleteMeshToolHandler(window);
        }
    }
}
