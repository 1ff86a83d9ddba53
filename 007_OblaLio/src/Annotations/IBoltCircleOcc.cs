/*
 * Declares an occurrence of a bolt circle that is also a geometric and evaluation occurrence, with
 * Original and Master typed as IBoltCircle.
 */
namespace OblaLio.Annotations
{
    public interface IBoltCircleOcc : IBoltCircle, IGeometricOcc, IOccurrence<IBoltCircle>, IOccurrence<IGeometric>, IOccurrence<IAnnotation>, IOccurrence<IAnnotationBase>, IAnnotationOcc, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        new IBoltCircle Original { get; }

        IBoltCircle Master { get; }
    }
}
