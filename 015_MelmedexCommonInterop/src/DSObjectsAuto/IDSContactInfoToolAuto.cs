/*
 * Declares a COM dual interface that managed code uses to reach an unmanaged object, where every
 * member carries a dispatch ID so calls work both through the vtable and through IDispatch. The
 * runtime supplies every body, so the declaration order here must match the unmanaged vtable
 * layout. Strings cross as BSTRs, and related objects come back as untyped IDispatch references
 * that callers must cast or call late-bound. The tag members are plain methods that take an
 * unsigned index or a tag string, and TagCount reports the count.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The Guid is the interface ID used in QueryInterface, so changing it stops the cast to this
    /// interface from succeeding on the unmanaged object.
    /// </summary>
    [ComImport]
    [Guid("60EC8FDF-887B-4C71-85C1-08E928C47C0E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSContactInfoToolAuto
    {
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(2)]
        int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        object Parent
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// State sits before Parameters even though its dispatch ID is higher. Vtable slots follow
        /// declaration order while late-bound calls follow DispId, so sorting members by ID would
        /// shift every later slot.
        /// </summary>
        [DispId(7)]
        eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        object Parameters
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(11)]
        object Comments
        {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes no arguments, and its result arrives only as an IDispatch reference.
        /// </summary>
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddComment();

        [DispId(12)]
        double UpdateInterval
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(8)]
        object ParameterSet
        {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(13)]
        object Images
        {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddImage();

        /// <summary>
        /// The getter and setter share DispId 10006 as separate methods because C# cannot declare a
        /// property with a parameter. They fill two consecutive vtable slots, getter first, and the
        /// index is passed through unchecked.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The bool has no MarshalAs, so it uses the default for COM interface methods, a
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is declared last, so its getter takes the slot after the tag methods.
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
