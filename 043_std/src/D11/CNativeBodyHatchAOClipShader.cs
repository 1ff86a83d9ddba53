using System.Runtime.InteropServices;

namespace D11
{
    /// <summary>
    /// A compiled shader of the native Direct3D 11 device (a CNativeShader, 32 bytes as the others here); it is used
    /// only by pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct CNativeBodyHatchAOClipShader
    {
    }
}
