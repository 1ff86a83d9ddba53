/*
 * Two relief placements; Corner is the zero default.
 */
namespace OblaLio.Api.V13;

public enum CornerReliefPosition
{
	Corner,
	Middle
}
