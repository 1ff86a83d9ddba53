namespace OblaLio.Modeler
{
    /// <summary>
    /// Routines to extract packed rendering mode and quality flags from recorded types.
    /// </summary>
    /// <remarks>
    /// These are intended to be internal to the rendering engine, but useful elsewhere.
    /// </remarks>
    public static class RenderingModeHelper
    {
        /// <summary>
        /// Expands the (recorded) packed mode details into two usable parts.
        /// </summary>
        /// <param name="rendering">An integer from <see cref="GraphicsModes"/> property.</param>
        /// <param name="renderingMode">The thing that actually gets passed to the renderer.</param>
        /// <param name="qualityFlags">The set of GPU improvements to use in rendering.</param>
        public static void ExtractRenderingModeAndQuality(int rendering, out RenderingMode renderingMode, out RenderingModeQualityFlags qualityFlags)
        {
            // Low 16 bits hold the mode and high 16 bits the quality flags; for example 0x00030002
            // gives mode 2 and flags 3.
            renderingMode = (RenderingMode)(rendering & 0xFFFF);
            // Masking before the shift limits the result to 16 bits even if the sign-extending
            // shift brings in ones from a negative value.
            qualityFlags = (RenderingModeQualityFlags)((rendering & unchecked((int)0xFFFF0000)) >> 16);
        }

        /// <summary>
        /// Compacts the rendering and quality settings to a recordable packed format.
        /// </summary>
        /// <param name="renderingMode">The rendering mode to encode</param>
        /// <param name="qualityFlags">The quality flags to encode.</param>
        /// <returns>The packed int to record in the Fcp's GraphicsModes collection.</returns>
        public static int EncodeRenderingModeAndQuality(RenderingMode renderingMode, RenderingModeQualityFlags qualityFlags)
        {
            // Inverse of ExtractRenderingModeAndQuality; it round-trips only while the mode fits
            // in 16 bits, since a larger mode would carry into the flag bits.
            return (int)renderingMode + ((int)qualityFlags << 16);
        }

        /// <summary>
        /// Determines whether the mode supports all of the requested features.
        /// </summary>
        /// <param name="currentQuality">The quality being inquired about.</param>
        /// <param name="requiredQuality">The quality desired.</param>
        /// <returns>True if all bits requested in <paramref name="requiredQuality"/> are present
        /// in <paramref name="currentQuality"/>.</returns>
        public static bool MeetsRequiredQuality(RenderingModeQualityFlags currentQuality, RenderingModeQualityFlags requiredQuality)
        {
            // True when no required bit is missing; an empty requirement is always met.
            return ((requiredQuality & ~currentQuality) == 0);
        }

        /// <summary>
        /// Determines whether <paramref name="mode"/> hides hidden faces.
        /// </summary>
        /// <param name="mode">mode to check.</param>
        /// <returns>True if hidden geometry is hidden in <paramref name="mode"/>.</returns>
        public static bool IsHiddenMode(RenderingMode mode)
        {
            // These range tests rely on the numeric order of RenderingMode members, so reordering
            // the enum changes their results.
            return mode >= RenderingMode.OccludedGeometry;
        }

        /// <summary>
        /// Determines whether <paramref name="mode"/> shows the on-screen edges, but does not display hidden
        /// edge silhouettes.
        /// </summary>
        /// <param name="mode">The mode to be evaluated.</param>
        /// <returns>True if <paramref name="mode"/> draws lines with hidden silhouettes drawn in line pattern.</returns>
        public static bool IsWireframeRenderingMode(RenderingMode mode)
        {
            return mode >= RenderingMode.Wireframe && mode <= RenderingMode.Ghosted;
        }

        /// <summary>
        /// Determines whether <paramref name="mode"/> shows faces.
        /// </summary>
        /// <param name="mode">The mode to be evaluated.</param>
        /// <returns>True if <paramref name="mode"/> draws faces.</returns>
        public static bool IsShadedMode(RenderingMode mode)
        {
            return mode <= RenderingMode.Shaded;
        }
    }
}
