/*
 * Dual COM interface for a meshing driver, bound by its GUID. It offers Clear, Refresh and
 * ReturnCode, paired set and get methods for two manager objects with numeric ids, and properties
 * that carry progress, context, controls, state and other service objects. It also has project
 * directory and name strings, an integer mode, reads and writes of driver input files in a
 * directory, and logging options. Because it is dual, callers reach members through vtable slots
 * in declaration order and through IDispatch by DispId, so reordering members or changing ids
 * breaks one of the two paths.
 */
namespace Melmedex.Common.Interop.MelvirenMeshingDriver;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[
    ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("a9926ea9-5ed7-4936-9946-18a000a29f68"),
]
public
interface IMelvirenMeshingDriver
{
    [
        DispId(1)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void
    Clear();

    [
        DispId(2)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int
    ReturnCode();

    /// <summary>
    /// Returns a bool. When the argument is left out, the C# compiler writes
    /// DirtyAndSuppressionState into the calling code, so a change to this default only reaches
    /// callers once they are recompiled.
    /// </summary>
    [
        DispId(3)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool
    Refresh([In] global::Melmedex.Common.Interop.AnsMeshingDriver.UpdateStateType updateType = global::Melmedex.Common.Interop.AnsMeshingDriver.UpdateStateType.DirtyAndSuppressionState);

    /// <summary>
    /// The manager arrives as an untyped IUnknown together with a 32-bit id. GetWBConfigManager at
    /// DispId 5 hands an object back the same way, so callers must cast it to the interface they
    /// expect.
    /// </summary>
    [
        DispId(4)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void
    SetWBConfigManager(
      [In, MarshalAs(UnmanagedType.IUnknown)] Object piConfigMgr,
      [In] UInt32 iConfigId);

    [
        DispId(5)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    Object
    GetWBConfigManager();

    /// <summary>
    /// Same shape as SetWBConfigManager, here with an assembly id; GetPmPartManager returns an
    /// untyped IUnknown object.
    /// </summary>
    [
        DispId(6)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void
    SetPmPartManager(
      [In, MarshalAs(UnmanagedType.IUnknown)] Object piPartMgr,
      [In] UInt32 iAsmId);

    [
        DispId(7)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    Object
    GetPmPartManager();

    /// <summary>
    /// Typed as a specific interface and marshaled as Interface, unlike the Object properties
    /// below, which travel as a bare IUnknown.
    /// </summary>
    [
        DispId(8)
    ]
    global::Melmedex.Common.Interop.AnsMeshingDriver.IMeshingProgress
             MeshingProgress
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Interface)]
        set;
    }

    /// <summary>
    /// Like MeshingControls, MeshingState, ReferenceManager, SystemVariables and
    /// HydraRegionMeshConfig, this is an Object marshaled as IUnknown. The caller casts the
    /// returned object itself, and a failed cast surfaces as InvalidCastException.
    /// </summary>
    [
        DispId(9)
    ]
    Object
             AssemblyMesh
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IUnknown)]
        set;
    }

    /// <summary>
    /// Has no MarshalAs attribute, so the marshaler applies its default for _MeshingContext in both
    /// directions.
    /// </summary>
    [
        DispId(10)
    ]
    global::Melmedex.Common.Interop.AnsMeshingDriver._MeshingContext
             MeshingContext
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [param: In]
        set;
    }

    [
        DispId(11)
    ]
    Object
             MeshingControls
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IUnknown)]
        set;
    }

    [
        DispId(12)
    ]
    Object
             MeshingState
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IUnknown)]
        set;
    }

    [
        DispId(13)
    ]
    Object
             ReferenceManager
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IUnknown)]
        set;
    }

    [
        DispId(14)
    ]
    Object
             SystemVariables
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IUnknown)]
        set;
    }

    /// <summary>
    /// Like ProjectName, this string crosses as a BSTR. The getter builds a new managed string on
    /// each call, and the setter sends a BSTR built from the value.
    /// </summary>
    [
        DispId(15)
    ]
    string
             ProjectDirectory
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: MarshalAs(UnmanagedType.BStr)]
        [DispId(15)]
        [param: In]
        set;
    }

    [
        DispId(16)
    ]
    string
             ProjectName
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: MarshalAs(UnmanagedType.BStr)]
        [DispId(16)]
        [param: In]
        set;
    }

    /// <summary>
    /// A bare Int32, so no enum here limits which modes a caller may set.
    /// </summary>
    [
        DispId(17)
    ]
    Int32
             MeshingDriverMode
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [param: In]
        set;
    }

    /// <summary>
    /// dirName travels as a BSTR; leaving out isProjectSave makes the compiler pass false at the
    /// call site.
    /// </summary>
    [
        DispId(18)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void
    WriteDriverInputFiles(
      [In,
           MarshalAs(UnmanagedType.BStr)] string dirName,
      [In] bool isProjectSave = false);

    /// <summary>
    /// The matching read has the same shape; isProjectResume also defaults to false at the call
    /// site.
    /// </summary>
    [
        DispId(19)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void
    ReadDriverInputFiles(
      [In,
           MarshalAs(UnmanagedType.BStr)] string dirName,
      [In] bool isProjectResume = false);


    /// <summary>
    /// Level and mode are enum types, and the directory is sent as a BSTR.
    /// </summary>
    [
        DispId(21)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void
    SetLoggingOptions(
      [In] global::Melmedex.Common.Interop.AnsMeshingDriver._LogLevelOption iLoggingLevel,
      [In] global::Melmedex.Common.Interop.AnsMeshingDriver._LogModeOption iLoggingMode,
      [In, MarshalAs(UnmanagedType.BStr)] string iLoggingDir);

    /// <summary>
    /// Typed as IAssemblyDisplayMeshModProvider from this namespace, whose
    /// GetPartDisplayMeshModProvider yields per-part providers by part id.
    /// </summary>
    [
        DispId(22)
    ]
    IAssemblyDisplayMeshModProvider
             DisplayMeshModProvider
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Interface)]
        set;
    }

    /// <summary>
    /// Typed interface property for the message translation service, marshaled in both directions
    /// as an interface pointer.
    /// </summary>
    [
        DispId(23)
    ]
    global::Melmedex.Common.Interop.AnsMeshingDriver.IMeshMessageTranslationService
             TranslationService
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Interface)]
        set;
    }

    [
        DispId(24)
    ]
    Object
             HydraRegionMeshConfig
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IUnknown)]
        set;
    }
}
