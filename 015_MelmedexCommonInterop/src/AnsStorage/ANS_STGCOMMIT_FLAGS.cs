/*
 * Options for IWBStorage.Commit and IWBStream.Commit; each nonzero member is its own bit, so
 * OVERWRITE|ONLYIFCURRENT gives 3.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    public enum ANS_STGCOMMIT_FLAGS {
        
        ANS_STGC_DEFAULT = 0,
        
        ANS_STGC_OVERWRITE = 1,
        
        ANS_STGC_ONLYIFCURRENT = 2,
        
        ANS_STGC_DANGEROUSLYCOMMITMERELYTODISKCACHE = 4,
        
        ANS_STGC_CONSOLIDATE = 8,
    }
}
