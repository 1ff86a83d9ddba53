/*
 * Declares a dual COM interface through which managed code drives an existing native object; none
 * of its members has a managed body. A caller gets the object from COM and casts it to this
 * interface, and the runtime then queries the object for the interface identifier in the Guid
 * attribute. Each call then runs through the object's vtable in the order the members are declared
 * here, while the DispId values serve callers that bind late through IDispatch. Strings cross as
 * BSTRs, and the object-typed members return IDispatch pointers wrapped as managed objects.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Windows;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// For a ComImport interface the declaration order of members fixes the vtable slots, so
    /// inserting, removing or reordering any member misaligns every later call against the native
    /// object. The Guid must match the native interface, or the cast to this type throws
    /// InvalidCastException.
    /// </summary>
    [Guid("73c9de55-502f-421f-bbd0-ccec3427e8c5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IDSVirtualHardVertexAuto
    {
        /// <summary>
        /// The get and set share DispId 1, so late-bound callers see one property. The setter
        /// passes the value in as a BSTR marked In, so nothing is copied back.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// This is a bare object holding an IDispatch pointer, so callers must cast it to a
        /// concrete interface or bind late to use it. The same holds for Children, Parameters,
        /// Comments, Figures and Images.
        /// </summary>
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

        [DispId(6)]
        object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The enum crosses as its underlying integer, so a value that matches no declared
        /// eObjectState member can still arrive.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(20)]
        string VirtualHardVertexXYZLocationString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }


        [DispId(21)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In]
            set;
        }

        [DispId(22)]
        int GeometryNum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }

        /// <summary>
        /// This property is write-only: with no getter, a selection can be passed in as an
        /// IDispatch pointer but never read back through this interface.
        /// </summary>
        [DispId(23)]
        object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [param: In]
            set;
        }

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            object AddComment();


        [DispId(31)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            object AddFigure();


        [DispId(33)]
        object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(34)]
        bool IsDisabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
        }

        [DispId(35)]
        bool HasDependents
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
        }


        /// <summary>
        /// Returns the raw signed byte instead of a marshalled bool, so callers must test it
        /// against zero themselves. Like the methods after it, it declares no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        sbyte isSuppressed();


        /// <summary>
        /// All four doubles are ref, so each variable must be assigned before the call, and
        /// afterwards it holds whatever the native side left in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDrawLocationAndRad(ref double xloc, ref double yloc, ref double zloc, ref double drad);


        /// <summary>
        /// Fills five caller-supplied unsigned integers, which as ref parameters also need assigned
        /// variables at the call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getHardVertex(ref uint puiPartid, ref uint puiRefId, ref uint puiTopoId, ref uint puiFaceRefId, ref uint puiFaceTopoId);


        [MethodImpl(MethodImplOptions.InternalCall)]
        void updateHardVertexLocation(double xloc, double yloc, double zloc);


        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteVirtualHardVertex();

        [DispId(36)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            object AddImage();

            /// <summary>
            /// get_Tag and set_Tag share DispId 10006 because C# cannot declare a named indexed
            /// property. The pair is therefore written as two methods that late-bound callers see
            /// as one indexed Tag property.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10006)]
            [return: MarshalAs(UnmanagedType.BStr)]
            string get_Tag([In] uint index);
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10006)]
            void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10003)]
            void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10004)]
            void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10005)]
            bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// The count is unsigned, matching the uint index taken by get_Tag and set_Tag, so a
        /// negative index cannot be expressed.
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
}
