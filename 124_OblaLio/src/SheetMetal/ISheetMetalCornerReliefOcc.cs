namespace OblaLio.SheetMetal
{
    /// <summary>
    /// This interface defines occurrences of an sheet metal corner relief.
    /// </summary>
    public interface ISheetMetalCornerReliefOcc : ISheetMetalCornerRelief, ISheetMetalBaseOcc, IOccurrence<ISheetMetalCornerRelief>, ISheetMetalReliefOcc<SheetMetalCornerReliefParameterType>
    {
        /// <summary>
        /// Property to get the original evaluation of this occurrence.
        /// </summary>
        new ISheetMetalCornerRelief Original { get; }
        /// <summary>
        /// Property to get the master occurrence of this occurrence.
        /// </summary>
        new ISheetMetalCornerRelief Master { get; }
    }
}
