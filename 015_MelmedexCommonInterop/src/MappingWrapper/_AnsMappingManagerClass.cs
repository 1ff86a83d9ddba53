/*
 * Declares a COM-imported class whose members have no managed body: each is an extern
 * InternalCall, so the runtime forwards calls to the COM object registered under the Guid below.
 * CreateSystem returns the same interface type that Map and Interpolate take as input.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MappingWrapper;

/// <summary>
/// ComImport with this Guid binds the class to its COM registration, so changing the Guid binds it
/// to a different coclass.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("1bfab005-4de9-43b1-b93c-ea4ed03f7487")]
[System.Runtime.InteropServices.TypeLibType((short)2)]
[System.Runtime.InteropServices.ClassInterface((short)0)]
public class _AnsMappingManagerClass : IAnsMappingManager
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
    public extern virtual IAnsMappingSystem CreateSystem();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern virtual void Map([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface), In] IAnsMappingSystem pSystem);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern virtual void Interpolate([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface), In] IAnsMappingSystem pSystem);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern virtual void Remove([System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr), In] string id);

    /// <summary>
    /// The property has only a setter, so the string is marshaled as a BSTR and can't be read back
    /// through it.
    /// </summary>
    public extern virtual string UnitsDirectory
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr), In]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
    public extern virtual IAnsMappingValidationSettings CreateValidationSettings();
}
