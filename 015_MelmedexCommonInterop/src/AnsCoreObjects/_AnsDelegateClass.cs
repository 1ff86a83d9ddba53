/*
 * Wraps a native COM callback list, so that Fire can reach targets registered in several forms.
 * The forms are other IAnsDelegate objects, IDispatch objects paired with a method name, and raw C
 * or C++ function pointers passed as IntPtr. Each form has its own Init, Add and Remove method,
 * and Clear takes no target. All calls are forwarded to the native object, and no managed state is
 * kept.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("5e5e1929-415c-44ac-8a9f-3b56c66049d4")]
    public class _AnsDelegateClass : IAnsDelegate, INoMarshalAnsDelegate
    {
        /// <summary>
        /// Sender and arguments are marshaled as IUnknown, so any COM-visible object can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Fire([MarshalAs(UnmanagedType.IUnknown)] object pSender, [MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface)] IAnsDelegate pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Interface)] IAnsDelegate pVal);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// For the COM forms, the target goes across as IDispatch and the method name as a BSTR.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([MarshalAs(UnmanagedType.IDispatch)] object pTarget, [MarshalAs(UnmanagedType.BStr)] string bsMethodName);
        /// <summary>
        /// The IntPtr is passed through unchanged. If it comes from
        /// Marshal.GetFunctionPointerForDelegate, the managed delegate must be kept reachable for
        /// as long as native code may call the pointer, because the pointer doesn't keep the
        /// delegate alive.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        public virtual extern void InitC(IntPtr fncPtr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        public virtual extern void InitCPP(IntPtr fncPtr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        public virtual extern void AddCOM([MarshalAs(UnmanagedType.IDispatch)] object pTarget, [MarshalAs(UnmanagedType.BStr)] string bsMethodName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        public virtual extern void AddC(IntPtr fncPtr);
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddCPP(IntPtr fncPtr);
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveCOM([MarshalAs(UnmanagedType.IDispatch)] object pTarget, [MarshalAs(UnmanagedType.BStr)] string bsMethodName);
        [DispId(27), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveC(IntPtr fncPtr);
        [DispId(28), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveCPP(IntPtr fncPtr);
        /// <summary>
        /// AddCFncPtr and RemoveCFncPtr have no DispId attribute. Like the other members, each is
        /// matched to an interface member by name and signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddCFncPtr([In] IntPtr fncPtr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveCFncPtr([In] IntPtr fncPtr);
    }
}
