/*
 * Wraps one native external-data entry: ProgId and Id are read-write BSTR strings, Object is
 * read-write and passed as IDispatch, and ObjectType is read-only, reporting a LinkContentType
 * value.
 */
namespace Melmedex.Common.Interop.WBStartPage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    [TypeLibType(2), Guid("12ded3b3-41c3-4331-9de8-1ad07a795209")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _WBExternalDataClass : IWBExternalData
    {
        public virtual extern string ProgId { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern LinkContentType ObjectType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Object takes and returns any COM object that exposes IDispatch; managed code sees it
        /// only as object and must cast it or call it late-bound.
        /// </summary>
        public virtual extern object Object { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern string Id { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
