/*
 * Declares a COM interface for a path: its coordinate system selections, scoping type, wire flag,
 * points and nodes. The point and node getters write into unmanaged buffers that the caller passes
 * as IntPtr. One ref int carries the size in and back out. Both getters are hidden from
 * IntelliSense.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport()]
    [Guid("44b02b8e-261a-4610-b176-d026c998b2dc")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPath
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordinateSystemSelection(ref uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getStartCoordinateSystemSelection(ref uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEndCoordinateSystemSelection(ref uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        /// <summary>
        /// The IntPtr is passed by value, so the caller allocates the buffer and keeps ownership of
        /// it while the native side writes into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void getPathPoints([In()][Out()] ref int sizedata, [Out()] System.IntPtr pPoints);

        /// <summary>
        /// pPathPoints marshals as a pointer to one double, so an array is passed by referencing
        /// its first element together with sizeData. The results go into the list wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPathSValues(int sizeData, ref double pPathPoints, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pListWrapSValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPathScopingType(ref DSObjectTypes.DSPathScopingType pVal);

        [MethodImpl(MethodImplOptions.InternalCall), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void getPathNodes([In()][Out()] ref int sizedata, [Out()] System.IntPtr pNodes, [Out()] System.IntPtr pElements, [Out()] System.IntPtr pBodies);

        /// <summary>
        /// Declared out rather than ref, so no value is sent in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isOnWire(out int iVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCSForMigratePre15(uint CS, uint startCS, uint endCS);
    }
}
