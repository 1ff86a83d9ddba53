/*
 * Declares the creatable COM coclass for a named argument collection. Every member is an extern
 * stub that the runtime forwards, through IDlgArgs, to the COM object created from the class Guid.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("4A49F7B6-F29A-4861-8BB1-3358D7DCF120")]
    public class _DlgArgsClass : IDlgArgs
    {
        [DispId(1)]
        public extern virtual int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        /// <summary>
        /// DispId 0 makes the indexer the default member for late-bound callers. Values cross as
        /// VARIANTs, so any VARIANT-compatible managed object can be stored under a BSTR name.
        /// </summary>
        [DispId(0)]
        public extern virtual object this[[In, MarshalAs(UnmanagedType.BStr)] string bsName] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)][return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)][param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public extern virtual void Add([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In, MarshalAs(UnmanagedType.Struct)] object val);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public extern virtual void Clear();

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Remove([MarshalAs(UnmanagedType.BStr)] string bsName);
    }
}
