/*
 * Declares the creatable COM class behind IMelvirenModelerReferenceMapCOM, a one-to-one map
 * between entity references. Using new on it activates the native object by the class GUID, and
 * each extern member forwards to the matching interface slot. Entries go in through Add with a key
 * and a value reference, and come back through Value or through the cursor from GetIterator. A
 * nested lookup can store an instance of this class as a value in
 * IMelvirenModelerReferenceMapMapCOM.
 */
namespace WelsaFen.ReferenceManager.COM {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("fec23cd1-6ef1-44ab-be15-2db25a7438d1")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _MelvirenModelerReferenceMapCOMClass : IMelvirenModelerReferenceMapCOM {
        
        /// <summary>
        /// This forwards to the first interface slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetHandle(System.IntPtr DONOTUSE);
        
        /// <summary>
        /// This returns the single reference stored for the key, as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM Value([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM key);
        
        /// <summary>
        /// The key and the value are both plain IMelvirenModelerReferenceCOM pointers, so no
        /// collection is involved here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM key, 
                                       [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM _value);

        /// <summary>
        /// The cursor returns each key with its value reference through NextPair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceMapIteratorCOM GetIterator();
        
        /// <summary>
        /// This is declared extern on the property, so only the native getter exists.
        /// </summary>
        public virtual extern uint Count {
            // The getter has no managed body and forwards to the native count.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
