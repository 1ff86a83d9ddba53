namespace WelsaFen.ReferenceManager.COM {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("0c684dd0-af66-4e02-bf6c-2e88cf7e934e")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenModelerReferenceCollCOMOfColl {

        /// <summary>
        /// This is a slot placeholder that keeps the vtable layout identical to
        /// IMelvirenModelerReferenceCollCOM, except that the elements are whole collections.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHandle(System.IntPtr DONOTUSE);

        /// <summary>
        /// Each element is itself an IMelvirenModelerReferenceCollCOM, so this builds a list of
        /// reference lists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM ModelerRefColl);

        /// <summary>
        /// The valid index range is 0..Count-1, and each item returned is an inner collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM get_Item([System.Runtime.InteropServices.In()] uint index);

        uint Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is a slot placeholder that holds the final vtable position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddConcrete(System.IntPtr DONOTUSE);
    }
}
