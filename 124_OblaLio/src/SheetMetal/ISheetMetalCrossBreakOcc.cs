namespace OblaLio.SheetMetal
{
    /// <summary>
    /// This is the occurrence interface for a cross break feature.
    /// </summary>
    public interface ISheetMetalCrossBreakOcc : ISheetMetalCrossBreak, IOccurrence<ISheetMetalCrossBreak>, IEvaluationOcc
    {
        /// <summary>
        /// Property to get the original evaluation of this occurrence.
        /// </summary>
        new ISheetMetalCrossBreak Original { get; }
        /// <summary>
        /// Property to get the master occurrence of this occurrence.
        /// </summary>
        new ISheetMetalCrossBreak Master { get; }
    }
}
