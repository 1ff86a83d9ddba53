/*
 * Declares a welding symbol tail handle with a side flag and a way to modify it.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    public interface ITailHandle : IWeldingSymbolTextElementHandle, IWeldingSymbolElementHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex, IEvaluationProvider<IEvaluation>, IEvaluationProvider
    {
        bool OnTheLeft { get; }
        /// <summary>
        /// Every argument defaults to null, so a call may name just the ones it passes.
        /// </summary>
        void ModifyTail(string text = null, bool? reference = default(bool?), bool? mayBeOmitted = default(bool?));


    }

}
