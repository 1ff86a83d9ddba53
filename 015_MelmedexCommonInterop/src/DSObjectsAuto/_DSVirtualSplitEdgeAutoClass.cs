/*
 * Declares a creatable COM class wrapper in which every member is an extern InternalCall stub, so
 * each property read, assignment or method call is passed by the CLR to the COM instance behind
 * IDSVirtualSplitEdgeAuto. One instance, created from the class's Guid, holds all the state. It
 * exposes the same name, identity, comment, figure, image and tag members as the other object
 * wrappers, plus a settable double ratio and split-edge queries that return their results through
 * out parameters.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The Guid is the CLSID used for activation. ClassInterface 0 means no class interface is
    /// generated, and TypeLibType 2 is the FCanCreate flag.
    /// </summary>
    [Guid("6FC513CC-2C0B-44B2-98DE-29191BC725A6")]
    [ClassInterface((short)0)]
    [ComImport]
    [TypeLibType((short)2)]
    public class _DSVirtualSplitEdgeAutoClass : IDSVirtualSplitEdgeAuto
    {
        /// <summary>
        /// Name's getter and setter share DispId 1, and both directions are marshalled as BSTR.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        public virtual extern int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Parent is returned as an IDispatch pointer typed only as object, so its real interface
        /// must be obtained by casting or late binding.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        public virtual extern object Children
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(6)]
        public virtual extern object Parameters
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }

        /// <summary>
        /// State is read-only and arrives as the integer value of the eObjectState enum.
        /// </summary>
        [DispId(7)]
        public virtual extern eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// SplitEdgeRatio is a plain double in both directions with no range check on the managed
        /// side, so any bounds are enforced only by the COM object, and a rejected value surfaces
        /// as a COMException.
        /// </summary>
        [DispId(20)]
        public virtual extern double SplitEdgeRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(20)]
            set;
        }

        [DispId(21)]
        public virtual extern bool Suppressed
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In]
            set;
        }

        [DispId(22)]
        public virtual extern int GeometryNum
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// GeometrySelection is write-only here: it accepts an IDispatch object but offers no
        /// getter.
        /// </summary>
        [DispId(23)]
        public virtual extern object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [param: In]
            [DispId(23)]
            set;
        }

        /// <summary>
        /// AddComment returns the new comment as an IDispatch object, and the collection of
        /// comments is read through Comments at DispId 31.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddComment();

        [DispId(31)]
        public virtual extern object Comments
        {
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        [DispId(33)]
        public virtual extern object Figures
        {
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(34)]
        public virtual extern bool IsDisabled
        {
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(35)]
        public virtual extern bool HasDependents
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
        }

        /// <summary>
        /// This has no DispId and returns sbyte, so a nonzero result must be treated as true by the
        /// caller, separate from the marshalled bool of Suppressed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern sbyte isSuppressed();

        /// <summary>
        /// The four doubles are out parameters, so callers need not initialize them, and the COM
        /// object is expected to fill each of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getDrawLocationAndRad(out double xloc, out double yloc, out double zloc, out double drad);

        /// <summary>
        /// Takes and returns nothing; failure reaches managed code only as an exception translated
        /// from the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteVirtualSplitEdge();

        /// <summary>
        /// The three uint identifiers come back through out parameters, so the caller receives them
        /// as a group in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSplitEdge(out uint puiPartid, out uint puiRefId, out uint puiTopoId);

        /// <summary>
        /// Returns a single uint directly, not through a parameter, so the caller reads it from the
        /// return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint getSplitEdgeVertex();

        [DispId(36)]
        public virtual extern object Images
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// get_Tag and set_Tag both use DispId 10006 as the get and put sides of an indexed Tag
        /// property, which C# can only express as a pair of methods taking a uint index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Tag([In] uint index);

        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In] uint index, [MarshalAs(UnmanagedType.BStr), In] string newVal);

        /// <summary>
        /// The tag methods pass every string as a BSTR with In direction only, so the COM object
        /// never writes back through these arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([MarshalAs(UnmanagedType.BStr), In] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([MarshalAs(UnmanagedType.BStr), In] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);

        /// <summary>
        /// TagCount is unsigned, so callers that index get_Tag should keep indices as uint to match
        /// it.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
