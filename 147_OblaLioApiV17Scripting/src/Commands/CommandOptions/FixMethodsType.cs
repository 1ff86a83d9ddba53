/*
 * Without [Flags], TryBoth is its own value 2, not Fill combined with PatchBlend.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
	public enum FixMethodsType
	{    
	Fill,
	PatchBlend,
	TryBoth,
	}
}
