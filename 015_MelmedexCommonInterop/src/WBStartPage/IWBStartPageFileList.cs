/*
 * Declares the dual COM interface for a list of IWBStartPageFile entries. Entries are fetched by
 * VARIANT index through Item or by int through get_File, and added by full path through AddFile or
 * AddFileToFront. They are found or removed by path or index, and pruned with
 * CleanUpNonExistingFiles. Save and Resume take IDispatch arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBStartPage
{
    [ComImport()]
    [Guid("E6E76708-40D1-480C-856A-0A4F0F778C43")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBStartPageFileList
    {

        /// <summary>
        /// DispId 0 makes Item the default member for late-bound callers; it takes a VARIANT by
        /// ref, while get_File takes a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBStartPageFile Item([In(), MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBStartPageFile AddFile([In(), MarshalAs(UnmanagedType.BStr)] string bsFullFilePath);

        int NumFiles
        {

            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBStartPageFile get_File([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save([In(), MarshalAs(UnmanagedType.IDispatch)] object pDom, [In(), MarshalAs(UnmanagedType.IDispatch)] object pNode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Resume([In(), MarshalAs(UnmanagedType.IDispatch)] object pNode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBStartPageFile AddFileToFront([In(), MarshalAs(UnmanagedType.BStr)] string bsFullFilePath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In(), MarshalAs(UnmanagedType.Struct)] object vtIndex);

        /// <summary>
        /// C# callers that omit maxNumFiles pass -1. The default is compiled into each call site,
        /// so changing it affects only callers rebuilt afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanUpNonExistingFiles([In()]
        int maxNumFiles = - 1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveFileByPath([In(), MarshalAs(UnmanagedType.BStr)] string bsFullFilePath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBStartPageFile Find([In(), MarshalAs(UnmanagedType.BStr)] string bsFullPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PatchFilesToDirectory([In(), MarshalAs(UnmanagedType.BStr)] string bsNewPath, [In(), MarshalAs(UnmanagedType.BStr)] string bsOldPath);
    }
}
