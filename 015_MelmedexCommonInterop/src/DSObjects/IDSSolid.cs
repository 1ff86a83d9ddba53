/*
 * Lets managed code read a native solid's coordinate system selection, part id and bounding
 * extents, and set the selection. It works through an IUnknown-based COM interface whose method
 * order must match the native vtable.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5d41b93e-6c62-4bdf-86fc-5f2c9a4d7f52")]
    public interface IDSSolid
    {
        void getCoordinateSystemSelection([MarshalAs(UnmanagedType.U4)] ref uint CSSystemSelectionID);
        void setCoordinateSystemSelection([In, MarshalAs(UnmanagedType.U4)] uint CSSystemSelectionID);
        /// <summary>
        /// All seven arguments go by ref, so the selection id is sent in and can also be
        /// overwritten on return.
        /// </summary>
        void getBox([MarshalAs(UnmanagedType.U4)] ref uint CSSystemSelectionID, [MarshalAs(UnmanagedType.R8)] ref double x1, [MarshalAs(UnmanagedType.R8)] ref double x2, [MarshalAs(UnmanagedType.R8)] ref double y1, [MarshalAs(UnmanagedType.R8)] ref double y2, [MarshalAs(UnmanagedType.R8)] ref double z1, [MarshalAs(UnmanagedType.R8)] ref double z2);
        void getPartId([MarshalAs(UnmanagedType.U4)] ref uint partId);
    }
}
