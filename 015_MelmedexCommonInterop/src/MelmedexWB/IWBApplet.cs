/*
 * Declares the dual COM interfaces for an applet. They provide initialize, activate, deactivate
 * and terminate calls, an App object, and a shutdown query whose flag the applet can rewrite.
 * IWBApplet2 extends this with project-system access, a registration id and a pre-initialize step
 * that takes the same WB object and registry path as OnInitialize.
 */
namespace Melmedex.Common.Interop.MelmedexWB
{
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("E3380BDC-887E-4337-BA02-83B9F62EB0DD")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBApplet
    {
        [DispId(1)]
        void OnInitialize(
            [In, MarshalAs(UnmanagedType.IDispatch)] object pWB,
            [In, MarshalAs(UnmanagedType.BStr)] string bsRegPath,
            [In, MarshalAs(UnmanagedType.BStr)] string bsLoadFile,
            [In] int bHideUI,
            [In, MarshalAs(UnmanagedType.Interface)] IWBAppletFrame pFrame);

        [DispId(2)]
        void OnTerminate();

        [DispId(3)]
        void OnActivate();

        [DispId(4)]
        void OnDeactivate();

        [DispId(5)]
        object App
        {
            [DispId(5)][return: MarshalAs(UnmanagedType.IDispatch)] get;
        }

        [DispId(6)]
        void CanTerminate(
            [In, Out] ref bool bCanShutdown);
    }

    [ComImport()]
    [Guid("acaf7f1f-b170-49ea-abca-89c54f390f53")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBApplet2 : IWBApplet
    {
        [DispId(1)]
        void OnInitialize(
            [In, MarshalAs(UnmanagedType.IDispatch)] object pWB,
            [In, MarshalAs(UnmanagedType.BStr)] string bsRegPath,
            [In, MarshalAs(UnmanagedType.BStr)] string bsLoadFile,
            [In] int bHideUI,
            [In, MarshalAs(UnmanagedType.Interface)] IWBAppletFrame pFrame);
        
        [DispId(2)]
        void OnTerminate();
        
        [DispId(3)]
        void OnActivate();

        [DispId(4)]
        void OnDeactivate();

        [DispId(5)]
        object App
        {
            [DispId(5)][return: MarshalAs(UnmanagedType.IDispatch)] get;
        }
        
        [DispId(6)]
        void CanTerminate(
            [In, Out] ref bool bCanShutdown);
        
        [DispId(7)]
        IWBProjectSystemInterop WBProjectSystemInterop
        {
            [DispId(7)][return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(8)]
        string AppletRegistrationId
        {
            [DispId(8)][return: MarshalAs(UnmanagedType.BStr)] get;
        }
        
        /// <summary>
        /// New members must be appended after this one to keep the slots of existing members
        /// stable.
        /// </summary>
        [DispId(9)]
        void OnPreInitialize(
            [In, MarshalAs(UnmanagedType.IDispatch)] object pWB,
            [In, MarshalAs(UnmanagedType.BStr)] string bsRegPath);
    }
}
