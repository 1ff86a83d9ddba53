/*
 * Declares the managed view of a COM object for a coupling condition. It is built from a geometry
 * selection and settings for how that geometry is defined, which components are chosen, which
 * degrees of freedom are coupled and which local coordinates are used. Each member is an
 * InternalCall stub forwarded to the COM object through its vtable or through IDispatch by DispId.
 * The geometry selection is write-only: it goes in through GeometrySelection, and
 * HasValidGeoSelection is the member that reports on it. Comments, figures, images and string tags
 * follow the same pattern as in the coordinate system group interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The runtime sends this GUID as the interface ID when casting the COM object to this
    /// interface, so it must stay unchanged for the cast to succeed.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("bea73b58-58a2-482f-9d90-802d74c3b8e7")]
    public interface IDSCouplingConditionAuto
    {
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Class (DispId 3) is declared before ID (DispId 2), and State comes before ID as well.
        /// The vtable follows declaration order, so these members must keep their positions even
        /// though the DispIds are out of sequence.
        /// </summary>
        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(10)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer. A value with no matching enum
        /// member still passes through and is not checked on the managed side.
        /// </summary>
        [DispId(12)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
        }

        /// <summary>
        /// Has only a setter, so managed code cannot read the selection back. The IDispatch
        /// marshalling means the argument must be a COM object that exposes IDispatch.
        /// </summary>
        [DispId(13)]
        object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// ComponentSelection and LocalCoordinates are plain integers with no enum. The COM object
        /// alone decides which values are meaningful.
        /// </summary>
        [DispId(14)]
        int ComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }

        /// <summary>
        /// Like GeometryDefineBy, this enum travels as its underlying integer value.
        /// </summary>
        [DispId(15)]
        Melmedex.Common.Interop.DSObjectTypes.DSCouplingConditionDOFType DOFSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }

        [DispId(16)]
        int LocalCoordinates
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            set;
        }

        /// <summary>
        /// Crosses the boundary as a VARIANT_BOOL under default COM marshalling.
        /// </summary>
        [DispId(11)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
        }

        /// <summary>
        /// These DispIds (61 to 65) differ from the group interface's (20 to 23) for the same-named
        /// members. Callers that resolve names at run time are unaffected, but DispIds cached from
        /// one interface must not be reused on the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        /// <summary>
        /// Read-only, and the only member here that reports on the geometry supplied through the
        /// write-only GeometrySelection.
        /// </summary>
        [DispId(63)]
        bool HasValidGeoSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            get;
        }

        [DispId(64)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// The Tag members use the same DispIds (10002 to 10006) as in the group interface. Code
        /// that addresses tags by DispId can therefore use the same numbers for both objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
}
