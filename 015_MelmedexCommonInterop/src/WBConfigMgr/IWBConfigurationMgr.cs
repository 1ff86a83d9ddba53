/*
 * Declares managed bindings for four COM interfaces so .NET code can drive a native configuration
 * manager and its controls. IWBConfigurationMgr is the hub: it hands out configuration,
 * collection, component and mesh-manager interfaces, and loads, saves and imports its data through
 * streams or file names. IWBConfigureControlMgr owns a list of IWBConfigureControl objects that
 * can be reached by index or ID, created, activated and removed. IWBCopyComponent pairs one
 * configuration component with an instance count. Every member call goes through a runtime
 * callable wrapper, and a failure HRESULT from native code surfaces as an exception.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
    #region Interfaces

    /// <summary>
    /// The interface is dual, so the runtime calls through the vtable while late-bound IDispatch
    /// clients use the DispId values. The GUID must match the native interface for QueryInterface
    /// to succeed. Members must stay in their declared order, because for a ComImport interface
    /// that order is the vtable slot order, and inserting or moving one shifts every later call.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("da36f298-fea4-4b29-900a-055461f7dd84")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IWBConfigurationMgr
    {
        /// <summary>
        /// The getter and setter share DispId 1 because IDispatch tells property get from put by
        /// invoke flags, not by id. The value crosses as an interface pointer.
        /// </summary>
        [DispId(1)]
        Melmedex.Common.Interop.DSPartMgr.IPmPartMgr PartMgr
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// This property is read-only: only a getter is declared, so the collection object can be
        /// replaced only on the native side.
        /// </summary>
        [DispId(2)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfigurationColl Configurations
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns nothing. Any failure is reported only through the
        /// exception raised from the HRESULT.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// Takes a source configuration and returns a configuration interface. CopyConfiguration
        /// and DuplicateConfiguration have exactly this signature, so this declaration does not
        /// show how the three differ.
        /// </summary>
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration CloneConfiguration([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration piSource);

        /// <summary>
        /// Read and written as an unsigned 32-bit value rather than as an interface pointer. The
        /// getter and setter share DispId 9.
        /// </summary>
        [DispId(9)]
        uint ActiveConfiguration
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(9)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Has the same shape as CloneConfiguration: a source goes in and a configuration interface
        /// comes out.
        /// </summary>
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration CopyConfiguration([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration piSource);

        /// <summary>
        /// The assembly id is passed by value as an unsigned 32-bit integer.
        /// </summary>
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration CreateDefaultConfiguration([In] uint ulAssemblyId);

        /// <summary>
        /// bUseMarks is an int flag with a C# default of 0. Optional defaults are compiled into
        /// each call site, so changing the 0 here affects callers only after they are recompiled.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream, [In] int bUseMarks = 0);

        /// <summary>
        /// Removes a configuration given its interface pointer. DestroyConfigurationById does the
        /// same job for a caller that holds only the numeric id.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DestroyConfiguration([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration piConfiguration);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DestroyConfigurationById([In] uint ulConfigurationId);

        /// <summary>
        /// Reads from the same stream interface type that Save writes to.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Load([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);

        /// <summary>
        /// A getter that takes an unsigned id and returns a component interface, exposed as a
        /// method because it needs an argument.
        /// </summary>
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfigurationComponent get_ConfigurationComponent([In] uint ulId);

        [DispId(20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration get_Configuration([In] uint ulId);

        /// <summary>
        /// Both strings are marshaled as BSTRs, and a null string is passed as a null BSTR.
        /// </summary>
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration AttachAssembly([In][MarshalAs(UnmanagedType.BStr)] string bsGPIName, [In][MarshalAs(UnmanagedType.BStr)] string bsDocName);

        /// <summary>
        /// Returns a plain int, not a bool, so callers must interpret the integer themselves.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int VerifyPMReference([In] uint ulPartId, [In] uint ulRefId);

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadPartMgr([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr ppiPM);

        /// <summary>
        /// Read-only, with no setter declared.
        /// </summary>
        [DispId(24)]
        int SavedVersion
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearDatabase();

        /// <summary>
        /// Uses the same bUseMarks default of 0 as Save, but takes a file name as a BSTR instead of
        /// a stream.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveToFile([In][MarshalAs(UnmanagedType.BStr)] string bsFilename, [In] int bUseMarks = 0);

        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadFromFile([In][MarshalAs(UnmanagedType.BStr)] string bsFilename);

        [DispId(28)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration CreateConfiguration([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBConfigMgr.IWBConfigurationColl pConfigs);

        /// <summary>
        /// iValues is marshaled as a native C-style array, and SizeConst fixes at six the element
        /// count the marshaler assumes for it.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int VerifyReference([In] uint configId, [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] uint[] iValues);

        /// <summary>
        /// Takes a file name and returns a configuration collection rather than a single
        /// configuration.
        /// </summary>
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfigurationColl ConfigurationsFromPmdb([In][MarshalAs(UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// The enum travels as its underlying integer value. The return value is an unsigned id,
        /// the same type that GetEntityIdForReferenceId accepts.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint CreateReference([In] Melmedex.Common.Interop.WBConfigMgr.cm_ReferencedEntityType entityType, [In] uint entityId);

        /// <summary>
        /// Has the third identical signature among the source-to-configuration methods.
        /// </summary>
        [DispId(34)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration DuplicateConfiguration([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration piSource);

        /// <summary>
        /// The file-name counterpart of Import, which takes a stream.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ImportFromFile([In][MarshalAs(UnmanagedType.BStr)] string bsFilename);

        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Import([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);

        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so it must be an object the runtime
        /// can expose through IDispatch. The result comes back as a configuration interface.
        /// </summary>
        [DispId(41)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration ImportMesh([In][MarshalAs(UnmanagedType.IDispatch)] object pInputMeshInfo);

        /// <summary>
        /// Takes a root id and returns the mesh-import data interface.
        /// </summary>
        [DispId(42)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.ICMMeshImport get_MeshImportData([In] uint rootId);

        /// <summary>
        /// A read-write interface property. Both accessors share DispId 50.
        /// </summary>
        [DispId(50)]
        Melmedex.Common.Interop.WBConfigMgr.IWBMeshManager MeshManager
        {
            [DispId(50)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(50)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Takes region catalog data as an interface and returns a configuration interface.
        /// </summary>
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration ImportRegionCatalog([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBConfigMgr.IRegionCatalogData pRcData);

        /// <summary>
        /// sourceRef is a native array that SizeConst sets at three elements.
        /// GetOriginalReferenceId takes the same shape of array together with a target
        /// configuration id.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetOffsetReferenceId([In] uint sourceConfigId, [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] uint[] sourceRef);

        /// <summary>
        /// doMerge is a by-value int, so it is input-only even without an In attribute.
        /// </summary>
        [DispId(53)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfigurationColl ImportPmdb([In][MarshalAs(UnmanagedType.BStr)] string fileName, int doMerge);

        /// <summary>
        /// Takes a file name and returns a configuration collection.
        /// </summary>
        [DispId(54)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfigurationColl ProcessMechanicalPmdb([In][MarshalAs(UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// Mirrors GetOffsetReferenceId's signature: a configuration id plus a three-element
        /// unsigned array, returning an unsigned id.
        /// </summary>
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetOriginalReferenceId([In] uint targetConfigId, [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] uint[] targetRef);

        /// <summary>
        /// Maps one unsigned id to another unsigned id.
        /// </summary>
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetEntityIdForReferenceId([In] uint referenceId);

        /// <summary>
        /// Typed as object and marshaled as IDispatch, so callers get a late-bound wrapper that
        /// they must cast or use dynamically.
        /// </summary>
        [DispId(71)]
        object Kernel
        {
            [DispId(71)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(71)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Takes a configuration id and a name passed as a BSTR, and returns a configuration
        /// component interface.
        /// </summary>
        [DispId(72)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfigurationComponent CreateDummyBoxAssembly([In] uint configId, [In][MarshalAs(UnmanagedType.BStr)] string assemblyName);

        /// <summary>
        /// The two distances are ref parameters marked In and Out, so the caller must assign them
        /// before the call and the native side may overwrite them. Read both after the call.
        /// </summary>
        [DispId(73)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.ProximityDetection.IProximityPairColl DetectProximity([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.ProximityDetection.IProximityDetectionSettings pSettings, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBConfigMgr.IWBConfigurationComponentColl pComponents, [In] double dPercentDistance, [In][Out] ref double dDistanceMax, [In][Out] ref double dDistanceMin);

        /// <summary>
        /// Like Kernel, this is a late-bound IDispatch property, and both accessors share DispId
        /// 74.
        /// </summary>
        [DispId(74)]
        object PersistenceMgr
        {
            [DispId(74)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(74)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Returns a configuration and also hands back a pair collection through the out parameter.
        /// That parameter is marshaled only from native to managed, so any value the caller held
        /// before the call is ignored.
        /// </summary>
        [DispId(75)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration SynchFromPartManager([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPM, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTUINTPairColl piPairs);

        /// <summary>
        /// A read-write enum property whose values travel as the enum's underlying integer.
        /// </summary>
        [DispId(76)]
        Melmedex.Common.Interop.DSPartMgr.eUnitType DefaultUnitSystem
        {
            [DispId(76)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(76)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Matches DetectProximity but adds two collections of unsigned ids for suppressed
        /// components and references ahead of the distance arguments. The ref distances follow the
        /// same in-and-out rule.
        /// </summary>
        [DispId(77)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.ProximityDetection.IProximityPairColl DetectProximity2([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.ProximityDetection.IProximityDetectionSettings pSettings, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBConfigMgr.IWBConfigurationComponentColl pComponents, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piSuppressedComponentColl, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piSuppressedReferenceColl, [In] double dPercentDistance, [In][Out] ref double dDistanceMax, [In][Out] ref double dDistanceMin);
    }

    /// <summary>
    /// The interface is IUnknown-based, so there is no IDispatch path; the DispId attributes play
    /// no part in calls, and binding rests entirely on member order.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("bfb2fa29-d885-45fd-948d-2eda493a6702")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBConfigureControl
    {
        /// <summary>
        /// Read-only enum property.
        /// </summary>
        [DispId(1)]
        Melmedex.Common.Interop.WBConfigMgr.cm_ControlType ControlType
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only. It has the same enum type as IWBConfigureControlMgr.ExecutionState.
        /// </summary>
        [DispId(2)]
        Melmedex.Common.Interop.WBConfigMgr.cm_ControlState ExecutionState
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only int. It has the same type as the id argument of the manager's GetControlByID,
        /// ActivateControlByID and RemoveControlByID.
        /// </summary>
        [DispId(3)]
        int ID
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-write int used as a flag rather than a bool.
        /// </summary>
        [DispId(4)]
        int IsSuppressed
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Update();

        /// <summary>
        /// Takes no arguments and returns nothing. It is a separate call from Update.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetExecutionStateDirty();
    }

    /// <summary>
    /// The interface is dual: vtable order and the DispIds must both stay as declared.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("6543ae5d-f223-4819-a244-85465a5890eb")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IWBConfigureControlMgr
    {
        /// <summary>
        /// Read-only configuration interface.
        /// </summary>
        [DispId(1)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfiguration Configuration
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only, with the same enum type as each control's ExecutionState.
        /// </summary>
        [DispId(2)]
        Melmedex.Common.Interop.WBConfigMgr.cm_ControlState ExecutionState
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only int count, paired with GetControlByIndex for enumeration.
        /// </summary>
        [DispId(3)]
        int ControlCount
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes an int index and returns a control interface.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfigureControl GetControlByIndex([In] int index);

        /// <summary>
        /// Looks a control up by an int id, the type of IWBConfigureControl.ID.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfigureControl GetControlByID([In] int id);

        /// <summary>
        /// Read-write control interface. The manager also offers ResetActiveControl and
        /// ActivateControlByID as other ways to change it.
        /// </summary>
        [DispId(6)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfigureControl ActiveControl
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetActiveControl();

        /// <summary>
        /// Selects the active control by int id instead of by interface pointer.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ActivateControlByID([In] int id);

        /// <summary>
        /// The manager-level Update, separate from each control's own Update.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Update();

        /// <summary>
        /// Takes a control-type enum and returns the new control's interface.
        /// </summary>
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfigureControl CreateControl([In] Melmedex.Common.Interop.WBConfigMgr.cm_ControlType controlType);

        /// <summary>
        /// Removes a control given its interface pointer. RemoveControlByID covers callers that
        /// hold only the int id.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveControl([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBConfigMgr.IWBConfigureControl piControl);

        /// <summary>
        /// Takes an int id.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveControlByID([In] int id);
    }

    /// <summary>
    /// The interface is dual, with two read-write properties.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("fe1b02e9-7f64-4b84-94f5-a54c2bcd0ea1")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IWBCopyComponent
    {
        /// <summary>
        /// A read-write component interface. Both accessors share DispId 1.
        /// </summary>
        [DispId(1)]
        Melmedex.Common.Interop.WBConfigMgr.IWBConfigurationComponent ConfigurationComponent
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A read-write int count with DispId 2 on both accessors.
        /// </summary>
        [DispId(2)]
        int Instances
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }

    #endregion
}
