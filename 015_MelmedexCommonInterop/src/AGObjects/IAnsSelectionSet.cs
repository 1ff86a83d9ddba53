/*
 * Declares a managed view of a selection-set object owned by a COM server, so .NET code can read
 * its name, counts and flags, add or remove edges, faces and bodies, and walk its children. The
 * runtime routes every member to the server through the dual interface, either by vtable slot or
 * by the DispId on it, and no managed logic runs in between. Each property read is a separate call
 * into the server, so counts such as NumEdges are fetched again at every access.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with a fixed Guid makes the runtime query the COM object for this interface by
    /// that IID. Member declaration order sets the vtable slots for early-bound calls, so
    /// reordering, inserting or deleting members breaks those calls even if every DispId stays
    /// right.
    /// </summary>
    [ComImport]
    [Guid("1111B37B-91AF-4B78-8C8C-B91B63D60CE0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsSelectionSet
    {
        /// <summary>
        /// Name is the only string property in this interface with a setter, and its value crosses
        /// as a BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        string SourceName { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(3)]
        int NumGeometry { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(4)]
        int NumEdges { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(5)]
        int NumFaces { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The server's value is cast to the enum without a check, so callers should allow values
        /// outside its declared members.
        /// </summary>
        [DispId(6)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(7)]
        int NumChildren { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// global::Melmedex.Common.Interop.agmTypes.melvirenYN is an interop enum, so setting a value the server does not define passes straight
        /// through without a managed check.
        /// </summary>
        [DispId(8)]
        Melmedex.Common.Interop.agmTypes.melvirenYN PropagateNamedSelection { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(9)]
        Melmedex.Common.Interop.agmTypes.melvirenYN ExportNamedSelection { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(10)]
        Melmedex.Common.Interop.agmTypes.melvirenYN IncludeInLegend { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Method DispIds run from 0x65 upward, and the mix of hex and decimal is only notation.
        /// For example, 110 is 0x6e and sits between 0x6d and 0x6f, and 120 and 130 are 0x78 and
        /// 0x82.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        void AddEdge([MarshalAs(UnmanagedType.Interface), In] IAnsEdge3d edge);
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
        void AddFace([MarshalAs(UnmanagedType.Interface), In] IAnsFace face);
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveEdge([MarshalAs(UnmanagedType.Interface), In] IAnsEdge3d edge);
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveFace([MarshalAs(UnmanagedType.Interface), In] IAnsFace face);
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearEdges();
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearFaces();
        /// <summary>
        /// These methods return int without PreserveSig, so the int is the server's retval, and a
        /// failing HRESULT surfaces as a COMException rather than as a return code.
        /// </summary>
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        int ModelState();
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        int IsGenerated();
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        int isDeleteable();
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);
        [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();
        [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();
        /// <summary>
        /// propname goes by reference as a BSTR, but the In attribute limits marshaling to the
        /// caller-to-server direction, so any change the server makes to the string is not copied
        /// back into the caller's variable.
        /// </summary>
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();
        /// <summary>
        /// Bodies have their own add, remove and clear calls, separate from the edge and face
        /// calls, and each takes the object's interface pointer.
        /// </summary>
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall)]
        void AddBody([MarshalAs(UnmanagedType.Interface), In] IAnsBody body);
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        [DispId(0x7a), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveBody([MarshalAs(UnmanagedType.Interface), In] IAnsBody body);
        [DispId(0x7b), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearBodies();
        /// <summary>
        /// ImportParent and Child return the server's IDispatch as object, so callers must cast it
        /// or use late binding. A cast to an interface the object does not support throws
        /// InvalidCastException.
        /// </summary>
        [DispId(0x7c), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object ImportParent();
        /// <summary>
        /// index is passed unchanged, with no managed range check against NumChildren.
        /// </summary>
        [DispId(0x7d), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
        [DispId(0x7e), MethodImpl(MethodImplOptions.InternalCall)]
        void SetSelectionSetGroupState();
        [DispId(0x7f), MethodImpl(MethodImplOptions.InternalCall)]
        int IsPoint();
        [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall)]
        void HideSelSet();
        [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall)]
        void ShowSelSet();
        [DispId(130), MethodImpl(MethodImplOptions.InternalCall)]
        void HideSelSetFace();
        [DispId(0x83), MethodImpl(MethodImplOptions.InternalCall)]
        void ShowSelSetFace();
        [DispId(0x84), MethodImpl(MethodImplOptions.InternalCall)]
        void SuppressSelSetBody();
        [DispId(0x85), MethodImpl(MethodImplOptions.InternalCall)]
        void UnsuppressSelSetBody();
        [DispId(0x86), MethodImpl(MethodImplOptions.InternalCall)]
        int ContextMenuMask();
        /// <summary>
        /// This method takes no arguments and returns nothing, so a failure shows only as an
        /// exception raised from the HRESULT.
        /// </summary>
        [DispId(0x87), MethodImpl(MethodImplOptions.InternalCall)]
        void VisibilityChangeComplete();
    }
}
