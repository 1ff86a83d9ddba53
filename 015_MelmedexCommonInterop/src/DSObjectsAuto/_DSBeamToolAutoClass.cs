/*
 * Wraps the beam tool COM coclass named by the class GUID as a .NET type whose extern members each
 * forward through IDSBeamToolAuto to the COM object. Strings are marshaled as BSTRs and object
 * values as IDispatch pointers. The type shares the identity, hierarchy, comment, figure, image
 * and tag members of the beam end release class. It adds parameter access, a write-only geometry
 * selection with a read-only validity flag, and results added from a selection manager and a
 * result type.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID is the class ID used when the object is created with new. Dispatch IDs are fixed by
    /// the COM type, so changing any DispId here redirects or breaks late-bound calls.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("4244f4c7-5648-4ceb-95bb-e4861c0b4cdf")]
    public class _DSBeamToolAutoClass : IDSBeamToolAuto
    {
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Parameters (DispId 6) and ParameterSet (DispId 8) are separate members with different
        /// dispatch IDs, and both return IDispatch objects.
        /// </summary>
        [DispId(6)]
        public virtual extern object Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        /// <summary>
        /// GeometrySelection can be assigned but not read back. HasValidGeoSelection is a separate
        /// read-only flag reported by the COM object.
        /// </summary>
        [DispId(10)]
        public virtual extern object GeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(11)]
        public virtual extern bool HasValidGeoSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        [DispId(14)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(15)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// AddComment is 0x11 (17) and AddFigure is 0x10 (16), the reverse of their declaration
        /// order. Binding goes by DispId and interface member, so declaration order here does not
        /// change which member is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        /// <summary>
        /// The selection manager is passed as an IDispatch pointer and the result type as an
        /// unsigned integer, and the return value is an IDispatch object. Results (0x13, 19)
        /// exposes the results as another IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType);
        [DispId(0x13)]
        public virtual extern object Results { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Scope is read-only and arrives as a BSTR converted to a managed string.
        /// </summary>
        [DispId(20)]
        public virtual extern string Scope { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(8)]
        public virtual extern object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x15)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        /// <summary>
        /// This is the same get_Tag and set_Tag pair on DispId 0x2726, and the same 0x2722 to
        /// 0x2726 tag range, as the beam end release class, so tag handling is identical at the
        /// dispatch level.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2726)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2726)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2723)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2724)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2725)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2722)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2722)] get; }
    }
}
