namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// A heading in guide text content.
    /// </summary>
    public interface IMelmedexControlGuideHeading : IMelmedexControlGuideInline, IMelmedexControlGuideConditionalItem
    {
    }
}
