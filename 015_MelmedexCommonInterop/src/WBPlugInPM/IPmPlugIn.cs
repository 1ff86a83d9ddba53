/*
 * Declares a dual COM interface, bound by its GUID, through which managed code drives a plug-in:
 * start it with Initialize, request assemblies by document name, read its state and shut it down
 * with Terminate. Because the interface is imported, member order fixes the vtable slots, so
 * reordering members breaks calls. A failing HRESULT from any call surfaces as a COMException.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPlugInPM {
    [ComImport, Guid("1012b92c-99ec-478f-91a5-b80dbc8863c8"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmPlugIn {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In, MarshalAs(UnmanagedType.IUnknown)] object piOtherPM, [In, MarshalAs(UnmanagedType.IUnknown)] object piInitStream);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Terminate();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetAssembly([In, MarshalAs(UnmanagedType.BStr)] string bsDocName, [In, MarshalAs(UnmanagedType.IUnknown)] object piInputStream);

        [DispId(4)]
        string ActiveDocument {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        int IsAlive {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SelectiveUpdate([In, MarshalAs(UnmanagedType.BStr)] string bsDocName, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl piPartName, [In, MarshalAs(UnmanagedType.IUnknown)] object piInputStream);

        [DispId(7)]
        ulong ProcessId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// The converted file's name comes back as a BSTR that the runtime turns into a string and
        /// frees. eFileType crosses as a plain integer from 0 to 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void ConvertAssembly([In, MarshalAs(UnmanagedType.BStr)] string bsDocName, [In] eOutputFileType eFileType, [MarshalAs(UnmanagedType.BStr)] out string pbsOutputFile);
    }
}
