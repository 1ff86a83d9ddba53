/*
 * Declares the creatable COM class that managed code instantiates to reach a native configuration
 * manager. Every member is an extern stub with no managed body: the runtime forwards each call
 * through IWBConfigurationMgr to the native object. All state lives in that native object,
 * including configurations, part manager, mesh manager, kernel and persistence objects, so values
 * read back reflect every earlier native call. A failing HRESULT from any member surfaces as a
 * managed exception rather than a return code, because no member opts into PreserveSig.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
    /// <summary>
    /// The CLSID the runtime hands to COM activation when this class is constructed with new; if no
    /// class is registered under it, construction throws a COMException instead of returning an
    /// object.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("a436a9af-15ae-4669-8055-d066cf7474bb")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImport]
    public class _WBConfigurationMgrClass : IWBConfigurationMgr
    {
        /// <summary>
        /// Read-write interface property whose getter and setter share DispId 1; COM tells them
        /// apart by property-get versus property-put invocation, not by separate identifiers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern global::Melmedex.Common.Interop.DSPartMgr.IPmPartMgr PartMgr
        {
            // The native interface pointer comes back wrapped in a runtime callable wrapper, and a
            // null native pointer arrives as null.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            // Marshaled in one direction only: the native object receives the pointer and nothing
            // is copied back into the caller's variable.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Exposes only a getter, so managed code can read the collection object but cannot assign
        /// a different one through this property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern IWBConfigurationColl Configurations
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so the only sign of failure is the exception
        /// raised from a failing HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// CloneConfiguration, CopyConfiguration and DuplicateConfiguration share an identical
        /// signature, so the compiler will not flag a call to the wrong one; only the DispId (7,
        /// 11, 34) and the native implementation tell them apart.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfiguration CloneConfiguration([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IWBConfiguration piSource);

        /// <summary>
        /// A plain uint of the same type that get_Configuration and DestroyConfigurationById take,
        /// readable and writable under the shared DispId 9.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        public virtual extern uint ActiveConfiguration
        {
            // No MarshalAs is needed here because a uint is blittable and crosses the boundary
            // unchanged.
            [global::System.Runtime.InteropServices.DispId(9)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(9)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Same shape as CloneConfiguration: the source configuration goes in as an input-only
        /// interface pointer and a configuration interface comes back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfiguration CopyConfiguration([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IWBConfiguration piSource);

        /// <summary>
        /// The only creation member keyed by a bare uint; CreateConfiguration takes a configuration
        /// collection instead.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfiguration CreateDefaultConfiguration([global::System.Runtime.InteropServices.In] uint ulAssemblyId);

        /// <summary>
        /// The optional value 0 is compiled into each C# call site that omits bUseMarks, so
        /// changing this default does not alter callers built earlier. The flag is an int, not a
        /// bool, matching a native integer parameter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream, [global::System.Runtime.InteropServices.In] int bUseMarks = 0);

        /// <summary>
        /// Removes a configuration given its interface; DestroyConfigurationById below does the
        /// same given a uint, so callers holding only the identifier need not fetch the object
        /// first.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(16)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DestroyConfiguration([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IWBConfiguration piConfiguration);

        /// <summary>
        /// Takes the identifier by value as a uint, so no object reference is marshaled.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(17)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DestroyConfigurationById([global::System.Runtime.InteropServices.In] uint ulConfigurationId);

        /// <summary>
        /// Unlike Save it has no bUseMarks parameter, so the stream is the only input.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(18)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);

        /// <summary>
        /// A parameterized property exposed as a method, since C# cannot declare named properties
        /// with arguments; call it with the uint key to get the component interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfigurationComponent get_ConfigurationComponent([global::System.Runtime.InteropServices.In] uint ulId);

        /// <summary>
        /// Parameterized getter in the same style as get_ConfigurationComponent, returning a
        /// configuration for the uint key.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfiguration get_Configuration([global::System.Runtime.InteropServices.In] uint ulId);

        /// <summary>
        /// Both strings are marshaled as BSTRs, and a null managed string is passed as a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfiguration AttachAssembly([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsGPIName, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsDocName);

        /// <summary>
        /// Returns a raw int rather than a bool, so callers must compare it against the values the
        /// native side defines instead of treating it as true or false.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int VerifyPMReference([global::System.Runtime.InteropServices.In] uint ulPartId, [global::System.Runtime.InteropServices.In] uint ulRefId);

        /// <summary>
        /// Takes the part manager as an input-only interface pointer of the same type the PartMgr
        /// setter accepts; nothing is returned through this parameter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadPartMgr([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.DSPartMgr.IPmPartMgr ppiPM);

        /// <summary>
        /// Read-only int with no setter, so it can only change through native calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(24)]
        public virtual extern int SavedVersion
        {
            [global::System.Runtime.InteropServices.DispId(24)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Parameterless and void, like Clear; a failure surfaces only as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearDatabase();

        /// <summary>
        /// File-path counterpart of Save, with the same optional int defaulting to 0 at each call
        /// site that omits it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(26)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilename, [global::System.Runtime.InteropServices.In] int bUseMarks = 0);

        /// <summary>
        /// File-path counterpart of Load; the path is marshaled as a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(27)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromFile([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilename);

        /// <summary>
        /// Takes a whole configuration collection as input and returns one configuration interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(28)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfiguration CreateConfiguration([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IWBConfigurationColl pConfigs);

        /// <summary>
        /// The array is passed as a pointer to its first element with a declared size of six, so
        /// pass at least six values; the int result is a raw code, not a bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(30)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int VerifyReference([global::System.Runtime.InteropServices.In] uint configId, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = (int)6)] uint[] iValues);

        /// <summary>
        /// Takes a file name as a BSTR and returns a collection of configurations rather than a
        /// single one.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(31)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfigurationColl ConfigurationsFromPmdb([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// The enum is marshaled as its underlying integer value, and the uint result is returned
        /// by value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(33)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint CreateReference([global::System.Runtime.InteropServices.In] cm_ReferencedEntityType entityType, [global::System.Runtime.InteropServices.In] uint entityId);

        /// <summary>
        /// Third member with the same signature as CloneConfiguration and CopyConfiguration; see
        /// the note on CloneConfiguration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(34)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfiguration DuplicateConfiguration([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IWBConfiguration piSource);

        /// <summary>
        /// File-path counterpart of Import, mirroring the Save/SaveToFile and Load/LoadFromFile
        /// pairs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(35)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ImportFromFile([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilename);

        /// <summary>
        /// Stream counterpart of ImportFromFile, taking the same multiplatform stream type as Save
        /// and Load.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(36)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Import([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);

        /// <summary>
        /// The parameter is typed object and marshaled as IDispatch, so the compiler does no type
        /// check; the argument must be a COM object, or a managed object the runtime can expose
        /// through IDispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(41)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfiguration ImportMesh([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInputMeshInfo);

        /// <summary>
        /// Parameterized getter taking a uint key and returning a mesh import interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(42)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICMMeshImport get_MeshImportData([global::System.Runtime.InteropServices.In] uint rootId);

        /// <summary>
        /// Read-write like PartMgr; getter and setter share DispId 50 and the setter is input-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(50)]
        public virtual extern IWBMeshManager MeshManager
        {
            [global::System.Runtime.InteropServices.DispId(50)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [global::System.Runtime.InteropServices.DispId(50)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Accepts a region catalog interface and returns a configuration interface, like the other
        /// import members that yield a configuration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfiguration ImportRegionCatalog([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IRegionCatalogData pRcData);

        /// <summary>
        /// Takes a configuration uint plus a three-element array passed as a pointer, so supply at
        /// least three values; GetOriginalReferenceId below has the same shape.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(52)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint GetOffsetReferenceId([global::System.Runtime.InteropServices.In] uint sourceConfigId, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = (int)3)] uint[] sourceRef);

        /// <summary>
        /// Unlike Save and SaveToFile, doMerge has no default, so every caller must pass it; as a
        /// by-value int it is input-only even without an In attribute.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfigurationColl ImportPmdb([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, int doMerge);

        /// <summary>
        /// Same input as ConfigurationsFromPmdb, a file name as a BSTR, and likewise returns a
        /// configuration collection.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfigurationColl ProcessMechanicalPmdb([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// Mirrors GetOffsetReferenceId: one uint, a three-element array passed as a pointer, and a
        /// uint result.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(55)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint GetOriginalReferenceId([global::System.Runtime.InteropServices.In] uint targetConfigId, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = (int)3)] uint[] targetRef);

        /// <summary>
        /// One uint in, one uint out, with no marshaling attributes beyond In, since both are
        /// blittable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(61)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint GetEntityIdForReferenceId([global::System.Runtime.InteropServices.In] uint referenceId);

        /// <summary>
        /// Typed object and marshaled as IDispatch in both directions, so managed code gets no
        /// compile-time type for what it reads or assigns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(71)]
        public virtual extern object Kernel
        {
            [global::System.Runtime.InteropServices.DispId(71)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [global::System.Runtime.InteropServices.DispId(71)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Takes a configuration uint and a BSTR name, and returns a component interface rather
        /// than a configuration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(72)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfigurationComponent CreateDummyBoxAssembly([global::System.Runtime.InteropServices.In] uint configId, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string assemblyName);

        /// <summary>
        /// dDistanceMax and dDistanceMin are In/Out by reference: their current values are sent to
        /// the native side and whatever it writes is copied back into the caller's variables. As C#
        /// ref requires, both must be assigned before the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(73)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.ProximityDetection.IProximityPairColl DetectProximity([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.ProximityDetection.IProximityDetectionSettings pSettings, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IWBConfigurationComponentColl pComponents, [global::System.Runtime.InteropServices.In] double dPercentDistance, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] ref double dDistanceMax, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] ref double dDistanceMin);

        /// <summary>
        /// Same IDispatch-typed read-write pattern as Kernel, with getter and setter sharing DispId
        /// 74.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(74)]
        public virtual extern object PersistenceMgr
        {
            [global::System.Runtime.InteropServices.DispId(74)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [global::System.Runtime.InteropServices.DispId(74)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// piPairs is out-only: nothing is sent in, and the caller's variable is assigned from the
        /// native result, which can be null, when the call returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(75)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfiguration SynchFromPartManager([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPM, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTUINTPairColl piPairs);

        /// <summary>
        /// Enum-typed property marshaled as its underlying integer, with getter and setter sharing
        /// DispId 76.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(76)]
        public virtual extern global::Melmedex.Common.Interop.DSPartMgr.eUnitType DefaultUnitSystem
        {
            [global::System.Runtime.InteropServices.DispId(76)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(76)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Same parameters as DetectProximity, with two uint collections inserted before
        /// dPercentDistance. Because the position of the ref doubles shifts, calls cannot be moved
        /// between the two members without reordering the arguments.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(77)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.ProximityDetection.IProximityPairColl DetectProximity2([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.ProximityDetection.IProximityDetectionSettings pSettings, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IWBConfigurationComponentColl pComponents, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piSuppressedComponentColl, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piSuppressedReferenceColl, [global::System.Runtime.InteropServices.In] double dPercentDistance, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] ref double dDistanceMax, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] ref double dDistanceMin);
    }
}
