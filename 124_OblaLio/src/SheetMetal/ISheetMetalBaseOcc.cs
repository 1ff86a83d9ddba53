namespace OblaLio.SheetMetal
{
    /// <summary>
    /// A base sheet metal evaluation form which faces can be collected.
    /// </summary>
    public interface ISheetMetalBaseOcc : ISheetMetalBase, IOccurrence<ISheetMetalBase>, IEvaluationOcc
    {
        /// <summary>
        /// These redeclarations narrow Original and Master to ISheetMetalBase.
        /// </summary>
        new ISheetMetalBase Original { get; }
        new ISheetMetalBase Master { get; }
    }
}
