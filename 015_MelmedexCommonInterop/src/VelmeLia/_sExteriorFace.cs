/*
 * Holds one unmanaged pointer, so its size follows the process pointer width.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    using System;
    
    
    public struct _sExteriorFace {
        
        public IntPtr piNodes;
    }
}
