/*
 * A colour stored as a 32-bit unsigned value, plus a double for translucency.
 */
namespace Melmedex.Common.Interop.WBPostMesh {
    public struct GRDisplayData_ {
        public uint color;
        public double translucency;
    }
}
