namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// A progress indicator of a guide navigator.
    /// </summary>
    public interface IMelmedexControlGuideProgress : IMelmedexControlGuideConditionalItem
    {
        /// <summary>
        /// Gets the step reached.
        /// </summary>
        uint ProgressValue { get; }

        /// <summary>
        /// Gets the number of steps.
        /// </summary>
        uint ProgressTotal { get; }
    }
}
