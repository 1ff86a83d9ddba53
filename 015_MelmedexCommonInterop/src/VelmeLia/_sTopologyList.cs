/*
 * Pairs an int with an unmanaged pointer; on 64-bit, padding makes the struct 16 bytes.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    using System;
    
    
    public struct _sTopologyList {
        
        public int iNumTopos;
        
        public IntPtr psTopos;
    }
}
