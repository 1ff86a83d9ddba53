/*
 * Four body styles; the member named Default has value 3, while the zero default(BodyStyle) is
 * Opaque.
 */
namespace OblaLio.Api.V13;

public enum BodyStyle
{
	Opaque,
	Transparent,
	Metal,
	Default
}
