/*
 * Declares a welding symbol text element handle for a weld's dimension, giving the weld and
 * dimension type and taking new dimension text through ModifyWeldDimension.
 */
namespace OblaLio
{
    using OblaLio.Annotations;

    public interface IWeldDimensionHandle : IWeldingSymbolTextElementHandle, IWeldingSymbolElementHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex, IEvaluationProvider<IEvaluation>, IEvaluationProvider
    {
        void ModifyWeldDimension(string dimension);

        IWeld Weld { get; }
        WeldDimensionType Type { get; }
    }
}
