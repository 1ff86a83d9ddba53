/*
 * Holds the surface animation switches and, as doubles, the frequency and scale that
 * ISurfaceAnimationTool exposes as floats.
 */
namespace OblaLio.VisualizationTool {
    public interface ISurfaceAnimationToolData : IVisualizationToolData {
        // animation
        bool TrueScale { get; set; }

        bool AnimateForwardBack { get; set; }

        double Frequency { get; set; }

        double Scale { get; set; }

        bool ColorsOn { get; set; }

        bool AnimateColors { get; set; }
    }
}
