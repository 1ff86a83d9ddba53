namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// The level of a heading in guide text.
    /// </summary>
    public enum MelmedexControlGuideHeadingType
    {
        Undefined,
        Heading1,
        Heading2
    }
}
