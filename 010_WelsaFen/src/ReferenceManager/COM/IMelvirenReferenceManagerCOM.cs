/*
 * Declares the COM vtable of the object that turns numeric ids into entity references. Topology,
 * part and assembly references each come from one 64-bit id. Attribute and plane references need
 * the owning component's reference as well as an id. GetReference rebuilds a reference from a
 * FamilyType and FamilyId pair. Every lookup returns an IMelvirenModelerReferenceCOM as an
 * interface pointer, and the slots follow declaration order.
 */
namespace WelsaFen.ReferenceManager.COM {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified,
    ///GeneratedCOM code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("d38ca700-552a-42b8-9ed0-1094e6c3b0e1")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenReferenceManagerCOM {
        
        /// <summary>
        /// This is the first slot, and it must stay in place so that the lookups below keep their
        /// positions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHandle(System.IntPtr DONOTUSE);
        
        /// <summary>
        /// The id is a 64-bit ulong, while the FamilyId used by GetReference is a 32-bit uint, so
        /// the two kinds of id cannot be swapped through these methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM GetTopologyReference([System.Runtime.InteropServices.In()] ulong refId);
        
        /// <summary>
        /// This has the same shape as GetTopologyReference and takes its own 64-bit part id in the
        /// next slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM GetPartReference([System.Runtime.InteropServices.In()] ulong partId);

        /// <summary>
        /// This has the same shape again and takes a 64-bit assembly id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM GetAssemblyReference([System.Runtime.InteropServices.In()] ulong assemblyId);
        
        /// <summary>
        /// The owning component's reference comes before the id, so the attribute lookup is scoped
        /// to that component rather than to the whole model.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM GetAttributeReference([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM componentReference, 
                                                                                                    [System.Runtime.InteropServices.In()] ulong attrId);
        
        /// <summary>
        /// This is scoped the same way as GetAttributeReference, with a component reference
        /// followed by a 64-bit plane id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM GetPlaneReference([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM componentReference, 
                                                                                               [System.Runtime.InteropServices.In()] ulong planeId);

        /// <summary>
        /// This rebuilds a reference from the FamilyType and FamilyId pair that
        /// IMelvirenModelerReferenceCOM exposes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM GetReference([System.Runtime.InteropServices.In()] WelsaFen.ReferenceManager.melvirenFamilyType familyType, 
                                                                                          [System.Runtime.InteropServices.In()] uint familyId);
    }
    
}
