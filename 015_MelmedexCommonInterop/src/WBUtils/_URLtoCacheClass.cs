/*
 * Wraps a COM component with a single call that takes a URL string and returns a string, both
 * carried as BSTRs.
 */
namespace Melmedex.Common.Interop.WBUtils
{
    
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("65c1122f-33e9-443c-9a30-f3f1a8d49f10")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class _URLtoCacheClass : global::Melmedex.Common.Interop.WBUtils.IURLtoCache
    {
        
        /// <summary>
        /// A null result BSTR arrives as null, and a failing HRESULT is raised as an exception, so
        /// callers should check for both.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string URLtoCache([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsURL);
    }
}
