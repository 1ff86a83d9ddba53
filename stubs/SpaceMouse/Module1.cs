// Stand-in for the 3D mouse SDK's functions (Si*) that the glue calls. No SDK, no driver and no device are here:
// SiInitialize answers a failure (a non-zero SpwRetVal), so the glue never opens a device, and the calls on a device
// handle answer the same failure.
using System;

internal unsafe partial class Module1
{
    private const SpwRetVal NoDriver = (SpwRetVal)1;

    internal static SpwRetVal SiInitialize() { return NoDriver; }
    internal static void SiTerminate() { }
    internal static SpwRetVal SiGrabDevice(IntPtr hdl, int exclusive) { return NoDriver; }
    internal static SpwRetVal SiReleaseDevice(IntPtr hdl) { return NoDriver; }
    internal static SpwRetVal SiClose(IntPtr hdl) { return NoDriver; }
    // Opens the device for the window under the application name: no device, so no handle.
    internal static IntPtr SiOpen(string appName, IntPtr hwnd) { return IntPtr.Zero; }
}
