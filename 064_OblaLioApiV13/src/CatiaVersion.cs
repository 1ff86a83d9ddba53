/*
 * Implicit values run opposite to the names: V21 is 0 and V6 is 15, so casting to int gives a
 * position, not a version number.
 */
namespace OblaLio.Api.V13;

public enum CatiaVersion
{
	V21,
	V20,
	V19,
	V18,
	V17,
	V16,
	V15,
	V14,
	V13,
	V12,
	V11,
	V10,
	V9,
	V8,
	V7,
	V6
}
