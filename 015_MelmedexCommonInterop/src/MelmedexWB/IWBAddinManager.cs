/*
 * Declares the dual COM interface for the add-in manager. It exposes a current context that can be
 * read or replaced, creates contexts by name, and looks up add-ins by name. Several other members
 * are handed out only as late-bound IDispatch objects.
 */
namespace Melmedex.Common.Interop.MelmedexWB
{
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("09644820-d02b-49a9-8d20-327d57214062")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBAddinManager
    {
        [DispId(1)]
        object Commander
        {
            // This is returned as IDispatch, so managed callers can reach its members only through
            // late binding.
            [DispId(1)][return: MarshalAs(UnmanagedType.IDispatch)] get;
        }

        [DispId(2)]
        IWBContext Context
        {
            [DispId(2)][return: MarshalAs(UnmanagedType.Interface)] get;
            [DispId(2)]
            [param: In, MarshalAs(UnmanagedType.Interface)] set;
        }

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBContext CreateContext(
            [In, MarshalAs(UnmanagedType.BStr)] string bsName);

        [DispId(4)]
        object OnContextChange
        {
            [DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)] get;
        }

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBAddin get_Addin(
            [In, MarshalAs(UnmanagedType.BStr)] string bsAddinName);

        [DispId(6)]
        object OnInitializeToolbar
        {
            [DispId(6)][return: MarshalAs(UnmanagedType.IDispatch)] get;
        }

        [DispId(7)]
        bool FireEventForToolbars
        {
            // No getter is declared, so the value can be set but never read back through this
            // interface.
            [DispId(7)]
            [param: In] set;
        }
    }
}
