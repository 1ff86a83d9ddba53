/*
 * Declares the managed side of a COM meshing driver: a dual interface whose calls the runtime
 * forwards to a native object, enums whose integer values must match the native ones, and plain
 * structs handed to or from native code as inputs and outputs. None of the members has a managed
 * body, and all state lives in the native objects. C# structs use sequential layout by default, so
 * each struct's field order and field types, not its field names, fix its native memory layout.
 * Strings cross as BSTR and `object` members cross as raw IUnknown pointers.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Reflection;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.InteropServices.ComTypes;
    using global::System.Security;
    
    /// <summary>
    /// COM interface bound by GUID and dual layout. Because it is dual, the order of the members
    /// below sets the vtable slots that follow those inherited from global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver. Reordering,
    /// inserting or removing members breaks early-bound callers even when the DispIds stay the
    /// same.
    /// </summary>
    [GuidAttribute("3c695212-8776-4279-90a0-3e1ccb2569c4")]
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface ISolverMeshingIO : global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
    {
        
        /// <summary>
        /// The members are extern InternalCall with no managed body, so each call goes through the
        /// native vtable. PreserveSig is not set, so a failing HRESULT from any member of this
        /// interface surfaces as an exception, not a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Clear();
        
        /// <summary>
        /// The int returned here is the method's retval result, separate from the call's own
        /// HRESULT. A failed call throws before any code is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        int ReturnCode();
        
        /// <summary>
        /// The optional default is compiled into each early-bound call site, so changing it here
        /// only affects callers after they are recompiled. Late-bound IDispatch callers must pass
        /// the value themselves. The bool result crosses COM as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        bool Refresh([In()] UpdateStateType updateType=UpdateStateType.DirtyAndSuppressionState);
        
        /// <summary>
        /// The manager crosses as a bare IUnknown. The uint id travels beside it unchanged. The
        /// interop layer does not check the object's type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void SetWBConfigManager([In()] [MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In()] uint iConfigId);
        
        /// <summary>
        /// Returns the native side's IUnknown as object. Callers must cast it to the interface they
        /// need, and a failed QueryInterface shows up as InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetWBConfigManager();
        
        /// <summary>
        /// Same pattern as SetWBConfigManager: an untyped IUnknown plus a uint id passed through
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SetPmPartManager([In()] [MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In()] uint iAsmId);
        
        /// <summary>
        /// Untyped IUnknown result, so the same cast rule as GetWBConfigManager applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetPmPartManager();
        
        /// <summary>
        /// The getter and setter share DispId 8 and differ only by invoke kind (propget or
        /// propput). In the vtable they take two consecutive slots, getter first.
        /// </summary>
        [DispId(8)]
        IMeshingProgress MeshingProgress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Typed as object and marshalled as IUnknown, so assigning any COM object compiles.
        /// Whether the native side accepts it is only known at call time.
        /// </summary>
        [DispId(9)]
        object AssemblyMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// No MarshalAs is given, so the default marshalling for `_MeshingContext` applies in both
        /// directions.
        /// </summary>
        [DispId(10)]
        _MeshingContext MeshingContext
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Untyped IUnknown, the same as AssemblyMesh.
        /// </summary>
        [DispId(11)]
        object MeshingControls
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// Untyped IUnknown, the same as AssemblyMesh.
        /// </summary>
        [DispId(12)]
        object MeshingState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Untyped IUnknown, the same as AssemblyMesh.
        /// </summary>
        [DispId(13)]
        object ReferenceManager
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// Untyped IUnknown, the same as AssemblyMesh.
        /// </summary>
        [DispId(14)]
        object SystemVariables
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// The string is copied into a newly allocated BSTR for the setter and copied back out of a
        /// BSTR for the getter. A null string crosses as a null BSTR.
        /// </summary>
        [DispId(15)]
        string ProjectDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// BSTR in both directions, like ProjectDirectory.
        /// </summary>
        [DispId(16)]
        string ProjectName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A plain int with no enum attached, so any value compiles. The valid range is decided
        /// only by the native side.
        /// </summary>
        [DispId(17)]
        int MeshingDriverMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The directory crosses as a BSTR, and the flag as VARIANT_BOOL. The default false is
        /// baked into early-bound callers, as with Refresh.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void WriteDriverInputFiles([In()] [MarshalAs(UnmanagedType.BStr)] string dirName, [In()] bool isProjectSave=false);
        
        /// <summary>
        /// Mirrors WriteDriverInputFiles in signature: a directory name plus a flag that defaults
        /// to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void ReadDriverInputFiles([In()] [MarshalAs(UnmanagedType.BStr)] string dirName, [In()] bool isProjectResume=false);

        /// <summary>
        /// DispIds jump from 19 to 21 here. Vtable slots ignore DispIds and follow declaration
        /// order only, so this method sits directly after ReadDriverInputFiles.
        /// </summary>
        [DispId(21)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetLoggingOptions([In()] _LogLevelOption iLoggingLevel, [In()] _LogModeOption iLoggingMode, [In()] [MarshalAs(UnmanagedType.BStr)] string iLoggingDir);

        /// <summary>
        /// `_AssemblyDisplayMeshModProviderClass` below is a creatable coclass that implements this
        /// interface type.
        /// </summary>
        [DispId(22)]
        global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Marshalled as a typed interface pointer, so the runtime queries for
        /// `IMeshMessageTranslationService` when the value crosses.
        /// </summary>
        [DispId(23)]
        IMeshMessageTranslationService TranslationService
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// The attribute order differs from the other properties, but attribute order does not
        /// matter. Only member order affects the vtable.
        /// </summary>
        [DispId(24)]
        object HydraRegionMeshConfig
        {
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(24)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
            
        /// <summary>
        /// DispId 50 does not move the vtable slot either, which still follows the
        /// HydraRegionMeshConfig setter. The part id list crosses as an interface pointer to
        /// `IAnsUINTColl`.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        void SaveSolverMeshingInputFile([In()] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pPartIdList);
        
        /// <summary>
        /// The double is passed by value with no range check on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        void SetMeshScalingFactor([In()] double iScaleFactor);
    }
    
    /// <summary>
    /// Each value is fixed explicitly, so the native side sees exactly 0 to 4. Adding or reordering
    /// names does not shift them, but changing a number does.
    /// </summary>
    public enum MeshConnectionType
    {
        
        MCType_ManualMeshConnection = 0,
        
        MCType_ManualNodeMerge = 1,
        
        MCType_AutomaticMeshConnection = 2,
        
        MCType_AutomaticNodeMerge = 3,
        
        MCType_MeshMatching = 4,
    }

    /// <summary>
    /// Used as `TopologyDriverInput._MeshElemShapeOpt`. Its underlying type is int, so it occupies
    /// 4 bytes in that struct.
    /// </summary>
    public enum MeshElementShapeEnum
    {
        ELEM_SHAPE_AUTO = 0,
        ELEM_SHAPE_QUAD_DOMINANT = 1,
        ELEM_SHAPE_TRI = 2,
        ELEM_SHARE_ALL_QUAD = 3,
        ELEM_SHAPE_TETRAHEDRAL = 4,
        ELEM_SHAPE_HEXAHEDRAL = 5
    }
    
    /// <summary>
    /// The two IntPtr fields are copied as raw pointer values. The marshaller neither reads nor
    /// frees the memory they point to. The two BSTR fields are converted to and from managed
    /// strings when the struct crosses.
    /// </summary>
    public struct MeshingMessageInfo
    {
        
        [MarshalAs(UnmanagedType.BStr)]
        public string _MessageId;
        
        /// <summary>
        /// Stored as the enum's underlying int, so the field takes 4 bytes in the native layout.
        /// </summary>
        public MessageSeverity _MessageSeverity;
        
        public uint _ObjRefId;
        
        public uint _NumRefIds;
        
        public IntPtr _RefIdList;
        
        public IntPtr _TopoIdList;
        
        public uint _PartId;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string _FileNameInternalUse;
        
        public uint _LineNumberInternalUse;
    }
    
    /// <summary>
    /// The flag-like fields are int, not bool, which fixes each at 4 bytes in the native layout.
    /// Any value crosses unchanged.
    /// </summary>
    public struct MeshingProgressInput
    {
        
        public uint _TaskId;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string _TaskName;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string _ProjectDirectory;
        
        public int _MeshingWithIcem;
        
        public int _MeshingWithFM;
        
        public int _ContainsSheets;
        
        public int _IsPostMeshConnections;
        
        public int _IsSelectiveMeshing;

        public int _IsPrimeScaffolding;

        public int _IsPrimeSlicing;

        public int _IsFracture;

        public int _IsPinchCreation;
    }

    /// <summary>
    /// The two aliases reuse the values 0 and 3, so a switch cannot list both an alias and its
    /// original. Enum.ToString on 0 or 3 may return either name.
    /// </summary>
    public enum MessageSeverity
    {
        MeshingSuccess = 0,
        MeshingInfo = 1,
        MeshingWarning = 2,
        MeshingError = 3,
        MeshingIgnored = 4,
        MeshingTimeInfo = 5,
        // The meshing module's spellings: OK is success, Error the error.
        MessageSeverity_OK = MeshingSuccess,
        MessageSeverity_Error = MeshingError
    }

    /// <summary>
    /// The four collections cross as interface pointers. Each field may be null if the native side
    /// leaves it unset.
    /// </summary>
    public struct PartDriverOutput
    {
        
        public uint _PartRefId;
        
        public uint _ReturnCode;
        
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsUINTColl _ErrorTopoList;
        
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsDoubleColl _ErrorPointList;
        
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsUINTColl _IgnoredMappedMeshingTopoIdList;
        
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsUINTColl _IgnoredMeshMatchingTopoIdList;
    }

    /// <summary>
    /// Direction is given as three separate doubles, not an embedded vector struct. The two int
    /// fields near the end each take 4 bytes.
    /// </summary>
    public struct PrimeExtruderInput
    {
        
        public uint _ObjRefId;
        
        public int _NumLayers;
        
        public double _Height;
        
        public double _DirectionX;
        
        public double _DirectionY;
        
        public double _DirectionZ;
        
        public int _Verbosity;
        
        public int _IsUpTo;
    }
    
    /// <summary>
    /// The three coordinate collections are separate interface pointers. The `_NumNodes` count is a
    /// plain int alongside them, and nothing in managed code ties it to the collection sizes.
    /// </summary>
    public struct PrimeNodeMorphInput
    {
        
        [MarshalAs(UnmanagedType.BStr)]
        public string _DisplacementFile;
        
        public int _NumNodes;
        
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsDoubleColl _X;
        
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsDoubleColl _Y;
        
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsDoubleColl _Z;
    }
    
    /// <summary>
    /// Holds a node count and one collection interface pointer.
    /// </summary>
    public struct PrimeNodeMorphOutput
    {
        
        public int _NumNodes;
        
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsDoubleColl _DisplacementField;
    }
    
    /// <summary>
    /// The angle, axis centre and axis direction are nine separate doubles, each filled in by the
    /// caller.
    /// </summary>
    public struct PrimeRevolverInput
    {
        
        public uint _ObjRefId;
        
        public int _NumLayers;
        
        public double _RotationAngleDeg;
        
        public double _AxisCenterX;
        
        public double _AxisCenterY;
        
        public double _AxisCenterZ;
        
        public double _AxisRotationX;
        
        public double _AxisRotationY;
        
        public double _AxisRotationZ;
        
        public int _Verbosity;
    }
    
    /// <summary>
    /// Embeds global::Melmedex.Common.Interop.MelvirenMeshingDriver.CurvatureSizeInput and ProximitySizeInput by value. Changing the layout of either of
    /// those structs also moves every field after it in this struct.
    /// </summary>
    public struct PrimeScaffolderInput
    {
        /// <summary>
        /// With natural alignment the first six doubles sit at offsets 0 to 40, `_EdgeMergeControl`
        /// takes 48 to 51, 4 padding bytes follow, and `_GrowthRate` starts at 56. The native
        /// struct must pad the same way.
        /// </summary>
        public double _ConstantSize;
        public double _ConnectionSize;
        public double _AbsoluteDistanceTol;
        public double _RelativeDistanceTol;
        public double _WingRelativeTol;
        public double _LoopRemovalTol;
        public int _EdgeMergeControl;
        public double _GrowthRate;
        public double _CoplanarAngleTol;
        public global::Melmedex.Common.Interop.MelvirenMeshingDriver.CurvatureSizeInput _CurvatureSizing;
        public ProximitySizeInput _ProximitySizing;
        public int _UseQuadMeshing;
        public int _MergeBodies;
        public int _OnlyConnectFree;
        public int _ConvertFM;
        public int _ConvertBrep;
        public int _RunMeshing;
        public int _Splitting;
        public int _Is2D;
        public int _ShapeChecking;
        public int _OperationMode;
        public int _MinimizeNumTriangles;
        public int _IsBetaMode;
    }

    /// <summary>
    /// On a 64-bit process, `_PartId` sits at offset 0 and 4 padding bytes follow, so the
    /// `_RefIDList` pointer starts at 8.
    /// </summary>
    public struct PrimeSlicerInput
    {
        public uint _PartId;
        /// <summary>
        /// An interface pointer, so its size is 4 or 8 bytes depending on the process bitness. That
        /// shifts every later offset between 32-bit and 64-bit builds.
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsUINTColl _RefIDList;

        //Slicing
        public double _SlicerStart;
        public double _SlicerGap;
        public double _SlicerRelativeTolerance;
        public double _PostSlicerStart;
        public double _PostSlicerGap;
        public double _PostSlicerRelativeTolerance;
        public double _PostSlicerOverlappingAngle;
        public double _PostSlicerMinSliceVolume;
        public int _PostSlicerAggressiveNodeMove;
        public int _PreSlicerFixAdjacentFaces;
        public double _PreSlicerSliverFaceHeight;
        public double _PreSlicerSliverHeightBaseRatio;
        public double _PreSlicerFeatureAngle;
        public double _PreSlicerCornerAngle;

       //Size control
        public uint _SizeFunction;
        public double _MinSize;
        public double _MaxSize;
        public double _GrowthRate;
        public double _ImproveSlicerSliverFaceHeight;
        public double _ImproveSlicerFeatureAngle;
        public double _ImproveSlicerCornerAngle;

        //curvature
        public double _CurvatureMinSize;
        public double _CurvatureNormalAngle;

        //proximity
        public double _ProximityMinSize;
        public int _ProximityCelPerGap;
        public int _ProximityType; 

        //general options
        public int _SliceOnFacets;
        public int _UseHighOrderMesh;
        public double _DefeatureTol;
        public int _EnablePreSlicer;
        public int _STLGeom;
        public int _AggresiveTetImpr;

        public double _CellGapFactor;
    }

    /// <summary>
    /// Embeds the same two size structs as PrimeScaffolderInput, so a layout change in either of
    /// them also moves `_MinimizeNumTriangles`.
    /// </summary>
    public struct PrimeSurferInput
    {
        public double _MinSize;
        public double _MaxSize;
        public double _MinAngle;
        public double _MaxAngle;
        public double _CornerAngle;
        public double _ConstantSize;        
        public int _QuadMeshing;
        public double _GrowthRate;
        public double _AbsoluteDistanceTolerance;
        public global::Melmedex.Common.Interop.MelvirenMeshingDriver.CurvatureSizeInput _CurvatureSizing;
        public ProximitySizeInput _ProximitySizing;
        public int _MinimizeNumTriangles;
    }

    /// <summary>
    /// Layout under natural alignment: int at 0, padding to 8, double at 8, two ints at 16 and 20,
    /// double at 24, for a total of 32 bytes. It is embedded by value in PrimeScaffolderInput,
    /// PrimeSurferInput and SlicerFaceSizingInput.
    /// </summary>
    public struct ProximitySizeInput
    {
        public int _UseProximity;
        public double _ProximityMinSize;
        public int _NumCellsGap;
        public int _ProximitySource;
        public double _CellGapFactor;
    }

    /// <summary>
    /// Two interface-pointer id lists come first, then the embedded curvature and proximity inputs.
    /// Their sizes decide where `_GrowthRate` and the fields after it fall.
    /// </summary>
    public struct SlicerFaceSizingInput
    {
        public uint _PartId;
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsUINTColl _BodyRefIdList;
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsUINTColl _FaceRefIdList;

        public uint/* SizeFunctionType */ _SizeFunction;
        //curvature
        public global::Melmedex.Common.Interop.MelvirenMeshingDriver.CurvatureSizeInput _CurvatureSFInput;
        public ProximitySizeInput _ProximitySFInput;
        public double _GrowthRate;
        public double _ElemSize;
        public double _MinSize;
        public Int32 _InfluenceVolume;
        public double _InfluenceDistance;
    }

    /// <summary>
    /// `_ProtectedTopos` and `_HardProtectedTopos` are untyped IUnknown fields. Whatever COM object
    /// is stored crosses without a type check, and null is allowed by the field type.
    /// </summary>
    public struct TopologyDriverInput
    {
        public uint _PartId;
        public uint _RefId;
        public _MeshingPhase _Phase;
        public _MeshingBehaviour _Behaviour;
        public double _MergeTolerance;
        [MarshalAs(UnmanagedType.IUnknown)]
        public object _ProtectedTopos;
        public int _MeshingPriority;
        public int _KeepMidSideNodes;
        public int _ProgramControlledMidSideNodes;

        //advanced size function of local mesh controls
        public int _UsePartBasedSF;
        public _SizeFunctionOption _AdvSizeFunctionOpt;
        public int _CacheSizeFunction;

        public double _MinSizeSF;
        public double _MaxSizeSF;
        public double _ProximityMinSizeSF;
        public uint _NumCellsAcrossGapSF;
        public double _SpanningAngleSF;
        public double _TransitionSF;
        public double _TransitionRatioSF;
        public int _ProximitySourcesSF;
        public double _ElementSize;
        public double _Relevance;
        public double _MeshBasedDefeatureTol;

        public double _RemovalHoleTolerance;
        public int _MaxLayersInThinRegion;
        public int _ProximityOrientation;
        public MeshElementShapeEnum _MeshElemShapeOpt;

        [MarshalAs(UnmanagedType.IUnknown)]
        public object _HardProtectedTopos;

        public double _CellGapFactor;
    }


    /// <summary>
    /// The values run 0 to 6 consecutively, not as powers of two, so they cannot be combined with
    /// `|`. For example, DirtyStateOnly | SuppressionStateOnly equals 1, which is just
    /// SuppressionStateOnly. DirtyAndSuppressionState is the default used by Refresh.
    /// </summary>
    public enum UpdateStateType
    {
        DirtyStateOnly = 0x0,
        SuppressionStateOnly = 0x1,
        DirtyAndSuppressionState = 0x2,
        TopologyTreeOnly = 0x3,
        UpdateState = 0x4,
        UpdateState_NodeDisplay = 0x5,
        ForceIfNecessary = 0x6,
    }

    /// <summary>
    /// ComImport with a Guid makes `new _AssemblyDisplayMeshModProviderClass()` create the native
    /// COM object registered under that CLSID. If nothing is registered, construction throws a
    /// COMException.
    /// </summary>
    [
    ComImport(), 
    TypeLibTypeAttribute((short)TypeLibTypeFlags.FCanCreate), 
    Guid("cc734c41-132c-45ba-8c13-8e36757454c5"), 
    ClassInterface(ClassInterfaceType.None)
    ]
    public class _AssemblyDisplayMeshModProviderClass : global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider
    {
        
        /// <summary>
        /// Extern InternalCall, like the interface members: the call goes straight to the native
        /// object's implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        
        /// <summary>
        /// The ref parameter is In and Out, so the caller's current interface pointer is passed in
        /// and the variable is then overwritten with whatever pointer the native side returns.
        /// Passing null is the way to only receive a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPartDisplayMeshModProvider([In()] uint partId, [In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref IPartDisplayMeshModProvider partMeshProvider);
    }
}
