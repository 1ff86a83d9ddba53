/*
 * Declares a dual COM interface whose only member is a read-write boolean, forwarded to the native
 * object through either the vtable or IDispatch under DispId 1.
 */
namespace Melmedex.Common.Interop.ParaMeshAddin {
    using System;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("ebe31868-405c-4c81-8cbe-81252b938352")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDeleteEventArgs {
        /// <summary>
        /// In COM interop a bool defaults to VARIANT_BOOL, so the native side sees true as -1 and
        /// false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        bool DeleteWithoutConfirmation {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }
}
