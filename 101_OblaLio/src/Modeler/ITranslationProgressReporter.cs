/*
 * Receives body and face totals and per-item increments during translation; each increment returns
 * a bool.
 */
namespace OblaLio.Modeler
{
    public interface ITranslationProgressReporter
    {
        bool IncrementTranslatedBodyCount();
        bool IncrementTranslatedFaceCount();
        void SetBodyFaceCount(int numBodyFaces);
        void SetTotalBodyCount(int numBodies);
    }
}
