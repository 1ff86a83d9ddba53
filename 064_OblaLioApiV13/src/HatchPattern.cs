/*
 * Two hatch layouts; Rectangular is the zero default.
 */
namespace OblaLio.Api.V13;

public enum HatchPattern
{
	Rectangular,
	Triangular
}
