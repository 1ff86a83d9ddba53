/*
 * Wraps a second COM coclass in the same way: the Guid gives the CLSID used when an instance is
 * constructed, and every member is an extern InternalCall forwarded to the COM object through
 * IDSConstructionPointAuto. Unlike the line wrapper, Name, Suppressed, the three location
 * coordinates and ConstructionPointType are read-write properties whose getter and setter share
 * one DispId. The unit and parameter-name lookups take a dispid as an ordinary int argument, and
 * LocationSelection can only be written.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ClassInterfaceType.None, no class interface is generated, so code holding this type
    /// calls members through IDSConstructionPointAuto, and each call crosses into the COM object.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("33487d5d-93fa-4725-851e-5f975a7578ac"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSConstructionPointAutoClass : IDSConstructionPointAuto
    {
        /// <summary>
        /// Both accessors marshal the string as a COM BSTR, so text passes in and out as a
        /// length-prefixed COM string rather than a managed reference.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        /// <summary>
        /// As in the line wrapper, get_Tag and set_Tag share DispId 0x2716 to form one indexed
        /// property, and the uint index wraps negative casts to large values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [DispId(0x2715), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }

        /// <summary>
        /// ParameterSet and Parameters both come back as IDispatch objects typed as object, so the
        /// caller casts before using them.
        /// </summary>
        [DispId(8)]
        public virtual extern object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        public virtual extern object Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0xb)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        [DispId(13)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [DispId(15)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [DispId(0x11)]
        public virtual extern bool Suppressed { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [param: In] set; }

        /// <summary>
        /// Each coordinate is a separate COM call, so moving a point means three setter calls, and
        /// a read between them sees the coordinates already written.
        /// </summary>
        [DispId(0x12)]
        public virtual extern double LocationX { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In] set; }

        [DispId(0x13)]
        public virtual extern double LocationY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [param: In] set; }

        [DispId(20)]
        public virtual extern double LocationZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The dispid is a plain int, for example 0x12, the DispId declared on LocationX;
        /// get_UnitStringByDispid and get_ParamNameByDispid take the same kind of argument and
        /// return BSTR strings.
        /// </summary>
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        [DispId(0x18)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSConstructionPointType ConstructionPointType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [param: In] set; }

        /// <summary>
        /// Set-only: the value goes out as an IDispatch pointer and there is no getter, so the
        /// selection cannot be read back through this wrapper.
        /// </summary>
        [DispId(0x19)]
        public virtual extern object LocationSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
    }
}
