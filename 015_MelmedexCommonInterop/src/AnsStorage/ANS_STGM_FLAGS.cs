/*
 * Mode values are OR-ed together for the create and open methods, e.g.
 * READWRITE|SHARE_EXCLUSIVE|CREATE = 2+16+4096 = 4114; DIRECT, READ and FAILIFTHERE are all 0, so
 * a bit test cannot detect them.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    public enum ANS_STGM_FLAGS {
        
        ANS_STGM_DIRECT = 0,
        
        ANS_STGM_TRANSACTED = 65536,
        
        ANS_STGM_SIMPLE = 134217728,
        
        ANS_STGM_READ = 0,
        
        ANS_STGM_WRITE = 1,
        
        ANS_STGM_READWRITE = 2,
        
        ANS_STGM_SHARE_DENY_NONE = 64,
        
        /// <summary>
        /// 48 is 32|16, so a mask test for SHARE_DENY_WRITE or for SHARE_EXCLUSIVE also matches
        /// this value.
        /// </summary>
        ANS_STGM_SHARE_DENY_READ = 48,
        
        ANS_STGM_SHARE_DENY_WRITE = 32,
        
        ANS_STGM_SHARE_EXCLUSIVE = 16,
        
        ANS_STGM_PRIORITY = 262144,
        
        ANS_STGM_DELETEONRELEASE = 67108864,
        
        ANS_STGM_NOSCRATCH = 1048576,
        
        ANS_STGM_CREATE = 4096,
        
        ANS_STGM_CONVERT = 131072,
        
        ANS_STGM_FAILIFTHERE = 0,
        
        ANS_STGM_NOSNAPSHOT = 2097152,
        
        ANS_STGM_DIRECT_SWMR = 4194304,
    }
}
