/*
 * Declares the COM vtable of the cursor returned by
 * IMelvirenModelerReferenceMapMapCOM.GetIterator. It is stepped only through HasNext, NextPair and
 * Reset, and each step hands back an outer key together with its whole inner map.
 */
namespace WelsaFen.ReferenceManager.COM {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("99dd0464-32fa-4f98-898f-f8976796b300")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenModelerReferenceMapMapIteratorCOM {

        /// <summary>
        /// The bool is marshalled as a single byte.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasNext();

        /// <summary>
        /// The second out parameter is an IMelvirenModelerReferenceMapCOM, so it can be iterated or
        /// queried with Value in turn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NextPair([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM key,
                     [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceMapCOM _value);

        /// <summary>
        /// This is the last slot, after NextPair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
    }
}
