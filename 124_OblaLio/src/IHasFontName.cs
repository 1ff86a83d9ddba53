/*
 * Exposes a font name as a plain string that can be read and written.
 */
using OblaLio.Properties;

namespace OblaLio
{
	public interface IHasFontName
	{
		string FontName { get; set; }
	}
}
