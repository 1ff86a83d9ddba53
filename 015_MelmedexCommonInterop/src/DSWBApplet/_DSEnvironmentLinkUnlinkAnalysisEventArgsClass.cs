/*
 * Wraps a COM event-argument object with source and target environment ids, a DoUnlink flag and
 * SourceEnvironmentIdOld. All four are read/write, and each get or set is forwarded by the runtime
 * to the COM object.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(2), Guid("49F0A6B2-2A88-4B46-9273-AB5F0FAF8C81")]
    public class _DSEnvironmentLinkUnlinkAnalysisEventArgsClass : IDSEnvironmentLinkUnlinkAnalysisEventArgs
    {
        /// <summary>
        /// Only SourceEnvironmentId repeats its DispId on the property declaration. The other three
        /// carry DispIds 2 to 4 on their accessors alone.
        /// </summary>
        [DispId(1)]
        public virtual extern int SourceEnvironmentId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        public virtual extern int TargetEnvironmentId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        public virtual extern bool DoUnlink { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// SourceEnvironmentIdOld is a separate property with DispId 4, distinct from
        /// SourceEnvironmentId at DispId 1.
        /// </summary>
        public virtual extern int SourceEnvironmentIdOld { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
}
