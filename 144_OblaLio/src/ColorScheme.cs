/*
 * Color scheme choices, with explicit numeric values 0 to 3.
 */
namespace OblaLio
{
	internal enum ColorScheme
	{
		White = 0,
		Black = 1,
		Custom = 2,
		Automatic = 3
	}
}
