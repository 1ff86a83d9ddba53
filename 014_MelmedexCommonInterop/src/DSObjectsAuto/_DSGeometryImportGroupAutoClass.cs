/*
 * Exposes a native COM geometry-import group object to .NET as a creatable wrapper that implements
 * IDSGeometryImportGroupAuto. It offers the same identity, tag and attachment members as the
 * single geometry-import class, with each extern InternalCall member forwarded by the runtime to
 * the native object. Strings are marshalled as BSTRs and object results as IDispatch references,
 * and the class holds no fields of its own.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is this coclass's own class identifier and is distinct from the one on the
    /// geometry-import class. ComImport, ClassInterfaceType.None and FCanCreate have the same
    /// effect as there.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("af07ba9a-350a-41da-b9d7-72f0ffc278a1")]
    [ComImport]
    public class _DSGeometryImportGroupAutoClass : IDSGeometryImportGroupAuto
    {
        [DispId(1)]
        public virtual extern string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(2)]
        public virtual extern int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(4)]
        public virtual extern object Parent { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(0x271a)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x271a)] get; }

        /// <summary>
        /// Written as a method for the parameterised tag getter, taking the tag as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x271d)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tag);
        [DispId(0x271e), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        /// <summary>
        /// The name is changed through this method because Name has only a getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Put_Name([In, MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x271b)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string tag);
        [DispId(0x271c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tag);
        [DispId(0x65)]
        public virtual extern object Comments { [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x66)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x67)]
        public virtual extern object Images { [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Dispatch identifiers are scoped to each interface. Here 0x68 to 0x6a mean AddComment,
        /// AddFigure and AddImage, while the geometry-import class uses those same numbers for
        /// IsPrimarySource, HasValidGeometry and ImportSolids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)]
        public virtual extern object AddImage();
    }
}
