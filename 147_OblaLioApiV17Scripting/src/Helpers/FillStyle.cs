/*
 * Default is the last member, value 4, while default(FillStyle) is Empty, value 0.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Helpers
{
	public enum FillStyle
	{
	Empty,
	Opaque,
	OpaqueMetal,
	Transparent,
	Default
	}
}
