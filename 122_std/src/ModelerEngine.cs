/// <summary>
/// Empty type declared only so the native modeler class can be referenced by name.
/// </summary>
internal partial class ModelerEngine
{
}
