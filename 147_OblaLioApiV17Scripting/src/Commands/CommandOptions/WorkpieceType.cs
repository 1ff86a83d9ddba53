/*
 * Three workpiece shapes; Box, at 0, is the default value.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
	public enum WorkpieceType
	{    
	Box,
	Cylinder,
	Sphere,
	}
}
