/*
 * Declares a dual COM interface over a native group of geometry entities that reports an entity
 * count, extra text and two integer status checks. Because it is dual, callers can bind by vtable
 * position or late-bound through these DispIds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGObjects
{
    [ComImport]
    [Guid("7acb3e94-92fb-4e43-a6dc-e24b14464fbe")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsGeomCluster
    {
        [DispId(1)]
        int NumEntities { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)] get; }

        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        string GetAdditionalText();
        
        /// <summary>
        /// Both checks return the raw native integer without converting it to bool.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int HasProblematicGeometry();
        
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int HasErrors();
    }
}
