/*
 * Decides whether search-and-refine info holds an acceptable match.
 */
namespace OblaLio {
	public interface ISmartVariableAcceptanceCriteria{
		bool HasAcceptableMatch(
				ISmartVariableSearchAndRefineInfo info );
	}
}
