/*
 * An int and a short; the 6 bytes of data pad to 8.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public struct _sElementFaceComponent {
        
        public int lElemId;
        
        public short iFaceIdx;
    }
}
