/*
 * Declares an IUnknown-based COM interface for the object that the style manager's ApplyRule and
 * ResetStyle receive, exposing its name, target type, assigned style name and a manual-style flag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelvirenCoreObjects
{
    /// <summary>
    /// The interface is IUnknown-only, so it has no dispatch IDs and calls bind by vtable slot.
    /// Reordering these members would make calls reach the wrong native methods.
    /// </summary>
    [ComImport]
    [Guid("4da95358-1a1d-43c6-a562-852ef70148ff")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenLegendTarget
    {
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        global::Melmedex.Common.Interop.AnsCoreObjects._eAnsLegendTargetType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        string LegendStyle
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ManualStyle is marshaled as VARIANT_BOOL for both get and set.
        /// </summary>
        bool ManualStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }
    }
}
