/*
 * Describes a native enumerator of strings passed as BSTRs, with Next, Skip, Reset and Clone. The
 * interface derives only from IUnknown, so vtable order alone binds calls and the DispIds are not
 * used for them.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("2496D7B1-09BE-48F5-9D4E-007BE1F1BC17")]
    public interface IAnsEnumBSTRs
    {
        /// <summary>
        /// The returned BSTR is copied into a managed string and freed by the marshaler; stop when
        /// pcFetched reports fewer than asked, since a success code such as S_FALSE does not raise
        /// an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pdVals, out uint pcFetched);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Clone returns another enumerator of this interface as a separate wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumBSTRs ppEnumBSTRs);
    }
}
