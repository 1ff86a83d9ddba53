/*
 * Two ints and a short: 10 bytes of data, padded to 12.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public struct _sAttachedInfo {
        
        public int iElementType;
        
        public int iElementIndex;
        
        public short iElementFaceIndex;
    }
}
