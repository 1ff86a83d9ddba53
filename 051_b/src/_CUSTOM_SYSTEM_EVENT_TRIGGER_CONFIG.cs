/*
 * Opaque 16-byte native Windows structure. One long is declared and Size covers the other 8 bytes.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct _CUSTOM_SYSTEM_EVENT_TRIGGER_CONFIG
{
    private long value;
}
