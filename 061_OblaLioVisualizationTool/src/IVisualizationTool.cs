namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Visibility events let listeners react around a change to Visible.
    /// </summary>
    public interface IVisualizationTool : System.IDisposable {
        /// <summary>
        /// fires before turning asked event
        /// </summary>
        event ToolVisibilityChangeEventHandler BeforeSetToolVisible;
        /// <summary>
        /// fires after turning a tool on or off
        /// </summary>
        event ToolVisibilityChangeEventHandler AfterSetToolVisible;

        bool Visible { get; set; }

        /// <summary>
        /// Returns the tool to its default parameters.
        /// </summary>
        void ResetTool();

        bool IsDisposed { get; }
    }
}
