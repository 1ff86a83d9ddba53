/*
 * Exposes a single parameterless Sync operation.
 */
namespace OblaLio {
	public interface IExternalSyncManager{
		void Sync();
	}
}
