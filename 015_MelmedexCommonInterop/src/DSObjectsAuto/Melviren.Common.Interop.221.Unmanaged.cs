/*
 * Declares managed views of native COM objects, so .NET code can query a state engine and drive an
 * import manager. IStateEngineObject and IWB2StateAdapter are imported interfaces whose members
 * the runtime forwards to the native object. _AEDTImportManagerClass is an imported coclass whose
 * extern members forward to that object's IAEDTImportManager interface. Most state queries are
 * keyed by a uint object id, which a caller gets by reading NumObjects and passing each index to
 * get_ObjectId. Every result comes from the native side, so member order, GUIDs, DispIds and
 * marshaling attributes together form the contract with it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectsAuto;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region IStateEngineObject

    /// <summary>
    /// The GUID is the IID used by QueryInterface when a COM object is cast to this type; if it
    /// changes, the cast fails with InvalidCastException. Because the interface is dual,
    /// early-bound calls use vtable slots in declaration order, so members must not be reordered,
    /// inserted or removed. DispIds must stay equal to the ones the server publishes for late
    /// binding through IDispatch.
    /// </summary>
    [ComImport]
    [Guid("fad46bf3-2cb7-4d0b-aad6-f8be9b85552c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStateEngineObject
    {
        /// <summary>
        /// Count of objects for enumeration; pair it with get_ObjectId to turn each index into the
        /// id that the other getters expect.
        /// </summary>
        [DispId(1)]
        int NumObjects { [DispId(1)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A parameterized COM property getter written as a method, because C# interfaces cannot
        /// declare indexed properties; the int is a position and the uint returned is the object
        /// id.
        /// </summary>
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        uint get_ObjectId([In] int i);

        /// <summary>
        /// Takes an object id, not an enumeration index; passing a raw index here queries whatever
        /// object happens to have that id.
        /// </summary>
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        eObjectState get_ObjectState([In] uint objectId);

        /// <summary>
        /// Returns a plain int instead of eObjectState, so its values cannot be compared directly
        /// with the enum results of the other state getters.
        /// </summary>
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int get_MeshingState([In] uint objectId);

        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        DSFindAnswersType get_FindAnswersType([In] uint objectId);

        [DispId(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ClearRedrawList();

        /// <summary>
        /// The BSTR result is converted to a managed string, and the marshaller releases the native
        /// buffer.
        /// </summary>
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ErrorMessages([In] uint objectId);

        /// <summary>
        /// Get-only; hands back the native delegate object as a COM interface pointer, so any
        /// registration goes through IAnsDelegate's own members rather than a C# event.
        /// </summary>
        [DispId(9)]
        IAnsDelegate OnStateEngineUpdate { [DispId(9)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        [DispId(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        eObjectState get_LicenseState([In] uint objectId);

        [DispId(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        eObjectState get_ValidationState([In] uint objectId);

        [DispId(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        eObjectState get_SolutionState([In] uint objectId);

        [DispId(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        eObjectState get_SolvingState([In] uint objectId);

        [DispId(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        eObjectState get_VisibilityState([In] uint objectId);

        /// <summary>
        /// Unlike the neighbouring state getters this returns bool, which COM interop marshals as
        /// VARIANT_BOOL by default.
        /// </summary>
        [DispId(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool get_SuppressionState([In] uint objectId);

        /// <summary>
        /// Keyed by cell type and a system id rather than an object id; it has the same signature
        /// as IWB2StateAdapter.GetCellState.
        /// </summary>
        [DispId(19)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        CellState get_CellState([In] WB2_CellType eCellType, [In] uint dsIdSystem);

        [DispId(20)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool getValidationStatus();

        [DispId(21)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void validateStateEngineTree();

        [DispId(22)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool getIgnoreValidation();

        /// <summary>
        /// Changes the flag reported by getIgnoreValidation; resetValidationFromScript is its
        /// counterpart, and neither takes arguments.
        /// </summary>
        [DispId(23)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setIgnoreValidationFromScript();

        [DispId(24)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void resetValidationFromScript();

        [DispId(25)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool getStateEngineStateMode();

        [DispId(26)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setStateEngineToNotUsecacheList();

        /// <summary>
        /// Stores a minimum load step for restart; resetMinLoadStepChangeForRestart clears what was
        /// put here.
        /// </summary>
        [DispId(27)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void putMinLoadStepChangeForRestart([In] int iMinStep);

        [DispId(28)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void resetMinLoadStepChangeForRestart();

        [DispId(29)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void reCalculateTreeLicenseState();

        [DispId(30)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void putModifiedLoadForRestart([In] uint objectId, DSRestartLoadModType eRestartLoadModType);

        [DispId(31)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PopulateStateMessages();

        /// <summary>
        /// This IsDuring group reports native operations in progress; each is a separate
        /// cross-boundary call, so two results read one after another can describe different
        /// moments.
        /// </summary>
        [DispId(32)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsDuringGeometryAttach();

        [DispId(33)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsDuringUpdatingGeometryConfiguration();

        [DispId(34)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsDuringAutoContactGeneration();

        [DispId(35)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsDuringAutoMeshConnectionGeneration();

        [DispId(36)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsDuringAutoVirtualCellGeneration();

        [DispId(37)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsDuringDatabaseLoading();

        [DispId(38)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsDuringDatabaseUnLoading();

        [DispId(39)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsDuringCleanResults();

        [DispId(40)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsDuringNamedSelectionImport();

        [DispId(41)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsDuringMultipleDelete();

        /// <summary>
        /// The only read-write member of this interface; the setter passes the value in only.
        /// </summary>
        [DispId(42)]
        bool IgnoreMeshSync { [DispId(42)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(42)] [param: In] [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }

        [DispId(43)]
        IAnsDelegate OnProcessingStateChange { [DispId(43)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        [DispId(44)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsSuppressionStateChange([In] uint objectId);

        /// <summary>
        /// Pair with UnsuspendTreeManager; placing the second call in a finally block keeps an
        /// exception between the two from skipping it.
        /// </summary>
        [DispId(45)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SuspendTreeManager();

        [DispId(46)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UnsuspendTreeManager();
    }

    #endregion

    #region IWB2StateAdapter

    /// <summary>
    /// IUnknown-only, so there is no IDispatch and the DispId attribute plays no part in binding;
    /// calls resolve purely by vtable slot after IUnknown's three methods.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("43bc3337-3dfa-4509-9f1c-6f05479b433f")]
    public interface IWB2StateAdapter
    {
        /// <summary>
        /// Same parameters and return type as IStateEngineObject.get_CellState.
        /// </summary>
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        CellState GetCellState([In] WB2_CellType eCellType, [In] uint dsIdSystem);
    }

    #endregion

    #region _AEDTImportManagerClass

    /// <summary>
    /// Because the class is ComImport, new _AEDTImportManagerClass() makes the runtime create the
    /// COM object with this GUID as its CLSID. ClassInterfaceType.None generates no class
    /// interface, so calls dispatch through IAEDTImportManager. Every member is extern with
    /// InternalCall and has no managed body.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("224cfbe9-5837-4fe7-8df7-ff7465766dd5")]
    public class _AEDTImportManagerClass : IAEDTImportManager
    {
        /// <summary>
        /// Read-write path property marshaled as BSTR in both directions.
        /// </summary>
        [DispId(12)]
        public virtual extern string File { [DispId(12)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(12)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Receives a progress object as a COM interface pointer; ImportTraceMapping takes the same
        /// kind of argument.
        /// </summary>
        [DispId(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Import([In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

        [DispId(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();

        /// <summary>
        /// Each CanModel query takes the same objId as its matching Model call, so the option can
        /// be checked on an object before it is applied.
        /// </summary>
        [DispId(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanModelPCBAsLayers(uint objId);

        [DispId(16)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanModelPCBAsBlock(uint objId);

        [DispId(17)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanModelSolderballInFullFidelity(uint objId);

        [DispId(18)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanModelSolderballAsBlock(uint objId);

        [DispId(19)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanModelMCADInFullFidelity(uint objId);

        [DispId(20)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanModelMCADAsBlock(uint objId);

        [DispId(21)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ModelPCBAsLayers(uint objId);

        [DispId(22)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ModelPCBAsBlock(uint objId);

        [DispId(23)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ModelSolderballInFullFidelity(uint objId);

        [DispId(24)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ModelSolderballAsBlock(uint objId);

        [DispId(25)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ModelMCADInFullFidelity(uint objId);

        [DispId(26)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ModelMCADAsBlock(uint objId);

        [DispId(27)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanModelSolderballAsWire(uint objId);

        [DispId(28)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ModelSolderballAsWire(uint objId);

        [DispId(29)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanModelSolderballAsCustomBarrel(uint objId);

        [DispId(30)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ModelSolderballAsCustomBarrel(uint objId);

        /// <summary>
        /// Diameter1 and Diameter2 are single properties, whereas set_BarrelDimensions passes both
        /// diameters together with a name in one call.
        /// </summary>
        [DispId(31)]
        public virtual extern double Diameter1 { [DispId(31)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(31)] [param: In] [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }

        [DispId(32)]
        public virtual extern double Diameter2 { [DispId(32)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(32)] [param: In] [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Get-only collection of VARIANTs; its element types are decided by the native side.
        /// </summary>
        [DispId(33)]
        public virtual extern IAnsVARIANTColl HierarchyInfo { [DispId(33)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A parameterized property setter written as a method, keyed by name, with an int detail
        /// value.
        /// </summary>
        [DispId(34)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_ImportDetail([In] [MarshalAs(UnmanagedType.BStr)] string name, [In] int detail);

        /// <summary>
        /// Takes an object id and returns a name as BSTR, while get_FidelityAltered is keyed by
        /// name instead.
        /// </summary>
        [DispId(35)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_SelectedHierarchyName([In] uint activeObj);

        [DispId(36)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_BarrelDimensions([In] [MarshalAs(UnmanagedType.BStr)] string bsName, [In] double diameter1, [In] double diameter2);

        [DispId(37)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanModelAsPCB(uint objId);

        [DispId(38)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanModelAsBGA(uint objId);

        [DispId(39)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanModelAsMCAD(uint objId);

        [DispId(41)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool get_FidelityAltered([In] [MarshalAs(UnmanagedType.BStr)] string bsName);

        [DispId(42)]
        public virtual extern string FullFidelityFile { [DispId(42)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Write-only, with no getter, so the selection cannot be read back here;
        /// AddItemToSelection, RemoveItemFromSelection and ClearSelection change it one step at a
        /// time.
        /// </summary>
        [DispId(43)]
        public virtual extern IAnsBSTRColl Selection { [DispId(43)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Like the other OnX members, a get-only delegate interface pointer and not a C# event.
        /// </summary>
        [DispId(44)]
        public virtual extern IAnsDelegate OnSelectionChanged { [DispId(44)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        [DispId(45)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddItemToSelection([In] [MarshalAs(UnmanagedType.BStr)] string bsName);

        [DispId(46)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveItemFromSelection([In] [MarshalAs(UnmanagedType.BStr)] string bsName);

        [DispId(47)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ClearSelection();

        [DispId(48)]
        public virtual extern IAnsDelegate OnItemSelected { [DispId(48)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        [DispId(49)]
        public virtual extern IAnsDelegate OnItemUnselected { [DispId(49)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        [DispId(50)]
        public virtual extern IAnsDelegate OnSelectionCleared { [DispId(50)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Sends two collections in one call instead of repeated set_ImportDetail calls; the
        /// pairing of their elements is left to the native side.
        /// </summary>
        [DispId(51)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_ImportDetailBulk([In] [MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl bstrColl, [In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl uintColl);

        [DispId(52)]
        public virtual extern IAnsDelegate OnFullFidelityGenerated { [DispId(52)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        [DispId(53)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ImportTraceMapping([In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

        [DispId(54)]
        public virtual extern IAnsDelegate OnFidelityChanged { [DispId(54)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// ImportMaterials, GroupComponents and ImportPackageDetail are plain read-write boolean
        /// options.
        /// </summary>
        [DispId(55)]
        public virtual extern bool ImportMaterials { [DispId(55)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(55)] [param: In] [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }

        [DispId(56)]
        public virtual extern bool GroupComponents { [DispId(56)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(56)] [param: In] [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }

        [DispId(57)]
        public virtual extern bool ImportPackageDetail { [DispId(57)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(57)] [param: In] [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Passes the directory string in only, marshaled as BSTR.
        /// </summary>
        [DispId(58)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateModelDirectory([In] [MarshalAs(UnmanagedType.BStr)] string bsModelDirectory);
    }

    #endregion
}
