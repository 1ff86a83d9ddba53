namespace OblaLio
{
    /// <summary>
    /// Identifies a panel for use with loading content into the panel.
    /// </summary>
    public enum Panel
    {
        /// <summary>
        /// No panel.
        /// </summary>
        None = -1,
        /// <summary>
        /// Indicates the structure panel.
        /// </summary>
        Structure = 0,
        /// <summary>
        /// Indicates the selection panel.
        /// </summary>
        Selection,
        /// <summary>
        ///  Indicates the layers panel.
        /// </summary>
        Layers,
        /// <summary>
        /// Indicates the groups panel.
        /// </summary>
        Groups,
        /// <summary>
        ///  Indicates the views panel.
        /// </summary>
        Views,
        /// <summary>
        /// Indicates the options panel.
        /// </summary>
        Options,
        /// <summary>
        /// Indicates the properties panel.
        /// </summary>
        Properties,
        /// <summary>
        /// Indicates the appearances panel.
        /// </summary>
        Appearance,
        /// <summary>
        /// Indicates the connect panel.
        /// </summary>
        Connect,
        /// <summary>
        /// Indicates the connect chat panel.
        /// </summary>
        ConnectChat,
        /// <summary>
        /// Indicates the model manager panel.
        /// </summary>
        ModelManager,
        /// <summary>
        /// Indicates the script editor panel.
        /// </summary>
        ScriptEditor,
        /// <summary>
        /// Indicates the replay editor panel.
        /// </summary>
        ReplayEditor,
        /// <summary>
        /// Indicates the replay parameters panel.
        /// </summary>
        ReplayParameters,
        /// <summary>
        /// Indicates the replay output panel.
        /// </summary>
        ReplayOutput,
        /// <summary>
        /// Indicates the replay toolbox panel.
        /// </summary>
        ReplayToolbox,
        /// <summary>
        /// Indicates the mesh display panel.
        /// </summary>
        MeshDisplay,
        /// <summary>
        /// Indicates the camera display panel.
        /// </summary>
        CameraDisplay,
        /// <summary>
        /// Indicates the mesh metrics panel.
        /// </summary>
        MeshMetrics,
        /// <summary>
        /// Indicates the script output panel.
        /// </summary>
        ScriptOutput,
        // Aliases: the structure (model) tree and the groups panel under other spellings.
        StructureTree = Structure,
        ModelTree = Structure,
        Group = Groups,
        // Panels of the embedded and cockpit layouts; GetPanelItem maps those it has no item for to the structure item.
        Tools = 20,
        Scripting,
        ImportExport,
        Measure,
        Clean,
        AmiDisplayCtrls,
        AmiMeshQualityTool,
        PullTool,
        Repair,
        ChatMessages,
        CommandParameters,
        Console,
        DataModel,
        FileBrowser,
        FiltersPanel,
        InfoBrowse,
        LeftButtonBarPanel,
        MasterModel,
        Materials,
        MiniInspector,
        SelectionFilter,
        SelectionManager,
        Sidecar,
        SimulationTree,
        Sketch,
        WindowsManager,
    }
}
