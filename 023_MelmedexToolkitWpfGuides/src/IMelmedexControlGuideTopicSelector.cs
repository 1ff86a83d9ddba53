namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// Picks the guide topic for an element.
    /// </summary>
    public interface IMelmedexControlGuideTopicSelector
    {
        /// <summary>
        /// Gets the topic for <paramref name="element"/> whose conditions the properties meet best, or null.
        /// </summary>
        IMelmedexControlGuideTopic GetTopic(System.Windows.DependencyObject element, IMelmedexControlGuideTopicProperties aggregator);
    }
}
