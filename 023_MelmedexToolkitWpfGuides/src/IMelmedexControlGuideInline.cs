namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// A piece of guide text content that becomes document inlines.
    /// </summary>
    public interface IMelmedexControlGuideInline
    {
        /// <summary>
        /// Builds the inlines, reading resources and testing conditions against the properties.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<System.Windows.Documents.Inline> GetInlines(IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties);
    }
}
