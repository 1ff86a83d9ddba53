/*
 * Exposes a COM class to managed code as a runtime-callable wrapper: creating it with new asks COM
 * for the object registered under the class GUID, and every member is an extern body that the
 * runtime forwards to that native object. The members fall into three groups: setup calls that
 * hand in managers, progress sinks and logging options; get/set property pairs that store opaque
 * IUnknown objects, strings and an int on the native side; and operations that mesh, scaffold,
 * query or persist using id and value collections from AnsCoreObjects. The managed class holds no
 * fields, so everything a getter returns is kept by the native object, and failure HRESULTs reach
 * callers as exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    /// <summary>
    /// ComImport binds the class to the COM class whose CLSID is the Guid below. TypeLibType(2) is
    /// the FCanCreate flag, so the class can be instantiated. ClassInterfaceType.None means no
    /// class interface is generated, so COM clients reach these members only through the two
    /// implemented interfaces.
    /// </summary>
    [ComImport]
    [Guid("3f54ac30-ed03-400b-920b-c1ec87f80eb3")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _PrimeScaffoldingDriverClass : IPrimeScaffoldingDriver, global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
    {
        /// <summary>
        /// Each DispId is the dispatch identifier used for late-bound IDispatch calls and must
        /// match the native type library, so the numbers stay as they are even where the sequence
        /// skips values. InternalCall with MethodCodeType.Runtime means the CLR, not C#, supplies
        /// the body.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Clear();

        /// <summary>
        /// Returns a plain int with no marshaling attribute; its values are produced by the native
        /// object, not interpreted here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern int ReturnCode();

        /// <summary>
        /// The default argument is compiled into each caller, so callers that omit it send
        /// DirtyAndSuppressionState. Changing the default here does not affect callers that are
        /// already compiled.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool Refresh([In] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);

        /// <summary>
        /// The manager crosses as a raw IUnknown pointer alongside a uint id. Because the parameter
        /// is typed object, the signature itself accepts any object.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetWBConfigManager([In] [MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In] uint iConfigId);

        /// <summary>
        /// The result is an untyped wrapper over an IUnknown pointer, so callers must cast it to a
        /// specific interface before using it.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetWBConfigManager();

        /// <summary>
        /// Follows the same IUnknown-plus-uint pattern as SetWBConfigManager, with GetPmPartManager
        /// below returning the stored object as IUnknown.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetPmPartManager([In] [MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In] uint iAsmId);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetPmPartManager();

        /// <summary>
        /// Getter and setter share DispId 8 because they are the get and put forms of one dispatch
        /// property. UnmanagedType.Interface marshals the typed IMeshingProgress pointer rather
        /// than a bare IUnknown.
        /// </summary>
        [DispId(8)]
        public virtual extern IMeshingProgress MeshingProgress
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// This property and MeshingControls, MeshingState, ReferenceManager, SystemVariables and
        /// HydraRegionMeshConfig are typed object and marshaled as IUnknown. Their getters
        /// therefore yield untyped wrappers that the caller must cast.
        /// </summary>
        [DispId(9)]
        public virtual extern object AssemblyMesh
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Unlike the neighbouring properties, neither accessor carries a MarshalAs attribute, so
        /// the default marshaling for the _MeshingContext type applies.
        /// </summary>
        [DispId(10)]
        public virtual extern _MeshingContext MeshingContext
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(11)]
        public virtual extern object MeshingControls
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [DispId(12)]
        public virtual extern object MeshingState
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [DispId(13)]
        public virtual extern object ReferenceManager
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [DispId(14)]
        public virtual extern object SystemVariables
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Strings cross as BSTR. The marshaler allocates a BSTR for the setter's value, converts a
        /// returned BSTR back into a managed string, and passes a null string as a null pointer;
        /// ProjectName below works the same way.
        /// </summary>
        [DispId(15)]
        public virtual extern string ProjectDirectory
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(16)]
        public virtual extern string ProjectName
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A bare int with no managed-side range check, so any value is forwarded unchanged to the
        /// native setter.
        /// </summary>
        [DispId(17)]
        public virtual extern int MeshingDriverMode
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// WriteDriverInputFiles and ReadDriverInputFiles below both take the directory as a BSTR.
        /// Their false defaults, like every optional parameter in this class, are baked into
        /// callers that omit them.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void WriteDriverInputFiles([In] [MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectSave = false);

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ReadDriverInputFiles([In] [MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectResume = false);

        /// <summary>
        /// Sends two enum values and a directory string in a single call; the enums carry no
        /// MarshalAs and use their default integer marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(21)]
        public virtual extern void SetLoggingOptions([In] _LogLevelOption iLoggingLevel, [In] _LogModeOption iLoggingMode, [In] [MarshalAs(UnmanagedType.BStr)] string iLoggingDir);

        /// <summary>
        /// The global:: qualified type lives in the same namespace as the second implemented
        /// interface. The property is marshaled as a typed interface pointer under DispId 22.
        /// </summary>
        [DispId(22)]
        public virtual extern global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Typed as IMeshMessageTranslationService, whereas SetProgress takes its translator as an
        /// untyped IUnknown.
        /// </summary>
        [DispId(23)]
        public virtual extern IMeshMessageTranslationService TranslationService
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(24)]
        public virtual extern object HydraRegionMeshConfig
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// partIds is an out parameter, so nothing in the caller's variable is sent in. After the
        /// call, it holds a wrapper over the collection interface the native side returned.
        /// </summary>
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetPrimeMeshPartIds([MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl partIds);

        /// <summary>
        /// PrimeSurferInput has no MarshalAs and is marshaled by its own type. Callers that omit
        /// resetAfterMeshing send true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(45)]
        public virtual extern void SurfaceMeshing([In] PrimeSurferInput surferInput, [In] [MarshalAs(UnmanagedType.IUnknown)] object pMeshControls, [In] bool resetAfterMeshing = true);

        /// <summary>
        /// Pairs a typed IAnsProgress interface with a translator passed as raw IUnknown. The
        /// MeshingProgress and TranslationService properties are separate dispatch members with
        /// their own DispIds.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetProgress([In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress, [In] [MarshalAs(UnmanagedType.IUnknown)] object piTranslator);

        /// <summary>
        /// This method and InitializeActivePartsScope below share one shape: a uint container id
        /// plus a collection of child ids, each sent as an interface pointer.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void InitializeActiveBodiesScope([In] uint partId, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl bodyIds);

        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void InitializeActivePartsScope([In] uint assemblyId, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl partIds);

        /// <summary>
        /// The returned IAnsXYZColl wrapper holds a COM reference until it is released through
        /// Marshal.ReleaseComObject or finalized; the same holds for GetUnconnectedFreeEdges and
        /// GetUnmeshedBodyRefs.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsXYZColl GetUnmeshedFaces();

        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsXYZColl GetUnconnectedFreeEdges();

        /// <summary>
        /// Returns the model as untyped IUnknown, so callers must cast it before use.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetPrimeMeshModel();

        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ConvertGeometryToFM();

        /// <summary>
        /// Callers that omit resetPrime send true.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ExtractMeshFromFM([In] bool resetPrime = true);

        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsUINTColl GetUnmeshedBodyRefs();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(57)]
        public virtual extern void ClearMesh();

        /// <summary>
        /// toleranceList defaults to null, so omitting it passes a null interface pointer.
        /// isFaceRefs is a flag sent alongside refIds, and nothing on the managed side relates the
        /// two.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RunScaffoldingOnRefList([In] PrimeScaffolderInput scaffolderInput, [In] [MarshalAs(UnmanagedType.IUnknown)] object pMeshControls, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl refIds, [In] bool isFaceRefs, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl toleranceList = null);

        /// <summary>
        /// tol and isFaceRefs go in by value and refIds as an interface pointer. The result comes
        /// back through the out parameter refs rather than a return value; GetOverlappingFacesRef
        /// below has the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(59)]
        public virtual extern void GetUnconnectedFreeEdgesRefs([In] double tol, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl refIds, [In] bool isFaceRefs, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl refs);

        /// <summary>
        /// partIds and partThickness are separate collections, and nothing here checks that their
        /// counts agree before they are forwarded.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void WriteWeldDefinitionFile([In] [MarshalAs(UnmanagedType.IUnknown)] object pMeshControls, [In] [MarshalAs(UnmanagedType.BStr)] string bsFileName, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl partIds, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl partThickness);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(61)]
        public virtual extern void ProtectEntitiesByRefId([In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl vertexRefs, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl edgeRefs, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl faceRefs, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl bodyRefs);

        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ClearMeshOnBodies([In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl bodyRefs);

        /// <summary>
        /// SavePrimeMeshState and ResumePrimeMeshState below each take only a file name, passed as
        /// a BSTR.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SavePrimeMeshState([In] [MarshalAs(UnmanagedType.BStr)] string bsFileName);

        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ResumePrimeMeshState([In] [MarshalAs(UnmanagedType.BStr)] string bsFileName);

        [DispId(65)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetOverlappingFacesRef([In] double tol, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl refIds, [In] bool isFaceRefs, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl refs);

        /// <summary>
        /// This method and GetCreatedSpotWeldPartIds are the only members that take collections by
        /// ref instead of out. Callers therefore pass variables that already exist rather than
        /// receiving fresh ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(66)]
        public virtual extern void GetCreatedWeldPartIds([In] [MarshalAs(UnmanagedType.Interface)] ref AnsCoreObjects.IAnsUINTColl uniqueWeldIds, [In] [MarshalAs(UnmanagedType.Interface)] ref AnsCoreObjects.IAnsUINTColl partIds);

        [DispId(67)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ResetPrimeMeshModel();

        /// <summary>
        /// bodyRefs and thicknessVals are parallel collections, and no managed-side check ties
        /// their lengths together.
        /// </summary>
        [DispId(68)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetBodyThicknessProp([In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl bodyRefs, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl thicknessVals);

        /// <summary>
        /// Extends WriteWeldDefinitionFile with a third collection, weldPartIds. The other
        /// parameters are passed the same way, and none of the collection lengths are checked here.
        /// </summary>
        [DispId(69)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void WriteWeldDefinitionFileWithWeldPartIds([In] [MarshalAs(UnmanagedType.IUnknown)] object pMeshControls, [In] [MarshalAs(UnmanagedType.BStr)] string bsFileName, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl parentPartIds, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl partThickness, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl weldPartIds);

        [DispId(72)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void FeatureBasedMeshing();

        /// <summary>
        /// refId and location go in, and normal comes back through an out parameter as an IAnsXYZ
        /// wrapper.
        /// </summary>
        [DispId(73)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetTopoFaceNormalAtLoc([In] uint refId, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsXYZ location, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsXYZ normal);

        /// <summary>
        /// Takes the same PrimeScaffolderInput and mesh-controls object as RunScaffoldingOnRefList,
        /// but without a reference list or tolerances.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(74)]
        public virtual extern void RunPrimeMeshingOperation([In] PrimeScaffolderInput scaffolderInput, [In] [MarshalAs(UnmanagedType.IUnknown)] object pMeshControls);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(75)]
        public virtual extern void GetCreatedSpotWeldPartIds([In] [MarshalAs(UnmanagedType.Interface)] ref AnsCoreObjects.IAnsUINTColl uniqueWeldIds, [In] [MarshalAs(UnmanagedType.Interface)] ref AnsCoreObjects.IAnsUINTColl partIds);

        /// <summary>
        /// Sends a single bool under DispId 76.
        /// </summary>
        [DispId(76)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetOperationContext([In] bool isFromEngModel);
    }
}
