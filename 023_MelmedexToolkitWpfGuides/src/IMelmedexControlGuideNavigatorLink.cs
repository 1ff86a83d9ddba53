namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// A link of a guide navigator to another topic.
    /// </summary>
    public interface IMelmedexControlGuideNavigatorLink : IMelmedexControlGuideConditionalItem
    {
        /// <summary>
        /// Gets the id of the topic linked to.
        /// </summary>
        string Topic { get; }

        /// <summary>
        /// Gets the parameter passed to the topic.
        /// </summary>
        string Parameter { get; }

        /// <summary>
        /// Reads the link's title from the resources.
        /// </summary>
        void UpdateTitle(IMelmedexControlGuideResources resources);
    }
}
