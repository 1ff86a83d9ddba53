/*
 * Declares the COM contracts for turning mesh data into part and model objects, plus an enum that
 * classifies body topology. Every interface here is IUnknown-based, so calls bind only through
 * vtable slots in declaration order, with each property's getter placed before its setter. The
 * node and element iterators expose a count, a Next step, Reset and the current item. The model
 * creator holds an assembly topology entity and a set of property assignments, and its two Create
 * methods take a mesh provider and an element grouping. The property assignments interface looks
 * up and sets model property objects by persistent-id string.
 */
namespace Melmedex.Common.Interop.ModelConversion
{
    using global::System;
    using global::System.CodeDom.Compiler;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;



    /// <summary>
    /// Solid takes the implicit value 1 after Unknown's 0, giving 0, 1, 2 and 4. Without a Flags
    /// attribute, ToString on a combined value such as 3 prints the number rather than member
    /// names.
    /// </summary>
    public enum BodyTopologyType
    {
        BodyTopologyType_Unknown,
        BodyTopologyType_Solid,
        BodyTopologyType_Sheet = 2,
        BodyTopologyType_Wire = 4,
    }

    /// <summary>
    /// Count is a property, yet its getter still takes its own vtable slot, the first after the
    /// IUnknown methods and ahead of Next, Reset and the Current getter.
    /// </summary>
    [ComImport, Guid("D9FD21D3-177A-43b4-9B60-158BEEBCC7AD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMeshElementIteratorCOM
    {
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Next();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        MeshElement Current { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// It has the same slot layout as the element iterator and differs only in its interface id and
    /// the type Current returns. The distinct GUIDs are what let QueryInterface tell the two apart.
    /// </summary>
    [ComImport, Guid("166E2222-22EA-422d-B0CE-8EF91A0A3B82"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMeshNodeIteratorCOM
    {
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Next();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        MeshNode Current { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [ComImport, Guid("af172aae-5b7d-4723-a0c7-97f45bcce659"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelCreatorCOM
    {
        /// <summary>
        /// Each read-write property uses two consecutive slots, getter then setter. MarshalAs
        /// Interface passes the typed interface pointer rather than an IDispatch or IUnknown one.
        /// </summary>
        IAssemblyTopologyEntityCOM AssemblyTopologyEntity { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        IModelPropertyAssignmentsCOM ModelPropertyAssignments { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Returns a bare IUnknown as object. Casting the result to an imported interface makes the
        /// runtime call QueryInterface, and the cast throws InvalidCastException if the native
        /// object lacks that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetPartMgrUnknown();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetAssemblyMeshUnknown();
        /// <summary>
        /// Both creation methods take the same two arguments and return nothing. Any failure
        /// therefore reaches managed code only as an exception mapped from the failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreatePmFromMeshProvider([In, MarshalAs(UnmanagedType.Interface)] IMeshProviderCOM pMeshProvider, [In, MarshalAs(UnmanagedType.Interface)] IMeshElementGroupingCOM pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreatePmAndAssociatedAcmoFromMeshProvider([In, MarshalAs(UnmanagedType.Interface)] IMeshProviderCOM pMeshProvider, [In, MarshalAs(UnmanagedType.Interface)] IMeshElementGroupingCOM pVal);
    }

    [ComImport, Guid("8b0e0d98-8dc2-491b-b9ac-c386633aef7f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelPropertyAssignmentsCOM
    {
        IModelPropertyCollCOM AssignedModelProperties { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The persistent id is marshalled as a BSTR, and a null string crosses as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelPropertyCOM GetModelPropertyAssignment([In, MarshalAs(UnmanagedType.BStr)] string bsPersistentId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetModelPropertyAssignment([In, MarshalAs(UnmanagedType.BStr)] string bsPersistentId, [In, MarshalAs(UnmanagedType.Interface)] IModelPropertyCOM pVal);
    }


    [ComImport, Guid("997CB7DA-3645-4ef2-A689-73163388A676"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelPropertyCOM
    {
        /// <summary>
        /// Id and Name each take a getter and a setter slot, while DataColl is read-only and takes
        /// one. That gives five slots after IUnknown, in this order.
        /// </summary>
        int Id { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        IModelPropertyDataCollCOM DataColl { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
