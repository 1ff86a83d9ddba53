namespace OblaLio.Api.V16
{
    /// <summary>
    /// The interaction mode of a window: sketching, sectioning, or solid (3D) work, where all
    /// tools are available. The members of the later versions' InteractionMode.
    /// </summary>
    public enum InteractionMode
    {
        Sketch,
        Section,
        Solid
    }
}
