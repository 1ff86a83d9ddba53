/*
 * Enumerator whose Next marshals each element straight to IAGMGE_Face, so callers get that
 * interface without a cast; Skip and Reset move the cursor and Clone returns another enumerator of
 * this type.
 */
namespace Melmedex.Common.Interop.agmGeomObjects;
/// <summary>
/// IID this managed interface presents when the runtime queries the COM object.
/// </summary>
[global::System.Runtime.InteropServices.GuidAttribute("287808ca-f796-4aa9-9096-8db069cca382")]
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IEnumIAGMGE_Face
{

    /// <summary>
    /// rgelt is typed to IAGMGE_Face; the end of the sequence shows only through pceltFetched,
    /// since the void return hides S_FALSE.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Next([global::System.Runtime.InteropServices.InAttribute()] uint celt, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IAGMGE_Face rgelt, out uint pceltFetched);


    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Skip([global::System.Runtime.InteropServices.InAttribute()] uint celt);


    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Reset();


    /// <summary>
    /// Clone's out value is wrapped as another IEnumIAGMGE_Face.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clone([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumIAGMGE_Face ppenum);
}
