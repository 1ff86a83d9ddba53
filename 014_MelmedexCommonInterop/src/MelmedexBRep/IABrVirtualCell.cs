/*
 * Gives vtable access to what a virtual cell is made of: the cells and the virtual cells it refers
 * to, and a count for each. It also reports a suppression flag, the original boundary edges and
 * vertices for a given id, and a count of lost edges. Counts come from calls separate from the
 * collections, and every result arrives through an out parameter.
 */
using Melmedex.Common.Interop.MelmedexBRep;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRepTypes;


using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.MelmedexBRep
    {
    [ComImport, Guid("DE049735-C4B6-4796-A43C-A81F391D5FD7"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrVirtualCell
        {
        /// <summary>
        /// GetCells and GetVirtualCells both hand back an IABrTopoCellColl, so the collection type
        /// alone does not show which call produced it.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetCells([MarshalAs(UnmanagedType.Interface)] out IABrTopoCellColl ppiColl);
        
        
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNumCells(out int numCells);
        
        
        /// <summary>
        /// The suppression flag arrives as an int; 0 means false.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetIsSuppressed(out int bIsSuppressed);
        
        
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNumVCells(out int numVCells);
        
        
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetVirtualCells([MarshalAs(UnmanagedType.Interface)] out IABrTopoCellColl ppiColl);
        
        
        /// <summary>
        /// Edges and vertices come back as IAnsVARIANTColl rather than as IABrEdgeColl or
        /// IABrVertexColl, for the cell id given in cId.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetOriginalBoundary([In]  UInt32 cId, [MarshalAs(UnmanagedType.Interface)] out IAnsVARIANTColl ppiEdges, [MarshalAs(UnmanagedType.Interface)] out IAnsVARIANTColl ppiVertices);
        
        
        /// <summary>
        /// The lost-edge count is unsigned, unlike the int counts returned by GetNumCells and
        /// GetNumVCells.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNoLostEdges(out UInt32 nLost);
        }
    }
