/*
 * Options for the Stat methods of IWBStorage and IWBStream; DEFAULT is 0.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    public enum ANS_STGSTAT_FLAGS {
        
        ANS_STAT_DEFAULT = 0,
        
        ANS_STAT_NONAME = 1,
        
        ANS_STAT_NOOPEN = 2,
    }
}
