/*
 * Declares a dual COM interface that takes a file name, hands out a reader object, closes it, and
 * reads or writes integer settings.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Melmedex.Common.Interop.WBResultReaderPlugInMgr
{
    /// <summary>
    /// Member order defines the vtable slots after IDispatch's, so members must not be reordered or
    /// inserted.
    /// </summary>
    [GuidAttribute("857603f6-788e-4d1c-a480-558a80fd6a12")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IWBReaderPlugInMgr
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void setFileName([MarshalAs(UnmanagedType.BStr)] string fileName);
        /// <summary>
        /// resultReader arrives as a late-bound IDispatch object that callers must cast or call
        /// through dispatch.
        /// </summary>
        [DispId(2)]
        object resultReader
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(2)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void closeReader();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        int get_Info([In] WBReaderPlugInMgrInfoType type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void set_Info([In] WBReaderPlugInMgrInfoType type, [In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getFileName();
    }
}
