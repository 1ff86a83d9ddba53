/*
 * Wraps a native IUnknown-derived enumerator: Next fetches elements as untyped objects that
 * callers cast to the interface they need, Skip and Reset move the shared cursor, and Clone
 * returns another IEnumIAGMGE_FSketch.
 */
namespace Melmedex.Common.Interop.agmGeomObjects;
[global::System.Runtime.InteropServices.GuidAttribute("a9d8f652-95b3-477b-b9f9-509644eae20c")]
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IEnumIAGMGE_FSketch
{

    /// <summary>
    /// Members occupy vtable slots after IUnknown's three, in declaration order, so moving one
    /// misroutes every call below it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Next([global::System.Runtime.InteropServices.InAttribute()] uint celt, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object? rgelt, out uint pceltFetched);


    /// <summary>
    /// Skipping past the end gives no signal here, since the void return discards success codes.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Skip([global::System.Runtime.InteropServices.InAttribute()] uint celt);


    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Reset();


    /// <summary>
    /// ppenum marshals as an interface pointer typed to this same enumerator.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clone([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumIAGMGE_FSketch ppenum);
}
