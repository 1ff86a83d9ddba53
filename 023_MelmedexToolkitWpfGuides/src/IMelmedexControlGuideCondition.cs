namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// A condition of a guide item: a topic property must equal a value.
    /// </summary>
    public interface IMelmedexControlGuideCondition
    {
        /// <summary>
        /// Gets the name of the topic property tested.
        /// </summary>
        string Property { get; }

        /// <summary>
        /// Gets the value the property must equal.
        /// </summary>
        string IsEqualTo { get; }
    }
}
