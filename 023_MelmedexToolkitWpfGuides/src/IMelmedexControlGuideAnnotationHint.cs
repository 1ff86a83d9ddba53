namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// A hint of a guide annotation: text, its look and the controls it relates to.
    /// </summary>
    public interface IMelmedexControlGuideAnnotationHint : IMelmedexControlGuideAnnotationBase, IMelmedexControlGuideInline
    {
        /// <summary>
        /// Gets the look of the hint.
        /// </summary>
        MelmedexControlGuideHintTreatment HintTreatment { get; }

        /// <summary>
        /// Gets the control keys of the controls the hint relates to.
        /// </summary>
        System.Collections.Generic.IEnumerable<string> RelatedControls { get; }
    }
}
