/*
 * Two selection kinds: Primary has the value zero and Secondary has the value one.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	public enum SelectionType
	{
		Primary,
		Secondary
	}
}
