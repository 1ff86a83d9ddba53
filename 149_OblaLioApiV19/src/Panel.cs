namespace OblaLio.Api.V19
{
    /// <summary>
    /// The selectable Panels of the UI
    /// </summary>
    public enum Panel
    {
        /// <summary>
        /// The Structure panel
        /// </summary>
        Structure,
        /// <summary>
        /// The Selection panel
        /// </summary>
        Selection,
        /// <summary>
        /// The Layer panel
        /// </summary>
        Layers,
        /// <summary>
        /// The Group panel
        /// </summary>
        Groups,
        /// <summary>
        /// The Views panel
        /// </summary>
        Views,
        /// <summary>
        /// The Options panel
        /// </summary>
        Options,
        /// <summary>
        /// The Properties panel
        /// </summary>
        Properties,
        /// <summary>
        /// The Appearance panel
        /// </summary>
        Appearance,
        /// <summary>
        /// The Replay editor panel
        /// </summary>
        ReplayEditor,
        /// <summary>
        /// The script editor panel
        /// </summary>
        ScriptEditor
    }
}
