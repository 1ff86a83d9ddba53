/*
 * Describes a native enumerator that yields IDispatch objects, with Next, Skip, Reset and Clone.
 * As an IUnknown-only interface it binds by vtable order, and its DispIds are not used for these
 * calls.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("B34A4EA2-96B8-4F6D-BAFE-DB585637359D")]
    public interface IAnsEnumIDisps
    {
        /// <summary>
        /// The element marshals as IDispatch into a wrapper object, or null for a null pointer; a
        /// success code such as S_FALSE does not throw, so check pcFetched to find the end.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pdVals, out uint pcFetched);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// The cloned enumerator arrives as its own wrapper and is released independently of this
        /// one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumIDisps ppVals);
    }
}
