/*
 * Declares a second dual COM interface. It shares the name, ID, class, parent, children,
 * parameters, state and parameter-set members, with DispIds 1 to 8, with IDSFrequencyGroupAuto. It
 * adds a write-only geometry selection, unsigned suppressed and active values, comments, figures,
 * images, a mesh-control object and the same string-tag members. As with the other interface, the
 * runtime forwards each call in declaration order, marshals strings as BSTRs and returns child
 * objects as IDispatch-wrapped object values.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Casting a COM object to this interface makes the runtime query for the IID in this Guid. If
    /// the object does not implement it, the cast fails with InvalidCastException.
    /// </summary>
    [ComImport, Guid("1475dd07-9fbe-43c7-8c79-b80eee03b60a"), System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSGapSizeAuto
    {

        [DispId(1)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        object Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        object Parameters
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            get;
        }

        /// <summary>
        /// The DSObjectTypes using directive lets the enum be written by its short name. It is the
        /// same type IDSFrequencyGroupAuto names in full.
        /// </summary>
        [DispId(7)]
        eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// GeometrySelection has only a setter, so the selection cannot be read back through this
        /// interface. DispId 10 here means something different from DispId 10 on
        /// IDSFrequencyGroupAuto, where it is NumberRequested.
        /// </summary>
        [DispId(10)]
        object GeometrySelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Suppressed and Active are unsigned 32-bit values rather than bools, and only Suppressed
        /// can be written.
        /// </summary>
        [DispId(11)]
        uint Suppressed
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            set;
        }

        [DispId(12)]
        uint Active
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }

        /// <summary>
        /// AddComment, AddFigure and AddImage carry DispIds 13, 15 and 19 here, while
        /// IDSFrequencyGroupAuto uses 21, 22 and 25 for the same names. Late-bound callers must
        /// resolve ids per interface rather than reuse them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(13)]
        object AddComment();

        [DispId(14)]
        object Comments
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(14)]
            get;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(15)]
        object AddFigure();

        [DispId(16)]
        object Figures
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(16)]
            get;
        }

        [DispId(17)]
        object AnsMeshControl
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(17)]
            get;
        }

        /// <summary>
        /// ParameterSet keeps DispId 8 but follows AnsMeshControl here, after 17 vtable slots
        /// instead of the 25 that precede it on IDSFrequencyGroupAuto. The two interfaces are
        /// therefore not interchangeable by slot.
        /// </summary>
        [DispId(8)]
        object ParameterSet
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            get;
        }

        [DispId(18)]
        object Images
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(18)]
            get;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(19)]
        object AddImage();

        /// <summary>
        /// The tag members repeat the IDSFrequencyGroupAuto declarations exactly. get_Tag and
        /// set_Tag share DispId 10006 as one indexed property, called as methods with an unsigned
        /// index that nothing here bounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        string get_Tag([In()] uint index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In()] uint index, [In(), MarshalAs(UnmanagedType.BStr)] string newVal);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In(), MarshalAs(UnmanagedType.BStr)] string newVal);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In(), MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// get_IsTagInUse checks by tag text. TagCount below has only a getter, so on this
        /// interface tags change only through AddTag, RemoveTag and set_Tag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In(), MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
}
