/*
 * Wraps a creatable COM class behind IWBQuickLaunchSearchResults. It offers Count, Clear and an
 * int-indexed get_Item that returns IWBQuickLaunchSearchResult, the interface implemented by
 * _WBQuickLaunchSearchResultClass. Unlike _WBObjectMapClass it does not implement IEnumerable, so
 * callers loop over indices using Count instead of foreach.
 */
#pragma warning disable 108, 114
namespace Melmedex.Common.Interop.WBRibbonDriver
{
    #pragma warning disable 108, 114
    /// <summary>
    /// The coclass WBQuickLaunchSearchResults.
    /// </summary>
    /// <remarks>
    /// COM Component.  User should query for <see cref="IWBQuickLaunchSearchResults"/> for operations.
    /// </remarks>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((global::System.Int16)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("01be723d-7b72-4c3b-a19b-6dbf0992faa3")]
    public class _WBQuickLaunchSearchResultsClass : global::Melmedex.Common.Interop.WBRibbonDriver.IWBQuickLaunchSearchResults
    {
        
        /// <summary>
        /// Count is read fresh from the COM object on every access. A loop that calls Clear or
        /// causes other changes should re-read it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Count
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// Clear takes no arguments, and any failure it reports arrives as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void Clear();
        
        /// <summary>
        /// The result is marshaled as UnmanagedType.Interface, so callers get an
        /// IWBQuickLaunchSearchResult directly without casting from object. The COM object decides
        /// which values of nIndex it accepts, and a rejected index surfaces as an exception when
        /// the object returns a failing HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.WBRibbonDriver.IWBQuickLaunchSearchResult get_Item([global::System.Runtime.InteropServices.InAttribute()] int nIndex);
    }
}
