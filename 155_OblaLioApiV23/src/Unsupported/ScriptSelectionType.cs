
namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// Sets how recorded selections refer to objects: by smart variable, by index, by id or by ray
    /// (the ScriptSelectionMode.Ray that the script environment maps it to).
    /// </summary>
    public enum ScriptSelectionType
    {
        SmartVariable = 0,
        Index = 1,
        Id = 2,
        Ray = 3
    }
}
