/*
 * Declares a feature control frame element handle that exposes a tolerance value, its text and
 * whether it carries a diameter.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;

    public interface IToleranceValueHandle : IFeatureControlFrameSymbolElementHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IEvaluationProvider<IEvaluation>, IEvaluationProvider
    {
        //
        // Properties
        //
        IToleranceValue ToleranceValue { get; }
        IText Text { get; }
        bool HasDiameter { get; }
    }
}
