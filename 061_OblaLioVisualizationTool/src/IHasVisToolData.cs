namespace OblaLio.VisualizationTool {
    /// <summary>
    /// This interface should be implemented by any proxy tool
    /// that actually has a data value in which all of its parameters
    /// are stored.
    /// 
    /// This is because while tools can be copied with the
    /// CopyToolToTallenex command, there is really no way to automatically
    /// convert tools of one type into tools of another type. For example,
    /// a result tool contains a different set of parameters than a
    /// streamline tool, but they are both the same type
    /// (VisualizationToolType.Result).
    /// 
    /// So in order to avoid any weird errors when trying to access proxy
    /// tool parameters (namely handle group frames), we can automatically
    /// check if the tool implements this interface. If it does not,
    /// we can exit early and avoid any errors.
    /// </summary>
    public interface IHasVisToolData {
        /// <summary>
        /// Lets code exit early when a proxy was copied into one with a different parameter set,
        /// since tools of the same VisualizationToolType can hold different parameters.
        /// </summary>
        bool IsSmallUnits { get; }
        /// <summary>
        /// The data that holds every parameter of the proxy, including the handle group frame.
        /// </summary>
        IVisualizationToolData ToolData { get; }
    }
}
