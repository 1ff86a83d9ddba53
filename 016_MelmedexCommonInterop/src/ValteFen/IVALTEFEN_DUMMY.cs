/*
 * Declares a COM interop interface with one method that takes a kParameterCreationType value.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("f526959e-776a-4ccc-8e11-5fa97e041d21")]
    [ComImport()]
    public interface IVALTEFEN_DUMMY
    {
        /// <summary>
        /// Bound by vtable slot, so this signature must match the native declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DUMMY1(kParameterCreationType ekParameterCreationType);
    }
}
