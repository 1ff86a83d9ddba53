/*
 * Declares the handler signature of the BeforeSetToolVisible and AfterSetToolVisible events.
 */
namespace OblaLio.VisualizationTool {
    public delegate void ToolVisibilityChangeEventHandler(object sender, ToolVisibilityChangeEventArgs args);
}
