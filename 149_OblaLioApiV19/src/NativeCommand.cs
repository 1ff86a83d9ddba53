namespace OblaLio.Api.V19
{
    /// <summary>
    /// Client actions an add-in can trigger directly.
    /// </summary>
    public enum NativeCommand
    {
        /// <summary>
        /// The equivalent of pressing the DELETE key in the client app
        /// </summary>
        Delete,
        /// <summary>
        /// The equivalent of clicking the Show all parts and properties button in the client app
        /// </summary>
        ShowAll
    }
}
