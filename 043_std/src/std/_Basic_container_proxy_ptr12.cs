/*
 * Eight-byte field-less block whose size StructLayout alone fixes.
 */
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    unsafe struct _Basic_container_proxy_ptr12
    {
    }
}
