/*
 * Binds .NET code to a COM shell feature through a dual interface. Name, selection type,
 * direction, thickness and face offset are read-write, while the geometry, body, face and child
 * counts and the feature state are read-only. Beyond the shared integer status queries, it adds
 * face processing and selection refresh. A second DispId block starting at 0xC9 covers dimension
 * references and parameter setup. Managed calls bind by vtable slot in declaration order and
 * late-bound calls by DispId, so neither may change without breaking existing COM clients.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("de69120d-b71f-42ce-b009-9b9ec68db166")]
    public interface IMelvirenFShell
    {
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Enum-typed properties cross as their underlying integer value, so the agmTypes enum
        /// definitions must match the values the COM side expects.
        /// </summary>
        [DispId(2)]
        Melmedex.Common.Interop.agmTypes.ansShellSelectType SelectionType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][param: In]
            set;
        }

        [DispId(3)]
        int NumGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
        }

        [DispId(4)]
        int NumBodies
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
        }

        [DispId(5)]
        int NumFaces
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        Melmedex.Common.Interop.agmTypes.ansDirType Direction
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][param: In]
            set;
        }

        /// <summary>
        /// Thickness and FaceOffset are doubles passed by value, with no range check on the managed
        /// side.
        /// </summary>
        [DispId(7)]
        double Thickness
        {
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall)][param: In]
            set;
        }

        [DispId(8)]
        double FaceOffset
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)][param: In]
            set;
        }

        [DispId(9)]
        int NumChildren
        {
            [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(10)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State
        {
            [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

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
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        void setChange([In] int change);
        /// <summary>
        /// ProcessFaces and RefreshSelection take no arguments and return nothing, so their effect
        /// shows only through later reads of the object. Placing them at 0x6D and 110 moves
        /// IsActive through isCheckable up by two compared with the patch interface, for example
        /// IsActive goes from 0x6D to 0x6F.
        /// </summary>
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessFaces();
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshSelection();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)]
        int IsActive();
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
        /// <summary>
        /// The dimension lookups take the property name as a by-value BSTR, unlike isApplyCancel
        /// and isCheckable, which pass it by ref.
        /// </summary>
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReference([In, MarshalAs(UnmanagedType.BStr)] string propname);
        /// <summary>
        /// All nine arguments are positional: eight BSTR strings from propName through paramName,
        /// then the int _checked. Swapping two string arguments still compiles but sends the wrong
        /// values to the COM object.
        /// </summary>
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall)]
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string propName, [In, MarshalAs(UnmanagedType.BStr)] string dimName, [In, MarshalAs(UnmanagedType.BStr)] string typeName, [In, MarshalAs(UnmanagedType.BStr)] string minDef, [In, MarshalAs(UnmanagedType.BStr)] string minVal, [In, MarshalAs(UnmanagedType.BStr)] string maxDef, [In, MarshalAs(UnmanagedType.BStr)] string maxVal, [In, MarshalAs(UnmanagedType.BStr)] string paramName, [In] int _checked);
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReferenceType([In, MarshalAs(UnmanagedType.BStr)] string propname);
        /// <summary>
        /// probGeomPresent sits at 0xCC in the second block here, whereas the patch and sample
        /// interfaces place it at 0x71.
        /// </summary>
        [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();
    }
}
