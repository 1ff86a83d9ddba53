/*
 * COM enumerator binding: Next delivers elements as objects marshaled from IUnknown, while Skip,
 * Reset and Clone move or copy the native cursor; the runtime provides every method body.
 */
namespace Melmedex.Common.Interop.agmGeomObjects;
[global::System.Runtime.InteropServices.GuidAttribute("5ae3de5e-f303-4891-aaf4-5e87dbba3e97")]
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IEnumIAGMGE_Feature
{

    /// <summary>
    /// InternalCall marks a member with no managed code, so calls cross into the COM object; rgelt
    /// is declared nullable, so check pceltFetched before using it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Next([global::System.Runtime.InteropServices.InAttribute()] uint celt, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object? rgelt, out uint pceltFetched);


    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Skip([global::System.Runtime.InteropServices.InAttribute()] uint celt);


    /// <summary>
    /// Reset takes no arguments and returns void, so its outcome is known only by whether it
    /// throws.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Reset();


    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clone([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumIAGMGE_Feature ppenum);
}
