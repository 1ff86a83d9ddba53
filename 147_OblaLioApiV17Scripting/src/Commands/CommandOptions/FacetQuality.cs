/*
 * Quality levels run from 1 to 5, so the default value 0 matches no member.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
	public enum FacetQuality
	{    
	VeryCoarse = 1,
	Coarse,
	Medium,
	Fine,
	VeryFine,
	}
}
