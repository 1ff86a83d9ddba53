/*
 * Describes a native COM delegate object with a Fire call taking a sender and arguments, chaining
 * through Add and Remove, and Init, Add and Remove calls in three variants: one taking an
 * IDispatch target and a method name, two taking raw function pointers. The interface is dual, so
 * early-bound managed calls use vtable slots in declaration order after the seven IUnknown and
 * IDispatch slots, while late-bound callers use the DispId values; both the order and the numbers
 * must stay as they are.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("CB939051-D8E0-4747-9C0C-8F0D0D8ACE53")]
    public interface IAnsDelegate
    {
        /// <summary>
        /// Both arguments marshal as IUnknown, so a managed object is exposed through a
        /// COM-callable wrapper and null goes across as a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Fire([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        
        /// <summary>
        /// Add and Remove take another object of this interface; a managed implementation passed
        /// here reaches native code through a COM-callable wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsDelegate pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsDelegate pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// pTarget marshals as IDispatch and the name as a BSTR that the marshaler allocates for
        /// the call and frees afterwards; AddCOM and RemoveCOM take the same pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pTarget, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsMethodName);
        
        /// <summary>
        /// The IntPtr crosses as a bare pointer-sized value with no lifetime tracking; if it comes
        /// from Marshal.GetFunctionPointerForDelegate, the delegate must stay reachable for as long
        /// as native code may call it, since the pointer does not root it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InitC(IntPtr fncPtr);
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InitCPP(IntPtr fncPtr);
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddCOM([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pTarget, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsMethodName);
        
        /// <summary>
        /// AddC, AddCPP, RemoveC and RemoveCPP pass their pointer the same way as InitC.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddC(IntPtr fncPtr);
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddCPP(IntPtr fncPtr);
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveCOM([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pTarget, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsMethodName);
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveC(IntPtr fncPtr);
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveCPP(IntPtr fncPtr);
    }
}
