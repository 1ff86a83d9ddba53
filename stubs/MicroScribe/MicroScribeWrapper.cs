// Stand-in for the MicroScribe 3D digitizer's wrapper (MicroScribeWrapper), a device driver and SDK that are not here.
// No arm is connected: starting it finds no device and reports no points.
using System;

public class MicroScribeWrapper : IDigitizer
{
    /// <summary>
    /// Whether a digitizer arm answered Start; never, as no device is attached.
    /// </summary>
    public bool IsConnected { get; private set; }

    public void Start(IntPtr owner)
    {
        IsConnected = false;
    }
}
