/*
 * Two rotation senses; default(CircularSense) is Clockwise, value 0.
 */
namespace OblaLio.Api.V13;

public enum CircularSense
{
	Clockwise,
	CounterClockwise
}
