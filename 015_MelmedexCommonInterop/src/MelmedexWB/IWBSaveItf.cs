/*
 * Imports a native save interface that reports the active file, saves it in place or under a new
 * name, and asks for a next file name from a root name and extension.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexWB
{
    /// <summary>
    /// Declared IUnknown-only, so calls use the vtable in declaration order and the DispId values
    /// are not used for binding.
    /// </summary>
    [ComImport]
    [Guid("d771bb65-4f41-486a-aa00-f105e680fb20")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBSaveItf
    {
        [DispId(5001)]
        new string WBActiveFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(5001)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5002)]
        new void WBSaveAs([In][MarshalAs(UnmanagedType.BStr)] string bsFileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5003)]
        new void WBSave();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(5004)]
        new string get_WBNextFileName([In][MarshalAs(UnmanagedType.BStr)] string bsRootName, [In][MarshalAs(UnmanagedType.BStr)] string bsExt);
    }
}
