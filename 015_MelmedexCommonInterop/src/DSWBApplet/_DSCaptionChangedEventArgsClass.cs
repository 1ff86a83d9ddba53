/*
 * Wraps a COM object that carries a caption change as an integer Id and a NewCaption string. Both
 * are read/write, and each get or set is forwarded by the runtime to the COM object.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(2), Guid("852E083D-5F18-4714-846A-B34978115A0C"), ClassInterface(ClassInterfaceType.None)]
    public class _DSCaptionChangedEventArgsClass : IDSCaptionChangedEventArgs
    {
        public virtual extern int Id { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Both accessors share DispId 2, so late-bound callers reach the getter and the setter
        /// through one id.
        /// </summary>
        public virtual extern string NewCaption { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
}
