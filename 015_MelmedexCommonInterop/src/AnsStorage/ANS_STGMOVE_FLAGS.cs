/*
 * Picks move, copy or shallow copy for IWBStorage.MoveElementTo; a zero value means move.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    public enum ANS_STGMOVE_FLAGS {
        
        ANS_STGMOVE_MOVE = 0,
        
        ANS_STGMOVE_COPY = 1,
        
        ANS_STGMOVE_SHALLOWCOPY = 2,
    }
}
