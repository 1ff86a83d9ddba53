/*
 * Binds to a native COM interface holding an identifier string, an element count, and raw ply and
 * coordinate system data. Calls go by vtable slot, so member order must stay fixed.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("a6b9198c-b80b-4155-8835-9631d8f4261e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSAnalysisPly
    {
        void getIdentifier([MarshalAs(UnmanagedType.BStr)] ref string pVal);
        void setIdentifier([MarshalAs(UnmanagedType.BStr)] string newVal);
        void getNumberOfElements(ref uint pVal);
        void setNumberOfElements(uint newVal);
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getPlyData(out int pNPlyPieces, [Out] IntPtr ppPlyPieces);
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getCoordinateSystemData(out int pNCoordinateSystems, [Out] IntPtr ppCoordinateSystemsData);
    }
}
