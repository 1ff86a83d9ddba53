/*
 * Exposes a COM diagram object to managed code through extern InternalCall stubs bound to the
 * CLSID in the Guid attribute. Every call, lookup and selection change is carried out by that COM
 * object, and this class holds no fields. Blocks are named either by the id given to AddBlockPos
 * or by a position index. Arrows are added between a source id and a destination id and removed by
 * a pair of ids. Each get_/set_ method pair that shares a DispId is one COM property with a
 * parameter. A failing HRESULT is raised as a .NET exception rather than returned.
 */
namespace Melmedex.Common.Interop.WBGraphUtility
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// FCanCreate lets `new _WBGDiagramClass()` create the COM object. With ClassInterfaceType.None
    /// no class interface is generated, and callers go through IWBGDiagram or these declarations.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    [Guid("49F1D041-013E-4B0A-BB41-52752B7543D4")]
    public class _WBGDiagramClass : IWBGDiagram
    {




        /// <summary>
        /// Both strings go out as BSTRs. Id, left and top are plain ints with no managed range or
        /// duplicate check, so any limit on them is applied only inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void AddBlockPos([MarshalAs(UnmanagedType.BStr), In] string str, [MarshalAs(UnmanagedType.BStr), In] string tooltip, [In] int Id, [In] int left, [In] int top);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void AddArrow([MarshalAs(UnmanagedType.BStr), In] string str, [In] int srcId, [In] int destId);


        /// <summary>
        /// Only the file name string is marshaled, so any file access happens inside the COM
        /// object, and an error there comes back as an exception from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void LoadXML([MarshalAs(UnmanagedType.BStr), In] string xmlFilename);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void SaveXML([MarshalAs(UnmanagedType.BStr), In] string xmlFilename);


        [DispId(5)]
        public virtual extern bool GridVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In]
            set;
        }


        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void RemoveBlock([In] int id);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void RemoveArrow([In] int id1, [In] int id2);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void RemoveAll();


        /// <summary>
        /// The count methods are the bound to use with the ByIdx getters when walking blocks by
        /// position. The idx argument is not range-checked in managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern int CountBlocks();


        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern int CountArrows();


        /// <summary>
        /// The two BlockInfo getters differ only in their key: ByIdx takes a position, ById takes a
        /// block id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern WBBlockInfo get_BlockInfoByIdx([In] int idx);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern WBBlockInfo get_BlockInfoById([In] int idBlock);


        /// <summary>
        /// Read-only; this is the count to use with get_IdSelectedBlockByIdx when walking the
        /// selection by position.
        /// </summary>
        [DispId(13)]
        public virtual extern int CountSelectedBlocks
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            get;
        }


        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern int get_IdSelectedBlockByIdx([In] int idx);


        /// <summary>
        /// SnapGrid has a setter only, so reading it from C# does not compile.
        /// </summary>
        [DispId(15)]
        public virtual extern int SnapGrid
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            [param: In]
            set;
        }


        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        public virtual extern void ClearBlockSelection();


        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        public virtual extern void AddToBlockSelection([In] int idBlock);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        public virtual extern void RemoveFromBlockSelection([In] int idBlock);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        public virtual extern int get_BlockIdByIdx([In] int idx);


        /// <summary>
        /// get_BlockTextById and set_BlockTextById share DispId 20 and form one COM property keyed
        /// by block id. The text crosses as a BSTR in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_BlockTextById([In] int idBlock);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void set_BlockTextById([In] int idBlock, [MarshalAs(UnmanagedType.BStr), In] string str);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        public virtual extern int get_BlockLeftById([In] int idBlock);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        public virtual extern int get_BlockTopById([In] int idBlock);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        public virtual extern int get_BlockWidthById([In] int idBlock);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        public virtual extern int get_BlockHeightById([In] int idBlock);


        /// <summary>
        /// LevelOfDetail and the properties after it have both halves under one DispId, so each can
        /// be read and assigned like an ordinary C# property.
        /// </summary>
        [DispId(25)]
        public virtual extern WBDiagramLOD LevelOfDetail
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            [param: In]
            set;
        }


        [DispId(26)]
        public virtual extern bool Lock
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
            [param: In]
            set;
        }


        [DispId(27)]
        public virtual extern int BlockWidthMin
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
            [param: In]
            set;
        }


        [DispId(28)]
        public virtual extern int BlockWidthMax
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
            [param: In]
            set;
        }


        [DispId(29)]
        public virtual extern int BlockHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
            [param: In]
            set;
        }


        /// <summary>
        /// The attribute value travels as a VARIANT, which is what UnmanagedType.Struct means on
        /// object. The boxed .NET type handed to the setter decides the VARIANT type the COM object
        /// receives: an int becomes VT_I4 and a string becomes VT_BSTR. The getter returns whatever
        /// VARIANT the object hands back, unboxed into the matching .NET type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_BlockIDAttribute([In] int idBlock, [In] WBDiagramAttributeOptions att);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern void set_BlockIDAttribute([In] int idBlock, [In] WBDiagramAttributeOptions att, [MarshalAs(UnmanagedType.Struct), In] object val);


        [DispId(31)]
        public virtual extern bool EnableMultiselection
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
            [param: In]
            set;
        }


        [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
        public virtual extern void DoAutoLayout([In] WBDiagramAutoLayouts flags);

        /// <summary>
        /// Like the block text pair, the tooltip pair shares one DispId (33), is keyed by block id
        /// and moves its text as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_BlockTooltipTextById([In] int idBlock);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
        public virtual extern void set_BlockTooltipTextById([In] int idBlock, [MarshalAs(UnmanagedType.BStr), In] string str);
    }
}
