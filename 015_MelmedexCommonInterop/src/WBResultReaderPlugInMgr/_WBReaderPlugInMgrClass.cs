/*
 * Declares the creatable COM class behind IWBReaderPlugInMgr; every member is an extern
 * InternalCall stub, so the runtime forwards calls to the native object activated from the class
 * GUID.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Melmedex.Common.Interop.WBResultReaderPlugInMgr
{
    [GuidAttribute("75d0b49b-24d5-43f0-b2c0-2365563a45ca")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class _WBReaderPlugInMgrClass : IWBReaderPlugInMgr
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setFileName([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        /// <summary>
        /// The getter turns the returned IDispatch pointer into a runtime callable wrapper typed as
        /// object.
        /// </summary>
        [DispId(2)]
        public virtual extern object resultReader
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void closeReader();
        /// <summary>
        /// get_Info and set_Info both carry DispId 4, so late-bound callers treat them as one
        /// indexed property keyed by WBReaderPlugInMgrInfoType.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Info([In] WBReaderPlugInMgrInfoType type);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Info([In] WBReaderPlugInMgrInfoType type, [In] int newVal);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getFileName();
    }
}
