/*
 * Imports a native COM interface of project-system callbacks that take IDispatch items, save
 * flags, task callback ids and recent-file paths. Object parameters are marshalled as IDispatch,
 * so anything passed in must be a COM-visible object exposing that interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexWB
{
    [ComImport]
    [Guid("8c976bcd-cd08-4eb1-8fdb-95427c0d5619")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBProjectSystemInterop
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        new void OnInitializeStartPage([In][MarshalAs(UnmanagedType.IDispatch)] object pPSHookDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        new bool IsDirty([In][MarshalAs(UnmanagedType.IDispatch)] object pIWBProjectItem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        new void OnSave([In][MarshalAs(UnmanagedType.IDispatch)] object pIWBProjectItem, bool bSaveCopy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        new void itemDoubleClicked([MarshalAs(UnmanagedType.IDispatch)] object pIWBProjectItem);

        /// <summary>
        /// Task callbacks are identified only by an unsigned 32-bit id; OnTaskVisibilityCallback
        /// takes the same kind of id and returns a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        new void OnTaskCallback([In] uint ulCallbackId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        new bool OnTaskVisibilityCallback([In] uint ulCallbackId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        new void OnRecentFileClicked([In][MarshalAs(UnmanagedType.BStr)] string bsFilePath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        new void CleanUp();

        /// <summary>
        /// The active file comes back as a late-bound IDispatch object, so callers cast it or use
        /// dynamic access to work with it.
        /// </summary>
        [DispId(9)]
        new object ActiveFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}
