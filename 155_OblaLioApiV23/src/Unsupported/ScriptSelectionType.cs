
namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// Sets how recorded selections refer to objects: by smart variable, by index or by id.
    /// </summary>
    public enum ScriptSelectionType
    {
        SmartVariable = 0,
        Index = 1,
        Id = 2
    }
}
