namespace OblaLio.DCMSketch
{
    /// <summary>
    /// The sketch proxy of an axis.
    /// </summary>
    public interface ISketchAxisProxy : ISCSketchCurveProxy, IGenericCurveProxy, IGenericSCProxy,
        IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
    }
}
