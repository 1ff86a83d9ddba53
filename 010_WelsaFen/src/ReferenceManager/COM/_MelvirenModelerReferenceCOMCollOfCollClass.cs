/*
 * Declares the creatable COM class behind IMelvirenModelerReferenceCollCOMOfColl, which is a list
 * whose elements are whole IMelvirenModelerReferenceCollCOM lists. Using new on this class
 * activates the native object by the class GUID. Add and get_Item then pass inner lists as
 * interface pointers, and each extern member forwards to its matching interface slot. Its members
 * mirror _MelvirenModelerReferenceCOMCollClass, so code that walks one level of the nesting reads
 * like code that walks the flat list.
 */
namespace WelsaFen.ReferenceManager.COM {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("1427f266-7189-4760-a389-c316526d6329")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _MelvirenModelerReferenceCOMCollOfCollClass : IMelvirenModelerReferenceCollCOMOfColl {
        
        /// <summary>
        /// Creatable through new by its CLSID. This is a slot placeholder for the layout of
        /// IMelvirenModelerReferenceCollCOMOfColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetHandle(System.IntPtr DONOTUSE);
        
        /// <summary>
        /// The inner list goes in as an interface pointer, so it must already be a COM object, such
        /// as one made with new _MelvirenModelerReferenceCOMCollClass().
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM ModelerRefColl);
        
        /// <summary>
        /// This returns an inner list, which is read with its own Count and get_Item; walking every
        /// reference therefore takes two nested uint loops.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM get_Item([System.Runtime.InteropServices.In()] uint index);
        
        /// <summary>
        /// This counts inner lists, not the references they hold.
        /// </summary>
        public virtual extern uint Count {
            // The getter has no managed body and forwards to the native object.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This forwards to the final slot of IMelvirenModelerReferenceCollCOMOfColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddConcrete(System.IntPtr DONOTUSE);
    }
}
