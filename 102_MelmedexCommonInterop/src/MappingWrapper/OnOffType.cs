/*
 * Off is 0 and On is 1, so the default value is Off.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum OnOffType
	{
		Off,
		On
	}
}
