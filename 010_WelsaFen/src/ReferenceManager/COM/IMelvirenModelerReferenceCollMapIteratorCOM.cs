/*
 * Declares the COM vtable of the cursor returned by
 * IMelvirenModelerReferenceCollMapCOM.GetIterator. It is driven only through HasNext, NextPair and
 * Reset, and it has no current-item property, so each key and its collection come back through
 * NextPair's out parameters.
 */
namespace WelsaFen.ReferenceManager.COM {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("f079de9d-7252-44eb-9ec6-d0947ed55a8e")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenModelerReferenceCollMapIteratorCOM {
        
        /// <summary>
        /// The bool is marshalled as a single byte, which matches a one-byte native boolean rather
        /// than a four-byte one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasNext();
        
        /// <summary>
        /// Both outputs are out parameters, so the caller passes uninitialised variables and
        /// receives interface pointers for the key and its collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NextPair([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM key, 
                     [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM _value);
        
        /// <summary>
        /// This takes no arguments and sits in the last slot, after NextPair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
    }
}
