namespace OblaLio.UserInterface
{
    /// <summary>
    /// The enhanced properties panel of the selected beams: the face panel's mesh settings group, picking beams.
    /// </summary>
    internal class MeshBeamOptionsCombinedPanel : MeshFaceOptionsCombinedPanel
    {
        public MeshBeamOptionsCombinedPanel(IDynamicToolOptionsPanel panel, IInteractionWindow window)
            : base(panel, window, PickBoxFilter.Beams)
        {
        }
    }
}
