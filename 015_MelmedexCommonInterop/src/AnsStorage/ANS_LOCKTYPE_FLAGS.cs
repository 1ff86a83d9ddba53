/*
 * Bit values naming the kind of lock passed to IWBStream.LockRegion and UnlockRegion.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    public enum ANS_LOCKTYPE_FLAGS {
        
        ANS_LOCK_WRITE = 1,
        
        ANS_LOCK_EXCLUSIVE = 2,
        
        ANS_LOCK_ONLYONCE = 4,
    }
}
