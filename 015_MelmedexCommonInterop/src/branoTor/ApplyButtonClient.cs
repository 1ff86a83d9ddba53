/*
 * Declares a COM contract with a single method that receives a property name, a sketch object and
 * two counted native arrays. It derives only from IUnknown, so it is bound by vtable slot without
 * IDispatch, and its method signature must match the native one exactly.
 */
namespace Melmedex.Common.Interop.branoTor {
    using System;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("37b60e08-2b79-428b-8817-be035eb4403d")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ApplyButtonClient {
        
        /// <summary>
        /// features and faces arrive as raw pointers and the marshaller copies none of their
        /// elements. Their memory has to be read by hand, for example with Marshal.Copy, and
        /// numFeatures and numFaces are the only lengths given.
        /// </summary>
        void OnApplyButtonClicked([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object sketch, [System.Runtime.InteropServices.InAttribute()] int numFeatures, [System.Runtime.InteropServices.InAttribute()] System.IntPtr features, [System.Runtime.InteropServices.InAttribute()] int numFaces, [System.Runtime.InteropServices.InAttribute()] System.IntPtr faces);
    }
}
