/*
 * Wraps one unmanaged pointer: 4 bytes in a 32-bit process, 8 in a 64-bit one.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    using System;
    
    
    public struct _sElement {
        
        public IntPtr piNodes;
    }
}
