/*
 * Groups an element type with an unsigned index and a 16-bit face id.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public struct _sElementID {
        
        public _eElementType eType;
        
        public uint ulIndex;
        
        public ushort usFaceId;
    }
}
