namespace OblaLio.Api.V19.Extensibility
{
    /// <summary>
    /// Provides the ribbon XML for the add-in.
    /// </summary>
    public interface IRibbonExtensibility
    {
        /// <summary>
        /// Return the XML to create the ribbon UI
        /// </summary>
        string GetCustomUI();
    }
}
