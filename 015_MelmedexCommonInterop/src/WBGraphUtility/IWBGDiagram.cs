/*
 * Declares a dual COM interface through which managed code builds and queries a native
 * block-and-arrow diagram. Blocks are added with text, tooltip, integer id and position, and
 * arrows take a source and destination id. The whole diagram can be loaded from or saved to an XML
 * file. Later members address blocks by id or by index, manage the block selection, set grid, size
 * and layout options, and read or write per-block attributes. Every call goes through COM interop,
 * and member order fixes the vtable layout, so it must match the native type library.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGraphUtility;

#pragma warning disable 1591

[ComImport]
[Guid("abb19388-0d8f-427e-8ee8-a5af5e7c3cef")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWBGDiagram
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void AddBlockPos([In][MarshalAs(UnmanagedType.BStr)] string str, [In][MarshalAs(UnmanagedType.BStr)] string tooltip, [In] int Id, [In] int left, [In] int top);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void AddArrow([In][MarshalAs(UnmanagedType.BStr)] string str, [In] int srcId, [In] int destId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void LoadXML([In][MarshalAs(UnmanagedType.BStr)] string xmlFilename);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void SaveXML([In][MarshalAs(UnmanagedType.BStr)] string xmlFilename);

    [DispId(5)]
    bool GridVisible
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [param: In]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    void RemoveBlock([In] int id);

    /// <summary>
    /// RemoveArrow takes a pair of ids, the same shape as the srcId and destId pair AddArrow takes.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    void RemoveArrow([In] int id1, [In] int id2);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    void RemoveAll();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    int CountBlocks();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    int CountArrows();

    /// <summary>
    /// The ByIdx members take a position index, while the ById members take a block id. The two are
    /// distinct ints, and get_BlockIdByIdx maps an index to an id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    WBBlockInfo get_BlockInfoByIdx([In] int idx);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    WBBlockInfo get_BlockInfoById([In] int idBlock);

    [DispId(13)]
    int CountSelectedBlocks
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        get;
    }

    /// <summary>
    /// Selected blocks are read through their own index, counted by CountSelectedBlocks, which
    /// differs from the index used by get_BlockIdByIdx.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    int get_IdSelectedBlockByIdx([In] int idx);

    /// <summary>
    /// SnapGrid declares only a setter, so it is write-only from managed code and takes a single
    /// vtable slot.
    /// </summary>
    [DispId(15)]
    int SnapGrid
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [param: In]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16)]
    void ClearBlockSelection();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17)]
    void AddToBlockSelection([In] int idBlock);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(18)]
    void RemoveFromBlockSelection([In] int idBlock);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    int get_BlockIdByIdx([In] int idx);

    /// <summary>
    /// set_BlockTextById and get_BlockTextById share DispId 20 as the put and get of one property
    /// keyed by block id. Because the setter is declared first here, its vtable slot comes before
    /// the getter's, unlike the get-first pairs elsewhere.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    void set_BlockTextById([In] int idBlock, [In][MarshalAs(UnmanagedType.BStr)] string str);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_BlockTextById([In] int idBlock);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(21)]
    int get_BlockLeftById([In] int idBlock);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(22)]
    int get_BlockTopById([In] int idBlock);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(23)]
    int get_BlockWidthById([In] int idBlock);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(24)]
    int get_BlockHeightById([In] int idBlock);

    [DispId(25)]
    WBDiagramLOD LevelOfDetail
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        [param: In]
        set;
    }

    [DispId(26)]
    bool Lock
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [param: In]
        set;
    }

    [DispId(27)]
    int BlockWidthMin
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        [param: In]
        set;
    }

    [DispId(28)]
    int BlockWidthMax
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        [param: In]
        set;
    }

    [DispId(29)]
    int BlockHeight
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [param: In]
        set;
    }

    /// <summary>
    /// The attribute value travels as a VARIANT (UnmanagedType.Struct on object), so the managed
    /// type of the returned object depends on what the native side holds for the chosen
    /// WBDiagramAttributeOptions.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(30)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_BlockIDAttribute([In] int idBlock, [In] WBDiagramAttributeOptions att);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(30)]
    void set_BlockIDAttribute([In] int idBlock, [In] WBDiagramAttributeOptions att, [In][MarshalAs(UnmanagedType.Struct)] object val);

    [DispId(31)]
    bool EnableMultiselection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        [param: In]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(32)]
    void DoAutoLayout([In] WBDiagramAutoLayouts flags);

    /// <summary>
    /// The tooltip accessors share DispId 33 with the setter declared first, the same layout as the
    /// block-text pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(33)]
    void set_BlockTooltipTextById([In] int idBlock, [In][MarshalAs(UnmanagedType.BStr)] string str);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(33)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_BlockTooltipTextById([In] int idBlock);
}

#pragma warning restore 1591
