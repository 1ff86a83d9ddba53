/*
 * Three axis identifiers with implicit values 0, 1 and 2 for X, Y and Z.
 */
namespace OblaLio.Api.V13;

public enum AxisType
{
	AxisX,
	AxisY,
	AxisZ
}
