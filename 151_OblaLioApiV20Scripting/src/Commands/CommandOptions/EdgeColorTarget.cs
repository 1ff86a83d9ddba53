using ScriptFoundation.Source;

namespace OblaLio.Api.V20.Scripting.Commands.CommandOptions
{
	/// <summary>
	/// Undefined is 0, so an unassigned field of this type reads as Undefined.
	/// </summary>
	public enum EdgeColorTarget
	{    
	Undefined, 
	Edge,
	Body,
	}
}
