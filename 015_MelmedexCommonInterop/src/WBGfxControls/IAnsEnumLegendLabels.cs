/*
 * Declares the vtable layout of a COM enumerator over IAnsLegendLabel objects, using the usual
 * Next, Skip, Reset and Clone shape. It derives from IUnknown only, so calls go through vtable
 * slots in declaration order and the DispId attributes play no part. Reordering these methods
 * would call the wrong slot.
 */
namespace Melmedex.Common.Interop.WBGfxControls;

[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[global::System.Runtime.InteropServices.ComImport()]
[global::System.Runtime.InteropServices.Guid("1210013b-9171-4408-ab91-719493a2b359")]
public interface IAnsEnumLegendLabels
{
    /// <summary>
    /// Because the return is void, any success HRESULT, S_FALSE included, returns normally and only
    /// failures throw. pcFetched is therefore how a caller sees how many labels came back.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(1)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Next([global::System.Runtime.InteropServices.In] uint ulNum, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsLegendLabel pdVals, out uint pcFetched);

    [global::System.Runtime.InteropServices.DispId(2)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Skip([global::System.Runtime.InteropServices.In] uint ulNum);

    [global::System.Runtime.InteropServices.DispId(3)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Reset();

    [global::System.Runtime.InteropServices.DispId(4)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clone([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumLegendLabels ppEnumXYZs);
}
