/*
 * Declares a COM-imported dual interface that managed code uses to drive a native pinch-creation
 * meshing component. It exposes setters and getters for configuration and part managers, meshing
 * context, controls, tolerance and body collections, alongside the Clear, Refresh, Run and
 * ReturnCode calls. Every member is an InternalCall stub, so the runtime forwards each call to the
 * native object through COM interop and runs no managed body. Because the interface is dual,
 * declaration order fixes the vtable slots used by early-bound calls, while DispId values serve
 * late-bound IDispatch callers, so both must match the native definition.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID the runtime passes to QueryInterface when a native object is
    /// cast to this type, so changing it makes every such cast fail with InvalidCastException.
    /// </summary>
    [Guid("a68de07e-dce9-451e-b1e8-e35fde58aaef")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IPinchCreationDriver : global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
    {
        /// <summary>
        /// With ComImport, InternalCall means the call goes to the native object's vtable, and
        /// since PreserveSig is not set, a failing HRESULT is rethrown as a managed exception
        /// instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Clear();

        /// <summary>
        /// Because HRESULTs are converted to exceptions, this int is the native method's retval
        /// output rather than the HRESULT itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        int ReturnCode();

        /// <summary>
        /// The default value is compiled into each calling site, so callers that omit the argument
        /// pass DirtyAndSuppressionState; the bool result is marshaled as a COM VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        bool Refresh([In] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);

        /// <summary>
        /// The manager travels as a bare IUnknown pointer, and iConfigId is passed as an unsigned
        /// 32-bit value, so negative identifiers cannot be expressed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void SetWBConfigManager([In, MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In] uint iConfigId);

        /// <summary>
        /// The result comes back as a generic runtime-callable wrapper; callers must cast it to a
        /// concrete interface, which triggers QueryInterface and throws InvalidCastException if the
        /// native object does not support it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetWBConfigManager();

        /// <summary>
        /// Mirrors SetWBConfigManager: an IUnknown pointer plus an unsigned 32-bit iAsmId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SetPmPartManager([In, MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In] uint iAsmId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetPmPartManager();

        /// <summary>
        /// Each property's get and set accessors occupy two consecutive vtable slots in declared
        /// order, so reordering accessors or properties shifts every later slot.
        /// </summary>
        [DispId(8)]
        IMeshingProgress MeshingProgress { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(9)]
        object AssemblyMesh { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)][return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)][param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        /// <summary>
        /// With no MarshalAs, the interface-typed value uses default interface marshaling rather
        /// than the IUnknown form used by neighboring properties.
        /// </summary>
        [DispId(10)]
        _MeshingContext MeshingContext { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)][param: In] set; }
        [DispId(11)]
        object MeshingControls { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)][return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)][param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        [DispId(12)]
        object MeshingState { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)][return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)][param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        [DispId(13)]
        object ReferenceManager { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        [DispId(14)]
        object SystemVariables { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)][return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)][param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        /// <summary>
        /// Strings cross as BSTRs in both directions; a null string maps to a null BSTR.
        /// </summary>
        [DispId(15)]
        string ProjectDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(16)]
        string ProjectName { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(17)]
        int MeshingDriverMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(17)][param: In] set; }

        /// <summary>
        /// isProjectSave defaults to false at the call site when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void WriteDriverInputFiles([In, MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectSave = false);

        /// <summary>
        /// isProjectResume likewise defaults to false when the argument is left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void ReadDriverInputFiles([In, MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectResume = false);

        /// <summary>
        /// DispIds are not contiguous here; late-bound callers look members up by these exact
        /// numbers, so they must be kept as declared rather than renumbered.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void SetLoggingOptions([In] _LogLevelOption iLoggingLevel, [In] _LogModeOption iLoggingMode, [In, MarshalAs(UnmanagedType.BStr)] string iLoggingDir);

        [DispId(22)]
        global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(22)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(23)]
        IMeshMessageTranslationService TranslationService { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Like the other object-typed properties, this value is marshaled as IUnknown and must be
        /// cast by the caller to use it.
        /// </summary>
        [DispId(24)]
        object HydraRegionMeshConfig { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)][return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(24)][param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

        /// <summary>
        /// Run sits at DispId 42, well after the preceding members, and its vtable position is set
        /// by its place in this declaration list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        void Run();

        /// <summary>
        /// Unlike the IUnknown properties, these values are marshaled as IDispatch, so any object
        /// assigned must expose IDispatch to the native side.
        /// </summary>
        [DispId(43)]
        object PartManagerAssembly { [MethodImpl(MethodImplOptions.InternalCall), DispId(43)][return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(43)][param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(44)]
        object LocalControls { [MethodImpl(MethodImplOptions.InternalCall), DispId(44)][return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(44)][param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Tolerance crosses as an 8-byte double with no conversion.
        /// </summary>
        [DispId(45)]
        double Tolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(45)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(45)][param: In] set; }
        [DispId(46)]
        object ManualControls { [MethodImpl(MethodImplOptions.InternalCall), DispId(46)][return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(46)][param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Body identifiers use a typed unsigned-integer collection interface rather than an array,
        /// so elements are read and written through that interface's own members.
        /// </summary>
        [DispId(47)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl BodyIds { [MethodImpl(MethodImplOptions.InternalCall), DispId(47)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(47)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Thickness values travel in a separate double collection; nothing in this interface ties
        /// its element order to that of BodyIds.
        /// </summary>
        [DispId(48)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl BodyThkns { [MethodImpl(MethodImplOptions.InternalCall), DispId(48)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(48)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(49)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SuppressedParts { [MethodImpl(MethodImplOptions.InternalCall), DispId(49)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(49)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(50)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SuppressedBodies { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(50)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
