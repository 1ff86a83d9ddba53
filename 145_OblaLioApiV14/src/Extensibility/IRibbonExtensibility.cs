namespace OblaLio.Api.V14.Extensibility
{
    /// <summary>
    /// Implemented by an add-in that adds to the ribbon: GetCustomUI returns its ribbon XML.
    /// </summary>
    public interface IRibbonExtensibility
    {
        string GetCustomUI();
    }
}
