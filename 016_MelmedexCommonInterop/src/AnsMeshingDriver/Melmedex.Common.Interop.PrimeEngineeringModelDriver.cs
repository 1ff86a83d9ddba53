/*
 * Declares a dual COM interface through which managed code drives an unmanaged meshing component,
 * so every member call crosses the interop boundary into a COM object. It extends
 * IMelvirenMeshingDriver with several groups of members. These cover clearing and refreshing,
 * reading a return code, and saving or loading input files by directory. They also include
 * read-write properties that hold collaborator objects and project settings. Part-scoped methods
 * take uint part ids and uint collections to select volume, face and edge zones, and the last two
 * methods return face zone names and face ids for a given part.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    

    /// <summary>
    /// Dual means clients can bind early through the vtable or late through IDispatch using the
    /// DispIds. The runtime lays out vtable slots from the members declared here in declaration
    /// order. Reordering, inserting or removing members shifts the slots and breaks early-bound
    /// calls, while the GUID must match the one the COM server registers.
    /// </summary>
    [ComImport]
    [Guid("b4c63d25-089b-4d7d-a98c-a862b16b3a4e")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPrimeEngineeringModelDriver : Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
    {
        /// <summary>
        /// InternalCall on each member marks it as having no managed body, so the runtime routes
        /// the call to the COM object; keep it on any member added here.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// Returns a plain int with no HRESULT mapping of its own, so callers read the code
        /// explicitly rather than relying on an exception.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ReturnCode();
        
        /// <summary>
        /// Optional with DefaultParameterValue lets C# callers omit the argument, and
        /// DirtyAndSuppressionState is then passed; the bool result is marshalled from the COM
        /// side.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Refresh([In][Optional][DefaultParameterValue(UpdateStateType.DirtyAndSuppressionState)] UpdateStateType updateType);
        
        /// <summary>
        /// The manager is passed as a raw IUnknown together with a uint id. GetWBConfigManager
        /// hands back an IUnknown that callers must cast to whatever interface they need.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetWBConfigManager([In][MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In] uint iConfigId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetWBConfigManager();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPmPartManager([In][MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In] uint iAsmId);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetPmPartManager();
        
        /// <summary>
        /// A property's getter and setter share one DispId, and IDispatch tells them apart by the
        /// invoke flags (get versus put), so both accessors must keep the same number.
        /// </summary>
        [DispId(8)]
        IMeshingProgress MeshingProgress
        {
            // MarshalAs Interface returns a typed IMeshingProgress pointer instead of a bare
            // IUnknown, so callers can use it without a cast.
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Exposed as object marshalled as IUnknown, so the value carries no managed type and must
        /// be queried for a concrete interface before use.
        /// </summary>
        [DispId(9)]
        object AssemblyMesh
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// No MarshalAs is given here, so the runtime applies its default marshalling for the
        /// _MeshingContext type.
        /// </summary>
        [DispId(10)]
        _MeshingContext MeshingContext
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(11)]
        object MeshingControls
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        [DispId(12)]
        object MeshingState
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        [DispId(13)]
        object ReferenceManager
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        [DispId(14)]
        object SystemVariables
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// Strings cross as BSTR in both directions; the runtime allocates and frees the BSTR
        /// around each call, and a null string passes as a null BSTR.
        /// </summary>
        [DispId(15)]
        string ProjectDirectory
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(16)]
        string ProjectName
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Mode is a bare int with no enum, so valid values are defined only by the COM server.
        /// </summary>
        [DispId(17)]
        int MeshingDriverMode
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The directory is sent as a BSTR and the flag defaults to false when omitted; the Read
        /// method mirrors this signature with its own flag.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WriteDriverInputFiles(
            [In]
            [MarshalAs(UnmanagedType.BStr)]
            string dirName, 
            [In][Optional][DefaultParameterValue(false)]
            bool isProjectSave);
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadDriverInputFiles(
            [In]
            [MarshalAs(UnmanagedType.BStr)]
            string dirName, 
            [In][Optional][DefaultParameterValue(false)]
            bool isProjectResume);
        
        /// <summary>
        /// DispId 21 follows 19; DispIds need not be contiguous, but each must stay unique across
        /// this interface.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLoggingOptions([In] _LogLevelOption iLoggingLevel, [In] _LogModeOption iLoggingMode, [In][MarshalAs(UnmanagedType.BStr)] string iLoggingDir);
        
        /// <summary>
        /// Typed with a fully qualified global:: name so it resolves to the MelvirenMeshingDriver
        /// namespace even though this namespace has similar names.
        /// </summary>
        [DispId(22)]
        global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [DispId(23)]
        IMeshMessageTranslationService TranslationService
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [DispId(24)]
        object HydraRegionMeshConfig
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// A long in C# is 64 bits, so the COM side must declare a 64-bit integer for unoId or the
        /// arguments will be misread.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConfigureWBMaestroUno([In] long unoId, [In][MarshalAs(UnmanagedType.BStr)] string modelContext);
        
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetEngineeringObjectId([In] uint dsId);
        
        /// <summary>
        /// Takes an IAnsUINTColl of uint ids marshalled as an interface pointer; the collection
        /// object is created on the caller's side and passed by reference across the boundary.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetExistingPmPartIds([In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pmPartIds);
        
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTransferBasedOnTopology([In] bool bUseTopology);
        
        /// <summary>
        /// Each SetActive*Zones method takes a part id plus a uint collection of zone ids, one
        /// method per zone kind. This one handles volume zones, and the face and edge versions
        /// follow the same shape.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetActiveVolumeZones([In] uint primePartId, [In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl primeVolumeZoneIds);
        
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetActiveFaceZones([In] uint primePartId, [In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl primeFaceZoneIds);
        
        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetActiveEdgeZones([In] uint primePartId, [In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl primeEdgeZoneIds);
        
        /// <summary>
        /// These three parameters lack [In], which is the default direction for by-value bools, and
        /// each flag matches one of the volume, face and edge zone kinds set above.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetActiveZoneDimensions(bool bProcessVolumeZones, bool bProcessFaceZones, bool bProcessEdgeZones);
        
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetScalingFactor(double dScaleFactor);
        
        /// <summary>
        /// Returns a fresh IAnsUINTColl of part ids as a typed interface pointer rather than
        /// filling a caller-supplied collection.
        /// </summary>
        [DispId(71)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetNewPartManagerPartIds();
        
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransferPrimeToWorkbench();
        
        /// <summary>
        /// Returns face zone names as a BSTR collection for one part id given as a uint.
        /// </summary>
        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl GetProcessedFaceZoneNames([In] uint newPmPartId);
        
        /// <summary>
        /// Takes the part id and a face zone name as a BSTR and returns that zone's face ids as a
        /// uint collection.
        /// </summary>
        [DispId(82)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetProcessedFaceZoneFaceIds([In] uint newPmPartId, [In][MarshalAs(UnmanagedType.BStr)] string faceZoneName);
    }
}
