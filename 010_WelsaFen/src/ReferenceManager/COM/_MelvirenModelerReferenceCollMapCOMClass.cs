/*
 * Declares the creatable COM class behind IMelvirenModelerReferenceCollMapCOM. Using new on it
 * activates the native map by the class GUID, and the extern members then forward to the interface
 * slots. A typical sequence is to call Add for each key with its collection, then read entries
 * with Value, or call GetIterator and loop with HasNext and NextPair. ClassInterfaceType.None
 * leaves the implemented interface as the only call surface.
 */
namespace WelsaFen.ReferenceManager.COM {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("52b62951-b002-4957-870d-5e6a383d2f49")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _MelvirenModelerReferenceCollMapCOMClass : IMelvirenModelerReferenceCollMapCOM {
        
        /// <summary>
        /// This forwards to the first interface slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetHandle(System.IntPtr DONOTUSE);

        /// <summary>
        /// The key crosses as an interface pointer, and the result is the collection stored for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM Value([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM key);
        
        /// <summary>
        /// The value must already be a COM collection, such as one created with new
        /// _MelvirenModelerReferenceCOMCollClass() and filled with Add.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM key, 
                                       [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM _value);

        /// <summary>
        /// Each call hands back a cursor object, and the pairs are read through its NextPair out
        /// parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollMapIteratorCOM GetIterator();

        /// <summary>
        /// This is declared extern on the property, so only the native getter exists.
        /// </summary>
        public virtual extern uint Count {
            // The getter carries InternalCall because it has no managed body.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
