namespace OblaLio
{
    /// <summary>
    /// Enum of available commands to filter.
    /// </summary>
    /// <remarks>For these commands, add-in non-rendering objects like lightweight wireframe or custom datum points
    /// are delivered in the BeforeObjects event and thus potentially affecting the command. See Add-in help
    /// for more details.</remarks>
    public enum NativeCommand
    {
        /// <summary>
        /// The native commands a filter can be registered for in IApplication.CommandFilters.
        /// </summary>
        Delete,
        ShowAll
    }
}
