/*
 * Creates a transaction and commits or aborts the last one.
 */
namespace OblaLio {
	public interface ITransactionable{
		void CreateTransaction();
		void CommitLastTransaction();
		void AbortLastTransaction();
	}
}
