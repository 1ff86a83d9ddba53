/*
 * Pairs an int id with a BSTR description, an object marshalled as a VARIANT, and an int flag.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    using System.Runtime.InteropServices;
    
    
    public struct _sAttribute {
        
        public int id;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string szDescription;
        
        [MarshalAs(UnmanagedType.Struct)]
        public object vData;
        
        public int bTransient;
    }
}
