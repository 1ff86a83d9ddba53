/*
 * Three outcomes with implicit values 0 to 2; default(AnimationResult) is Exhausted.
 */
namespace OblaLio.Api.V13;

public enum AnimationResult
{
	Exhausted,
	Stopped,
	Canceled
}
