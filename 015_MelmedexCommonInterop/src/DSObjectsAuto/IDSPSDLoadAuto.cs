/*
 * Declares a COM dual interface through which managed code reaches a native load object, by vtable
 * or by dispatch ID. Each member is a bodiless InternalCall that the runtime forwards to the
 * native object, marshaling strings as BSTRs and object-typed members as IDispatch pointers that
 * callers must cast or late-bind. Vtable slots follow declaration order rather than DispId order,
 * so reordering, adding or removing members here breaks early-bound calls even when every DispId
 * stays the same.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must equal the native interface's IID, because the runtime uses it in
    /// QueryInterface when a COM object is cast to this type; InterfaceIsDual lets one declaration
    /// serve both vtable and IDispatch callers.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("af9fd062-1ff9-4c7d-8993-4efc89dc65fc")]
    public interface IDSPSDLoadAuto
    {
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Parent, Children, Parameters, ParameterSet, Comments, Figures and Images are typed as
        /// object because the marshaler only knows them as IDispatch pointers, so no concrete
        /// interface is fixed by this declaration.
        /// </summary>
        [DispId(4)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(5)]
        object Children { [DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x29)]
        int BoundaryConditionSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] [param: In] set; }
        [DispId(0x23)]
        object LoadData { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Direction is marshaled as the underlying integer of NormalOrientationType, so the enum's
        /// values must match the native numbering.
        /// </summary>
        [DispId(0x24)]
        DSObjectTypes.NormalOrientationType Direction { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] [param: In] set; }
        [DispId(0x25)]
        string Location { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x26)]
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)] [param: In] set; }
        [DispId(0x2a)]
        int AnsBCType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] get; }
        [DispId(6)]
        object Parameters { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        DSObjectTypes.eObjectState State { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(8)]
        object ParameterSet { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x1f)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x21)]
        object AddFigure();
        [DispId(0x22)]
        object Figures { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] get; }
        [DispId(0x27)]
        object Images { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// DispId 40 is written in decimal; it equals 0x28, which falls between Images at 0x27 and
        /// BoundaryConditionSelection at 0x29.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        object AddImage();
        [DispId(0x2b)]
        bool IsSpringBC { [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716, so they form one indexed property that is read
        /// and written by a uint index; TagCount reports the count, and the native side decides the
        /// valid index range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x2716)]
        string get_Tag([In] uint index);
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// C# has no syntax for a named property that takes an argument, so this parameterized
        /// getter, like get_Tag, is declared as a plain method that takes the tag text rather than
        /// an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        uint TagCount { [DispId(0x2712), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
