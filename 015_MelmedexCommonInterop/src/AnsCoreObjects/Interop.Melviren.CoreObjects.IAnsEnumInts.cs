/*
 * Describes a native enumerator of signed integers with Next, Skip, Reset and Clone. Being
 * IUnknown-only, it binds each call by vtable position, so the member order must match the native
 * layout.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("2129384F-5C8D-445D-8594-15F23C15D1EE")]
    public interface IAnsEnumInts
    {
        /// <summary>
        /// One int comes back in pdVals and the fetched count in pcFetched; since success codes
        /// such as S_FALSE do not raise exceptions, the end shows only in pcFetched.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, out int pdVals, out uint pcFetched);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// The clone arrives through the out parameter as a separate wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumInts ppEnumInts);
    }
}
