/*
 * Forwards cell preprocessing steps to native functions in EDBCWrapper through P/Invoke:
 * flattening, grouping vias, snapping primitives and vias, removing small metal islands and
 * assigning nets. Each public method passes the cell's native handle and turns a string list into
 * an array plus its length. Value arguments go across as native handles from GetValueHandle(null),
 * and the native boolean result is returned unchanged. This class enforces no order between the
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Melmedex.Prireza.Edb.Cell;
using Melmedex.Prireza.Edb.Utility;
using IntPtr = System.IntPtr;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public class GeometryPreprocessing
    {
        /// <summary>
        /// MarshalAs U1 reads the native result as a one-byte bool instead of the default four-byte
        /// BOOL.
        /// </summary>
        [DllImport("EDBCWrapper", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern bool EDBGeomPreprocessing_Flatten(IntPtr cellhdl);

        /// <summary>
        /// The string arrays use the default ANSI marshalling of DllImport, and nlyrs tells the
        /// native side how many entries to read.
        /// </summary>
        [DllImport("EDBCWrapper", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern bool EDBGeomPreprocessing_CreateViaGroups(IntPtr cellhdl, string[] layernames, int nlyrs, bool persistent, IntPtr groupingDistThreshhold, bool checkContainment);

        [DllImport("EDBCWrapper", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern bool EDBGeomPreprocessing_SnapPrimitives(IntPtr cellhdl, string[] layernames, int nlyrs, IntPtr primSnapTol);

        [DllImport("EDBCWrapper", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern bool EDBGeomPreprocessing_SnapVias(IntPtr cellhdl, string[] layernames, int nlyrs, IntPtr viaSnapTol, IntPtr primSnapTol, bool removeDanglingVias);

        [DllImport("EDBCWrapper", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern bool EDBGeomPreprocessing_RemoveSmallMetalIslands(IntPtr cellhdl, IntPtr areaThreshold);

        [DllImport("EDBCWrapper", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern bool EDBGeomPreprocessing_AssignNets(IntPtr cellhdl, string[] layernames, int nlyrs, bool deleteUnassignedNets);

        public bool FlattenCell(Cell topcell)
        {
            return EDBGeomPreprocessing_Flatten(topcell.EDBHandle);
        }

        /// <summary>
        /// The count is taken from the array just built, so it always matches the strings passed.
        /// </summary>
        public bool CreateViaGroups(Cell topcell, List<string> layers, bool persistent, Value groupingDistThreshhold, bool checkContainment)
        {
            var layerArray = layers.ToArray();
            return EDBGeomPreprocessing_CreateViaGroups(topcell.EDBHandle, layerArray, layerArray.Length, persistent, groupingDistThreshhold.GetValueHandle(null), checkContainment);
        }

        public bool SnapPrimitives(Cell topcell, List<string> layers, Value primSnapTol)
        {
            var layerArray = layers.ToArray();
            return EDBGeomPreprocessing_SnapPrimitives(topcell.EDBHandle, layerArray, layerArray.Length, primSnapTol.GetValueHandle(null));
        }

        /// <summary>
        /// The via and primitive tolerances go across as two separate handles, and dangling vias
        /// are removed unless the caller passes false.
        /// </summary>
        public bool SnapViaGroups(Cell topcell, List<string> layers, Value viaSnapTol, Value primSnapTol, bool removeDanglingVias = true)
        {
            var layerArray = layers.ToArray();
            return EDBGeomPreprocessing_SnapVias(topcell.EDBHandle, layerArray, layerArray.Length, viaSnapTol.GetValueHandle(null), primSnapTol.GetValueHandle(null), removeDanglingVias);
        }

        public bool RemoveSmallMetalIslands(Cell topcell, Value areaThreshold)
        {
            return EDBGeomPreprocessing_RemoveSmallMetalIslands(topcell.EDBHandle, areaThreshold.GetValueHandle(null));
        }

        /// <summary>
        /// Net assignment entries are marshalled in the same way as the layer lists.
        /// deleteUnassignedNets is passed straight through.
        /// </summary>
        public bool AssignNets(Cell topcell, List<string> netAssignmentInfo, bool deleteUnassignedNets)
        {
            var strArr = netAssignmentInfo.ToArray();
            return EDBGeomPreprocessing_AssignNets(topcell.EDBHandle, strArr, strArr.Length, deleteUnassignedNets);
        }
    }
}
