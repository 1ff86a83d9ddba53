namespace OblaLio.SheetMetal
{
    /// <summary>
    /// A parameter value of a sheet metal form as older documents stored it (length, angle or
    /// unknown); read documents convert it to an <see cref="ISheetMetalObjectParameterValue"/>.
    /// </summary>
    public interface ISheetMetalFormParameterValue
    {
    }
}
