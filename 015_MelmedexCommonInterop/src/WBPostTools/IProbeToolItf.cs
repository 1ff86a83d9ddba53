/*
 * Declares a dual COM interface to open a probe on an object passed as IUnknown, probe at integer
 * screen coordinates, and close it again.
 */
namespace Melmedex.Common.Interop.WBPostTools
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("f417d8e4-567a-47dd-bf53-f33f8b5e7821"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProbeToolItf
    {
        /// <summary>
        /// result, the position x y z, pProbeData and partID are outputs; vbSnap and vbFlexible are
        /// marshalled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Probe([In, MarshalAs(UnmanagedType.IUnknown)] object pStrm, [In] int ix, [In] int iy, out double result, out double x, out double y, out double z, [In] bool vbSnap, [In] bool vbFlexible, out MSProbeSnapData_ pProbeData, [DefaultParameterValue(0), Optional] out int partID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void OpenProbe([In, MarshalAs(UnmanagedType.IUnknown)] object pStrm, [In] int minHashSize);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void CloseProbe();
    }
}
