/*
 * Three output file splits; FilePerDesign, at 0, is the default value.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
	public enum StlOutputOption
	{    
	FilePerDesign,
	FilePerComponent,
	FilePerBody
	}
}
