/*
 * Reflection coefficient is program-controlled (0) or manual (1).
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPMLReflectionCoeffType : int
	{	// Members:
		kPMLReflectionCoeffType_ProgramControlled = 0,
		kPMLReflectionCoeffType_Manual = 1
	}
}
