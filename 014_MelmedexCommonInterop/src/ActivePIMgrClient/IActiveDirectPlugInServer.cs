/*
 * Declares a vtable-only COM interface. Through it, callers start entries by name and pass along
 * an object, report errors, warnings and progress, and attach, detach or read back a string keyed
 * by an unsigned ID. Shutdown ends the sequence. Because the interface is InterfaceIsIUnknown, the
 * DispId attributes play no part in dispatch: each call goes to the vtable slot fixed by its
 * declaration order.
 */
namespace Melmedex.Common.Interop.ActivePIMgrClient
{
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("7008abe8-5135-4df0-9912-4d4deebe2bbf")]
    public interface IActiveDirectPlugInServer
    {
        /// <summary>
        /// pVal accepts any managed object and is marshaled as an IUnknown pointer, so it must be
        /// COM-visible; bsName is an input-only BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1)]
        void Start([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pVal, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(3)]
        void ProcessError([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsErrorMessage);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(4)]
        void ProcessWarning([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsWarningMessage);
        
        /// <summary>
        /// Both progress counts are plain unsigned integers passed by value; this declaration does
        /// not fix their units or range.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(5)]
        void ProcessProgress(uint ulTotalProgress, uint ulPhaseProgress, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPhaseMessage);
        
        /// <summary>
        /// These parameters carry no In attribute, yet a by-value BSTR and uint still marshal
        /// toward the callee only, just like the In-marked parameters in IActiveDirectPIMgr.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(6)]
        void AddActiveDocAttribute([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string activeDoc, uint ulPId);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(7)]
        void RemoveActiveDocAttribute(uint ulPID);
        
        /// <summary>
        /// Shutdown carries DispId 2 yet sits after DispId 7; in this IUnknown-only interface its
        /// slot follows from this position, so moving it would shift every later call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(2)]
        void Shutdown();
        
        /// <summary>
        /// activeDoc and plugInName are ref BSTRs marshaled in both directions: the current strings
        /// are sent, and whatever the unmanaged side stores in them replaces the caller's variables
        /// on return, so the results arrive through these parameters rather than a return value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(8)]
        void GetActiveDocFromFile([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string activeDoc, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string plugInName, uint ulPId);
        
        /// <summary>
        /// Has the same parameter shapes as Start and differs only by vtable slot, so swapping the
        /// two declarations would silently call the other method.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(11)]
        void StartDirectPlugIn([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pVal, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);
    }
}
