/*
 * Declares the .NET view of a COM dual interface for a material object, through which managed code
 * reads and edits its name, description, tags, comments, images and figures. No member has a body:
 * each is marked InternalCall, and the runtime forwards every call to the native object, either
 * through the vtable slot matching its declaration position or through IDispatch using its DispId.
 * Strings cross as BSTRs. Most related objects come back as untyped IDispatch references that
 * callers must cast or bind late.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// The GUID is the identity the runtime queries the native object for, so changing it makes a
    /// cast to this interface fail at run time.
    /// </summary>
    [ComImport, Guid("d72ce981-d81e-401f-93fc-d6e7950e9c2f"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSMaterialAuto
    {
        /// <summary>
        /// Declaration order fixes each member's vtable slot after the IDispatch methods, so
        /// members must stay in this order; a getter and setter take consecutive slots.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        /// <summary>
        /// Comes back as a plain object wrapping IDispatch, with no declared type, so callers cast
        /// it or use dynamic binding.
        /// </summary>
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(9)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [DispId(120)]
        string FileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(150), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [DispId(152)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(152)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// DispId 404 sits between 152 and 202 because vtable position follows declaration order,
        /// not DispId value; sorting the members by number would misroute calls.
        /// </summary>
        [DispId(404)]
        DSEmagMaterialType EmagMaterialType { [DispId(404), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(202)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(203), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// Written as an explicit accessor method because a C# interface cannot declare a property
        /// with parameters; it shares DispId 10006 with set_Tag, and IDispatch tells the two apart
        /// by invoke kind.
        /// </summary>
        [DispId(10006), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [DispId(10006), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [MarshalAs(UnmanagedType.BStr), In] string newVal);

        [DispId(10003), MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([MarshalAs(UnmanagedType.BStr), In] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10004)]
        void RemoveTag([MarshalAs(UnmanagedType.BStr), In] string tagToRemove);

        /// <summary>
        /// A read-only property with a parameter, keyed by the tag text rather than by a position
        /// as get_Tag is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10005)]
        bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);

        /// <summary>
        /// An unsigned count, matching the uint index that get_Tag and set_Tag take.
        /// </summary>
        [DispId(10002)]
        uint TagCount { [DispId(10002), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(204)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(204)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(205), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [DispId(206)]
        uint NumAssignedBodies { [MethodImpl(MethodImplOptions.InternalCall), DispId(206)] get; }

        [DispId(163)]
        object EDAMaterial { [MethodImpl(MethodImplOptions.InternalCall), DispId(163)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(207)]
        bool IsMaterialCombination { [MethodImpl(MethodImplOptions.InternalCall), DispId(207)] get; }
    }
}
