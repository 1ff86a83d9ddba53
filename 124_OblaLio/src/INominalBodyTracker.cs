/*
 * A transactionable evaluation tracker that records, for each item, the items it was split into,
 * and returns this mapping for each evaluation type.
 */
using System.Collections.Generic;
using OblaLio.Properties;

namespace OblaLio
{
	public interface INominalBodyTracker : IEvaluationTracker, ITransactionable
	{
		void PutItemToSurvivors<TEval>(TEval item, ICollection<TEval> splitItems) where TEval : IEvaluation;

		IDictionary<TEval, HashSet<TEval>> GetItemToSurvivorDictionary<TEval>() where TEval : IEvaluation;
	}
}
