/*
 * Declares the managed view of a native COM meshing driver, which callers configure and then run
 * through a runtime callable wrapper. Host objects, context and services are handed over through
 * object and interface properties and Set methods, and the many numeric and flag properties pass
 * meshing options. Methods then load topology, orientation and symmetry data, run selective
 * meshing, read per-part output, and revert, discard or save recorded operations. ComImport
 * methods are not PreserveSig, so any failing HRESULT from a member reaches the caller as an
 * exception instead of a return value.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
#pragma warning disable 1591
	
	/// <summary>
	/// The GUID must match the interface ID registered by the native meshing driver, or the cast
	/// from the COM object fails with E_NOINTERFACE. The interface is dual, so calls go through the
	/// vtable in declaration order after the global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver members. Adding, removing or
	/// reordering members here shifts every later slot and calls the wrong native method.
	/// </summary>
	[ComImport, 
 	Guid("bbc7b2ca-4397-46ed-a893-3ad20fb64711"), 
 	InterfaceType(ComInterfaceType.InterfaceIsDual)]
 	public interface ISelectiveMeshingDriver : global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
 	{
		/// <summary>
		/// DispId values are what IDispatch callers use to find each member by number. They are
		/// independent of the vtable slot, which follows declaration order, and the numbers here
		/// are not contiguous.
		/// </summary>
		[DispId(1)]
 		void Clear();
		
		/// <summary>
		/// Failures already surface as exceptions, so this int is a separate value reported by the
		/// driver and read from the method's retval slot.
		/// </summary>
		[DispId(2)]
 		int ReturnCode();
		
		/// <summary>
		/// The C# compiler inserts the default argument at each call site, so callers that omit it
		/// send DirtyAndSuppressionState. The bool result crosses COM as a VARIANT_BOOL, which is
		/// the COM interop default.
		/// </summary>
		[DispId(3)]
 		bool Refresh([In] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);
		
		/// <summary>
		/// The manager is passed as a raw IUnknown pointer, so the compiler accepts any object.
		/// Which interface the driver queries for is settled at run time on the native side.
		/// </summary>
		[DispId(4)]
 		void SetWBConfigManager(
 			[MarshalAs(UnmanagedType.IUnknown), In] object piConfigMgr, 
 			[In] uint iConfigId);
		
		/// <summary>
		/// The result is returned as IUnknown, so it arrives as a wrapper typed as object. Casting
		/// it to a COM interface runs QueryInterface and throws InvalidCastException when that
		/// interface is not supported.
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
 		object GetWBConfigManager();
		
		[DispId(6)]
 		void SetPmPartManager(
 			[MarshalAs(UnmanagedType.IUnknown), In]object piPartMgr, 
 			[In] uint iAsmId);
		
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
 		object GetPmPartManager();
		
		/// <summary>
		/// UnmanagedType.Interface passes a pointer to IMeshingProgress itself rather than to
		/// IUnknown, so a managed object assigned here has to be COM-visible as that interface.
		/// </summary>
		[DispId(8)]
 		IMeshingProgress MeshingProgress 
 		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(8)]
 			get;
		
			[param: MarshalAs(UnmanagedType.Interface)]
			[DispId(8)]
 			set;
 		}
		
		/// <summary>
		/// This and the other object-typed properties marked IUnknown hold untyped COM references.
		/// Setting one hands the driver an IUnknown pointer, and getting one returns a wrapper that
		/// the caller casts.
		/// </summary>
		[DispId(9)]
 		object AssemblyMesh 
 		{
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(9)]
 			get;
		
			[param: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(9)]
 			set;
 		}
		
		[DispId(10)]
 		_MeshingContext MeshingContext 
 		{
			[DispId(10)]
 			get;
		
			[DispId(10)]
 			set;
 		}
		
		[DispId(11)]
		object MeshingControls
		{
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(11)]
 			get;
		
			[param: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(11)]
 			set;
 		}
		
		[DispId(12)]
		object MeshingState 
 		{
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(12)]
 			get;
		
			[param: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(12)]
 			set;
 		}
		
		[DispId(13)]
		object ReferenceManager 
 		{
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(13)]
 			get;
		
			[param: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(13)]
 			set;
 		}
		
		[DispId(14)]
		object SystemVariables
 		{
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(14)]
 			get;
		
			[param: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(14)]
 			set;
 		}
		
		/// <summary>
		/// Strings cross as BSTRs that the marshaler allocates and frees for each call, and a null
		/// string is sent as a null BSTR.
		/// </summary>
		[DispId(15)]
		string ProjectDirectory 
 		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(15)]
 			get;
		
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(15)]
 			set;
 		}
		
		[DispId(16)]
		string ProjectName 
 		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(16)]
 			get;
		
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(16)]
 			set;
 		}
		
		[DispId(17)]
		int MeshingDriverMode 
 		{
			[DispId(17)]
 			get;
		
			[DispId(17)]
 			set;
 		}
		
		/// <summary>
		/// As with Refresh, the compiler inserts the false default, and the flag is sent as a
		/// VARIANT_BOOL.
		/// </summary>
		[DispId(18)]
 		void WriteDriverInputFiles(
 			[MarshalAs(UnmanagedType.BStr), In] string dirName, 
 			[In] bool isProjectSave = false);
		
		[DispId(19)]
 		void ReadDriverInputFiles(
 			[MarshalAs(UnmanagedType.BStr), In] string dirName, 
 			[In] bool isProjectResume = false);
		
		/// <summary>
		/// The two enum arguments marshal as their underlying integers, so their member values have
		/// to stay in step with the native enumerations.
		/// </summary>
		[DispId(21)]
 		void SetLoggingOptions(
 			[In] _LogLevelOption iLoggingLevel, 
 			[In] _LogModeOption iLoggingMode, 
 			[MarshalAs(UnmanagedType.BStr), In] string iLoggingDir);
 
		[DispId(22)]
 		global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider 
 		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(22)]
 			get;
		
			[param: MarshalAs(UnmanagedType.Interface)]
			[DispId(22)]
 			set;
 		}
		
		[DispId(23)]
 		IMeshMessageTranslationService TranslationService 
 		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(23)]
 			get;
		
			[param: MarshalAs(UnmanagedType.Interface)]
			[DispId(23)]
 			set;
 		}

		// Hydra
		[DispId(24)]
 		object HydraRegionMeshConfig 
 		{
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(24)]
 			get;
		
			[param: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(24)]
 			set;
 		}

		[DispId(42)]
 		void InitializeTopology([In] TopologyDriverInput topoInput);
		
		[DispId(43)]
 		void ExecuteSelectiveMeshing();
		
		/// <summary>
		/// This is declared as an ordinary method taking partRefId, so C# callers invoke
		/// get_PartOutput(id) directly rather than through an indexer.
		/// </summary>
		[DispId(44)]
 		PartDriverOutput get_PartOutput(
			[In]uint partRefId);
		
		/// <summary>
		/// iOrientation is marshaled as IDispatch, so the object passed has to expose IDispatch,
		/// and a managed object has to be COM-visible for the call to succeed.
		/// </summary>
		[DispId(45)]
 		void AddOrientationData(
			[In]int iPartId,
			[In]int iRefId,
			[In, MarshalAs(UnmanagedType.IDispatch)]object iOrientation
			);

		[DispId(47)]
 		object ContactRegions
 		{
 			[return: MarshalAs(UnmanagedType.IUnknown)]
 			[DispId(47)]
 			get;
 		
 			[param: MarshalAs(UnmanagedType.IUnknown)]
 			[DispId(47)]
 			set;
 		}

		/// <summary>
		/// Numeric properties from here on marshal by value with no conversion: uint and int keep
		/// their 32-bit width and double is an 8-byte float. The flag values carry only the meaning
		/// the driver gives them.
		/// </summary>
		[DispId(48)]
 		int TopologyCheckFlag
 		{
			[DispId(48)]
 			get;
		
			[DispId(48)]
 			set;
 		}

		[DispId(49)]
 		uint ShapeChecking
 		{
			[DispId(49)]
 			get;
		
			[DispId(49)]
 			set;
 		}

		[DispId(50)]
 		uint StraightSidedElements
 		{
			[DispId(50)]
 			get;
		
			[DispId(50)]
 			set;
 		}

		[DispId(51)]
 		uint MeshingOperation
 		{
			[DispId(51)]
 			get;
		
			[DispId(51)]
 			set;
 		}

		[DispId(52)]
 		double RemovalHoleTolerance
 		{
			[DispId(52)]
 			get;
		
			[DispId(52)]
 			set;
 		}

		[DispId(53)]
 		double MeshBasedDefeatureTol
 		{
			[DispId(53)]
 			get;
		
			[DispId(53)]
 			set;
 		}

		[DispId(54)]
 		uint NumCPUs
 		{
			[DispId(54)]
 			get;
		
			[DispId(54)]
 			set;
 		}

		[DispId(55)]
 		uint MeshMethodNumCPUs
 		{
			[DispId(55)]
 			get;
		
			[DispId(55)]
 			set;
 		}

		[DispId(56)]
 		uint AQWAFlag
 		{
			[DispId(56)]
 			get;
		
			[DispId(56)]
 			set;
 		}

		[DispId(57)]
 		uint WriteICEMCFDFiles
 		{
			[DispId(57)]
 			get;
		
			[DispId(57)]
 			set;
 		}

		[DispId(58)]
 		string MMSFilename
 		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(58)]
 			get;
 		
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(58)]
 			set;
 		}
 		
		/// <summary>
		/// The value is converted to and from VARIANT_BOOL, where true is -1 rather than 1.
		/// </summary>
		[DispId(59)]
 		bool WillUseMorphing
 		{
			[DispId(59)]
 			get;
		
			[DispId(59)]
 			set;
 		}

		[DispId(60)]
 		uint InflationCollisionAvoidanceMethod
 		{
			[DispId(60)]
 			get;
		
			[DispId(60)]
 			set;
 		}

		[DispId(61)]
 		double InflationAspectRatio
 		{
			[DispId(61)]
 			get;
		
			[DispId(61)]
 			set;
 		}

		[DispId(62)]
 		double InflationGapFactor
 		{
			[DispId(62)]
 			get;
		
			[DispId(62)]
 			set;
 		}

		[DispId(63)]
 		double InflationMaximumAngle
 		{
			[DispId(63)]
 			get;
		
			[DispId(63)]
 			set;
 		}

		[DispId(64)]
 		double InflationFilletRatio
 		{
			[DispId(64)]
 			get;
		
			[DispId(64)]
 			set;
 		}

		[DispId(65)]
 		uint InflationExpansionType
 		{
			[DispId(65)]
 			get;
		
			[DispId(65)]
 			set;
 		}

		[DispId(66)]
 		uint InflationFixFirstLayer
 		{
			[DispId(66)]
 			get;
		
			[DispId(66)]
 			set;
 		}

		[DispId(67)]
 		uint InflationSingleSteps
 		{
			[DispId(67)]
 			get;
		
			[DispId(67)]
 			set;
 		}

		[DispId(68)]
 		uint InflationUsePostSmoothing
 		{
			[DispId(68)]
 			get;
		
			[DispId(68)]
 			set;
 		}

		[DispId(69)]
 		uint InflationSmoothingIterations
 		{
			[DispId(69)]
 			get;
		
			[DispId(69)]
 			set;
 		}

		[DispId(70)]
 		uint AdvancedSizeFunction
 		{
			[DispId(70)]
 			get;
		
			[DispId(70)]
 			set;
 		}

		[DispId(71)]
 		double SpanningAngleSF
 		{
			[DispId(71)]
 			get;
		
			[DispId(71)]
 			set;
 		}

		[DispId(72)]
 		double MinSizeSF
 		{
			[DispId(72)]
 			get;
		
			[DispId(72)]
 			set;
 		}

		[DispId(73)]
 		double TransitionSF
 		{
			[DispId(73)]
 			get;
		
			[DispId(73)]
 			set;
 		}

		[DispId(74)]
 		double ProximityMinSizeSF
 		{
			[DispId(74)]
 			get;
		
			[DispId(74)]
 			set;
 		}

		[DispId(75)]
 		uint NumCellGapSF
 		{
			[DispId(75)]
 			get;
		
			[DispId(75)]
 			set;
 		}

		[DispId(76)]
 		double MaxSizeSF
 		{
			[DispId(76)]
 			get;
		
			[DispId(76)]
 			set;
 		}

		[DispId(77)]
 		double TransitionRatio
 		{
			[DispId(77)]
 			get;
		
			[DispId(77)]
 			set;
 		}

		[DispId(78)]
 		bool UseFixedSFForSheets
 		{
			[DispId(78)]
 			get;
		
			[DispId(78)]
 			set;
 		}

		[DispId(79)]
 		double ActiveAssemblyDiagonal
 		{
			[DispId(79)]
 			get;
		
			[DispId(79)]
 			set;
 		}

		[DispId(80)]
 		double FullAssemblyDiagonal
 		{
			[DispId(80)]
 			get;
		
			[DispId(80)]
 			set;
 		}

		[DispId(81)]
 		uint DiagonalToUse
 		{
			[DispId(81)]
 			get;
		
			[DispId(81)]
 			set;
 		}

		[DispId(82)]
 		uint SmoothingOption
 		{
			[DispId(82)]
 			get;
		
			[DispId(82)]
 			set;
 		}

		[DispId(83)]
 		uint TransitionOption
 		{
			[DispId(83)]
 			get;
		
			[DispId(83)]
 			set;
 		}

		[DispId(84)]
 		uint SpanningAngleOption
 		{
			[DispId(84)]
 			get;
		
			[DispId(84)]
 			set;
 		}

		[DispId(85)]
 		uint RelevanceAsInt
 		{
			[DispId(85)]
 			get;
		
			[DispId(85)]
 			set;
 		}

		[DispId(86)]
 		uint SkipMeshing
 		{
			[DispId(86)]
 			get;
		
			[DispId(86)]
 			set;
 		}

		[DispId(87)]
 		uint TriangleSurfaceMeshType
 		{
			[DispId(87)]
 			get;
		
			[DispId(87)]
 			set;
 		}

		[DispId(88)]
 		uint RelevanceCenter
 		{
			[DispId(88)]
 			get;
		
			[DispId(88)]
 			set;
 		}

		[DispId(89)]
 		double AvergeAssemblySheetArea
 		{
			[DispId(89)]
 			get;
		
			[DispId(89)]
 			set;
 		}

		[DispId(90)]
 		double Relevance
 		{
			[DispId(90)]
 			get;
		
			[DispId(90)]
 			set;
 		}

		[DispId(91)]
 		double ElementSize
 		{
			[DispId(91)]
 			get;
		
			[DispId(91)]
 			set;
 		}

		/// <summary>
		/// Enum-typed properties send the numeric value unchecked, so an integer cast to the enum
		/// that matches none of its members still reaches the driver.
		/// </summary>
		[DispId(92)]
 		_DefaultMZSweepOption DefaultMultiZoneSweep
 		{
			[DispId(92)]
 			get;
		
			[DispId(92)]
 			set;
 		}

		[DispId(93)]
 		_InstancingBehaviour InstancingBehaviour
 		{
			[DispId(93)]
 			get;
		
			[DispId(93)]
 			set;
 		}

		[DispId(94)]
 		int MultiZoneSizingFlag
 		{
			[DispId(94)]
 			get;
		
			[DispId(94)]
 			set;
 		}

		[DispId(95)]
 		uint MeshingNumRetries
 		{
			[DispId(95)]
 			get;
		
			[DispId(95)]
 			set;
 		}
 		
		[DispId(96)]
 		void SetPartIdMeshingLoad(
 			[In] uint partId, 
 			[In] double meshingLoad);
 		
		[DispId(97)]
 		bool Is2dAnalysis
 		{
			[DispId(97)]
 			get;
		
			[DispId(97)]
 			set;
 		}

		[DispId(98)]
 		int ProximitySourceType
 		{
			[DispId(98)]
 			get;
		
			[DispId(98)]
 			set;
 		}

		[DispId(99)]
 		int ReuseBlocking
 		{
			[DispId(99)]
 			get;
		
			[DispId(99)]
 			set;
 		}

		// Supports undo
		[DispId(100)]
 		uint UndoKey
 		{
			[DispId(100)]
 			get;
		
			[DispId(100)]
 			set;
 		}

		// undo a previous operation
		[DispId(101)]
		void RevertMeshOperation([In] uint iUndoKey);
		
		// discard information for a previous operation
		[DispId(102)]
		void DiscardMeshOperation([In]uint iUndoKey);
		
		// instruct MeshDriver to save current undo key for save
		[DispId(103)]
		void SaveMeshOperation([In] uint iFileMgrMask);

		/// <summary>
		/// The property is typed by its interop type with no MarshalAs, so it uses the default
		/// marshaling for that type.
		/// </summary>
		[DispId(104)]
		_DirectMeshRecording DirectMeshRecording
		{
			[DispId(104)]
			get;

			[DispId(104)]
			set;
		}

		/// <summary>
		/// Both objects go as IDispatch pointers, and numHighs is passed beside them as a plain
		/// int.
		/// </summary>
		[DispId(106)]
		void AddSymmetryData(
			[In][MarshalAs(UnmanagedType.IDispatch)]object iReferences,
			[In][MarshalAs(UnmanagedType.IDispatch)]object iOrientation,
			[In]int numHighs
			);

		/// <summary>
		/// The count comes back as the return value and the collection through the out parameter,
		/// which arrives as a wrapper for IAnsUINTColl.
		/// </summary>
		[DispId(107)]
		uint GetMeshControlRefIdsForETRMMapping(
			[In]int meshcontrolIndex,
			[MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl refIdsColl
			);

		/// <summary>
		/// SizeParamIndex = 0 names iNumRefs as the array's length, so callers pass
		/// iRefIdList.Length as the first argument.
		/// </summary>
		[DispId(108)]
		void DeleteMeshOnTopology(
			[In]uint iNumRefs,
			[In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] idlDSLibrary.DSRefData[] iRefIdList);

		[DispId(109)]
 		uint CacheSizeFunction
 		{
			[DispId(109)]
 			get;
			
			[DispId(109)]
 			set;
 		}

		[DispId(110)]
 		uint MaxLayersInThinRegion
 		{
			[DispId(110)]
 			get;
			
			[DispId(110)]
 			set;
 		}

		[DispId(111)]
 		int ProximityOrientation
 		{
			[DispId(111)]
 			get;
			
			[DispId(111)]
 			set;
 		}

		/// <summary>
		/// Unlike AddSymmetryData, the low and high references here are two int ids rather than one
		/// IDispatch object, and the periodic coordinate is a second IDispatch argument.
		/// </summary>
		[DispId(112)]
		void AddLinearPeriodicSymmetryData(
			[In]int iLowRef,
			[In]int iHighRef,
			[In, MarshalAs(UnmanagedType.IDispatch)]object iOrientation,
			[In, MarshalAs(UnmanagedType.IDispatch)]object piLinearPeriodicCoordinate
			);

		[DispId(113)]
		void ClearSymmetryData();
		
		[DispId(114)]
 		object PrimeSlicingDriver
 		{
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(114)]
 			get;
		
			[param: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(114)]
 			set;
 		}
 		
		/// <summary>
		/// This is the last slot with the highest DispId. Members appended after it leave every
		/// earlier vtable offset unchanged.
		/// </summary>
		[DispId(115)]
 		double CellGapFactor
 		{
			[DispId(115)]
 			get;
		
			[DispId(115)]
 			set;
 		}

	}
#pragma warning restore 1591
 }
