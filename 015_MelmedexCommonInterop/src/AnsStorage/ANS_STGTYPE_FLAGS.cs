/*
 * Element kinds stored in ANS_STATSTG.type; numbering starts at 1, so a zeroed struct names no
 * kind.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    public enum ANS_STGTYPE_FLAGS {
        
        ANS_STGTY_STORAGE = 1,
        
        ANS_STGTY_STREAM = 2,
        
        ANS_STGTY_LOCKBYTES = 3,
        
        ANS_STGTY_PROPERTY = 4,
    }
}
