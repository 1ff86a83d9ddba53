namespace OblaLio.Api.V19
{
    /// <summary>
    /// Only Solid mode exposes all tools.
    /// </summary>
    public enum InteractionMode
    {
        /// <summary>
        /// Sketch mode (also known as designer mode)
        /// </summary>
        Sketch,
        /// <summary>
        /// Section mode
        /// </summary>
        Section,
        /// <summary>
        /// Solid (frame mode) - all tools are available
        /// </summary>
        Solid
    }
}
