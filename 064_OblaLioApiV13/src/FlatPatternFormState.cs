/*
 * Three form states valued 0 to 2, with Form as the zero default.
 */
namespace OblaLio.Api.V13;

public enum FlatPatternFormState
{
	Form,
	Outline,
	None
}
