/*
 * Declares the COM vtable of a map from an entity reference to a whole
 * IMelvirenModelerReferenceMapCOM, which makes a lookup two steps long. For example, Value(a)
 * gives an inner map m, and m.Value(b) then gives the reference stored under a and b. Add stores
 * an outer key with its inner map, GetIterator returns an
 * IMelvirenModelerReferenceMapMapIteratorCOM, and Count gives the number of outer keys.
 */
namespace WelsaFen.ReferenceManager.COM {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("be857319-2018-4ab8-9be3-2224690ef338")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenModelerReferenceMapMapCOM {
        
        /// <summary>
        /// This keeps the first slot so that the members below stay aligned with the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHandle(System.IntPtr DONOTUSE);

        /// <summary>
        /// Each key maps to a whole IMelvirenModelerReferenceMapCOM, which gives a two-level
        /// lookup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceMapCOM Value([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM key);

        /// <summary>
        /// The inner map goes in as an interface pointer, and further pairs are placed through that
        /// map's own Add.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM key,
                 [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceMapCOM _value);

        /// <summary>
        /// The cursor yields outer keys together with their inner maps, and the inner maps are
        /// walked through their own GetIterator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceMapMapIteratorCOM GetIterator();

        /// <summary>
        /// This counts outer keys only, not the entries held inside the inner maps.
        /// </summary>
        uint Count {
            // This getter takes the final slot.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
