using OblaLio.Api.V17.Scripting;

namespace OblaLio.Api.V17.Scripting.Helpers
{
    /// <summary>
    /// Immutable holder for the classification type given at construction.
    /// </summary>
    public class PointSetClassificationResult
    {
        public PointSetClassificationType PointSetClassification { get; }

        public PointSetClassificationResult(PointSetClassificationType type)
        {
            this.PointSetClassification = type;
        }
    }
}
