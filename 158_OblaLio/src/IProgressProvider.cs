/*
 * Reports only how many progress steps a piece of work has.
 */
namespace OblaLio {
	public interface IProgressProvider {
		int StepCount { get; }
	}
}
