/*
 * Declares the COM vtable of a map whose keys are single entity references and whose values are
 * reference collections. Add stores a key together with its IMelvirenModelerReferenceCollCOM, and
 * Value looks a collection up by its key. GetIterator returns an
 * IMelvirenModelerReferenceCollMapIteratorCOM that walks the pairs, and Count gives the number of
 * entries. _MelvirenModelerReferenceCollMapCOMClass is the creatable class behind this interface,
 * and its slots follow declaration order.
 */
namespace WelsaFen.ReferenceManager.COM {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("eb10488d-3e0f-4278-998e-53f1ff38d0b2")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenModelerReferenceCollMapCOM {
        
        /// <summary>
        /// This keeps the first slot so that Value, Add, GetIterator and Count land where the
        /// native object expects them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHandle(System.IntPtr DONOTUSE);
        
        /// <summary>
        /// The key is passed as an interface pointer, and the native map decides how keys are
        /// matched; IMelvirenModelerReferenceCOM.IsEqual is available for comparing references on
        /// the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM Value([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM key);
        
        /// <summary>
        /// The key and the value both go in as interface pointers, and the value is a whole
        /// collection rather than a single reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM key, 
                 [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM _value);

        /// <summary>
        /// The returned cursor is a separate COM object that is stepped through its own interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollMapIteratorCOM GetIterator();

        /// <summary>
        /// This is an unsigned entry count.
        /// </summary>
        uint Count {
            // This getter takes the last slot.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
}
