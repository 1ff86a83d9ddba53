/*
 * Exposes a COM solid object to managed code as a runtime-callable wrapper, so none of its logic
 * runs in .NET. Because the class is imported by GUID, constructing it asks COM to create the
 * registered object, and the runtime forwards each extern member to that object. Members carry
 * dispatch IDs, and strings cross as BSTRs while related objects come back as IDispatch references
 * typed as object. The properties and actions all act on the single COM object behind the
 * instance, and the wrapper keeps no managed state of its own.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM clients reach only the
    /// IDSSolidAuto members; ComImport with the Guid lets new activate the object through COM,
    /// which throws a COMException if that class is not registered.
    /// </summary>
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3c4e974e-2ce9-4cae-ba92-8661072e8c21")]
    [ComImport]
    public class _DSSolidAutoClass : IDSSolidAuto
    {
        /// <summary>
        /// Read and written as a BSTR, so the marshaller converts between the managed string and a
        /// COM string on each call.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            set;
        }

        /// <summary>
        /// ID and Class have only getters, so assigning them does not compile.
        /// </summary>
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
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// The IDispatch reference arrives wrapped as object, so the caller must cast it to a known
        /// interface or call it late-bound.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer value.
        /// </summary>
        [DispId(7)]
        public virtual extern eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(10)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(10)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share dispatch ID 10006, making them the get and put halves of one
        /// indexed value; the unsigned index means a negative position cannot be passed, and any
        /// bounds checking happens inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        public virtual extern string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag(
             [In] uint index,
             [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse identify a tag by its text, unlike get_Tag and
        /// set_Tag, which use a position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        /// <summary>
        /// X1 through Z2 form two values per axis with consecutive dispatch IDs 11 to 16; setting
        /// all six takes six separate dispatch calls.
        /// </summary>
        [DispId(11)]
        public virtual extern double X1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(11)]
            set;
        }

        [DispId(12)]
        public virtual extern double X2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(12)]
            set;
        }

        [DispId(13)]
        public virtual extern double Y1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(13)]
            set;
        }

        [DispId(14)]
        public virtual extern double Y2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(14)]
            set;
        }

        [DispId(15)]
        public virtual extern double Z1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(15)]
            set;
        }

        [DispId(16)]
        public virtual extern double Z2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(16)]
            set;
        }

        /// <summary>
        /// A plain integer whose allowed values are not defined on the managed side.
        /// </summary>
        [DispId(17)]
        public virtual extern int CoordinateSystemSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(17)]
            set;
        }

        /// <summary>
        /// Takes no arguments, so anything it uses must already be held by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void AddToGeometry();

        /// <summary>
        /// Read-only flag with its own dispatch ID 27.
        /// </summary>
        [DispId(27)]
        public virtual extern bool AddedToGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void UpdatePart();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void RemovePart();

        [DispId(23)]
        public virtual extern uint PrototypeId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
        }

        /// <summary>
        /// AddComment, AddFigure and AddImage each return the newly created item as an IDispatch
        /// reference typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(24)]
        public virtual extern object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(25)]
        public virtual extern object AddFigure();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(26)]
        public virtual extern object AddImage();

        /// <summary>
        /// Read-only string returned as a BSTR.
        /// </summary>
        [DispId(20)]
        public virtual extern string AddedPartName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(20)]
            get;
        }
    }
}
