/*
 * A script object with a Guid identity, an XML form, a persist type and referenced objects.
 */
using System;
using System.Collections.Generic;

namespace OblaLio{
	public interface IPersistedScriptObject {
		Guid Id { get; }
		string ToXml();
		Type PersistType { get; }
		ICollection<IPersistedScriptObject> ReferencedObjects { get; }
	}
}
