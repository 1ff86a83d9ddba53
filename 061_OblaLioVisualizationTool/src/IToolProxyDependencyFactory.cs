namespace OblaLio.VisualizationTool {
    /// <summary>
    /// This interface is used by visualization tool proxies in Melvinia.Vis to avoid
    /// having to pass them instances of classes located in the Melvinia.Vis assembly
    /// for their constructors.
    /// 
    /// It is currently only used to avoid having to pass StreamlineToolProxy instances
    /// StreamlineToolData in the constructors. This is necessary so proxies can copy other
    /// proxies (CopyToolToTallenex), create copies of each other (SyncStreamlineHandleGroups),
    /// and copy the data from one into the other.
    /// </summary>
    public interface IToolProxyDependencyFactory {
        /// <summary>
        /// Creates and returns an instance of a streamline's tool data.
        /// </summary>
        IStreamlineToolData CreateStreamlineData();

        /// <summary>
        /// Creates and returns an instance of the streamline tool proxy.
        /// </summary>
        IStreamlineTool CreateStreamlineTool();
    }

    /// <summary>
    /// Registered through ToolProxyFactory.Initialize; callers build proxies from data without
    /// knowing the concrete types.
    /// </summary>
    public interface IToolProxyFactory {
        /// <summary>
        /// Chooses the kind of proxy from the concrete type of the data passed in.
        /// </summary>
        IVisualizationToolProxy CreateToolProxy(IVisualizationToolData toolData);
        IStreamlineToolProxy CreateStreamlineProxy();
        /// <summary>
        /// Wraps existing data, so copying a streamline reuses its values.
        /// </summary>
        IStreamlineToolProxy CreateStreamlineProxy(IStreamlineToolData data);
    }
}
