namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.MelmedexBRepTypes;

    /// <summary>
    /// Interface declaration for MelmedexBRep.ABrOrphanGeometry
    /// </summary>
    [ComImport]
    [Guid("87FBD3CB-CE33-44A5-9DEB-541E24694778")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrOrphanGeometry 
    {
        /// <summary>
        /// Method (Subroutine) Load
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Load();
        /// <summary>
        /// Method (Subroutine) Save
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Save();
        /// <summary>
        /// Method (Subroutine) Clear
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Clear();
        /// <summary>
        /// Method (Function) CreatePoint
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        uint CreatePoint([MarshalAs(UnmanagedType.Interface)] [In] IAnsDoubleColl pDoubles);
        /// <summary>
        /// Method (Function) CreateCurve
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        uint CreateCurve([In] eABrCurveType cType, [MarshalAs(UnmanagedType.Interface)] [In] IAnsIntColl pInts, [MarshalAs(UnmanagedType.Interface)] [In] IAnsDoubleColl pDoubles);
        /// <summary>
        /// Method (Function) CreateSurface
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        uint CreateSurface([In] eABrSurfaceType sType, [MarshalAs(UnmanagedType.Interface)] [In] IAnsIntColl pInts, [MarshalAs(UnmanagedType.Interface)] [In] IAnsDoubleColl pDoubles);
        /// <summary>
        /// Method (Function) GetPoint
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsXYZ GetPoint([In] uint pointId);
        /// <summary>
        /// Method (Function) GetCurve
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrCurve GetCurve([In] uint curveId);
        /// <summary>
        /// Method (Function) GetSurface
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrSurface GetSurface([In] uint surfaceId);
        /// <summary>
        /// Method (Subroutine) ReCreateCurve
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void ReCreateCurve([In] uint curveId, [In] eABrCurveType cType, [MarshalAs(UnmanagedType.Interface)] [In] IAnsIntColl pInts, [MarshalAs(UnmanagedType.Interface)] [In] IAnsDoubleColl pDoubles);
        /// <summary>
        /// Method (Subroutine) ReCreateSurface
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void ReCreateSurface([In] uint surfaceId, [In] eABrSurfaceType sType, [MarshalAs(UnmanagedType.Interface)] [In] IAnsIntColl pInts, [MarshalAs(UnmanagedType.Interface)] [In] IAnsDoubleColl pDoubles);
        /// <summary>
        /// Method (Subroutine) ReCreatePoint
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void ReCreatePoint([In] uint pointId, [MarshalAs(UnmanagedType.Interface)] [In] IAnsDoubleColl pDoubles);
        /// <summary>
        /// Method (Function) OrphanGeometryIds
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsUINTColl OrphanGeometryIds();
        /// <summary>
        /// Method (Function) OrphanPointIds
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsUINTColl OrphanPointIds();
        /// <summary>
        /// Method (Function) OrphanCurveIds
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsUINTColl OrphanCurveIds();
        /// <summary>
        /// Method (Function) OrphanSurfaceIds
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsUINTColl OrphanSurfaceIds();
        /// <summary>
        /// Method (Function) OrphanGeometryDimension
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        int OrphanGeometryDimension([In] uint geomId);
        /// <summary>
        /// Method (Function) OrphanGeometryType
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        eABrTopoType OrphanGeometryType([In] uint geomId);
        /// <summary>
        /// Method (Subroutine) DeleteOrphanGeometry
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        void DeleteOrphanGeometry([In] uint primitiveId);
        /// <summary>
        /// Method (Subroutine) ClearGeometricData
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        void ClearGeometricData([In] uint geomId);
        /// <summary>
        /// Method (Subroutine) ReCreateSurface2
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        void ReCreateSurface2([In] uint surfaceId, [In] eABrSurfaceType sType, [MarshalAs(UnmanagedType.Interface)] [In] IAnsIntColl pInts, [MarshalAs(UnmanagedType.Interface)] [In] IAnsDoubleColl pDoubles, [Optional] [DefaultParameterValue(eABrGeometryCreationError.kABrGeometry_NoError)] [Out] out eABrGeometryCreationError eABrError);
        /// <summary>
        /// Method (Function) CopyPoint
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        uint CopyPoint([In] uint sourcePrimitiveId);
        /// <summary>
        /// Method (Function) CopyCurve
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        uint CopyCurve([In] uint sourcePrimitiveId);
        /// <summary>
        /// Method (Function) CopySurface
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        uint CopySurface([In] uint sourcePrimitiveId);
    }
}
