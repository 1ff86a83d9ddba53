namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Mirrors ISurfaceAnimationToolData so values can pass between the proxy and its data.
    /// </summary>
    public interface ISurfaceAnimationToolProxy : IVisualizationToolProxy, System.IDisposable {
        // deformation
        bool TrueScale { get; set; }

        // animation
        bool AnimateForwardBack { get; set; }

        double Frequency { get; set; }

        /// <summary>
        /// Specify true to animate the scale of the tool. When true, this tool grows and shrinks as it is animated,
        /// not a fixed size.
        /// </summary>
        double Scale { get; set; }

        bool ColorsOn { get; set; }

        bool AnimateColors { get; set; }
    }
}
