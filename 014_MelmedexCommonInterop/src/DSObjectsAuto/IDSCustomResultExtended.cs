/*
 * Dual COM interface imported over an unmanaged object; each member call is forwarded through COM.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This GUID must match the unmanaged interface identifier, or casting a COM object to this
    /// type fails.
    /// </summary>
    [Guid("820F4E8A-AE81-41E8-A115-933342B99AE5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IDSCustomResultExtended {
        /// <summary>
        /// Member order must match the unmanaged vtable order.
        /// </summary>
        string ResultFileName {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void NotifyCopy([In] uint idSourceCR);

        bool HasImaginary {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// By ref passes a pointer to the enum value, which the callee may also overwrite.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateAfterSimulationTypeChange([In] ref DSObjectTypes.DSSimulationType previousType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_canParent([MarshalAs(UnmanagedType.IDispatch)] [In] object pDispEnv);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsObjectValid();
    }
}
