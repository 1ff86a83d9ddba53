/*
 * Exposes read-only data of a slider notification. Both getters are stubs forwarded to the native
 * instance, which supplies the code and value.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("C89A6CDA-E9EC-4DC0-BCBC-00D1E0C3B03E")]
    public class _WBSliderCtrlEventArgsClass : IWBSliderCtrlEventArgs
    {
        /// <summary>
        /// The enum value comes from native code as its underlying integer, unchecked against
        /// defined members.
        /// </summary>
        [DispId(1)]
        public virtual extern SliderNotificationCode SliderNotificationCode { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [DispId(2)]
        public virtual extern int Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
    }
}
