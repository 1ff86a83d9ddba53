/*
 * Declares COM interop contracts for field interpolation addins. These are a metadata interface
 * that describes an addin, a process interface for polling progress and stopping work, a creatable
 * manager class that registers addins and hands out per-object proxies, and a mapping proxy that
 * exposes settings and system objects. Each member is an InternalCall stub, so calls go straight
 * to the native COM object while the runtime marshals BSTR strings and interface pointers. The
 * interfaces are IUnknown-based, so member order fixes the vtable slots the native side calls by.
 * The enums give fixed integer values for FE model types, proxy property ids and the proxy
 * version.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsSharedArrays;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.GraphicsDataModel;

namespace Melmedex.Common.Interop.DSFieldInterpolation;

/// <summary>
/// Read-only description of one addin; declaration order must stay as is, because each member maps
/// to the next vtable slot after IUnknown's three.
/// </summary>
[ComImport]
[Guid("ac3a2a81-5a26-48c1-a4dc-7a4994a69f54")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDSFieldInterpolationMetaData
{
    /// <summary>
    /// Takes a load type, a 3D-model flag and a proxy, and returns two uint values through out
    /// parameters rather than a return value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_AllowedReferences([In] DSExternalLoadType eLoadType, [In] bool vb3dModel, [MarshalAs(UnmanagedType.Interface), In] IDSFieldInterpolationProxy piProxy, out uint uiAllowedGeometryReferences, out uint uiAllowedMeshReferences);

    bool CreateTransformation
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }
    /// <summary>
    /// The string getters come back as BSTRs that the marshaler converts to managed strings and
    /// frees.
    /// </summary>
    string Name
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }
    string ProgID
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }
    string CLSID
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }
    uint FERepresentationType
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

}
/// <summary>
/// Handle on a running interpolation job, polled with GetProgress and ended with Stop.
/// </summary>
[ComImport]
[Guid("2ad4e39f-ccbf-4fa5-802d-c0f80bd8e96b")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDSFieldInterpolationProcess
{
    /// <summary>
    /// Reports two progress levels, each as a uint value with its own message string, all four
    /// through out parameters.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetProgress(out uint uiProgress, [MarshalAs(UnmanagedType.BStr)] out string bsMessage, out uint uiSubProgress, [MarshalAs(UnmanagedType.BStr)] out string bsSubMessage);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Stop();
}
/// <summary>
/// Values start at 1, so 0 matches no member.
/// </summary>
public enum kFEType_FieldInterpProxy
{
    FEModel_CDB = 1,
    FEModel_Centroid = 2,
}
/// <summary>
/// Property ids run from 1000 to 1005, with the addin entry set apart at 10000; the numbers are
/// fixed integers shared with native code.
/// </summary>
public enum kPropId_FieldInterpProxy
{
    PROPID_FEModelName = 1000,
    PROPID_FEModelUnits = 1001,
    PROPID_FieldName = 1002,
    PROPID_FieldLocation = 1003,
    PROPID_FieldUnits = 1004,
    PROPID_TimeColl = 1005,
    PROPID_FieldInterpolationProxyAddin = 10000,
}
public enum kVersion_FieldInterpProxy
{
    VERSION_FieldInterpProxy = 2,
}
/// <summary>
/// Creatable coclass: new on this type asks COM to create the object by the Guid above, and the
/// extern members forward to it with no managed body.
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[Guid("8c998f2a-3528-45e8-8192-689f5f39f1fd")]
[ClassInterface(ClassInterfaceType.None)]
public class _DSFieldInterpolationManagerClass : IDSFieldInterpolationManager
{
    /// <summary>
    /// AddProxy, GetProxy and RemoveProxy all take the same addin-name and object-id pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IDSFieldInterpolationProxy AddProxy([In][MarshalAs(UnmanagedType.BStr)] string bsAddinName, [In] uint idObject);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IDSFieldInterpolationAddin GetAddin([In][MarshalAs(UnmanagedType.BStr)] string bsFldInterpAddinName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IDSFieldInterpolationMetaData GetMetaData([In][MarshalAs(UnmanagedType.BStr)] string bsAddinName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IAnsBSTRColl GetNameColl();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetProgIDByName([In][MarshalAs(UnmanagedType.BStr)] string bsFldInterpAddinName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetCLSIDByName([In][MarshalAs(UnmanagedType.BStr)] string bsFldInterpAddinName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IDSFieldInterpolationProxy GetProxy([In][MarshalAs(UnmanagedType.BStr)] string bsAddinName, [In] uint idObject);
    /// <summary>
    /// Register and Unregister take the addin as a raw IUnknown rather than a typed interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Register([In][MarshalAs(UnmanagedType.IUnknown)] object pIUnkDSFieldInterpAddin);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RemoveProxy([In][MarshalAs(UnmanagedType.BStr)] string bsAddinName, [In] uint idObject);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Unregister([In][MarshalAs(UnmanagedType.IUnknown)] object pIUnkDSFieldInterpAddin);
    /// <summary>
    /// Count together with get_Item(uint) gives indexed access, each item returned as an untyped
    /// IUnknown object.
    /// </summary>
    public virtual extern uint Count
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object get_Item([In] uint item);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IDSFieldInterpolationCapability GetCapability([In][MarshalAs(UnmanagedType.BStr)] string bsAddinName);
}
/// <summary>
/// Both properties return bare IUnknown objects, so callers must cast them to a concrete interface
/// before use.
/// </summary>
[ComImport]
[Guid("daa07405-c35a-493f-9088-6c51562421be")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMappingProxy
{
    object MappingSettings
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        get;
    }
    object MappingSystem
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        get;
    }

}
