/*
 * Wraps a COM event-argument object with a read/write integer EnvironmentId and a read/write bool
 * DuplicateWithoutResults.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(2), ClassInterface(ClassInterfaceType.None), Guid("3427EC24-2998-410C-BE39-2CBE37001C18")]
    public class _DSEnvironmentDuplicatedEventArgsClass : IDSEnvironmentDuplicatedEventArgs
    {
        /// <summary>
        /// Both properties have setters, so any code holding this object can change the values, and
        /// each change is forwarded to the COM object.
        /// </summary>
        [DispId(1)]
        public virtual extern int EnvironmentId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(2)]
        public virtual extern bool DuplicateWithoutResults { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
}
