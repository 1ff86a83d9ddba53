/*
 * Managed view of a native enumerator over IUnknown-typed elements: a loop calls Next until
 * pceltFetched falls short of celt, may Skip or Reset the cursor, and uses Clone to get a second
 * enumerator.
 */
namespace Melmedex.Common.Interop.agmGeomObjects;
/// <summary>
/// This GUID must equal the native interface's IID for QueryInterface to succeed.
/// </summary>
[global::System.Runtime.InteropServices.GuidAttribute("e8aa64e9-c160-46ab-99aa-2c00ba3fa037")]
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IEnumIAGMGE_Geometry3d
{

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Next([global::System.Runtime.InteropServices.InAttribute()] uint celt, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object? rgelt, out uint pceltFetched);


    /// <summary>
    /// celt is an unsigned 32-bit count, so a negative skip cannot be expressed.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Skip([global::System.Runtime.InteropServices.InAttribute()] uint celt);


    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Reset();


    /// <summary>
    /// Clone returns its result through ppenum rather than a return value.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clone([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumIAGMGE_Geometry3d ppenum);
}
