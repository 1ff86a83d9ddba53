/*
 * Declares the managed view of the IAnsFSlice COM dual interface, so .NET code can call an
 * unmanaged object through a runtime callable wrapper. Properties use DispIds 1 to 12 and methods
 * use 0x65 upward, so late-bound IDispatch callers and early-bound vtable callers reach the same
 * members. Strings cross as BSTRs, and object arguments and results cross as IDispatch or as
 * specific COM interface pointers. Nothing is held on the managed side, so every get, set and call
 * goes straight to the native object.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.agmTypes;

    /// <summary>
    /// ComImport with this GUID makes a cast of a COM object to this interface run QueryInterface
    /// for that IID. Because the interface is dual, early-bound vtable slots follow declaration
    /// order, so reordering, inserting or removing members breaks calls unless the native type
    /// changes to match.
    /// </summary>
    [ComImport, Guid("ac864f02-6e57-443d-ba4f-0da7bf536b03"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFSlice
    {
        /// <summary>
        /// The DispId appears on the property and on each accessor, so late-bound get and put use
        /// the same id; BStr marshaling converts between managed strings and BSTRs in both
        /// directions.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        int NumChildren { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// SliceType is typed with the ansSliceType enum, which is marshaled as its underlying
        /// integer value in both accessors.
        /// </summary>
        [DispId(3)]
        ansSliceType SliceType { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(4)]
        string BasePlane { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        int NumFaces { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(6)]
        string SliceSurface { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(7)]
        int NumEdges { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(8)]
        int SliceTargets { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(9)]
        int NumBodies { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(10)]
        ansFeatureState State { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(11)]
        int SliceSurfaceBoundaryType { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(12)]
        int SliceEdgeLoopType { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Method DispIds start at 0x65 (101), which keeps 1 to 100 for properties. The decimal 110
        /// and 120 below are simply 0x6e and 0x78 in the same sequence. No member uses PreserveSig,
        /// so a failing HRESULT is thrown as an exception, and an int result is the native return
        /// value.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        int IsGenerated();
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        int ModelState();
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        int isDeleteable();
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);
        /// <summary>
        /// bObj is marshaled as an IDispatch pointer, so the argument must be a COM object or
        /// COM-visible object that supports IDispatch, or marshaling fails.
        /// </summary>
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        void PutBasePlane([In, MarshalAs(UnmanagedType.IDispatch)] object bObj);
        /// <summary>
        /// pFace is passed as an IAnsFace interface pointer, so the wrapped object must expose that
        /// interface for the call to marshal.
        /// </summary>
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        void AddFace([MarshalAs(UnmanagedType.Interface), In] IAnsFace pFace);
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearFaces();
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall)]
        void AddBody([MarshalAs(UnmanagedType.Interface), In] IAnsBody pBody);
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearBodies();
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();
        [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();
        [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessSelection([In] int selProp);
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall)]
        void getBaseObject();
        /// <summary>
        /// propname is passed by reference, which gives the native side a pointer to the BSTR as
        /// its signature expects.
        /// </summary>
        [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([MarshalAs(UnmanagedType.BStr), In] ref string propname);
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        [DispId(0x7a), MethodImpl(MethodImplOptions.InternalCall)]
        void AddEdge([In, MarshalAs(UnmanagedType.Interface)] IAnsEdge3d pEdge);
        [DispId(0x7b), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearEdges();
        /// <summary>
        /// The child comes back as an IDispatch-based wrapper typed as object. Casting it to a
        /// concrete interface runs QueryInterface and throws InvalidCastException if the child does
        /// not support that interface.
        /// </summary>
        [DispId(0x7c), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
    }
}
