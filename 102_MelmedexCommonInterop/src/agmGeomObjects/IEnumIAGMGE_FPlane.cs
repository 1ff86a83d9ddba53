/*
 * Native COM enumerator seen from managed code: Next returns elements as IUnknown-backed objects,
 * Skip advances, Reset rewinds and Clone yields a second enumerator of this interface. Next, Skip
 * and Reset share one native cursor.
 */
namespace Melmedex.Common.Interop.agmGeomObjects;
/// <summary>
/// Casting a COM object to this interface queries for this IID; a mismatch throws
/// InvalidCastException.
/// </summary>
[global::System.Runtime.InteropServices.GuidAttribute("33dbe359-702d-48a8-b228-75b2eeccca28")]
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IEnumIAGMGE_FPlane
{

    /// <summary>
    /// The void return drops success codes such as S_FALSE, so running out shows only as
    /// pceltFetched below celt; failing HRESULTs throw.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Next([global::System.Runtime.InteropServices.InAttribute()] uint celt, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object? rgelt, out uint pceltFetched);


    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Skip([global::System.Runtime.InteropServices.InAttribute()] uint celt);


    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Reset();


    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clone([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumIAGMGE_FPlane ppenum);
}
