namespace OblaLio.UserInterface
{
    /// <summary>
    /// Scene access used during scripting: graphics suspension and mesh data for selection checks.
    /// </summary>
    public interface IGraphicsSceneContext
    {
        /// <summary>
        /// Returns a handle tied to the suspension of graphics updates.
        /// </summary>
        IGraphicsSuspended SuspendGraphics();

        bool GraphicsSuspended { get; }

        /// <summary>
        /// Returns false when no facet count is available for the mesh, in which case facetCount
        /// should not be used.
        /// </summary>
        bool TryGetMeshFacetCountForSelectionValidation(IMesh mesh, out int facetCount);

        //token to indicate whether sheet metal text update is pending
        bool IsSheetMetalTextUpdatePending { get; }
    }
}
