/*
 * Three doubles laid out in order, 24 bytes with no padding.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public struct _sNode {
        
        public double x;
        
        public double y;
        
        public double z;
    }
}
