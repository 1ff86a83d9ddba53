/*
 * Wraps a COM command object for a construction line that implements both its own interface and
 * IDSAppCommand. DispIds 1 to 7 cover region type, content, description, the undo delegate and
 * undo flag, transaction wrapping and content setting. Initialize, Submit and OperationData use
 * DispIds 100, 101 and 102. Every call is forwarded by the runtime to the COM object.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSLines;
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("6D0E3D82-3076-4A23-B179-8B4C4E6D08E4"), ClassInterface(ClassInterfaceType.None), TypeLibType(2)]
    public class _DSConstructionLineAppCommandClass : IDSConstructionLineAppCommand, IDSAppCommand
    {
        public virtual extern DSAppCommandRegionType RegionType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        public virtual extern string Content { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Description, UndoAction and CanUndo have getters only, so .NET code cannot set them.
        /// UndoAction comes back as an interface pointer.
        /// </summary>
        public virtual extern string Description { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern IAnsDelegate UndoAction { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern bool CanUndo { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; }
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WrapInTransactionBlock();
        /// <summary>
        /// Content can be set either as one string through the Content property or as an
        /// IAnsBSTRColl through this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        public virtual extern void SetContent([In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pVal);
        /// <summary>
        /// construction_line_id and operation are passed by value, and the delegate is passed as an
        /// interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)]
        public virtual extern void Initialize([In] int construction_line_id, [In, MarshalAs(UnmanagedType.Interface)] IAnsDelegate construction_line_delegate, [In] DsConstructionLinePythonOperation operation, [In] ref ushort description);
        /// <summary>
        /// 0x65 is 101, the id right after Initialize's 100. command_center is handed over as an
        /// interface pointer.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Submit([In, MarshalAs(UnmanagedType.Interface)] IDSAppCommands command_center);
        /// <summary>
        /// 0x66 is 102. The value is read-only and comes back as an interface pointer.
        /// </summary>
        public virtual extern IDSConstructionLinePythonOperationData OperationData { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)] get; }
    }
}
