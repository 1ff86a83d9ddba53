/*
 * Declares a dual COM interface, bound to its GUID, for counting and clearing a selection set,
 * passing list objects in as IUnknown, and reading the first selected topo id.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSSelectMgr
{
    [
    ComImport,
    Guid("fc79617e-8f89-45d6-8c25-c94193937e27"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IDSSelectMgr
    {
        [DispId(1)]
        void SelectCount(out Int32 pCount);
        [DispId(2)]
        void GetSelectList([In][MarshalAs(UnmanagedType.IUnknown)] object pList);
        [DispId(3)]
        void ClearSelectSet();
        [DispId(4)]
        void GetFirstSelectedTopoId(ref UInt32 pVal);
        [DispId(5)]
        void GetSelectedNodeIdList([In][MarshalAs(UnmanagedType.IUnknown)] object pList);
    }
}
