/*
 * Gets and sets a ModificationLockType value; both INominalBody and INominalBodyDef extend this
 * interface.
 */
using OblaLio.Properties;

namespace OblaLio
{
	public interface IHasModificationLock
	{
		ModificationLockType ModificationLock { get; set; }
	}
}
