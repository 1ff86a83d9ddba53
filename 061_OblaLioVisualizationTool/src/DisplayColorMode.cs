namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Default is 0, and the later values count up from 1 in order.
    /// </summary>
    public enum DisplayColorMode {
        Default = 0,
        Results,
        Parts,
        Density,
        Surfaces,

        /// <summary>
        /// The special results module's spellings of the result colouring: the result colours (on
        /// leaving the deviation view) and the result display's colour map.
        /// </summary>
        ResultColor = Results,
        Web = Results,

        /// <summary>
        /// The special results display's spellings: one plain colour (no colour map, as for an
        /// isosurface) and the result colour map.
        /// </summary>
        Constant = Default,
        Spectrum = Results,
        // The legend's showing of the result colouring.
        Coloring = Results
    }
}
