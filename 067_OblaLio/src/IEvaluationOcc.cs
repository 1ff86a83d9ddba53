namespace OblaLio
{
    /// <summary>
    /// An occurrence of an evaluation of any type: every occurrence interface lists it beside
    /// IOccurrence&lt;IEvaluation&gt;.
    /// </summary>
    public interface IEvaluationOcc : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IOccurrence<IEvaluation>, IOccurrence, IHasMoniker<IOccurrence>
    {
    }
}
