/*
 * Declares a dual COM interface that holds callbacks and exposes Fire, which takes a sender and an
 * argument object, both passed as IUnknown. Callbacks come in three forms, each with its own Init,
 * Add and Remove call: a COM target plus a method name, a C function pointer, or a C++ function
 * pointer. Add, Remove and Clear with an IAnsDelegate argument work on whole delegate objects.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #region using

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    /// <summary>
    /// This interface is used to manage Delegate items. A client can add pointers to functions 
    /// that will be called when the delegate is "fired".
    /// </summary>
    [ComImport]
    [Guid("6035135D-1AFE-476E-A1DD-958DAD81CB94")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsDelegate
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Fire([MarshalAs(UnmanagedType.IUnknown)] [In] object pSender, [MarshalAs(UnmanagedType.IUnknown)] [In] object pArgs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.Interface)] IAnsDelegate pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Remove([MarshalAs(UnmanagedType.Interface)] IAnsDelegate pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clear();

        /// <summary>
        /// The target crosses as IDispatch and the method name as a BSTR, so the target object must
        /// expose IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void Init([MarshalAs(UnmanagedType.IDispatch)] object pTarget, [MarshalAs(UnmanagedType.BStr)] string bsMethodName);

        /// <summary>
        /// If the pointer comes from Marshal.GetFunctionPointerForDelegate, it stays valid only
        /// while the managed delegate is reachable. Keep a reference to that delegate for as long
        /// as it is registered here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void InitC(IntPtr fncPtr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void InitCPP(IntPtr fncPtr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void AddCOM([MarshalAs(UnmanagedType.IDispatch)] object pTarget, [MarshalAs(UnmanagedType.BStr)] string bsMethodName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void AddC(IntPtr fncPtr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void AddCPP(IntPtr fncPtr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        void RemoveCOM([MarshalAs(UnmanagedType.IDispatch)] object pTarget, [MarshalAs(UnmanagedType.BStr)] string bsMethodName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void RemoveC(IntPtr fncPtr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void RemoveCPP(IntPtr fncPtr);
    }
}
