namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// A guide topic: its annotations and captions, the controls that invoke it and its navigation.
    /// </summary>
    public interface IMelmedexControlGuideTopic : IMelmedexControlGuideConditionalItem
    {
        /// <summary>
        /// Gets the id of the topic.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the annotations of the topic.
        /// </summary>
        System.Collections.Generic.IEnumerable<IMelmedexControlGuideAnnotationBase> Guides { get; }

        /// <summary>
        /// Gets the captions of the topic.
        /// </summary>
        System.Collections.Generic.IEnumerable<IMelmedexControlGuideCaption> Captions { get; }

        /// <summary>
        /// Gets the control keys of the controls that invoke the topic.
        /// </summary>
        System.Collections.Generic.IEnumerable<string> InvokingControl { get; }

        /// <summary>
        /// Gets the navigation of the topic, or null.
        /// </summary>
        IMelmedexControlGuideNavigator Navigator { get; }
    }
}
