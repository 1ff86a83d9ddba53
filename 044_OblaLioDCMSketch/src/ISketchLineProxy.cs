namespace OblaLio.DCMSketch
{
    /// <summary>
    /// The sketch proxy of a line.
    /// </summary>
    public interface ISketchLineProxy : ISCSketchCurveProxy, IGenericCurveProxy, IGenericSCProxy,
        IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
    }
}
