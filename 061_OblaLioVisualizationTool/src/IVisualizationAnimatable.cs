/*
 * Lets a tool start and stop animation and report whether it is animating.
 */
namespace OblaLio.VisualizationTool {
    public interface IVisualizationAnimatable {
        bool IsAnimating { get; }

        void StartAnimation();

        void StopAnimation();
    }
}
