/*
 * Declares a dual COM interface for a native object; the runtime supplies every call, and no
 * member has a managed body. Casting a COM object to this type makes the runtime query it for the
 * identifier in the Guid attribute. Calls then reach the native vtable in the declared member
 * order, while DispIds let IDispatch clients name the same members late. BSTR strings and
 * IDispatch object pointers are converted at the boundary by the marshalling attributes on each
 * member.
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
    /// Member order sets the vtable layout of a ComImport interface, so any reordering, insertion
    /// or removal shifts every later slot and sends calls to the wrong native function.
    /// </summary>
    [Guid("3fbf9204-68da-48ab-9617-27d7ac5e30b5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IDSVirtualSplitEdgeAuto
    {
        /// <summary>
        /// The shared DispId 1 joins the getter and setter into one late-bound property, and the
        /// string travels as a BSTR in one direction only.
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
        /// Arrives as an IDispatch-backed object that must be cast or bound late. Children,
        /// Parameters, Comments, Figures and Images behave the same way.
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
        /// Backed by its integer value, the eObjectState result may hold a number with no named
        /// member.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// The ratio is a plain double in both directions; nothing in this declaration limits its
        /// range.
        /// </summary>
        [DispId(20)]
        double SplitEdgeRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In]
            set;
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
        /// This property has no getter, so a selection is passed in as an IDispatch pointer and
        /// cannot be read back here.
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
        /// Yields a signed byte rather than a marshalled bool, so the caller decides truth by
        /// comparing with zero. It and the following methods carry no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        sbyte isSuppressed();


        /// <summary>
        /// These parameters are out, so callers need not initialise them; after the call each holds
        /// what the native side wrote.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDrawLocationAndRad(out double xloc, out double yloc, out double zloc, out double drad);


        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteVirtualSplitEdge();


        /// <summary>
        /// Writes three unsigned integers into the caller's variables through out parameters, with
        /// no initial values required.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSplitEdge(out uint puiPartid, out uint puiRefId, out uint puiTopoId);


        /// <summary>
        /// Returns its single unsigned value directly, without an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getSplitEdgeVertex();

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
            /// Tag has one DispId, 10006, for both methods because C# has no named indexed
            /// properties. IDispatch clients still see the get_Tag and set_Tag pair as a single
            /// indexed Tag property.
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
        /// This unsigned count matches the uint index type of get_Tag and set_Tag.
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
