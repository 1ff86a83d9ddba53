/*
 * Twelve pull modes numbered 0 to 11; None, at 0, is the default.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
	public enum PullMode
	{    
	None,
	FilletEdge,
	ChamferEdge,
	ExtrudeEdge,
	CopyEdge,
	PivotEdge,
	Extrude,
	Revolve,
	Sweep,
	Draft,
	Scale,
	Blend
	}
}
