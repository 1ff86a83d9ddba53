/*
 * Declares the managed COM view of a fracture meshing driver that extends the Melviren meshing
 * driver interface. The driver receives its collaborators as settable properties or through setter
 * methods: the Workbench config manager and part manager, each with an id, plus a progress sink, a
 * translation service, a display-mesh provider and several IUnknown-typed objects.
 * ExecuteFractureMeshing runs the operation. Afterwards, ReturnCode, the part-list queries and
 * GetCrackCoordinateSystem read results back. Driver state can also be written to and read from a
 * directory, with flags that mark a project save or resume.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Every member is listed here even though the interface derives from IMelvirenMeshingDriver.
    /// The vtable of a ComImport interface follows the members declared in it, in order, so this
    /// declaration order must match the native layout.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("296982b9-40c5-49c1-bc9b-83768a208625")]
    public interface IFractureMeshingDriver : global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int ReturnCode();
        /// <summary>
        /// C# callers that omit updateType get DirtyAndSuppressionState compiled into the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        bool Refresh([In] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);
        /// <summary>
        /// Passing piConfigMgr as IUnknown lets any COM object through without a typed check on the
        /// managed side. iConfigId travels alongside it in the same call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SetWBConfigManager([In, MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In] uint iConfigId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetWBConfigManager();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void SetPmPartManager([In, MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In] uint iAsmId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetPmPartManager();
        /// <summary>
        /// Each property below uses one DispId for both get and put, so a late-bound caller selects
        /// the accessor by the invoke kind, not by the id.
        /// </summary>
        [DispId(8)]
        IMeshingProgress MeshingProgress { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Typed as object and marshalled as IUnknown, so callers must know the concrete COM
        /// interface they expect and cast to it.
        /// </summary>
        [DispId(9)]
        object AssemblyMesh { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        /// <summary>
        /// This property carries no MarshalAs attribute, so the default interop marshalling for the
        /// _MeshingContext type applies.
        /// </summary>
        [DispId(10)]
        Melmedex.Common.Interop.AnsMeshingDriver._MeshingContext MeshingContext { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }
        [DispId(11)]
        object MeshingControls { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        [DispId(12)]
        object MeshingState { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        [DispId(13)]
        object ReferenceManager { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        [DispId(14)]
        object SystemVariables { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        [DispId(15)]
        string ProjectDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(16)]
        string ProjectName { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(17)]
        int MeshingDriverMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [param: In] set; }
        /// <summary>
        /// WriteDriverInputFiles and ReadDriverInputFiles are a matching pair that take a directory
        /// name. Their flags default to false unless the call is marked as a project save or
        /// resume.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        void WriteDriverInputFiles([In, MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectSave = false);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        void ReadDriverInputFiles([In, MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectResume = false);
        /// <summary>
        /// The level and mode enums go across by value, and the directory goes across as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        void SetLoggingOptions([In] _LogLevelOption iLoggingLevel, [In] _LogModeOption iLoggingMode, [In, MarshalAs(UnmanagedType.BStr)] string iLoggingDir);
        [DispId(22)]
        global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(23)]
        IMeshMessageTranslationService TranslationService { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(24)]
        object HydraRegionMeshConfig { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
        void ExecuteFractureMeshing();
        /// <summary>
        /// partIds is passed by ref, so the native side can fill the caller's collection or replace
        /// the reference the caller holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
        void GetPartsNeedingRemeshed([MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.VelmeLia.ILongs partIds);
        /// <summary>
        /// The assembly mesh and mesh control collection are handed over as IDispatch pointers,
        /// unlike the IUnknown marshalling of the AssemblyMesh property. The objects passed in must
        /// therefore support IDispatch. partIds is passed by ref, as in GetPartsNeedingRemeshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
        void GetPartsWithoutBaseMesh([MarshalAs(UnmanagedType.IDispatch)] object pAssemblyMesh, [MarshalAs(UnmanagedType.IDispatch)] object pMeshControlColl, [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.VelmeLia.ILongs partIds);
        /// <summary>
        /// All four doubles are out parameters that the callee writes, so callers need not
        /// initialise them. controlId selects which control to query.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
        void GetCrackCoordinateSystem([In] uint controlId, out double center, out double vectorX, out double vectorY, out double vectorZ);
    }
}
