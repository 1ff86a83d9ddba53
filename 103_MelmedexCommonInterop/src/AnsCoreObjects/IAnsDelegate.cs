/*
 * Declares a dual COM interface for a native callback object. Fire passes a sender and an argument
 * object as IUnknown pointers. Targets are given in three forms: an IDispatch object with a method
 * name, a C function pointer, or a C++ function pointer. Each form has its own Init, Add and
 * Remove member, and Add, Remove and Clear also take other IAnsDelegate objects. Calls go through
 * vtable slots in declaration order or through IDispatch by DispId, so neither may change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("d001962d-c7e0-4449-923a-0072cb95d4f2")]
    public interface IAnsDelegate
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void Fire([MarshalAs(UnmanagedType.IUnknown)] object pSender, [MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([MarshalAs(UnmanagedType.Interface)] IAnsDelegate pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void Remove([MarshalAs(UnmanagedType.Interface)] IAnsDelegate pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        void Clear();

        /// <summary>
        /// DispIds jump from 4 to 20 here; the gap only matters for late binding, since in the
        /// vtable Init directly follows Clear.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(20)]
        void Init([MarshalAs(UnmanagedType.IDispatch)] object pTarget, [MarshalAs(UnmanagedType.BStr)] string bsMethodName);
        
        /// <summary>
        /// The pointer is passed as a bare address, and nothing here keeps its target alive; a
        /// pointer taken from a managed delegate needs that delegate kept reachable for as long as
        /// native code may call it.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InitC(IntPtr fncPtr);
        
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InitCPP(IntPtr fncPtr);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(23)]
        void AddCOM([MarshalAs(UnmanagedType.IDispatch)] object pTarget, [MarshalAs(UnmanagedType.BStr)] string bsMethodName);
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddC(IntPtr fncPtr);
        
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddCPP(IntPtr fncPtr);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(26)]
        void RemoveCOM([MarshalAs(UnmanagedType.IDispatch)] object pTarget, [MarshalAs(UnmanagedType.BStr)] string bsMethodName);
        
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveC(IntPtr fncPtr);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(28)]
        void RemoveCPP(IntPtr fncPtr);
    }
}
