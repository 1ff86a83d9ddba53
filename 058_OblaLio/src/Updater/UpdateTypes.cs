/*
 * Classifies an update; UpdatesForm shows New and Optional under the same optional label.
 */
namespace OblaLio.Updater
{
	public enum UpdateTypes
	{
		Critical,
		Optional,
		New,
	}
}
