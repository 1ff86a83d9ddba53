/*
 * Declares a script selection that wraps and exposes a script smart variable.
 */
namespace OblaLio.Scripting
{
	public interface ISmartVariableWrapper : IScriptSelectionBase
	{
		IScriptSmartVariable SmartVariable { get; }
	}
}
