namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// An annotation of a guide topic: hints shown by a control, with a leader from a side of it.
    /// </summary>
    public interface IMelmedexControlGuideAnnotationBase : IMelmedexControlGuideConditionalItem
    {
        /// <summary>
        /// Gets the control key of the control the annotation is shown by.
        /// </summary>
        string Key { get; }

        /// <summary>
        /// Gets the hints of the annotation.
        /// </summary>
        System.Collections.Generic.IEnumerable<IMelmedexControlGuideAnnotationHint> Hints { get; }

        /// <summary>
        /// Gets where the leader attaches.
        /// </summary>
        MelmedexControlGuideLeaderPosition Position { get; }

        /// <summary>
        /// Gets the topic shown next, or null.
        /// </summary>
        string Next { get; }

        /// <summary>
        /// Gets whether following the annotation leaves help; null when the guide does not say.
        /// </summary>
        bool? ExitsHelp { get; }
    }
}
