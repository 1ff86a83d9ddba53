/*
 * Describes a native enumerator of IAnsLegendRule objects with Next, Skip, Reset and Clone. It
 * derives only from IUnknown, so vtable order binds the calls and the DispIds play no part in
 * them.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("209BAFCC-7756-4BEA-BDC2-3A489C5E5EE5")]
    public interface IAnsEnumLegendRules
    {
        /// <summary>
        /// The rule arrives as a wrapper, or null for a null pointer, and pcFetched gives the
        /// count; a success code such as S_FALSE does not throw, so the end is seen only there.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsLegendRule pdVals, out uint pcFetched);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// The cloned enumerator arrives as its own wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumLegendRules ppEnumLegendRules);
    }
}
