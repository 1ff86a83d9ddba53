using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSSelectMgr
{
    /// <summary>
    /// Dispatch interface for DSSelectMgr Class
    /// 
    /// DSSelect exposes entity selection 
    /// in the DS framework
    /// along with methods to get information about
    /// selected entities. 
    /// </summary>
    [ComImport]
    [Guid("fc79617e-8f89-45d6-8c25-c94193937e27")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSSelectMgr
    {
        /// <summary>
        /// Returns the current number of selected geometry entities.
        /// </summary>
        [DispId(1)]
        void SelectCount(out int pCount);
        /// <summary>
        /// Get a list of selected geometry entities in the form of AddinTypes.EntityList
        /// as a System.Object.
        /// </summary>
        [DispId(2)]
        void GetSelectList
        (
         [MarshalAs(UnmanagedType.IUnknown)][In] object pList
        );
        /// <summary>
        /// Clear current geometry entity selection.
        /// </summary>
        [DispId(3)]
        void ClearSelectSet();
        /// <summary>
        /// Get the id of the first selected geometry entity if any exists.
        /// </summary>
        [DispId(4)]
        void GetFirstSelectedTopoId(ref UInt32 pVal);
        /// <summary>
        /// Get the list of node-ids associated with the currently selected geometry entity/entities.
        /// </summary>
        [DispId(5)]
        void GetSelectedNodeIdList
        (
         [MarshalAs(UnmanagedType.IUnknown)][In] object pList
        );
        /// <summary>
        /// Returns the target body id and part id of the last selection.
        /// </summary>
        [DispId(6)]
        void GetLastTarget(out UInt32 pTopoId, out UInt32 pPartId);
        /// <summary>
        /// If the geometry body is in the list, remove the body from the selected bodies list and return true.
        /// <para>If the geometry body does not exist in the list return false.</para>
        /// </summary>
        [DispId(7)]
        bool RemoveBodyFromSelectedBodiesList([In] UInt32 partId, [In] UInt32 topoId);
        /// <summary>
        /// If the geometry body is not in the list, add the body to the selected bodies list.
        /// <para>If the geometry body exists in the list do nothing.</para>
        /// </summary>
        [DispId(8)]
        void AddBodyToSelectedBodiesList([In] UInt32 partId, [In] UInt32 topoId);
        /// <summary>
        /// Get the list of ids of the nodes associated with the face of a mesh element.
        /// </summary>
        [DispId(9)]
        void GetSelectedElementFaceNodeIdList
        (
         [MarshalAs(UnmanagedType.IUnknown)][In] object pList
        );
        /// <summary>
        /// Get the list of ids of nodes associated with the mesh element/elements.
        /// </summary>
        [DispId(10)]
        void GetSelectedElementsNodeIdList
        (
         [MarshalAs(UnmanagedType.IUnknown)][In] object pList
        );

    } // end interface IDSSelectMgr

    /// <summary>
    /// Cursor types.
    /// </summary>
    public enum DS_CURSOR
    {
        /// <summary>
        /// Explicit values are passed through to native code as they stand, so they must not be
        /// renumbered; the gaps are intentional.
        /// </summary>
        DSBODY_CURSOR = 8,
        DSFACE_CURSOR = 9,
        DSEDGE_CURSOR = 11,
        DSVERTEX_CURSOR = 19
    };
} // end namespace Melmedex.Common.Interop.DSSelectMgr
