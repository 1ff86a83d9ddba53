/*
 * Declares a COM-imported class whose one member, Context, is read and written on the COM object.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("71244BAB-FA12-4A08-B6BE-6245D601D9A1"), TypeLibType((short) 2), ComImport]
    public class _WBContextChangeEventArgsClass : IWBContextChangeEventArgs
    {
        [DispId(1)]
        public virtual extern object Context { [DispId(1)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(1)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
    }
}
