namespace OblaLio.DCMSketch
{
    /// <summary>
    /// The sketch proxy of a point.
    /// </summary>
    public interface ISketchPointProxy : ISCSketchCurveProxy, IGenericCurveProxy, IGenericSCProxy,
        IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
    }
}
