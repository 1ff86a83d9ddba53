/*
 * Declares the managed view of a native COM service interface with an initialise call that takes
 * an arbitrary COM object, a terminate call and a description call. Calls dispatch through native
 * vtable slots in declaration order.
 */
namespace Melmedex.Common.Interop.DSService2 {
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E2E04CE5-5E10-4ACF-A431-9338DC91DDC9")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSService2 {
        
        /// <summary>
        /// EditorBrowsable(Never) hides this from IntelliSense, but it is still callable. pDSCal
        /// crosses as a raw IUnknown, so any COM object or runtime wrapper can be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void OnInit([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pDSCal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnTerm();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetDescription([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPStr)] string lpszVersion);
    }
}
