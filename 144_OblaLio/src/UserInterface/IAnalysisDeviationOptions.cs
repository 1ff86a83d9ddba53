/*
 * Exposes read-only deviation settings: sampling mode, percentage and length, tolerance, three
 * System.Drawing colors and display flags. It also has two methods that take AnalysisDeviationData
 * to update controls. The min-max method additionally takes the IUnits to use.
 */
using System.Drawing;

namespace OblaLio.UserInterface
{
    public interface IAnalysisDeviationOptions
    {
        AnalysisDeviationSamplingMode DeviationSamplingMode { get; }
        double DeviationSamplingPercentage { get; }
        double DeviationSamplingLength { get; }
        double DeviationTolerance { get; }
        Color DeviationDefaultNegColor { get; }
        Color DeviationDefaultPosColor { get; }
        Color DeviationEqlColor { get; }
        AnalysisDeviationGraphicsMode DeviationGraphics { get; }
        bool ShowSamplingPoints { get; }
        bool ShowTarget { get; }
        bool TransparentTarget { get; }

        void UpdateDeviationControls(AnalysisDeviationData data);
        void UpdateDeivationMinMaxControls(AnalysisDeviationData data, OblaLio.Numeric.IUnits units);

    }
}
