/*
 * Declares a dual COM interface for a nodal rotation object. It covers naming, class, parent,
 * children, state and ID, plus comments, figures and images. Geometry is scoped through a
 * define-by mode, a write-only selection, a component selection and local coordinates, next to a
 * suppression flag and a read-only HasValidGeoSelection flag. String tags are read and written by
 * index, counted by TagCount, and added, removed or checked by value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto {
    /// <summary>
    /// Declaration order fixes the vtable slots, and DispIds fix the IDispatch numbers, and here
    /// the two differ. For example, ID with DispId 2 is declared after State with DispId 7. Sorting
    /// the members by either order would break early-bound calls.
    /// </summary>
    [ComImport()]
    [Guid("3ef934f1-1b60-4d59-b2e2-88e3d6c9ecdc")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSNodalRotationAuto {
        /// <summary>
        /// Name is a BSTR here, so it marshals directly to and from a managed string instead of a
        /// VARIANT.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        int Class { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(4)]
        object Parent { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        int ID { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(10)]
        object Comments { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(12)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// GeometrySelection has only a setter, so the selection cannot be read back through this
        /// interface. The argument is marshalled as an IDispatch pointer and must be a COM-visible
        /// object.
        /// </summary>
        [DispId(13)]
        object GeometrySelection { [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(14)]
        int ComponentSelection { [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(16)]
        int LocalCoordinates { [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(11)]
        bool Suppressed { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// AddComment, AddFigure and AddImage each return an IDispatch pointer typed as object.
        /// Callers reach its members through a cast to a known interface or through late binding.
        /// </summary>
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [DispId(63)]
        bool HasValidGeoSelection { [DispId(63)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(64)]
        object Images { [DispId(64)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(65)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, so through IDispatch they act as the get and put
        /// sides of one indexed property. Managed callers must call them explicitly as methods.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In()] uint index);
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// get_IsTagInUse takes a tag string, so it is declared as a method: the getter of a
        /// parameterized property with DispId 10005.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// TagCount is unsigned, matching the uint index that get_Tag and set_Tag take.
        /// </summary>
        [DispId(10002)]
        uint TagCount { [DispId(10002)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
