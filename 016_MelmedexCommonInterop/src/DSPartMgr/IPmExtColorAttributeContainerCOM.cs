/*
 * Declares a dual COM container of IPmExtColorAttributeCOM entries addressed by unsigned topology
 * ids. One call takes a name, an id and three color bytes and returns an attribute, and others
 * fetch an attribute by id, remove an id, clear all entries, or return the whole
 * IPmExtColorAttributeCollCOM. Failing HRESULTs throw, because none of the signatures keeps them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [Guid("87f7ad7d-09ff-4323-a5a4-65c88083a6ce")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeContainerCOM
    {
        /// <summary>
        /// The name is marshaled as a BSTR and each color channel is a byte, so values run 0 to
        /// 255. The result is an interface reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmExtColorAttributeCOM CreateOrAddTopoIdToColorAttribute([In][MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint uiTopoId, [In] byte ucRed, [In] byte ucGreen, [In] byte ucBlue);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Clear();

        /// <summary>
        /// The lookup takes a single unsigned id and returns an interface reference. A failing
        /// HRESULT here becomes an exception, not a null return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmExtColorAttributeCOM GetColorAttributeFromTopoId([In] uint uiTopoId);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void RemoveTopoId([In] uint uiTopoId);

        [DispId(5)]
        IPmExtColorAttributeCollCOM ColorAttributes
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
