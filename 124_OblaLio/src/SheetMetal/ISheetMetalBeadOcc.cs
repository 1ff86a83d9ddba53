namespace OblaLio.SheetMetal
{
    /// <summary>
    /// Occurrence of a bead in a sheet metal body
    /// </summary>
    public interface ISheetMetalBeadOcc : ISheetMetalBead, IOccurrence<ISheetMetalBead>, ISheetMetalObjectWithParametersOcc<SheetMetalBeadParameterType>, ISheetMetalBaseOcc
	{
		/// <summary>
		/// Property to get the original evaluation of this occurrence.
		/// </summary>
		new ISheetMetalBead Original { get; }
		/// <summary>
		/// Property to get the master occurrence of this occurrence.
		/// </summary>
		new ISheetMetalBead Master { get; }
	}
}
