namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// The look of a guide hint.
    /// </summary>
    public enum MelmedexControlGuideHintTreatment
    {
        Default,
        Info,
        Warning,
        Error
    }
}
