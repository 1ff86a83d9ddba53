/*
 * Wraps a COM event-argument object with one read/write integer, EnvironmentId, which the runtime
 * forwards to the COM object on each get or set.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(2), Guid("E135A4AD-DD67-4F39-8DB1-E45FC8D55D3D"), ClassInterface(ClassInterfaceType.None)]
    public class _DSEnvironmentDeletedEventArgsClass : IDSEnvironmentDeletedEventArgs
    {
        /// <summary>
        /// Only the accessors carry DispId 1; the property declaration has none.
        /// </summary>
        public virtual extern int EnvironmentId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
}
