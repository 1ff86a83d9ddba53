/*
 * Declares the COM vtable of a list of entity references. Add appends one
 * IMelvirenModelerReferenceCOM, Count and get_Item read the list back by position, and GetHandle
 * and AddConcrete take a raw IntPtr. Slot order follows declaration order, and
 * _MelvirenModelerReferenceCOMCollClass and every method that returns this type depend on that
 * exact sequence.
 */
namespace WelsaFen.ReferenceManager.COM {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified, GeneratedCOM
    ///code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("b23c72a3-c4b1-4425-abca-24a47e6001ba")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenModelerReferenceCollCOM {
        
        /// <summary>
        /// This holds the first slot after the IUnknown methods, and removing it would move every
        /// later method down by one slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHandle(System.IntPtr DONOTUSE);

        /// <summary>
        /// The reference crosses as an interface pointer, one element per call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM ModelerRef);

        /// <summary>
        /// The index is unsigned, so a loop over the list needs a uint counter or a cast from int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM get_Item([System.Runtime.InteropServices.In()] uint index);

        /// <summary>
        /// This is an unsigned 32-bit count, so compare it against uint counters.
        /// </summary>
        uint Count {
            // This getter takes the slot that follows get_Item.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is the last slot, so a new member must go after it to keep the earlier slots
        /// stable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddConcrete(System.IntPtr DONOTUSE);
    }
}
