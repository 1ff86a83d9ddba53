namespace OblaLio.Api.V21.Extensibility
{
    /// <summary>
    /// Implemented by an add-in that supplies overlay help: its overlay help text, and the type
    /// name of the resources that hold its images.
    /// </summary>
    public interface IOverlayHelpExtensibility
    {
        string GetOverlayHelp();
        string GetResourcesTypeName();
    }
}
