/*
 * Declares a creatable COM class whose members hand every call to a native object that implements
 * IDSModelAuto. Constructing it with new makes the runtime create that object from the CLSID in
 * the Guid attribute and wrap it. Each member is extern with InternalCall, so no managed body
 * runs: arguments are marshaled across, the native code does the work, and a failing HRESULT
 * surfaces as a managed exception. Many members return child objects as IDispatch pointers, which
 * arrive as runtime callable wrappers typed object that callers cast to the interface they need.
 * Several get_/set_ method pairs share one dispatch id, so late-bound callers see each pair as one
 * indexed property.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using Melmedex.Common.Interop.idlDSLibrary;
    using Melmedex.Common.Interop.ModelAssembly;
    using Melmedex.Common.Interop.SimulationFilters;

    /// <summary>
    /// ComImport with this Guid makes the runtime treat the class as a COM coclass: new calls
    /// CoCreateInstance with the CLSID rather than running a managed constructor. FCanCreate marks
    /// it creatable, and ClassInterfaceType.None means no class interface is generated, so the
    /// members are reached through IDSModelAuto.
    /// </summary>
    [ComImport, Guid("b75cfd05-c5f1-4ab2-876b-967b0ce2273e"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _DSModelAutoClass : IDSModelAuto
    {
        /// <summary>
        /// Strings cross as BSTRs in both directions. The setter copies the managed string into a
        /// BSTR that the marshaler frees after the call, and a null string is passed as a null
        /// BSTR. The getter turns the returned BSTR into a managed string and frees it.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Read-only, so assigning ID in C# does not compile; the value lives only in the native
        /// object and is fetched on every read.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        /// <summary>
        /// The IDispatch pointer comes back as a runtime callable wrapper typed object, and a null
        /// pointer comes back as null. A cast to a specific interface triggers QueryInterface, and
        /// an unsupported interface throws InvalidCastException.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Late-bound callers find members by dispatch id, not by their position in this class. The
        /// ids must stay unique and unchanged, so State at 7 can sit after 13 with no effect on
        /// dispatch.
        /// </summary>
        [DispId(10)]
        public virtual extern object Environments { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(11)]
        public virtual extern object PrototypeGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(12)]
        public virtual extern object ContactGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(13)]
        public virtual extern object MeshControlGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The enum is marshaled as its underlying integer. A native value that matches no declared
        /// member still arrives as a valid cast of eObjectState, so switch statements on it need a
        /// default branch.
        /// </summary>
        [DispId(7)]
        public virtual extern eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        [DispId(21)]
        public virtual extern object ComponentGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(23)]
        public virtual extern object CoordinateSystemGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(26)]
        public virtual extern object SolutionCombinations { [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(28)]
        public virtual extern object VTGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// 0x20 is 32, so hex and decimal ids share one numbering space: 28 for VTGroup is followed
        /// here by 32.
        /// </summary>
        [DispId(0x20)]
        public virtual extern object SolutionStepsGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Returns an IDispatch wrapper typed object, as do most Add members here. Callers must
        /// cast the result before they can use its members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        /// <summary>
        /// The argument is marshaled as IDispatch. A managed object that is not already a COM
        /// wrapper is exposed through a COM callable wrapper, and null passes a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void AttachAssembly([In, MarshalAs(UnmanagedType.IDispatch)] object pAsmDisp);
        [DispId(14)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(15)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(6)]
        public virtual extern object Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// In COM interop a bool return is marshaled as VARIANT_BOOL by default, and the marshaler
        /// converts it to a managed bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        public virtual extern bool HasGeometry();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComponentGroup();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCoordinateSystemGroup();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddVTGroup();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddMeshControlGroup();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddContactGroup();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddSolutionCombination();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddSolutionStepsGroup();
        [DispId(0x1d)]
        public virtual extern object Prototypes { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x21)]
        public virtual extern bool Is2DGeometry { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddSymmetryGroup();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        public virtual extern void AutoCreateSymmetryGroup([In, MarshalAs(UnmanagedType.IDispatch)] object pAsmDisp);
        /// <summary>
        /// ParameterSet uses DispId 8 and Parameters uses 6. They are separate members, and each
        /// must keep its own id.
        /// </summary>
        [DispId(8)]
        public virtual extern object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Marked UnmanagedType.Interface, so the result arrives already typed as
        /// IDSEnvironmentAuto and needs no cast. idThermalEnv is a uint, so a negative int must be
        /// cast explicitly; under an unchecked cast -1 becomes 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDSEnvironmentAuto CreateEnvironmentWithThermalCondition([In] DSPhysicsType newVal, [In] uint idThermalEnv, [In] double dTime, [In, MarshalAs(UnmanagedType.IDispatch)] object pSelMgr);
        /// <summary>
        /// The sequence form takes an IDSListWrapper in place of the single time value of its
        /// neighbour. The list goes as a typed interface pointer and the selection manager as
        /// IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDSEnvironmentAuto CreateSequenceEnvironmentWithThermalCondition([In] DSPhysicsType newVal, [In] uint idThermalEnv, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pList, [In, MarshalAs(UnmanagedType.IDispatch)] object pSelMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        public virtual extern void RefreshSymmetryGroup([In, MarshalAs(UnmanagedType.IDispatch)] object pAsmDisp);
        [DispId(0x27)]
        public virtual extern object SymmetryGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(40)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        [DispId(0x2a)]
        public virtual extern object Charts { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Returns the environment as a typed interface, while the overload-like method below
        /// returns nothing and carries no DispId on this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDSEnvironmentAuto CreateTransEnvWithInitialCondition([In] uint idThermalEnv);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateTransThermalEnvWithInitialCondition([In] uint idThermalEnv);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddRemotePointGroup();
        [DispId(0x2d)]
        public virtual extern object RemotePointGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Same shape as the thermal variant but with no physics-type argument: an id, a time as
        /// double and a selection manager passed as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDSEnvironmentAuto CreateEnvironmentWithEmagCondition([In] uint idEmagEnv, [In] double dTime, [In, MarshalAs(UnmanagedType.IDispatch)] object pSelMgr);
        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDSEnvironmentAuto CreateSequenceEnvironmentWithEmagCondition([In] uint idThermalEnv, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pList, [In, MarshalAs(UnmanagedType.IDispatch)] object pSelMgr);
        [DispId(50)]
        public virtual extern object ConstructionGeometryGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddConstructionGeometryGroup();
        /// <summary>
        /// Carries no DispId here. The path string is copied into a temporary BSTR for the call,
        /// and dsId is an unsigned 32-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteCAERep([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath, [In] uint dsId);
        /// <summary>
        /// The geometry type goes as the underlying integer of DSGeometryType and the unit system
        /// as a plain int. The marshaler checks no values, so any range rule is applied natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteHDF5TransferFile([In] DSGeometryType eGeomType, [In, MarshalAs(UnmanagedType.BStr)] string bsFilePath, [In] int iUnitSystem, [In] uint dsID);
        /// <summary>
        /// 0x2710 is 10000. CellId, DisplayName, TagCount, AddTag, RemoveTag, IsTagInUse and Tag
        /// take the contiguous ids 10000 through 10006, apart from the low-numbered model members.
        /// </summary>
        [DispId(0x2710)]
        public virtual extern string CellId { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2710)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2710)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x2711)]
        public virtual extern string DisplayName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2711)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Returns a typed ISimulationFilterCollection wrapper directly, unlike the
        /// IDispatch-returning group accessors around it.
        /// </summary>
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ISimulationFilterCollection GetFilterCollection();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSelectedSolver();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
        public virtual extern void DisableFiltering();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
        public virtual extern void EnableFiltering();
        [DispId(0x38)]
        public virtual extern int FilterEnvironmentId { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }
        /// <summary>
        /// 0x55 is 85, so this id sits well above its neighbours 0x38 and 0x39. Only the id, not
        /// the declaration order, ties it to late-bound callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x55)]
        public virtual extern void warn2DSurfaceNegativeZ();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        public virtual extern void ResetModel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
        public virtual extern void ClearModel();
        /// <summary>
        /// The progress argument is a typed interface pointer. A managed implementation of
        /// IAnsProgress is handed over through a COM callable wrapper, so native code calls back
        /// into managed code while the update runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        public virtual extern void UpdateModel([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress pIProgress);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        public virtual extern void SetModelDirectory([In, MarshalAs(UnmanagedType.BStr)] string bsDirectory);
        [DispId(0x3d)]
        public virtual extern string SystemCaption { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
        public virtual extern void SetScratchSolutionDirectory([In, MarshalAs(UnmanagedType.BStr)] string bsDirectory);
        /// <summary>
        /// Read-write bool marshaled as VARIANT_BOOL. Setting it sends the value to the native
        /// object, and the getter reads it back from there.
        /// </summary>
        [DispId(0x3f)]
        public virtual extern bool WB2ProjectSaved { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddMeshRenumberingControlGroup();
        [DispId(0x41)]
        public virtual extern object MeshRenumberingControlGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// A COM property that takes arguments cannot be a plain C# property, so it appears as a
        /// get_ method. bodyIndex goes across unchecked, and any out-of-range handling happens
        /// natively, reported through the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)]
        public virtual extern double get_VolumeofOneSelectedBody([In, MarshalAs(UnmanagedType.IDispatch)] object piSelMgr, [In] int bodyIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)]
        public virtual extern double get_VolumeofAllSelectedBodies([In, MarshalAs(UnmanagedType.IDispatch)] object piSelMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)]
        public virtual extern double get_MassofOneSelectedBody([In, MarshalAs(UnmanagedType.IDispatch)] object piSelMgr, [In] int bodyIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        public virtual extern double get_MassofAllSelectedBodies([In, MarshalAs(UnmanagedType.IDispatch)] object piSelMgr);
        /// <summary>
        /// The centroid comes back as a typed IAnsDoubleColl wrapper rather than a fixed array, so
        /// the number of values it holds is decided by the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl get_CentroidofOneSelectedBody([In, MarshalAs(UnmanagedType.IDispatch)] object piSelMgr, [In] int bodyIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl get_CentroidofAllSelectedBodies([In, MarshalAs(UnmanagedType.IDispatch)] object piSelMgr);
        [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_BodyNamesOfOneSelectedEntity([In, MarshalAs(UnmanagedType.IDispatch)] object piSelMgr, [In] int entityIndex);
        /// <summary>
        /// The three coordinates pass by value as doubles, and the unit codes as ints. Swapping x,
        /// y and z, or the two unit codes, still compiles, so argument order must match this
        /// signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl TransformVector([In] int currentUnits, [In] int partUnits, [In] uint coordSysID, [In] double x, [In] double y, [In] double z);
        /// <summary>
        /// The argument order differs from the volume and mass queries: the two unit codes come
        /// first, then the selection manager and body index, and the coordinate system id comes
        /// last.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl getMassMomentofInertiaofOneSelectedBody([In] int currentUnits, [In] int partUnits, [In, MarshalAs(UnmanagedType.IDispatch)] object piSelMgr, [In] int bodyIndex, [In] uint coordSysID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        public virtual extern int get_TypeofOneSelectedBody([In, MarshalAs(UnmanagedType.IDispatch)] object piSelMgr, [In] int bodyIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4c)]
        public virtual extern int get_NodeCountOfOneSelectedBody([In, MarshalAs(UnmanagedType.IDispatch)] object piSelMgr, [In] int bodyIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4d)]
        public virtual extern int get_NodeCountOfAllSelectedBodies([In, MarshalAs(UnmanagedType.IDispatch)] object piSelMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e)]
        public virtual extern int get_ElementCountOfOneSelectedBody([In, MarshalAs(UnmanagedType.IDispatch)] object piSelMgr, [In] int bodyIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4f)]
        public virtual extern int get_ElementCountOfAllSelectedBodies([In, MarshalAs(UnmanagedType.IDispatch)] object piSelMgr);
        /// <summary>
        /// Takes the DSExternalEnhancedModelType enum, but get_ExternalEnhancedModels below takes a
        /// plain int. Querying with the same value therefore needs an explicit (int) cast.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddExternalEnhancedModel(DSExternalEnhancedModelType eEnhancedModelType);
        [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_ExternalEnhancedModels([In] int eEnhancedModelType);
        [DispId(0x52), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFractureGroup();
        [DispId(0x53)]
        public virtual extern object FractureGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// get_Tag and set_Tag both use DispId 0x2716 (10006), so through IDispatch they form one
        /// indexed property Tag[index]. The setter takes the index first and the new value last,
        /// following the COM put convention.
        /// </summary>
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag returns nothing, unlike most Add members here. TagCount, read after it, is the
        /// only count of tags this class exposes.
        /// </summary>
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// An unsigned count. A loop that passes its counter to get_Tag should use uint to avoid a
        /// cast on every call.
        /// </summary>
        [DispId(0x2712)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }
        [DispId(0x54)]
        public virtual extern bool BlockMeshing { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x54)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x54)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCondensedGeometry();
        [DispId(0x56)]
        public virtual extern object CondensedGeometry { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x56)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// parentId is unsigned. The folder comes back as an IDispatch wrapper that must be cast
        /// before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x58)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddTreeGroupingFolder([In] uint parentId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x59)]
        public virtual extern void RemoveTreeGroupingFolder([In] uint IdToDelete);
        [DispId(90)]
        public virtual extern object MeshConnectionsParent { [MethodImpl(MethodImplOptions.InternalCall), DispId(90)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddMeshConnectionsParent();
        [DispId(0x5c), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddMeshEditGroup();
        /// <summary>
        /// Setter and getter share DispId 0x5d (93). bsSource and csType together form the key, and
        /// the setter's extra pDisp, passed last as IDispatch, is the value being stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5d)]
        public virtual extern void set_ModelAssemblyCoordinateSystem([In, MarshalAs(UnmanagedType.BStr)] string bsSource, [In] int csType, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5d)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_ModelAssemblyCoordinateSystem([In, MarshalAs(UnmanagedType.BStr)] string bsSource, [In] int csType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5e)]
        public virtual extern void AlignModel([In] ModelAssemblyAlignmentAction alignmentAction);
        /// <summary>
        /// Another shared-id pair, at 0x5f (95), keyed only by the bsSource string. The setter's
        /// copyNum comes last as the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5f)]
        public virtual extern void set_ModelAssemblySourceCopyNum([In, MarshalAs(UnmanagedType.BStr)] string bsSource, [In] int copyNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5f)]
        public virtual extern int get_ModelAssemblySourceCopyNum([In, MarshalAs(UnmanagedType.BStr)] string bsSource);
        /// <summary>
        /// Has no DispId on the property or its accessors, so only its binding through the
        /// interface ties it to the native member.
        /// </summary>
        public virtual extern bool PreviewMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddEmptyTreeGroupingFolder([In] uint parentId);
        /// <summary>
        /// Same target id as RemoveTreeGroupingFolder, plus a bool marshaled as VARIANT_BOOL that
        /// the caller chooses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x61)]
        public virtual extern void RemoveTreeGroupingFolderWithoutNotification([In] uint IdToDelete, [In] bool vbIssueRedraw);
        /// <summary>
        /// Has no DispId here and returns a typed IAnsIDispColl. Each item in that collection is an
        /// IDispatch pointer the caller casts as needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsIDispColl ValidateAlignmentInputs();
        /// <summary>
        /// Status pair on DispId 0x63 (99), keyed by bsSource. The message getter that follows has
        /// no DispId of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x63)]
        public virtual extern void set_ModelAssemblyAlignmentStatus([In, MarshalAs(UnmanagedType.BStr)] string bsSource, [In] int iStatus);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x63)]
        public virtual extern int get_ModelAssemblyAlignmentStatus([In, MarshalAs(UnmanagedType.BStr)] string bsSource);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ModelAssemblyAlignmentStatusMessage([In, MarshalAs(UnmanagedType.BStr)] string bsSource);
        /// <summary>
        /// The property to check is passed as the underlying integer of
        /// kPropId_ModelAssemblyAlignmentWorksheet, together with the source name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsValidAlignmentInput([In, MarshalAs(UnmanagedType.BStr)] string bsSource, [In] kPropId_ModelAssemblyAlignmentWorksheet propId);
        /// <summary>
        /// DispId(100) is 0x64, so this pair follows the alignment status at 0x63 in sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        public virtual extern void set_ModelAssemblyTransformOriginal([In, MarshalAs(UnmanagedType.BStr)] string bsSource, [In] bool vbTransform);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        public virtual extern bool get_ModelAssemblyTransformOriginal([In, MarshalAs(UnmanagedType.BStr)] string bsSource);
        [DispId(0x65)]
        public virtual extern bool IsUpdateGeometryFromSource { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCompositeFailureCriteriaGroup();
        [DispId(0x68)]
        public virtual extern object CompositeFailureCriteriaGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// These four lookups take a uint and return an int. Chaining one result into another
        /// lookup needs a cast, and an unchecked cast of a negative result wraps: -1 becomes
        /// 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int BodyReferenceIdForProtoId([In] uint idProto);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ProtoIdForBodyReferenceId([In] uint iBodyRef);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PartIdForBodyGroupId([In] uint uiBodyGroupId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int BodyGroupIdForPartId([In] uint uiPartId);
        /// <summary>
        /// The three CAD grouping members take no arguments, return bools marshaled as VARIANT_BOOL
        /// and carry no DispId here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool PerformCADGrouping();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool DeleteCADGrouping();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CADAssemblyExists();
        /// <summary>
        /// Both paths are copied into temporary BSTRs for the call and freed afterwards by the
        /// marshaler. Passing them in the wrong order still compiles, since both are strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)]
        public virtual extern void UpdateAssemblyFilePaths([In, MarshalAs(UnmanagedType.BStr)] string bsFilePMDB, [In, MarshalAs(UnmanagedType.BStr)] string bsFileACMO);
        /// <summary>
        /// Part ids go as a typed IAnsUINTColl interface pointer, so the caller builds that
        /// collection first. DeleteParts below takes the same kind of argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)]
        public virtual extern void MergeParts([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piPartIds);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)]
        public virtual extern void DeleteParts([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piPartIds);
        /// <summary>
        /// The bolt and nut creators take their dimensions as doubles in a fixed order and return a
        /// uint. Arguments of the same type can be swapped without any compile error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x81)]
        public virtual extern uint CreateCylindricalBolt([In] double headHeight, [In] double headRadius, [In] double shankHeight, [In] double shankRadius);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
        public virtual extern uint CreateCylindricalNut([In] double height, [In] double innerRadius, [In] double outterRadius);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x83)]
        public virtual extern uint CreateHexBolt([In] double headHeight, [In] double wrenchWidth, [In] double shankHeight, [In] double shankRadius);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x84)]
        public virtual extern uint CreateHexNut([In] double height, [In] double innerRadius, [In] double wrenchWidth);
        /// <summary>
        /// The array is declared as 16 doubles by SizeConst, so pass at least that many. double is
        /// blittable, so the runtime pins the managed array and native code writes straight into
        /// it; [In, Out] makes those writes visible when the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x98)]
        public virtual extern void GetTransformationOnPart([In] uint partId, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=0x10)] double[] Array);
        /// <summary>
        /// Same 16-element layout as the getter but marked [In] only, so the native side reads the
        /// caller's array and the values are not copied back.
        /// </summary>
        [DispId(0x85), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTransformationOnPart([In] uint partId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=0x10)] double[] Array);
        /// <summary>
        /// Takes an existing part id and returns a uint, both unsigned 32-bit, with no range check
        /// on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x86)]
        public virtual extern uint CreateInstancePart([In] uint partId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x87)]
        public virtual extern void CreateRollmark();
        /// <summary>
        /// Undo and Redo take no arguments and return nothing. Whatever history they act on lives
        /// in the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x88)]
        public virtual extern void Undo();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x89)]
        public virtual extern void Redo();
        /// <summary>
        /// Returned as IUnknown, not IDispatch, so late-bound access through dynamic may fail. Cast
        /// the wrapper to the specific interface needed.
        /// </summary>
        [DispId(140)]
        public virtual extern object AssemblyModelingEngine { [MethodImpl(MethodImplOptions.InternalCall), DispId(140)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        /// <summary>
        /// The text arrives as a managed string converted from a BSTR. Parsing it is left to the
        /// caller with any JSON reader.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getConnectivityGraphJSON();
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsFirstMechanicalSession();
        /// <summary>
        /// Two strings key the lookup, and the result comes back as an IDispatch wrapper typed
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetFECommandsRepository([In, MarshalAs(UnmanagedType.BStr)] string bsSource, [In, MarshalAs(UnmanagedType.BStr)] string bsFileIdentifier);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6e)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImportedLoadCollectionGroup();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFatigueCombination();
        /// <summary>
        /// The selection manager argument is marshaled as IDispatch, and the matching accessor is
        /// AMProcessSimulation at the next id, 0x70.
        /// </summary>
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddAMProcessSimulation([In, MarshalAs(UnmanagedType.IDispatch)] object selMgr);
        [DispId(0x70)]
        public virtual extern object AMProcessSimulation { [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x72)]
        public virtual extern object ExternalModelInfoTool { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Returns nothing, unlike most Add members. Among the members shown, only the
        /// ExternalModelInfoTool property at 0x72 exposes an object by that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)]
        public virtual extern void AddExternalModelInfoTool();
        [DispId(0x74)]
        public virtual extern object FatigueCombinations { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x75)]
        public virtual extern object MaterialGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Shared-id pair at 0x76 (118), keyed by bsSource. The axis goes as a plain int, and the
        /// setter takes it last.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)]
        public virtual extern void set_ModelAssemblyOrthogonalTransformAxis([In, MarshalAs(UnmanagedType.BStr)] string bsSource, [In] int axis);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)]
        public virtual extern int get_ModelAssemblyOrthogonalTransformAxis([In, MarshalAs(UnmanagedType.BStr)] string bsSource);
        /// <summary>
        /// Takes a progress interface, so a managed IAnsProgress implementation can receive
        /// callbacks while the call runs. The result comes back as an IDispatch wrapper.
        /// </summary>
        [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddEngineeringModel([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piAnsProgress);
        [DispId(120)]
        public virtual extern bool ModelHasNoGeometry { [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddPartTransformGroup();
        [DispId(0x7a)]
        public virtual extern object PartTransformGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x80)]
        public virtual extern object AEDTImportManager { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x80)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The lighting values are 4-byte floats, so a double must be narrowed, for example 0.5f.
        /// LightColor below is a plain int.
        /// </summary>
        [DispId(0x7c)]
        public virtual extern float AmbientLight { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)] [param: In] set; }
        [DispId(0x7d)]
        public virtual extern float DiffuseLight { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)] [param: In] set; }
        [DispId(0x7e)]
        public virtual extern float SpecularLight { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e)] [param: In] set; }
        [DispId(0x7f)]
        public virtual extern int LightColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7f)] [param: In] set; }
        [DispId(0x8a)]
        public virtual extern object CrossSectionGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8a)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8b)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCrossSectionGroup();
        /// <summary>
        /// Has no [In] attribute, but a by-value string is marshaled in only by default, so it
        /// behaves like the other BSTR inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d)]
        public virtual extern void BeginECADImport([MarshalAs(UnmanagedType.BStr)] string bsFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8e)]
        public virtual extern void AddExternalImportElapsedTime([In] double dTimeInSecs);
        [DispId(0x8f), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateAEDTImportManager();
        [DispId(0x90)]
        public virtual extern object EngineeringModel { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x90)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x91), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CleanupECADModel();
        [DispId(0x92), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFeatureDetection();
        [DispId(0x93)]
        public virtual extern object FeatureDetection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x93)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The environment id here is a signed int, unlike the uint ids in the environment creation
        /// methods, so values taken from those need a cast.
        /// </summary>
        [DispId(0x95), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteSCPFileFromWorkbench([In] int iEnvId, [In, MarshalAs(UnmanagedType.BStr)] string bsFilePath);
        /// <summary>
        /// The given objects go as an IAnsUINTColl interface pointer alongside the unsigned parent
        /// id. The folder returns as an IDispatch wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(150)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddTreeGroupingFolderGivenObjects([In] uint parentId, [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pGivenObjects);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x97)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddScriptResultFolder();
        /// <summary>
        /// The all-parts forms take no arguments. The selected-parts forms below take part ids as
        /// an IAnsUINTColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x99)]
        public virtual extern void FreezeMeshOnAllParts();
        [DispId(0x9a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnfreezeMeshOnAllParts();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9b)]
        public virtual extern void FreezeMeshOnSelectedParts([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piPartIds);
        [DispId(0x9c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnfreezeMeshOnSelectedParts([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piPartIds);
        [DispId(0x9d)]
        public virtual extern object GeometryImportGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9d)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x9e), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddScriptDefinedResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        /// <summary>
        /// Evaluation runs inside the native object, and progress is reported through the supplied
        /// IAnsProgress interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9f)]
        public virtual extern void EvaluateScriptDefinedResults([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        [DispId(160), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddPythonCodeEventBased();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CleanImportedCondensedParts();
        /// <summary>
        /// The file path is copied into a BSTR for the call. The loaded result returns as an
        /// IDispatch wrapper, or null if the native side returns a null pointer.
        /// </summary>
        [DispId(0xa1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object LoadResultFile([In, MarshalAs(UnmanagedType.BStr)] string bsResultFile);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateSubstructureGeometry();
        /// <summary>
        /// The URL goes as a BSTR, and the outcome returns as a bool marshaled from VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa2)]
        public virtual extern bool TestDCSConnection([In, MarshalAs(UnmanagedType.BStr)] string bstrUrl);
        /// <summary>
        /// Read-write string property. UpdateWindowTitle below takes no arguments, so any title it
        /// uses comes from state already held in the native object.
        /// </summary>
        [DispId(0xa3)]
        public virtual extern string CustomWindowTitle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa3)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa4)]
        public virtual extern void UpdateWindowTitle();
        /// <summary>
        /// Each of the three strings is copied into a temporary unmanaged BSTR that the marshaler
        /// frees after the call. The reply comes back as a typed IAnsBSTRColl of strings.
        /// </summary>
        [DispId(0xa5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsBSTRColl AuthenticateForDCS([In, MarshalAs(UnmanagedType.BStr)] string bstrUrl, [In, MarshalAs(UnmanagedType.BStr)] string bstrUsername, [In, MarshalAs(UnmanagedType.BStr)] string bstrPassword);
        /// <summary>
        /// Read-only, returning an IDispatch wrapper that the caller casts before enumerating or
        /// querying it.
        /// </summary>
        [DispId(0xa6)]
        public virtual extern object AllChildrenOrDCSLowestDownstreamEnvs { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}
