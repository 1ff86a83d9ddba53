/*
 * Declares the COM vtable of the cursor returned by IMelvirenModelerReferenceMapCOM.GetIterator.
 * It has the same three members in the same order as the collection-map cursor, and differs only
 * in that the second output of NextPair is a single reference.
 */
namespace WelsaFen.ReferenceManager.COM {
    using System.Runtime.InteropServices;
    
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("0997f939-aa97-4017-9ff2-1355b964755f")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenModelerReferenceMapIteratorCOM {
        
        /// <summary>
        /// This returns a bool marshalled as one byte.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasNext();
        
        /// <summary>
        /// This receives the key and its single value reference as two out interface pointers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NextPair([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM key, 
                     [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM _value);
        
        /// <summary>
        /// This is the final slot, after NextPair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
    }
}
