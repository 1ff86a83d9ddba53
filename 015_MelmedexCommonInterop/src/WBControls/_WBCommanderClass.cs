/*
 * Declares a COM-imported class: constructing it creates the COM object registered under its Guid,
 * and each extern member has no managed body, so calls go to that object. GetCommandHandle builds
 * a uint handle from two ushort IDs, the type RegisterFactory returns, and CreateCommand and
 * QueryStatus take such a handle.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 2 is the FCanCreate flag; ClassInterfaceType.None generates no class interface,
    /// so callers reach members through IWBCommander.
    /// </summary>
    [ComImport, Guid("CFEB439E-3C95-4C32-9A76-250771813FD7"), ClassInterface(ClassInterfaceType.None), TypeLibType((short) 2)]
    public class _WBCommanderClass : IWBCommander
    {
        [DispId(1)]
        public virtual extern void BeginCommand([In, MarshalAs(UnmanagedType.Interface)] IWBCommand pCommand);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        public virtual extern IWBCommand CreateCommand([In] uint hCmd);
        [DispId(7)]
        public virtual extern void ExecuteCommand();
        [DispId(4)]
        public virtual extern object WB { [DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(4)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(8)]
        public virtual extern void CancelCommand();
        [DispId(9)]
        public virtual extern void Clear();
        [DispId(11)]
        public virtual extern bool CanUnexecute();
        [DispId(12)]
        public virtual extern bool CanReexecute();
        [DispId(13)]
        public virtual extern void ReexecuteCommand();
        [DispId(0xf)]
        public virtual extern uint GetCommandHandle([In] ushort usFactoryID, [In] ushort usCommandID);
        [DispId(10)]
        public virtual extern void UnexecuteCommand();
        [DispId(14)]
        public virtual extern ushort RegisterFactory([In, MarshalAs(UnmanagedType.Interface)] IWBCommandFactory pIWBCommandFactory);
        [DispId(3)]
        public virtual extern WBCommandStatus QueryStatus([In] uint hCmd);
    }
}
