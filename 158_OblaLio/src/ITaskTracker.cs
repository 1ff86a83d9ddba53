/*
 * Progress tracking through Push, Pop, Start with a step count, and Step.
 */
namespace OblaLio {
	public interface ITaskTracker {
		void Push();
		void Pop();
		void Start( int numSteps );
		void Step();
	}
}
