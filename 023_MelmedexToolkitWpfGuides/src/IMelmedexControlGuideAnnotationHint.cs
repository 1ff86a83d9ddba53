namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// A hint of a guide annotation: text, its look and the controls it relates to.
    /// </summary>
    public interface IMelmedexControlGuideAnnotationHint
    {
        /// <summary>
        /// Gets the control key of the control the hint is shown by.
        /// </summary>
        string Key { get; }

        /// <summary>
        /// Builds the hint's inlines, reading resources and testing conditions against the properties.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<System.Windows.Documents.Inline> GetInlines(IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties);

        /// <summary>
        /// Gets the look of the hint.
        /// </summary>
        MelmedexControlGuideHintTreatment HintTreatment { get; }

        /// <summary>
        /// Gets the control keys of the controls the hint relates to.
        /// </summary>
        System.Collections.Generic.IEnumerable<string> RelatedControls { get; }
    }
}
