namespace OblaLio.UserInterface
{
    /// <summary>
    /// The enhanced properties panel of the selected bodies: the face panel's mesh settings group, picking bodies.
    /// </summary>
    internal class MeshBodyOptionsCombinedPanel : MeshFaceOptionsCombinedPanel
    {
        public MeshBodyOptionsCombinedPanel(IDynamicToolOptionsPanel panel, IInteractionWindow window)
            : base(panel, window, PickBoxFilter.Bodies)
        {
        }
    }
}
