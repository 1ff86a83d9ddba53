namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// An annotation of a guide topic.
    /// </summary>
    public interface IMelmedexControlGuideAnnotation : IMelmedexControlGuideAnnotationBase
    {
    }
}
