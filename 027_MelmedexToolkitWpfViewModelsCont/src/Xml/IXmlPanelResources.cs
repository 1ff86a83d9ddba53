namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml
{
    /// <summary>
    /// Assets of an XML panel: the localized strings and the images its content names by resource id.
    /// </summary>
    public interface IXmlPanelResources
    {
        /// <summary>
        /// Gets the text of the string resource <paramref name="resource"/>.
        /// </summary>
        string GetString(string resource);

        /// <summary>
        /// Gets the image of the resource <paramref name="resource"/>, or null when there is none.
        /// </summary>
        object GetImage(string resource);
    }
}
