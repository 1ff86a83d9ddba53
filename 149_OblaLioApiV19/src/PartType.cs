/*
 * Part kinds: normal, sheet metal, flat pattern, beam profile or markup.
 */
namespace OblaLio.Api.V19
{
	public enum PartType
	{
		Normal,
		SheetMetal,
		FlatPattern,
		BeamProfile,
		Markup,
	}
}
