/*
 * Wraps a creatable COM object that exposes a remote job's details as read-only properties: a BSTR
 * JobId, an integer DSId and a BSTR SolveManager. No setters are declared, so managed callers can
 * only read what the native object supplies, under DispIds 1 to 3.
 */
namespace Melmedex.Common.Interop.DSWBApplet {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("4c973ca6-b034-4e02-a85d-2b476678d1b0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSRemoteJobInformationEventArgsClass : IDSRemoteJobInformationEventArgs {
        
        [DispId(1)]
        public virtual extern string JobId {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(2)]
        public virtual extern int DSId {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(3)]
        public virtual extern string SolveManager {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
