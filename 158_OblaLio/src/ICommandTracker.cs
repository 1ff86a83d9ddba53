/*
 * A persisted script object that lists created masters of a requested type.
 */
using System.Collections.Generic;

namespace OblaLio {
	public interface ICommandTracker : IPersistedScriptObject {
		ICollection<T> GetCreatedMasters<T>();
		void IgnoreAuxiliary();
	}
}
