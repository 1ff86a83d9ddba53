/*
 * Lets managed code create the COM object registered under the class GUID below and use it through
 * IPmPreferenceObject. Constructing this class with new makes the runtime create that COM object.
 * Each extern member has no managed body, so the runtime forwards every call to the object's
 * implementation of the matching interface member. Besides the typed properties, SetPreference and
 * GetPreference take an ePrefType selector with a VARIANT value, Save and Resume take an IUnknown,
 * and Copy takes another IPmPreferenceObject. The managed side declares no fields and keeps no
 * state of its own.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common;
    using Melmedex.Common.Interop.DSPartMgrTypes;
    using Melmedex.Common.Interop.WBPlugInPM;

    /// <summary>
    /// The GUID is the CLSID used when this class is constructed, so changing it makes new create a
    /// different class or fail with a COMException if nothing is registered under it.
    /// ClassInterfaceType.None stops a class interface being generated, so the only COM surface is
    /// IPmPreferenceObject.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9374d075-a826-4cf9-94db-03ffe8bf4851")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _PmPreferenceObjectClass : IPmPreferenceObject
    {
        /// <summary>
        /// vPrefVal is marshaled as a VARIANT whose type comes from the runtime type of the object
        /// passed, for example an int becomes VT_I4 and a string VT_BSTR. Whether that type is
        /// accepted for the given ePrefVal is decided on the COM side, not here.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPreference(ePrefType ePrefVal, [MarshalAs(UnmanagedType.Struct)] object vPrefVal);
        /// <summary>
        /// Because pvPrefVal is a ref VARIANT, the caller must pass a variable. Its current value
        /// goes in, null marshaling as VT_EMPTY, and whatever the COM object writes back replaces
        /// the caller's object, possibly with a different type than was passed.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPreference(ePrefType ePrefVal, [MarshalAs(UnmanagedType.Struct)] ref object pvPrefVal);
        /// <summary>
        /// The getter and setter share the property's DispId as one get and put pair. That ID must
        /// equal the one on the IPmPreferenceObject member, or late-bound callers reach a different
        /// member. The value is a plain 32-bit int with no conversion, so any int, not just 0 or 1,
        /// reaches the COM side unchanged.
        /// </summary>
        [DispId(3)]
        public virtual extern int ProcessSolids { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(4)]
        public virtual extern int ProcessSurfaces { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(5)]
        public virtual extern int ProcessLines { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Enum-typed properties cross the boundary as their underlying integer, so a value cast
        /// from an out-of-range number is passed through without any managed check.
        /// </summary>
        [DispId(6)]
        public virtual extern eMixedPartImportType MixedImportResolution { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(7)]
        public virtual extern eImportParameterType ProcessParameterType { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Strings are marshaled as BSTR. On get, the returned BSTR is copied into a managed string
        /// and freed by the marshaler. On set, a BSTR copy is passed, and a null string goes as a
        /// null BSTR.
        /// </summary>
        [DispId(8)]
        public virtual extern string ParameterKey { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(9)]
        public virtual extern int ProcessAttributes { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(10)]
        public virtual extern string AttributeKey { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(11)]
        public virtual extern int ProcessNamedSelections { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(12)]
        public virtual extern string NamedSelectionKey { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(13)]
        public virtual extern int ProcessMaterialProperties { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(14)]
        public virtual extern eEntityDim ProcessPartDimension { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// DispIds jump from 14 to 0x32, which is 50. The numbering runs in groups, 1–14, 50–61,
        /// 70–76, 101–109 and 150–155, so the next free number cannot be assumed from the previous
        /// line.
        /// </summary>
        [DispId(0x32)]
        public virtual extern eAnalysisType AnalysisType { [DispId(0x32), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x32), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x33)]
        public virtual extern int CADAssociativity { [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x34)]
        public virtual extern int ProcessCoordinateSystems { [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x35)]
        public virtual extern string CoordinateSystemKey { [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x36)]
        public virtual extern int ProcessWorkPoints { [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x37)]
        public virtual extern int ReaderSaveFile { [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x38)]
        public virtual extern int ProcessInstances { [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x39)]
        public virtual extern int DoSmartUpdate { [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x3a)]
        public virtual extern eComparePartsMethod ComparePartsOnUpdate { [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x3b)]
        public virtual extern ePartComparisonTolerance ComparePartsTolerance { [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// This ID is written in decimal: 60 is 0x3c, which fills the gap between 0x3b and 0x3d.
        /// </summary>
        [DispId(60)]
        public virtual extern int EnclosureSymmetryProcessing { [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x3d)]
        public virtual extern int DecomposeDisjointGeometry { [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// 70 in decimal is 0x46, so this opens the group that continues at 0x47 through 0x4c.
        /// </summary>
        [DispId(70)]
        public virtual extern ePlugInFacetQuality CADFacetQuality { [DispId(70), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(70), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The double properties pass as 8-byte floating-point values. No range or sign is checked
        /// on the managed side, so any double, including NaN, reaches the COM object.
        /// </summary>
        [DispId(0x47)]
        public virtual extern double GeometryDeviation { [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x48)]
        public virtual extern double AngularDeviation { [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x49)]
        public virtual extern double MaxFacetSize { [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x4a)]
        public virtual extern int AttachFlattenedAsm { [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x4b)]
        public virtual extern int AdvancedGeometryProcessing { [DispId(0x4b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x4b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x4c)]
        public virtual extern eTargetApp TargetApp { [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x65)]
        public virtual extern int UseFileCompression { [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x66)]
        public virtual extern int NonTopologySpotWelds { [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x67)]
        public virtual extern eAttachWeightClass AttachWeightClass { [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x68)]
        public virtual extern int ProcessNurbSurfacesUntrimmed { [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x69)]
        public virtual extern int ExplodeUnsharedComponents { [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The path is passed as a BSTR with no managed validation. Whether the directory exists or
        /// is writable is left to the COM object.
        /// </summary>
        [DispId(0x6a)]
        public virtual extern string TempDirectory { [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// piStream is passed as a raw IUnknown pointer. A COM object passes its own IUnknown, and
        /// a managed object is wrapped by the runtime so the COM side can query it for whatever
        /// interface it needs.
        /// </summary>
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.IUnknown)] object piStream);
        /// <summary>
        /// Marshaled the same way as Save, so the object passed here must answer the same interface
        /// queries the COM side makes for Resume.
        /// </summary>
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Resume([In, MarshalAs(UnmanagedType.IUnknown)] object piStream);
        /// <summary>
        /// piOtherPO goes as an IPmPreferenceObject interface pointer. Passing another instance of
        /// this class hands over its COM object's interface, while a managed implementation of the
        /// interface is exposed through a runtime wrapper.
        /// </summary>
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Copy([In, MarshalAs(UnmanagedType.Interface)] IPmPreferenceObject piOtherPO);
        /// <summary>
        /// 150 in decimal is 0x96. This starts the last group, which runs through 0x9b.
        /// </summary>
        [DispId(150)]
        public virtual extern int Clean { [DispId(150), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(150), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x97)]
        public virtual extern int Stitch { [DispId(0x97), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x97), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x98)]
        public virtual extern double StitchTolerance { [DispId(0x98), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x98), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x99)]
        public virtual extern eStitchPreference StitchType { [DispId(0x99), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x99), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x9a)]
        public virtual extern int UseCADMassProperties { [DispId(0x9a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x9a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x9b)]
        public virtual extern int ProcessGrantaMaterialProperties { [DispId(0x9b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x9b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
