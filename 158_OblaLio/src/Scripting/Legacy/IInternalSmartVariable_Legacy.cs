/*
 * Declares a legacy internal smart variable with an id, a match and XML output.
 */
namespace OblaLio.Scripting.Legacy
{
	public interface IInternalSmartVariable_Legacy
	{
		string Id { get; }
		ISmartVariableMatch_Legacy Match { get; }
		string ToXml();
	}
}
