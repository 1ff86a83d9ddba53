/*
 * Declares a COM dual interface through which managed code calls a native meshing driver object.
 * Each member is an InternalCall stub with no managed body, so the runtime forwards every call to
 * the native object behind the runtime callable wrapper. Every member repeats one from the base
 * interface with the new modifier, because for an imported COM interface the CLR builds the vtable
 * only from members declared on that interface, in declaration order. Data crosses the boundary as
 * BSTR strings, raw IUnknown pointers, typed interface pointers and collection interfaces from the
 * core objects namespace.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;

    /// <summary>
    /// The GUID must equal the native interface's IID, or casting the wrapper to this interface
    /// fails with InvalidCastException. InterfaceIsDual exposes both vtable and IDispatch calls, so
    /// each member's slot position and its DispId must both agree with the native definition.
    /// </summary>
    [ComImport, Guid("E50B6BBD-2443-4C8A-9BC0-E23499F0C7EC"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPrimeScaffoldingDriver : global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
    {
        /// <summary>
        /// Slots follow declaration order: moving, inserting or removing any member shifts every
        /// later slot and sends calls to the wrong native function.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        new void Clear();
        /// <summary>
        /// Without PreserveSig, a failing HRESULT from the call itself is thrown as an exception,
        /// so this int is the method's own return value and not the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        new int ReturnCode();
        /// <summary>
        /// The default argument is compiled into each calling assembly, so a change here only
        /// reaches callers after they are rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        new bool Refresh([In] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        new void SetWBConfigManager([In, MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In] uint iConfigId);
        /// <summary>
        /// Marshaled as a raw IUnknown, so the caller receives an untyped wrapper and must cast it;
        /// a direct cast to an interface the object lacks throws InvalidCastException.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        new object GetWBConfigManager();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        new void SetPmPartManager([MarshalAs(UnmanagedType.IUnknown), In] object piPartMgr, [In] uint iAsmId);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        new object GetPmPartManager();
        /// <summary>
        /// The DispId sits on the property and on both accessors, so getter and setter share one
        /// dispatch id while each takes its own vtable slot.
        /// </summary>
        [DispId(8)]
        new IMeshingProgress MeshingProgress { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] set; }

        /// <summary>
        /// Typed as object with IUnknown marshaling, so the setter accepts any COM-visible object
        /// and nothing on the managed side checks its type.
        /// </summary>
        [DispId(9)]
        new object AssemblyMesh { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] set; }

        [DispId(10)]
        new _MeshingContext MeshingContext { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] set; }

        [DispId(11)]
        new object MeshingControls { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] set; }

        [DispId(12)]
        new object MeshingState { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] set; }

        [DispId(13)]
        new object ReferenceManager { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }

        [DispId(14)]
        new object SystemVariables { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] set; }

        /// <summary>
        /// The marshaler allocates a BSTR for the setter argument and frees it after the call, and
        /// converts and frees the BSTR the getter returns.
        /// </summary>
        [DispId(15)]
        new string ProjectDirectory { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] set; }

        [DispId(0x10)]
        new string ProjectName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] set; }

        [DispId(0x11)]
        new int MeshingDriverMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] set; }

        /// <summary>
        /// Callers that pass only the directory send false for the flag, because the default is
        /// applied at the call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x12)]
        new void WriteDriverInputFiles([MarshalAs(UnmanagedType.BStr), In] string dirName, [In] bool isProjectSave = false);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        new void ReadDriverInputFiles([MarshalAs(UnmanagedType.BStr), In] string dirName, [In] bool isProjectResume = false);
        /// <summary>
        /// Both enum arguments marshal as their underlying integer values, and the directory as a
        /// BSTR.
        /// </summary>
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        new void SetLoggingOptions([In] _LogLevelOption iLoggingLevel, [In] _LogModeOption iLoggingMode, [MarshalAs(UnmanagedType.BStr), In] string iLoggingDir);

        [DispId(0x16)]
        new global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] set; }

        [DispId(0x17)]
        new IMeshMessageTranslationService TranslationService { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] set; }

        [DispId(0x18)]
        new object HydraRegionMeshConfig { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] set; }

        /// <summary>
        /// The native side supplies the collection; the caller passes nothing in and reads a new
        /// wrapper from the out parameter after the call.
        /// </summary>
        [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)]
        new void GetPrimeMeshPartIds([MarshalAs(UnmanagedType.Interface), Out] out IAnsUINTColl partIds);
        /// <summary>
        /// resetAfterMeshing defaults to true, so omitting it passes true.
        /// </summary>
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)]
        new void SurfaceMeshing([In] PrimeSurferInput surferInput, [MarshalAs(UnmanagedType.IUnknown), In] object pMeshControls, [In] bool resetAfterMeshing = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        new void SetProgress([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress, [MarshalAs(UnmanagedType.IUnknown), In] object piTranslator);
        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)]
        new void InitializeActiveBodiesScope([In] uint partId, [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl bodyIds);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        new void InitializeActivePartsScope([In] uint assemblyId, [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl partIds);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)]
        new IAnsXYZColl GetUnmeshedFaces();
        /// <summary>
        /// DispId(50) is decimal for 0x32, so the ids still run 0x31, 0x32, 0x33 across these
        /// members; likewise DispId(60) below is 0x3c, between 0x3b and 0x3d.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IAnsXYZColl GetUnconnectedFreeEdges();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)]
        new object GetPrimeMeshModel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        new void ConvertGeometryToFM();
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)]
        new void ExtractMeshFromFM([In] bool resetPrime = true);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        new IAnsUINTColl GetUnmeshedBodyRefs();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        new void ClearMesh();
        /// <summary>
        /// toleranceList defaults to null, which marshals as a null interface pointer; how a null
        /// list is handled is decided on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
        new void RunScaffoldingOnRefList([In] PrimeScaffolderInput scaffolderInput, [MarshalAs(UnmanagedType.IUnknown), In] object pMeshControls, [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl refIds, [In] bool isFaceRefs, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl toleranceList = null);
        /// <summary>
        /// tol is passed by value; the result arrives only through the out collection.
        /// </summary>
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)]
        new void GetUnconnectedFreeEdgesRefs([In] double tol, [MarshalAs(UnmanagedType.Interface), In] IAnsUINTColl refIds, [In] bool isFaceRefs, [MarshalAs(UnmanagedType.Interface), Out] out IAnsUINTColl refs);
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        new void WriteWeldDefinitionFile([MarshalAs(UnmanagedType.IUnknown), In] object pMeshControls, [MarshalAs(UnmanagedType.BStr), In] string bsFileName, [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl partIds, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl partThickness);
        /// <summary>
        /// All four parameters share the type IAnsUINTColl, so passing them in the wrong order
        /// still compiles but hands each list to a different native parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        new void ProtectEntitiesByRefId(
            [MarshalAs(UnmanagedType.Interface), In] IAnsUINTColl vertexRefs,
            [MarshalAs(UnmanagedType.Interface), In] IAnsUINTColl edgeRefs,
            [MarshalAs(UnmanagedType.Interface), In] IAnsUINTColl faceRefs,
            [MarshalAs(UnmanagedType.Interface), In] IAnsUINTColl bodyRefs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
        new void ClearMeshOnBodies([MarshalAs(UnmanagedType.Interface), In] IAnsUINTColl bodyRefs);
        [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall)]
        new void SavePrimeMeshState([MarshalAs(UnmanagedType.BStr), In] string bsFileName);
        [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        new void ResumePrimeMeshState([MarshalAs(UnmanagedType.BStr), In] string bsFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
        new void GetOverlappingFacesRef([In] double tol, [MarshalAs(UnmanagedType.Interface), In] IAnsUINTColl refIds, [In] bool isFaceRefs, [MarshalAs(UnmanagedType.Interface), Out] out IAnsUINTColl refs);
        /// <summary>
        /// Both collections are passed by ref, matching a pointer-to-pointer parameter on the
        /// native side; GetCreatedSpotWeldPartIds repeats this layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)]
        new void GetCreatedWeldPartIds(
            [In, MarshalAs(UnmanagedType.Interface)] ref IAnsUINTColl uniqueWeldIds,
            [In, MarshalAs(UnmanagedType.Interface)] ref IAnsUINTColl partIds);
        [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)]
        new void ResetPrimeMeshModel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)]
        new void SetBodyThicknessProp(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl bodyRefs,
            [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl thicknessVals);
        /// <summary>
        /// Repeats the first four parameters of WriteWeldDefinitionFile and adds weldPartIds last;
        /// it has its own slot and DispId, so both methods stay callable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        new void WriteWeldDefinitionFileWithWeldPartIds(
            [MarshalAs(UnmanagedType.IUnknown), In] object pMeshControls,
            [MarshalAs(UnmanagedType.BStr), In] string bsFileName,
            [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl parentPartIds,
            [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl partThickness,
            [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl weldPartIds);
        [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)]
        new void FeatureBasedMeshing();
        [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)]
        new void GetTopoFaceNormalAtLoc([In] uint refId, [In, MarshalAs(UnmanagedType.Interface)] IAnsXYZ location, [MarshalAs(UnmanagedType.Interface), Out] out IAnsXYZ normal);
        /// <summary>
        /// Takes the same scaffolder input type and untyped mesh controls as
        /// RunScaffoldingOnRefList, but no reference list, face flag or tolerances.
        /// </summary>
        [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall)]
        new void RunPrimeMeshingOperation([In] PrimeScaffolderInput scaffolderInput, [In, MarshalAs(UnmanagedType.IUnknown)] object pMeshControls);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        new void GetCreatedSpotWeldPartIds(
            [In, MarshalAs(UnmanagedType.Interface)] ref IAnsUINTColl uniqueWeldIds,
            [In, MarshalAs(UnmanagedType.Interface)] ref IAnsUINTColl partIds);
        /// <summary>
        /// As the last declared member this takes the last vtable slot, so a member added for a
        /// later native slot has to follow it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4c)]
        new void SetOperationContext([In] bool isFromEngModel);
    }
}
