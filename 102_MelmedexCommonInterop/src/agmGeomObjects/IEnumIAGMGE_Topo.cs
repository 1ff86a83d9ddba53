/*
 * Declares an IUnknown-based COM enumerator; Next hands out elements as plain objects, Skip and
 * Reset reposition the cursor, and Clone returns another IEnumIAGMGE_Topo.
 */
namespace Melmedex.Common.Interop.agmGeomObjects;
/// <summary>
/// ComImport plus this IID let the runtime build a wrapper that queries the native object for this
/// interface.
/// </summary>
[global::System.Runtime.InteropServices.GuidAttribute("901873e0-2367-49ab-9954-129c4a572be4")]
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IEnumIAGMGE_Topo
{

    /// <summary>
    /// Because the method returns void, the interop layer turns failing HRESULTs into exceptions
    /// and drops S_FALSE, so pceltFetched is the only end-of-data signal.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Next([global::System.Runtime.InteropServices.InAttribute()] uint celt, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object? rgelt, out uint pceltFetched);


    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Skip([global::System.Runtime.InteropServices.InAttribute()] uint celt);


    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Reset();


    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clone([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumIAGMGE_Topo ppenum);
}
