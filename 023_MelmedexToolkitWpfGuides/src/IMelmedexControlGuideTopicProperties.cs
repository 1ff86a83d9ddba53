namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// The properties of the place a guide topic is shown for, which the guide's conditions test.
    /// </summary>
    public interface IMelmedexControlGuideTopicProperties
    {
        /// <summary>
        /// Gets the properties by name.
        /// </summary>
        System.Collections.Generic.Dictionary<string, string> GetProperties();
    }
}
