namespace OblaLio.SheetMetal
{
    /// <summary>
    /// A parameter value of a sheet metal object (length, angle, string or unknown).
    /// </summary>
    public interface ISheetMetalObjectParameterValue
    {
    }
}
