/*
 * Use classes as distinct single bits written partly in hex: 0x10 is 16, 0x40 is 64, 0x80 is 128.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes
{
    public enum eABrUseClass
    {
        kABrUseClass_Unknown = 0,
        kABrUseClass_Vertex = 0x10,
        kABrUseClass_HVertex = 0x40,
        kABrUseClass_HardPoint = 0x80,
        kABrUseClass_Face = 256,
        kABrUseClass_Edge = 512
    }
}
