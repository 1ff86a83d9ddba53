/*
 * Wraps a COM enumerator over IWBFileItem objects with the usual Next, Skip, Reset and Clone
 * calls. Position state lives in the COM object, so Next and Skip advance it and Reset moves it
 * back. Clone hands out a separate IWBFileEnum.
 */
namespace Melmedex.Common.Interop.WBUtils
{
    
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("9938d1b4-9a48-4e57-b49a-c0cc8863f473")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class _WBFileListClass : global::Melmedex.Common.Interop.WBUtils.IWBFileEnum
    {
        
        /// <summary>
        /// rgelt is a single out interface, and pceltFetched reports how many items came back. A
        /// short or end-of-list result can return a success code such as S_FALSE, which raises no
        /// exception, so loops should stop on pceltFetched being 0 rather than wait for an error.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Next([global::System.Runtime.InteropServices.InAttribute()] uint celt, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.WBUtils.IWBFileItem rgelt, out uint pceltFetched);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Skip([global::System.Runtime.InteropServices.InAttribute()] uint celt);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.WBUtils.IWBFileEnum ppenum);
    }
}
