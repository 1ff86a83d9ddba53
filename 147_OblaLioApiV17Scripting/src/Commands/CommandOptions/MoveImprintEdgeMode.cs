/*
 * Six edge modes numbered 0 to 5; FigureItOut, at 0, is the default.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
	public enum MoveImprintEdgeMode
	{    
	FigureItOut,
	Move,
	ExtrudeFull,
	ExtrudeWithCutout,
	Imprint,
	ExtrudeOnly,
	}
}
