namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// The navigation of a guide topic: links home, up, to the children, on, last and to related topics.
    /// </summary>
    public interface IMelmedexControlGuideNavigator
    {
        /// <summary>
        /// Gets the home links.
        /// </summary>
        System.Collections.Generic.IEnumerable<IMelmedexControlGuideNavigatorLink> Home { get; }

        /// <summary>
        /// Gets the parent links.
        /// </summary>
        System.Collections.Generic.IEnumerable<IMelmedexControlGuideNavigatorLink> Parent { get; }

        /// <summary>
        /// Gets the child links.
        /// </summary>
        System.Collections.Generic.IEnumerable<IMelmedexControlGuideNavigatorLink> Children { get; }

        /// <summary>
        /// Gets the next links.
        /// </summary>
        System.Collections.Generic.IEnumerable<IMelmedexControlGuideNavigatorLink> Next { get; }

        /// <summary>
        /// Gets the last links.
        /// </summary>
        System.Collections.Generic.IEnumerable<IMelmedexControlGuideNavigatorLink> Last { get; }

        /// <summary>
        /// Gets the related links.
        /// </summary>
        System.Collections.Generic.IEnumerable<IMelmedexControlGuideNavigatorLink> Related { get; }

        /// <summary>
        /// Gets the progress indicators.
        /// </summary>
        System.Collections.Generic.IEnumerable<IMelmedexControlGuideProgress> ProgressIndicator { get; }
    }
}
