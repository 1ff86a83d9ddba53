/*
 * Declares the managed view of the IAnsFSolidExt COM dual interface, through which .NET code
 * drives an unmanaged object via a runtime callable wrapper. Properties use DispIds 1 to 8, common
 * methods use 0x65 to 0x75, and three methods that take property names use 0xc9 to 0xcb. Strings
 * cross as BSTRs and the Child result crosses as IDispatch. No value is cached on the managed
 * side, so each access reaches the native object.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.agmTypes;

    /// <summary>
    /// ComImport with this GUID makes casts run QueryInterface for the IID. Early-bound vtable
    /// slots follow declaration order, not DispId order.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("c8c044ea-0c2f-4945-b4eb-8245d7bf4336")]
    public interface IAnsFSolidExt
    {
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        ansFaceExtType ExType { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// NumFaces (DispId 5) is declared before Extent (DispId 4). Early-bound calls use the
        /// declared position, so sorting these two by id would shift the vtable and call the wrong
        /// native slot.
        /// </summary>
        [DispId(5)]
        int NumFaces { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(4)]
        ansSolidExtExtent Extent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        /// <summary>
        /// Distance maps directly to a native double in both accessors, with no string or enum
        /// conversion.
        /// </summary>
        [DispId(6)]
        double Distance { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(7)]
        int ExtentFaces { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(8)]
        int NumChildren { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// No member uses PreserveSig, so a failing HRESULT surfaces as an exception rather than a
        /// return code.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        int IsGenerated();
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        int ModelState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)]
        int isDeleteable();
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();
        /// <summary>
        /// propname is passed by reference, so the native side receives a pointer to the BSTR
        /// rather than the BSTR itself.
        /// </summary>
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)]
        int isCheckable([MarshalAs(UnmanagedType.BStr), In] ref string propname);
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)]
        void ProcessSelection([In] int copy);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)]
        void RefreshSelection();
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
        /// <summary>
        /// DispIds jump to 0xc9 here, which sets these three methods apart from the 0x65-based
        /// block. Their string arguments are passed by value as BSTRs, unlike the ref arguments
        /// above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReference([In, MarshalAs(UnmanagedType.BStr)] string propname);
        /// <summary>
        /// All nine arguments are positional. With eight BSTRs in a row, swapping two still
        /// compiles but sends values to the wrong native parameters. _checked is the only integer,
        /// and it has a leading underscore because checked is a C# keyword.
        /// </summary>
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall)]
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string propName, [In, MarshalAs(UnmanagedType.BStr)] string dimName, [MarshalAs(UnmanagedType.BStr), In] string typeName, [MarshalAs(UnmanagedType.BStr), In] string minDef, [In, MarshalAs(UnmanagedType.BStr)] string minVal, [MarshalAs(UnmanagedType.BStr), In] string maxDef, [MarshalAs(UnmanagedType.BStr), In] string maxVal, [MarshalAs(UnmanagedType.BStr), In] string paramName, [In] int _checked);
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReferenceType([MarshalAs(UnmanagedType.BStr), In] string propname);
    }
}
