/*
 * Four enclosure shapes numbered 0 to 3; Box, at 0, is the default.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
	public enum EnclosureType
	{    
	Box,
	Cylinder,
	Sphere,
	CustomShape,
	}
}
