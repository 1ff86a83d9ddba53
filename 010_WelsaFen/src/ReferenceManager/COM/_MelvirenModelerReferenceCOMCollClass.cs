/*
 * Declares the creatable COM class behind IMelvirenModelerReferenceCollCOM. Managed code can write
 * new _MelvirenModelerReferenceCOMCollClass(), and the runtime turns that into a COM activation
 * using the class GUID; the list is then filled with Add. Every member is extern and has no body,
 * so each call is forwarded through the implemented interface to the native object.
 * ClassInterfaceType.None means no automatic class interface is generated, which leaves that
 * interface as the only way calls reach the object.
 */
namespace WelsaFen.ReferenceManager.COM {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("5778e7d4-a2df-44b2-aad4-e77d74ebcf55")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _MelvirenModelerReferenceCOMCollClass : IMelvirenModelerReferenceCollCOM {

        /// <summary>
        /// Calls are forwarded through the first slot of IMelvirenModelerReferenceCollCOM.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetHandle(System.IntPtr DONOTUSE);
        
        /// <summary>
        /// This is how a newly created list gets its elements, one interface pointer per call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM ModelerRef);
        
        /// <summary>
        /// The index is unsigned, and the range is bounded by Count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM get_Item([System.Runtime.InteropServices.In()] uint index);
        
        /// <summary>
        /// This is declared extern on the property, so only its getter exists and it forwards to
        /// the native count.
        /// </summary>
        public virtual extern uint Count {
            // The getter carries its own InternalCall attribute because the property has no
            // managed body.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This forwards to the last interface slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddConcrete(System.IntPtr DONOTUSE);
    }
}
