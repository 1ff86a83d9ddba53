/*
 * Opaque 64-byte native thread-pool callback environment. One long is declared, and Size reserves
 * the remaining 56 bytes.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=64)]
internal struct _TP_CALLBACK_ENVIRON_V1
{
    private long value;
}
