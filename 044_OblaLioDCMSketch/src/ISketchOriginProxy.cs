namespace OblaLio.DCMSketch
{
    /// <summary>
    /// The sketch proxy of the origin.
    /// </summary>
    public interface ISketchOriginProxy : ISCSketchCurveProxy, IGenericCurveProxy, IGenericSCProxy,
        IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
    }
}
