/*
 * Declares a COM coclass with no managed method bodies: creating an instance creates the native
 * object identified by the Guid, and each extern call is routed to that object through
 * IAnsBlockingServer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// ClassInterface 0 suppresses a generated class interface, so clients reach these methods
    /// through IAnsBlockingServer.
    /// </summary>
    [ClassInterface((short) 0)]
    [TypeLibType((short) 2)]
    [Guid("c3684b2f-abfd-413d-bb5b-b6486c2559a5")]
    [ComImport]
    public class _AnsBlockingServerClass : IAnsBlockingServer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetProcessId(ref int pid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void RegisterToBlockingShare(
            [MarshalAs(UnmanagedType.BStr)] string sharedBlkName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void RemoveFromBlockingShare(
            [MarshalAs(UnmanagedType.BStr)] string sharedBlkName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ConnectToBlockingShare(
            [MarshalAs(UnmanagedType.BStr)] string sharedBlkName,
            ref int stat);
    }
}
