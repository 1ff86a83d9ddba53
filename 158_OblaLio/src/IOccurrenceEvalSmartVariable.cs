/*
 * An occurrence smart variable that matches with a survivor under given criteria.
 */
namespace OblaLio {
	public interface IOccurrenceEvalSmartVariable : IOccurrenceSmartVariable{
		ISmartVariableMatch MatchWithSurvivor( ISmartVariableAcceptanceCriteria criteria );
	}
}
