namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// A caption of a guide topic, placed on its control.
    /// </summary>
    public interface IMelmedexControlGuideCaption : IMelmedexControlGuideInline, IMelmedexControlGuideConditionalItem
    {
        /// <summary>
        /// Gets where the caption is placed.
        /// </summary>
        MelmedexControlGuideCaptionPosition Position { get; }
    }
}
