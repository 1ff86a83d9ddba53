namespace OblaLio.UserInterface
{
    /// <summary>
    /// Which bodies show the analysis mesh in the preview (GraphicsSceneContext.amiPreviewClip holds it
    /// as its number): none, all of them, or the selected ones (those not in amiPreviewBodyClip).
    /// </summary>
    internal enum AmiMeshPreviewClip
    {
        /// <summary>The field's starting value: no body shows the preview mesh.</summary>
        None = 0,
        All = 1,
        Selected = 2
    }
}
