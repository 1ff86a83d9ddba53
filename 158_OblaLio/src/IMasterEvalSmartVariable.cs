/*
 * A master smart variable that matches with a survivor under given acceptance criteria.
 */
namespace OblaLio {
	public interface IMasterEvalSmartVariable : IMasterSmartVariable{
		ISmartVariableMatch MatchWithSurvivor( ISmartVariableAcceptanceCriteria criteria );
		void UpdateSearchRefine();
	}
}
