/*
 * Declares a managed view of a dual COM interface for a probe tool object, so .NET code can read
 * and set its name, type, display and time settings and tags, and reach its related object
 * collections. No code runs here: each call is forwarded by the runtime to the wrapped COM object.
 * Strings cross as BSTRs, and object-typed members return IDispatch pointers to be used
 * late-bound. AddComment, AddFigure, AddImage and AddResultProbe each return such an object, next
 * to the collection properties of matching name.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because the interface is dual, callers may bind through the vtable as well as through
    /// IDispatch. Vtable slots follow the declaration order of the members, not their DispIds, so
    /// members must not be reordered, inserted or removed unless the native layout changes the same
    /// way. The Guid must equal the native interface ID, or casting a COM object to this interface
    /// fails.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("c38a2eea-c923-48a0-9e06-096c7a7b268a")]
    public interface IDSProbeToolAuto
    {
        /// <summary>
        /// The BStr attributes make the marshaller convert between System.String and a native BSTR
        /// on the getter's return and on the setter's argument.
        /// </summary>
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        /// <summary>
        /// This and every other object-typed member hands back a raw IDispatch pointer wrapped as
        /// object, so callers must cast it or use late binding, such as dynamic, to reach its
        /// members.
        /// </summary>
        [DispId(4)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

        [DispId(5)]
        object Children { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

        [DispId(6)]
        object Parameters { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }

        /// <summary>
        /// Enum-typed members cross as their underlying integer values, so these enums must match
        /// the native definitions value for value.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(10)]
        object Comments { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }

        [DispId(11)]
        object Figures { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        object AddComment();
        [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        object AddFigure();

        [DispId(14)]
        Melmedex.Common.Interop.DSObjectTypes.DSProbeResultType ProbeToolType { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] set; }

        /// <summary>
        /// The argument is marshalled as an IDispatch pointer, so whatever is passed must expose
        /// IDispatch to COM.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        object AddResultProbe([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [DispId(0x10)]
        object ResultProbes { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x11)]
        Melmedex.Common.Interop.DSObjectTypes.DSProbeDisplayFilter DisplayFilter { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] set; }

        [DispId(0x13)]
        Melmedex.Common.Interop.DSObjectTypes.DSTimeDisplayType TimeDisplayType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] set; }

        /// <summary>
        /// DispId 0x12 comes after 0x13 here, and ParameterSet below uses 8. Only the order of
        /// declaration fixes vtable slots, so this order must be kept as it stands.
        /// </summary>
        [DispId(0x12)]
        uint SequenceNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] set; }

        [DispId(20)]
        double TransientDisplayTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] set; }

        [DispId(8)]
        object ParameterSet { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }

        [DispId(0x15)]
        object Images { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        object AddImage();
        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716 because they are the two accessors of one
        /// indexed property. They are written as explicit methods because C# interfaces cannot
        /// declare a named indexed property, and IDispatch tells them apart by the get or put
        /// invoke flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        string get_Tag([In] uint index);
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// The tag methods pass every string as an in-only BSTR, so nothing is marshalled back
        /// through these parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2714), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// get_IsTagInUse is likewise the getter of a parameterized read-only property, declared as
        /// a method for the same reason.
        /// </summary>
        [DispId(0x2715), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(0x2712)]
        uint TagCount { [DispId(0x2712), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
