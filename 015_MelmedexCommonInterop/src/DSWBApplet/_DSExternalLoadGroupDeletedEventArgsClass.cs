/*
 * Wraps a COM event-argument object for a deleted external load group. It carries the group id, an
 * environment id, an external data identifier string and an OnAfterErase flag. All four are
 * read/write, and each get or set is forwarded by the runtime to the COM object.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("1C407E81-2DB6-48B6-A5A0-C1C11407913E"), ClassInterface(ClassInterfaceType.None), TypeLibType(2), ComImport]
    public class _DSExternalLoadGroupDeletedEventArgsClass : IDSExternalLoadGroupDeletedEventArgs
    {
        /// <summary>
        /// Only ExternalLoadGroupId repeats DispId 1 on the property declaration. The rest carry
        /// DispIds 2 to 4 on their accessors.
        /// </summary>
        [DispId(1)]
        public virtual extern int ExternalLoadGroupId { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        public virtual extern int EnvironmentId { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// The getter returns a BSTR converted to a .NET string, and nothing in this wrapper ties
        /// it to ExternalLoadGroupId.
        /// </summary>
        public virtual extern string ExternalDataIdentifier { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] set; }
        public virtual extern bool OnAfterErase { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
}
