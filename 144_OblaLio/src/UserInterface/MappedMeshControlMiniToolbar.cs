using DevComponents.DotNetBar;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The mapped mesh control's mini toolbar: the vertex type buttons (side, corner, end) and the reset, whose
    /// commands the face style control handler registers while it is active.
    /// </summary>
    internal class MappedMeshControlMiniToolbar : DynamicMiniToolbar
    {
        public MappedMeshControlMiniToolbar(AmiFaceStyleControlToolHandler handler)
        {
            DynamicItemContainer vertexTypes = ItemContainer.AddContainer(eOrientation.Horizontal);
            vertexTypes.AddButton("ToolbarFaceStyleSideSelect");
            vertexTypes.AddButton("ToolbarFaceStyleCornerSelect");
            vertexTypes.AddButton("ToolbarFaceStyleEndSelect");
            vertexTypes.AddButton("ToolbarFaceStyleReset");
        }
    }
}
