namespace Melmedex.Common.Interop.DSPartMgr
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop.DSPartMgrTypes;
    using Melmedex.Common.Interop.WBPlugInPM;

    /// <summary>
    /// The members of its coclass _PmPreferenceObjectClass, with the same DispIds and order.
    /// </summary>
    public interface IPmPreferenceObject
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void SetPreference(ePrefType ePrefVal, [MarshalAs(UnmanagedType.Struct)] object vPrefVal);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void GetPreference(ePrefType ePrefVal, [MarshalAs(UnmanagedType.Struct)] ref object pvPrefVal);
        [DispId(3)]
        int ProcessSolids { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(4)]
        int ProcessSurfaces { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(5)]
        int ProcessLines { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(6)]
        eMixedPartImportType MixedImportResolution { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(7)]
        eImportParameterType ProcessParameterType { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(8)]
        string ParameterKey { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(9)]
        int ProcessAttributes { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(10)]
        string AttributeKey { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(11)]
        int ProcessNamedSelections { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(12)]
        string NamedSelectionKey { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(13)]
        int ProcessMaterialProperties { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(14)]
        eEntityDim ProcessPartDimension { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x32)]
        eAnalysisType AnalysisType { [DispId(0x32), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x32), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x33)]
        int CADAssociativity { [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x34)]
        int ProcessCoordinateSystems { [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x35)]
        string CoordinateSystemKey { [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x36)]
        int ProcessWorkPoints { [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x37)]
        int ReaderSaveFile { [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x38)]
        int ProcessInstances { [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x39)]
        int DoSmartUpdate { [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x3a)]
        eComparePartsMethod ComparePartsOnUpdate { [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x3b)]
        ePartComparisonTolerance ComparePartsTolerance { [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(60)]
        int EnclosureSymmetryProcessing { [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x3d)]
        int DecomposeDisjointGeometry { [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(70)]
        ePlugInFacetQuality CADFacetQuality { [DispId(70), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(70), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x47)]
        double GeometryDeviation { [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x48)]
        double AngularDeviation { [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x49)]
        double MaxFacetSize { [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x4a)]
        int AttachFlattenedAsm { [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x4b)]
        int AdvancedGeometryProcessing { [DispId(0x4b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x4b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x4c)]
        eTargetApp TargetApp { [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x65)]
        int UseFileCompression { [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x66)]
        int NonTopologySpotWelds { [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x67)]
        eAttachWeightClass AttachWeightClass { [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x68)]
        int ProcessNurbSurfacesUntrimmed { [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x69)]
        int ExplodeUnsharedComponents { [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x6a)]
        string TempDirectory { [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)]
        void Save([In, MarshalAs(UnmanagedType.IUnknown)] object piStream);
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        void Resume([In, MarshalAs(UnmanagedType.IUnknown)] object piStream);
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        void Copy([In, MarshalAs(UnmanagedType.Interface)] IPmPreferenceObject piOtherPO);
        [DispId(150)]
        int Clean { [DispId(150), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(150), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x97)]
        int Stitch { [DispId(0x97), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x97), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x98)]
        double StitchTolerance { [DispId(0x98), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x98), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x99)]
        eStitchPreference StitchType { [DispId(0x99), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x99), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x9a)]
        int UseCADMassProperties { [DispId(0x9a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x9a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x9b)]
        int ProcessGrantaMaterialProperties { [DispId(0x9b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x9b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
