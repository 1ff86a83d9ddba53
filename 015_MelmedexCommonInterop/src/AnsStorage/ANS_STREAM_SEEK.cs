/*
 * Origin for IWBStream.Seek: the start, the current position or the end.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    public enum ANS_STREAM_SEEK {
        
        ANS_STREAM_SEEK_SET = 0,
        
        ANS_STREAM_SEEK_CUR = 1,
        
        ANS_STREAM_SEEK_END = 2,
    }
}
