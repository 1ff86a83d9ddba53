namespace WelsaFen.ReferenceManager.COM {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("e4610f42-9081-4c4b-9f50-78663c20d57f")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenModelerReferenceCOM {
        
        /// <summary>
        /// The pointer argument is only a slot placeholder, as its name says. The declaration must
        /// stay so that FamilyType and the members after it keep their vtable positions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetModelerReferenceHandle(System.IntPtr DONOTUSE);
        
        /// <summary>
        /// FamilyType and FamilyId together identify an entity.
        /// IMelvirenReferenceManagerCOM.GetReference takes the same pair to get a reference back.
        /// </summary>
        melvirenFamilyType FamilyType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        uint FamilyId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Compares two references through the engine. Separate COM wrappers for the same entity
        /// need not be the same managed object, so use this rather than ==. I1 marshals the result
        /// as a one-byte bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqual([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM reference);
    }
}
