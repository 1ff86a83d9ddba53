namespace OblaLio.SheetMetal
{
    /// <summary>
    /// This interface defines occurrences of an sheet metal bend relief.
    /// </summary>
    public interface ISheetMetalBendReliefOcc : ISheetMetalBendRelief, IOccurrence<ISheetMetalBendRelief>, ISheetMetalReliefOcc<SheetMetalBendReliefParameterType>
    {
        /// <summary>
        /// Property to get the original evaluation of this occurrence.
        /// </summary>
        new ISheetMetalBendRelief Original { get; }
        /// <summary>
        /// Property to get the master occurrence of this occurrence.
        /// </summary>
        new ISheetMetalBendRelief Master { get; }
    }
}
