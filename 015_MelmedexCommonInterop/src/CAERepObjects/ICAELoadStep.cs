/*
 * Declares the managed view of a COM object that records an on/off status for each numbered load
 * step, along with the number of steps.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [Guid("d4d5a6f1-2c48-45f6-9100-4096f12ba14d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAELoadStep
    {
        /// <summary>
        /// The bool crosses as the COM default VARIANT_BOOL because no MarshalAs is given. Nothing
        /// in this declaration checks stepNum against the count given to putNumberOfSteps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        void putLoadStepStatus([In] uint stepNum, [In] bool val);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        bool getLoadStepStatus([In] uint stepNum);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        void putNumberOfSteps([In] uint numSteps);
    }
}
