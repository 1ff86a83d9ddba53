/*
 * Two ints in sequential layout, 8 bytes with no padding.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public struct _sAttachedElement {
        
        public int iAttachedElement;
        
        public int iElementFaceIndex;
    }
}
