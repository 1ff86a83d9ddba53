namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// An item of a guide that shows only where its conditions hold.
    /// </summary>
    public interface IMelmedexControlGuideConditionalItem
    {
        /// <summary>
        /// Gets the conditions the topic's properties must meet.
        /// </summary>
        System.Collections.Generic.IEnumerable<IMelmedexControlGuideCondition> Conditions { get; }
    }
}
