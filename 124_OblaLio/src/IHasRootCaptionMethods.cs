/*
 * Adds a settable name-lock flag to caption and mutable-name support.
 */
using OblaLio.Properties;

namespace OblaLio
{
	public interface IHasRootCaptionMethods : IHasCaptionMethods, IHasMutableName, IHasName
	{
		bool IsNameLocked { get; set; }
	}
}
