/*
 * Declares the COM interface through which managed code drives an unmanaged server object. It can
 * start or shut the object down, either as a plug-in or as a reader, and can pass it error,
 * warning and progress reports. It can also record, remove or read back an active-document entry
 * keyed by a process ID. The runtime supplies every body, so the interface exists only to fix the
 * signatures and their order.
 */
namespace Melmedex.Common.Interop.ActivePIMgrClient
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// With InterfaceIsIUnknown the runtime calls through vtable slots in declaration order rather
    /// than by DispId, so inserting, removing or reordering a member sends every later call to the
    /// wrong native method.
    /// </summary>
    [ComImport()]
    [Guid("90ef6f33-0b52-4eb7-b272-de72f7795a39")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IActivePlugInServer
    {
        
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Start([MarshalAs(UnmanagedType.IUnknown)] object pVal, [In()] [MarshalAs(UnmanagedType.BStr)] string bsName);
        
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Shutdown();
        
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ProcessError([MarshalAs(UnmanagedType.BStr)] string bsErrorMessage);
        
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ProcessWarning([MarshalAs(UnmanagedType.BStr)] string bsWarningMessage);
        
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ProcessProgress(uint ulTotalProgress, uint ulPhaseProgress, [MarshalAs(UnmanagedType.BStr)] string bsPhaseMessage);

        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void AddActiveDocAttribute([MarshalAs(UnmanagedType.BStr)] string activeDoc, uint ulPId);

        [DispId(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveActiveDocAttribute(uint ulPID);

        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetActiveDocFromFile([MarshalAs(UnmanagedType.BStr)] ref string activeDoc, [MarshalAs(UnmanagedType.BStr)] ref string plugInName, uint ulPId);

        [DispId(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StartReader([MarshalAs(UnmanagedType.IUnknown)] object pVal, [In()][MarshalAs(UnmanagedType.BStr)] string bsName);

        [DispId(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ShutdownReader();
    }
}
