namespace OblaLio.Sketch
{
    /// <summary>
    /// CurveFolders hold primarily the structure of sketch curves. The curves they structure are 
    /// children of CurveFolder.
    /// </summary>
    public interface ICurveFolderOcc : ICurveFolder, IOccurrence<ICurveFolder>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <summary>
        /// The folder this occurrence was made from.
        /// </summary>
        ICurveFolder Original { get; }
        /// <summary>
        /// The master folder behind the occurrence.
        /// </summary>
        ICurveFolder Master { get; }
    }
}
