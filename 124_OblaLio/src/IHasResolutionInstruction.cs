/*
 * Holds a nullable ResolutionInstruction, so the property can be set back to null.
 */
using OblaLio.Properties;

namespace OblaLio
{
	public interface IHasResolutionInstruction
	{
		ResolutionInstruction? ResolutionInstruction { get; set; }
	}
}
