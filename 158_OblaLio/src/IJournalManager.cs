/*
 * Reports only whether a journal is currently running.
 */
using System.Security.Permissions;

namespace OblaLio {
	public interface IJournalManager
	{
		bool IsJournalRunning { get; }
	}
}
