namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Holds the tool proxy factory registered at startup, so clients can create
    /// tool proxies without depending on the assembly that implements them.
    /// </summary>
    public class ToolProxyFactory {
        /// <summary>
        /// Null until Initialize is called; a later call replaces the earlier factory.
        /// </summary>
        public static IToolProxyFactory Instance { get; private set; }

        public static void Initialize(IToolProxyFactory toolProxyFactory) {
            Instance = toolProxyFactory;
        }
    }
}
