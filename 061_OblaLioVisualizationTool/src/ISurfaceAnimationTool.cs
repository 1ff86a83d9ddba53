namespace OblaLio.VisualizationTool {
    /// <summary>
    /// IVisualization sub-inteface providing all implementation for ISurfAnimationTool (Surface Animation tool)
    /// </summary>
    public interface ISurfaceAnimationTool : IVisualizationTool, System.IDisposable, IVisualizationAnimatable {
        /// <summary>
        /// Toggle to scale deformation to the correct size
        /// </summary>
        bool TrueScale { get; set; }

        /// <summary>
        /// Plays the animation forward and then back, instead of one way only.
        /// </summary>
        bool AnimateForwardBack { get; set; }

        /// <summary>
        /// Animation frequency; the data and proxy store it as double.
        /// </summary>
        float Frequency { get; set; }

        /// <summary>
        /// Specify true to animate the scale of the tool. When true, this tool grows and shrinks as it is animated,
        /// not a fixed size.
        /// </summary>
        float Scale { get; set; }

        /// <summary>
        /// ColorsOn shows result colors; AnimateColors also animates them over time.
        /// </summary>
        bool ColorsOn { get; set; }

        bool AnimateColors { get; set; }
    }
}
