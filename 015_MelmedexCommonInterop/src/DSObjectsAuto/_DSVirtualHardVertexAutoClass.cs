/*
 * Declares a managed class whose members all forward to a COM object: each member is extern with
 * InternalCall, so the CLR runs no managed body and routes each call to the COM instance through
 * IDSVirtualHardVertexAuto. Creating the class activates the COM class registered under its Guid,
 * and every property and method then acts on that one instance, so all state is held on the COM
 * side. Strings cross as BSTRs and object-valued members as IDispatch pointers, and the DispId
 * numbers let late-bound callers find each member.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// With ComImport, the Guid is the CLSID used to create the COM object. ClassInterface 0 is
    /// ClassInterfaceType.None, so no class interface is generated and access goes through the
    /// implemented interface. TypeLibType 2 is TypeLibTypeFlags.FCanCreate, which marks the class
    /// as creatable.
    /// </summary>
    [Guid("42EA80E2-F35A-4D7D-9894-846E8E0D5F48")]
    [ComImport]
    [TypeLibType((short)2)]
    [ClassInterface((short)0)]
    public class _DSVirtualHardVertexAutoClass : IDSVirtualHardVertexAuto
    {
        /// <summary>
        /// Both accessors carry DispId 1, so a late-bound get and put of Name reach the same
        /// dispatch member, and BStr marshalling converts between a .NET string and a COM BSTR in
        /// both directions.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The In attribute marks the value as flowing only into the COM object.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(2)]
        public virtual extern int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Parent, Children and Parameters come back typed only as object holding an IDispatch
        /// pointer, so callers must cast them to a known interface or use late binding to reach
        /// their members.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(6)]
        public virtual extern object Parameters
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The eObjectState value crosses the boundary as its underlying integer and is read-only
        /// from managed code.
        /// </summary>
        [DispId(7)]
        public virtual extern eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispIds jump from 7 to 20 here; these numbers must match the COM type's dispatch table,
        /// or late-bound calls would reach a different member.
        /// </summary>
        [DispId(20)]
        public virtual extern string VirtualHardVertexXYZLocationString
        {
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(21)]
        public virtual extern bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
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
        /// GeometrySelection has only a setter, so managed code can assign an IDispatch object to
        /// it but cannot read it back through this class.
        /// </summary>
        [DispId(23)]
        public virtual extern object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [param: In]
            set;
        }

        /// <summary>
        /// AddComment, AddFigure and AddImage each return the new item as an IDispatch object, and
        /// the matching collections are read through Comments, Figures and Images.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [DispId(31)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(31)]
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
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
        }

        [DispId(35)]
        public virtual extern bool HasDependents
        {
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Unlike Suppressed, this method has no DispId and returns sbyte rather than a marshalled
        /// bool, so callers test the result against zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern sbyte isSuppressed();

        /// <summary>
        /// All four doubles are passed by ref, so the caller must initialize them before the call,
        /// and the COM object writes the location and radius into those same variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getDrawLocationAndRad(ref double xloc, ref double yloc, ref double zloc, ref double drad);

        /// <summary>
        /// The five identifiers are uint values passed by ref and filled in by the COM object; the
        /// caller must assign each variable before passing it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getHardVertex(ref uint puiPartid, ref uint puiRefId, ref uint puiTopoId, ref uint puiFaceRefId, ref uint puiFaceTopoId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void updateHardVertexLocation(double xloc, double yloc, double zloc);

        /// <summary>
        /// There are no arguments and no return value, so a failing HRESULT surfaces in managed
        /// code only as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteVirtualHardVertex();

        [DispId(36)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the get and put halves of one
        /// indexed Tag property, written as methods since C# cannot declare a named property that
        /// takes an index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [MarshalAs(UnmanagedType.BStr), In] string newVal);

        /// <summary>
        /// AddTag, RemoveTag, get_IsTagInUse and TagCount use DispIds 10002 to 10005, with all tag
        /// values passed as BSTRs.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([MarshalAs(UnmanagedType.BStr), In] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([MarshalAs(UnmanagedType.BStr), In] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);

        /// <summary>
        /// TagCount is a uint, so a loop over get_Tag indices should use uint as well to avoid a
        /// signed-unsigned conversion.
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
