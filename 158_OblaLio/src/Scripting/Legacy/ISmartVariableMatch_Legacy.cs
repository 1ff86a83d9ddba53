/*
 * Extends the match's intellisense part with the matched object.
 */
using ScriptFoundation.Source;

namespace OblaLio.Scripting.Legacy
{
	public interface ISmartVariableMatch_Legacy : ISmartVariableMatchIntellisense_Legacy
	{
		object Object { get; }
	}
}
