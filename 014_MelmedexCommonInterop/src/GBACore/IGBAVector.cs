/*
 * Declares an unmanaged COM interface for a three-component vector of doubles with a read-only
 * text form, read and written through vtable property calls.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("856c8958-ef0d-4719-8f58-12037e3d6ebf"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGBAVector
    {
        /// <summary>
        /// X, Y and Z each take a get slot and then a set slot, in this order, before AsString's
        /// single getter slot; reordering them would shift every later call.
        /// </summary>
        [DispId(1)]
        double X { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In] set; }

        [DispId(2)]
        double Y { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [param: In] set; }

        [DispId(3)]
        double Z { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In] set; }

        /// <summary>
        /// The BSTR result comes back as a managed string.
        /// </summary>
        [DispId(4)]
        string AsString { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
