/*
 * Exposes torus data as a dual COM interface, so callers can bind early through the vtable or late
 * through IDispatch by DispId. Vector quantities come back as IAnsXYZ objects rather than arrays
 * the caller fills, and every member is a getter.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("dc1b0ca7-a442-4a84-b61c-9e9d2180d384")]
    public interface IABrTorusAuto
    {
        [DispId(1)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Axis
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(2)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Center
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// The radii are plain doubles, and no property has a setter, so this interface can only
        /// read the torus, never change it.
        /// </summary>
        [DispId(3)]
        double MajorRadius
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(4)]
        double MinorRadius
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
}
